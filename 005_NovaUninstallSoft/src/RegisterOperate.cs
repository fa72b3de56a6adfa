/*
 * Removes and reads a program's traces in the Windows registry. DelRegisterPath and
 * GetRegisterSoftUninstallPath scan the uninstall key chosen from ConfigValueRead's Bit32 or Bit64
 * path for subkeys whose names contain a given name, and delete or read them.
 * SearchDelRegisterItem walks class registrations under HKEY_CLASSES_ROOT and deletes
 * InprocServer32 entries whose server path contains a folder from ArrayListSoft, so that array
 * must be filled first. GetRegisterPathSubKeyValue reads one named value from a given key.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;

namespace Nova.UninstallSoft
{
    /// <summary>
    /// 删除软件在注册表中的信息
    /// </summary>
    public class RegisterOperate
    {
        /// <summary>
        /// Shared by all callers. Each entry is matched as a case-sensitive substring of a COM
        /// server path, and while the array is null the CLSID scan deletes nothing.
        /// </summary>
        private static string[] _arrayListSoft;

        public static string[] ArrayListSoft
        {
            get { return _arrayListSoft; }
            set { _arrayListSoft = value; }
        }         



        /// <summary>
        /// 删除注册表项
        /// </summary>
        public static bool DelRegisterPath(string delName, RegistryKey rootKey, bool isWindows64Bit)
        {
            try
            {
                // The caller decides the bitness; true selects the Bit64 path from the settings
                // file, and otherwise Bit32 is used.
                string openRegisterKeyPath = ConfigValueRead.InstansSingle.Bit32;
                if (isWindows64Bit)
                    openRegisterKeyPath = ConfigValueRead.InstansSingle.Bit64;
                // Opened writable because subkeys are deleted. If the key is missing or access is
                // refused, the resulting exception is caught below and the method returns false.
                RegistryKey regKey = rootKey.OpenSubKey(openRegisterKeyPath, true);
                string[] regArray = regKey.GetSubKeyNames();
                foreach (string s in regArray)
                {
                    if (s.ToLower().Contains(delName.ToLower())) // Mono lists key names in lower case
                    {
                        // The subtree deleted is the one named exactly delName, not the matched
                        // name s, so delName "Foo" matching "FooSetup" still targets "Foo".
                        regKey.DeleteSubKeyTree(delName);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }       

        /// <summary>
        /// 搜索未知位置的软件键值
        /// </summary>
        public static void SearchDelRegisterItem()
        {
            try
            {
                bool isWindows64Bit = OsOperator.Is64Bit;
                // On 64-bit systems the 32-bit registrations under Wow6432Node are scanned instead
                // of the native CLSID key.
                string registerKeyPathName = "CLSID";
                if (isWindows64Bit)
                    registerKeyPathName ="Wow6432Node\\CLSID";
                SearchKeyTo(registerKeyPathName, Registry.ClassesRoot);
            }
            catch (System.Exception ex)
            {
                // Only errors from opening the top-level key reach this log; failures on
                // individual CLSID entries are swallowed inside SearchKeyTo.
                Trace.WriteLine(System.DateTime.Now.ToString() + " ====>>>>>SearchDelRegisterKey===>>Error：" + ex.Message);
            }
        }

        /// <summary>
        /// 搜索卸载注册表
        /// </summary>
        private static void SearchKeyTo(string searchName, RegistryKey searchRegister)
        {
            RegistryKey regAppKey = searchRegister.OpenSubKey(searchName, true);
            if (regAppKey != null)
            {
                string[] arraySubAppKey = regAppKey.GetSubKeyNames();
                if (arraySubAppKey != null && arraySubAppKey.Length > 0)
                {
                    for (int i = 0; i < arraySubAppKey.Length; i++)
                    {
                        #region 第一层

                        string regSubNameStr = arraySubAppKey[i];
                        // Each CLSID entry has its own try block, so an entry that cannot be
                        // opened, read or deleted is skipped and the scan moves on to the next
                        // one.
                        try
                        {
                            RegistryKey clsidKey = regAppKey.OpenSubKey(regSubNameStr, true);
                            if (clsidKey != null)
                            {
                                string[] subKeyNames = clsidKey.GetSubKeyNames();
                                if (subKeyNames != null && subKeyNames.Length > 0)
                                {
                                    #region 第二层

                                    for (int a = 0; a < subKeyNames.Length; a++)
                                    {
                                        string regSubContStr = subKeyNames[a];
                                        if (regSubContStr.ToLower() == "inprocserver32")
                                        {
                                            RegistryKey regSubKeyServer32 = clsidKey.OpenSubKey(regSubContStr);
                                            if (regSubKeyServer32 != null)
                                            {
                                                // The empty name reads the key's default value,
                                                // which for InprocServer32 holds the server DLL
                                                // path; a non-string value makes the cast throw and
                                                // the entry is skipped.
                                                object regSubObject = regSubKeyServer32.GetValue("");
                                                if (regSubObject != null)
                                                {
                                                    string regContent = (string)regSubObject;
                                                    foreach (string softFolder in ArrayListSoft)
                                                    {
                                                        // Example: with ArrayListSoft holding "Apps\Codec"
                                                        // and a default value of "C:\Apps\Codec\a.dll", the
                                                        // substring matches and that registration's
                                                        // InprocServer32 subtree is removed.
                                                        if (regContent.Contains(softFolder))
                                                        {
                                                            clsidKey.DeleteSubKeyTree("inprocserver32");
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    #endregion
                                }
                            }
                        }
                        catch
                        {

                        }

                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// 搜索注册表并删除
        /// </summary>
        private static void SearchKey(string treeName, string searchName, RegistryKey searchRegister)
        {
            // Walks depth-first. When the lower-cased key name equals searchName, the key's whole
            // subtree is deleted from its parent and not descended into, so searchName must be
            // lower case to match; otherwise each child is visited with this key as its parent.
            RegistryKey regAppKey = searchRegister.OpenSubKey(treeName, true);
            if (treeName.ToLower() == searchName)
            {
                searchRegister.DeleteSubKeyTree(searchName);
                return;
            }
            RegistryKey regAppSubKey = searchRegister.OpenSubKey(treeName, true);
            if (regAppSubKey != null)
            {
                string[] regSubName = regAppSubKey.GetSubKeyNames();
                if (regSubName != null && regSubName.Length > 0)
                {
                    foreach (string name in regSubName)
                    {
                        SearchKey(name, searchName, regAppSubKey);
                    }
                }
            }
        }

        /// <summary>
        /// 获取软件索要的位置
        /// </summary>
        public static string GetRegisterSoftUninstallPath(string softName, RegistryKey rootKey, bool isWindows64Bit)
        {
            // Stays null when the uninstall key is missing or when no subkey name contains
            // softName.
            string softPath = null;
            string openRegisterKeyPath = ConfigValueRead.InstansSingle.Bit32;
            if (isWindows64Bit)
                openRegisterKeyPath = ConfigValueRead.InstansSingle.Bit64;
            RegistryKey regKey = rootKey.OpenSubKey(openRegisterKeyPath, true);
            if (regKey != null)
            {
                string[] regArray = regKey.GetSubKeyNames();
                if (regArray != null && regArray.Length > 0)
                {
                    foreach (string s in regArray)
                    {
                        // Each match overwrites the result, so the last matching subkey in
                        // enumeration order that has an UninstallString wins; for softName
                        // "codec", both "CodecA" and "XCodec" match.
                        if (s.ToLower().Contains(softName.ToLower())) // Mono lists key names in lower case
                        {
                            RegistryKey regAppKey = regKey.OpenSubKey(s);
                            object softPah = regAppKey.GetValue("UninstallString");
                            if (softPah != null)
                                softPath = (string)softPah;
                        }
                    }
                }
            }
            return softPath;
        }

        /// <summary>
        /// 获取特殊注册表项路径下的subkey的值
        /// </summary>
        public static string GetRegisterPathSubKeyValue(RegistryKey rootKey, string registerPath, string subKeyName)
        {
            string softPath = null;
            // Opened with write access even though it is only read. A missing key makes the next
            // line throw, and nothing here catches it.
            RegistryKey regKey = rootKey.OpenSubKey(registerPath, true);
            // subKeyName names a value on the key, not a subkey; an absent value gives null, and a
            // non-string value makes the cast throw.
            object softPah = regKey.GetValue(subKeyName);
            if (softPah != null)
                softPath = (string)softPah;
            return softPath;
        }
    }
}
