/*
 * Loads DataConfig.xml from the application's base directory once, into a single eagerly created
 * instance, and exposes its settings to the rest of the program. The registry key paths and the
 * copy flag are copied into fields at construction. The name and path properties read through the
 * current DataConfig on each access. Callers reach everything through InstansSingle.
 */
using System;
using System.IO;

namespace Nova.UninstallSoft
{
    public class ConfigValueRead
    {
        #region .

        /// <summary>
        /// Created by the static initializer on first use of the type; if loading the file throws,
        /// the exception surfaces as a TypeInitializationException at that first access.
        /// </summary>
        private static ConfigValueRead _entityInstans = new ConfigValueRead();

        public static ConfigValueRead InstansSingle
        {
            get { return _entityInstans; }
        }

        #endregion

        private DataConfig _dataConfig;

        /// <summary>
        /// Replacing this object changes what the name and path properties return, but not Bit32,
        /// Bit64 or IscopyWhenRunOncle, which keep the values copied in the constructor.
        /// </summary>
        public DataConfig DataConfig
        {
            set { _dataConfig = value; }
            get { return _dataConfig; }
        }

        #region valueForInstansCreat

        /// <summary>
        /// 注册表32位
        /// </summary>
        private string _bit32;

        /// <summary>
        /// Read from the settings file when the instance is created; it holds the
        /// uninstall key path used when the system is not 64-bit.
        /// </summary>
        public string Bit32
        {
            get { return _bit32; }
        }

        /// <summary>
        /// 注册表64位
        /// </summary>
        private string _bit64;

        public string Bit64
        {
            get { return _bit64; }
        }

        /// <summary>
        /// 是否拷贝系统文件
        /// </summary>
        private string _iscopyWhenRunOncle;

        public string IscopyWhenRunOncle
        {
            get { return _iscopyWhenRunOncle; }
        }

        #endregion

        /// <summary>
        /// 读取程序目录下的配置文件 DataConfig.xml
        /// </summary>
        private ConfigValueRead()
        {
            // The path is built from the base directory rather than the current working directory,
            // so the file is looked up beside the program itself.
            _dataConfig = DataConfig.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataConfig.xml"));
            _bit32 = _dataConfig.Bit32;
            _bit64 = _dataConfig.Bit64;
            _iscopyWhenRunOncle = _dataConfig.IscopyWhenRunOncle;
        }

        /// <summary>
        /// 冲突解码器在注册表卸载项中的名称（逗号分隔）
        /// </summary>
        public string SoftEnglishNames { get { return _dataConfig.SoftEnglishNames; } }
        /// <summary>
        /// 开始菜单中的程序名称（逗号分隔）
        /// </summary>
        public string SoftChinaNames { get { return _dataConfig.SoftChinaNames; } }
        /// <summary>
        /// 桌面快捷方式名称（逗号分隔）
        /// </summary>
        public string DesktopFileNames { get { return _dataConfig.DesktopFileNames; } }
        public string Win_XP_DesktopFilePath { get { return _dataConfig.Win_XP_DesktopFilePath; } }
        public string Win_XP_StartMenuPath { get { return _dataConfig.Win_XP_StartMenuPath; } }
        public string Win7_32_DesktopFilePath { get { return _dataConfig.Win7_32_DesktopFilePath; } }
        public string Win7_32_StartMenuPath { get { return _dataConfig.Win7_32_StartMenuPath; } }
        public string Win7_64_DesktopFilePath { get { return _dataConfig.Win7_64_DesktopFilePath; } }
        public string Win7_64_StartMenuPath { get { return _dataConfig.Win7_64_StartMenuPath; } }
    }
}
