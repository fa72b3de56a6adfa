/*
 * Reports facts about the running Windows system: whether it is treated as 64-bit, and which
 * release it is according to the version numbers the runtime exposes.
 */
using System;

namespace Nova.UninstallSoft
{
    /// <summary>
    /// OS操作
    /// </summary>
    public class OsOperator
    {
        public static bool Is64Bit
        {
            get
            {
                return Is64BitWinSysFun();
            }
        }
        /// <summary>
        /// 获取系统类型
        /// </summary>
        /// <returns></returns>
        public static OsTypeEnum GetOSType()
        {
            // Only the major and minor numbers are checked; for example 6.1 gives Windows7, while
            // 10.0 or any other pair not listed falls through to None.
            Version osVersion = Environment.OSVersion.Version;
            if (osVersion.Major == 5 && osVersion.Minor == 0)
                return OsTypeEnum.Windows2000;
            if (osVersion.Major == 5 && osVersion.Minor == 1)
                return OsTypeEnum.WindowsXP;
            if (osVersion.Major == 5 && osVersion.Minor == 2)
                return OsTypeEnum.Windows2003;
            if (osVersion.Major == 6 && osVersion.Minor == 0)
                return OsTypeEnum.WindowsVista;
            if (osVersion.Major == 6 && osVersion.Minor == 1)
                return OsTypeEnum.Windows7;
            if (osVersion.Major == 6 && osVersion.Minor == 2)
                return OsTypeEnum.Windows8;
            return OsTypeEnum.None;
        }
        /// <summary>
        /// 检查操作系统是否为64位
        /// </summary>
        private static bool Is64BitWinSysFun()
        {
            bool result = false;
            // Bitness is taken from the pointer size of the current process: 4 bytes gives false
            // and 8 gives true.
            if (System.IntPtr.Size == 4)
                result = false;
            if (System.IntPtr.Size == 8)
                result = true;
            return result;
        }      

    }
}
