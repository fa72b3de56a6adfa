using System.IO;
using System.Xml.Serialization;

namespace Nova.UninstallSoft
{
    /// <summary>
    /// 配置数据，读自程序目录下的 DataConfig.xml
    /// </summary>
    public class DataConfig
    {
        public string Bit32;
        public string Bit64;
        public string IscopyWhenRunOncle;
        public string SoftEnglishNames;
        public string SoftChinaNames;
        public string DesktopFileNames;
        public string Win_XP_DesktopFilePath;
        public string Win_XP_StartMenuPath;
        public string Win7_32_DesktopFilePath;
        public string Win7_32_StartMenuPath;
        public string Win7_64_DesktopFilePath;
        public string Win7_64_StartMenuPath;

        public static DataConfig Load(string filePath)
        {
            using (FileStream stream = File.OpenRead(filePath))
                return (DataConfig)new XmlSerializer(typeof(DataConfig)).Deserialize(stream);
        }
    }
}
