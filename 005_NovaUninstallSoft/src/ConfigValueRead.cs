namespace Nova.UninstallSoft
{
    public class ConfigValueRead
    {
        #region .

        /// <summary>
        /// Created eagerly when the type is first used, so every caller shares one instance and the
        /// same DataConfig.
        /// </summary>
        private static ConfigValueRead _entityInstans = new ConfigValueRead();

        public static ConfigValueRead InstansSingle
        {
            get { return _entityInstans; }
        }

        #endregion

        private DataConfig _dataConfig;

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
        /// Never assigned in this class, so it stays null unless set elsewhere; it holds the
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
    }
}
