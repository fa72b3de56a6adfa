/*
 * Runs as a hidden, minimized form that records the setup language when it loads. It also rebuilds
 * a per-user icon folder and passes the "plym" extension, an icon path and the program path to
 * SetFileWindowsShell. The constructor stores the language and executable name from the
 * command-line argument, and FormMain_Load reads them. The icon is copied from the Resource folder
 * only when DetectOemLegal finds the OEM lock file consistent with six resource files; otherwise
 * the embedded Plym resource is written out. Exceptions in the load path are traced or swallowed,
 * and the form closes itself once shown.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Nova.Win32;
using Nova.Algorithms;
using Nova.Algorithms.CheckCodes;
using Nova.Codec.KeyCodec;

namespace SelmeTroConfigChanger
{
    public partial class FormMain : Form
    {
        private readonly string PLAYPROGRAM_ICON_PATH = Application.StartupPath + @"\Resource\Plym.ico";

        /// <summary>
        /// DetectOemLegal reads this file as encrypted bytes, then a CR LF pair, then a nine-byte
        /// ASCII key.
        /// </summary>
        private readonly string OEMFILE_PATH = Application.StartupPath + @"\Resource\OemLock.oem";    //外包Oem锁文件

        private string _lang = "";   //当前系统语言
        /// <summary>
        /// FormMain_Load joins this name to StartupPath to build the open command for the
        /// extension.
        /// </summary>
        private string _exeName = "GallaRex.exe";   //系统可执行文件
        /// <summary>
        /// Prefix for DetectOemLegal trace lines, built from the running assembly's friendly name.
        /// </summary>
        private string _errorTag = AppDomain.CurrentDomain.FriendlyName + ":@@@@@@@@";


        /// <summary>
        /// Indexed by the 1-based part number of each lock entry: part 1 is AboutImage.png and part
        /// 6 is main.jpg, all looked up under Resource\.
        /// </summary>
        private string[] ResourceFileName = { "AboutImage.png", "BackGroundImage.jpg", "logo.ico", "CopyRight.xml", "Plym.ico", "main.jpg" };

        public FormMain()
        {
            InitializeComponent();
        }

        public FormMain(string[] param)
        {
            InitializeComponent();
            Trace.WriteLine("SelmeTroConfigChanger-param:" + param[0]);
            if (param != null && param.Length > 0)    //这里发现启动参数为多参数数组
            {
                // The argument must look like "lang*exe", for example "zh*GallaRex.exe". Any
                // other number of '*'-separated parts keeps the defaults.
                string[] data = param[0].Split('*');
                if (data != null && data.Length == 2)
                {
                    _lang = data[0];
                    _exeName = data[1];
                }
            }
        }

        /// <summary>
        /// 保存安装语言到指定路径的文件。
        /// </summary>
        /// <param name="lang">语言缩写，如 zh(中文)</param>
        private void SaveSetupLang(string lang)
        {
            // The file is overwritten (append is false) on each call, so it holds only the last
            // language saved.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\GallaRex\SetupLang.txt";
            StreamWriter writer = null;
            // If creating the directory or writing fails, the exception is swallowed and the
            // language is simply not recorded.
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(path)))
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                writer = new StreamWriter(path, false);
                writer.WriteLine(lang);
            }
            catch
            { }

            // The writer is closed outside the try, so a writer that opened before a failed
            // WriteLine is still released.
            if (writer != null)
            {
                writer.Close();
                writer.Dispose();
            }

        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLine("SelmeTroConfigChanger-Language:" + _lang);
                // An empty language is the default when no valid argument came in, and it leaves
                // any earlier SetupLang.txt untouched.
                if (_lang != "")
                {
                    SaveSetupLang(_lang);
                }

                string mExePath = Application.StartupPath + "\\" + _exeName;

                try
                {
                    //清空旧文件
                    string icoDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GallaRex\\Icon";
                    // Only files directly in the folder are deleted, so icons from earlier runs do
                    // not pile up; subfolders are left in place.
                    if (Directory.Exists(icoDir))
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(icoDir);
                        FileInfo[] files = dirInfo.GetFiles();

                        if (files != null)
                        {
                            for (int i = 0; i < files.Length; i++)
                            {
                                File.Delete(files[i].FullName);
                            }
                        }
                    }
                    else
                    {
                        Directory.CreateDirectory(icoDir);
                    }
                    // A new GUID file name is used on each run.
                    string icoPath = icoDir + "\\" + System.Guid.NewGuid().ToString() + ".ico";

                    //从软件运行目录下复制ico图标到ApplicationData中进行关联项配置
                    if (DetectOemLegal())
                    {
                        File.Copy(PLAYPROGRAM_ICON_PATH, icoPath);
                    }
                    else
                    {
                        using (FileStream fs = new FileStream(icoPath, System.IO.FileMode.Create))
                        {
                            SelmeTroConfigChanger.Properties.Resources.Plym.Save(fs);
                        }
                    }

                    // Any exception from here or from the steps above is only traced, and the form
                    // still closes.
                    SetFileWindowsShell.SetFileIcon("plym", icoPath);
                    SetFileWindowsShell.SetFileOpenApplication("plym", mExePath);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("SelmeTroConfigChanger-" + ex.Message);
                }

                // The form is minimized and hidden from the taskbar, so closing here ends the run
                // once registration is done.
                // Under Mono a form closed inside Load fails in Application.Run: close once shown.
                this.Shown += delegate { this.Close(); };
            }
            catch { }

        }

        /// <summary>
        /// Returns true only when the lock file exists and decrypts, and each of its first six "##"
        /// entries matches a Resource file by part number, byte length and MD5 string. A missing
        /// file, a parse failure, a mismatch or any exception gives false.
        /// </summary>
        private bool DetectOemLegal()
        {
            try
            {
                if (!File.Exists(OEMFILE_PATH))
                    return false;
                byte[] encryptData = null;
                string myContent = "";
                byte[] headData = null;
                byte[] encryptHead = new byte[9];
                string fileMd5 = "";
                FileInfo oemFile = new FileInfo(OEMFILE_PATH);
                int EncryEndPos = -1;
                // Scans byte by byte for the first CR LF. The byte after a lone CR is consumed
                // without itself being tested as a CR.
                using (FileStream fs = new FileStream(OEMFILE_PATH, System.IO.FileMode.Open))
                {
                    byte c = 0x00;
                    int by = 0;
                    by = fs.ReadByte();
                    while (by != -1)
                    {
                        c = (byte)by;
                        if (c == 0x0D)
                        {

                            by = fs.ReadByte();
                            c = (byte)by;

                            if (c == 0x0A)
                            {

                                by = -1;

                            }
                        }
                        if (by != -1)
                        {
                            by = fs.ReadByte();
                        }
                    }
                    // Position now sits just past the LF. For example, CR at offset 10 and LF at
                    // 11 give 12, so encryptData takes bytes 0 to 9.
                    EncryEndPos = (int)fs.Position;
                    if (EncryEndPos > 2)
                    {
                        fs.Position = 0;
                        encryptData = new byte[EncryEndPos - 2];
                        fs.Read(encryptData, 0, encryptData.Length);

                        // Skips the CR LF and takes the next nine bytes as the key; the key has to
                        // be set on DataFileKeyCodec before DecryptData runs.
                        fs.Position += 2;
                        fs.Read(encryptHead, 0, encryptHead.Length);
                        DataFileKeyCodec._CustomEncryptKey = System.Text.Encoding.ASCII.GetString(encryptHead);
                    }
                }
                if (myContent == null) return false;
                if (!DataFileKeyCodec.DecryptData(encryptData, ref headData))
                    return false;
                // The decrypted header is read as UTF-16 text: entries separated by "##", each
                // split by "**" into part number, length and MD5.
                myContent = System.Text.Encoding.Unicode.GetString(headData);
                string[] nn = myContent.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                if (nn.Length < 6)
                    return false;

                // Entries beyond the sixth are ignored.
                for (int i = 0; i < 6; i++)
                {
                    string[] pv = nn[i].Split(new string[] { "**" }, StringSplitOptions.RemoveEmptyEntries);
                    if (pv.Length < 3)
                        return false;

                    int partNum = 0;
                    if (!int.TryParse(pv[0], out partNum))
                        return false;

                    // A part number of 0 or above 6 throws IndexOutOfRangeException, which the
                    // catch below turns into false.
                    string filePath = ResourceFileName[partNum - 1];
                    filePath = Application.StartupPath + "\\" + @"Resource\" + filePath;

                    if (!File.Exists(filePath))
                        return false;

                    long fileLen = 0;
                    if (!long.TryParse(pv[1], out fileLen))
                        return false;
                    FileInfo pFile = new FileInfo(filePath);
                    if (pFile.Length != fileLen)
                        return false;

                    // A part passes only if the helper returns Success and the computed string
                    // equals pv[2] exactly.
                    if (MD5Helper.CreateMD5(filePath, MD5Helper.CaculateMode.OnlyHead, 0x100000, ref fileMd5) != MD5Helper.FileMD5ErrorMode.Success)
                        return false;

                    if (fileMd5.CompareTo(pv[2]) != 0)
                        return false;
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine(_errorTag + "DetectOemFailed:" + e.Message);
                return false;
            }

            return true;
        }

    }
}
