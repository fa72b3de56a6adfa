/*
 * Holds serializable settings classes for log recording and the play monitor, plus a static store
 * that loads and saves one shared SysConfigData object with binary serialization. LoadInfo reads
 * the main file and falls back to a backup, leaving sysData null if both fail, so callers then
 * need LoadDefault. SaveInfo writes the same object to the main file and then the backup unless
 * SaveInvalid is set, and every load or save error is swallowed.
 */
using System;

namespace GallaRex
{
     
    #region 项目配置
    /// <summary>
    /// 到日志库的相关配置参数
    /// </summary>
    [Serializable]
    public class RecordConfigInfo
    {
        /// <summary>
        /// 是否已经标志到日志库
        /// </summary>
        public bool IsWriteToLog;
        /// <summary>
        /// 日志路径
        /// </summary>
        public string LogPath = "";
        /// <summary>
        /// 日志扫描器地数目
        /// </summary>
        public string LogScanerCount = "2";
        /// <summary>
        /// 记录延时
        /// </summary>
        public string RecordDelayTime = "250";
    }
    /// <summary>
    /// 播控监视器的参数设置
    /// </summary>
    [Serializable]
    public class DisplayMonitorInfo
    {
        /// <summary>
        /// 播控监视器每行最大的数目
        /// </summary>
        public int MaxColCount = 3;
        /// <summary>
        /// 播控监视器刷新周期
        /// </summary>
        public int RefreshPeriod = 500; 
    }
    #endregion
     
    #region 保存或加载系统配置
    /// <summary>
    /// 保存或读取项目配置
    /// </summary>
    public static class SysConfig
    {
        /// <summary>
        /// The one configuration object that every load and save method reads or replaces; it stays
        /// null after a failed load until LoadDefault assigns a new instance.
        /// </summary>
        public static SysConfigData sysData = null;
        /// <summary>
        /// 这个变量被设置为真时候，保存信息什么都不做
        /// </summary>
        public static bool SaveInvalid = false;

        /// <summary>
        /// Both paths are built once, when the class is first used, by joining
        /// SysConfigData.DATA_PATH and a file name with a backslash, so the main and backup files
        /// sit in the same folder.
        /// </summary>
        public static readonly string configPath = SysConfigData.DATA_PATH + "\\sysInfo.bin";
        public static readonly string backupConfigPath = SysConfigData.DATA_PATH + "\\BackupSysInfo.bin";

        /// <summary>
        /// 加载软件相关的配置，首先加载主文件，如果主文件错误就加载备份文件
        /// </summary>
        /// <returns>是否加载成功（主文件或备份文件任一正确即可）</returns>
        public static bool LoadInfo()
        {
            // The || short-circuits, so the backup is read only when the main file fails to load;
            // if both fail, sysData ends as null and false is returned.
            return LoadInfoFromFile(configPath) || LoadInfoFromFile(backupConfigPath);
        }
        /// <summary>
        /// 从指定文件加载配置信息
        /// </summary>
        public static bool LoadInfoFromFile(string filePathName)
        {
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.FileStream stream = null;
            try
            {
                // FileMode.Open throws when the file is missing, which lands in the catch and
                // counts as a failed load, the same as a deserialization or cast error.
                stream = new System.IO.FileStream(filePathName,
                    System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                sysData = (SysConfigData)formatter.Deserialize(stream);
                stream.Close();
                return true;
            }
            catch
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
                // Any object from an earlier successful load is dropped here, so after a false
                // result sysData must be set by another load or by LoadDefault before use.
                sysData = null;
            }
            return false;
        }
        /// <summary>
        /// 软件相关配置缺失或错误时初始换置成默认值
        /// </summary>
        public static void LoadDefault()
        {
            sysData = new SysConfigData();
        }
        /// <summary>
        /// 保存相关配置
        /// </summary>
        public static void SaveInfo()
        {
            //SaveInvalid为真的时候，不做保存
            if (SaveInvalid == true)
            {
                // While SaveInvalid is true neither the main nor the backup file is touched.
                return;
            }

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.FileStream stream = null;
            try
            {
                string directory = System.IO.Path.GetDirectoryName(configPath);
                // Because both paths share DATA_PATH, creating this one directory also covers the
                // backup file.
                if (!System.IO.Directory.Exists(directory) == true)
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                // FileMode.Create truncates an existing file, and FileShare.None blocks any other
                // open of it while it is written.
                stream = new System.IO.FileStream(configPath,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                formatter.Serialize(stream, sysData);
                stream.Close();

                // The backup is written only after the main file was written and closed; an
                // exception on the main file skips the backup, and no result tells the caller that
                // saving failed.
                stream = new System.IO.FileStream(backupConfigPath,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
                formatter.Serialize(stream, sysData);
                stream.Close();
            }
            catch
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
        }
        /// <summary>
        /// 保存相关配置到指定文件
        /// </summary>
        public static void SaveInfoToFile(string filePathName)
        {

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.FileStream stream = null;
            try
            {
                string directory = System.IO.Path.GetDirectoryName(filePathName);
                if (!System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                // Unlike SaveInfo, this ignores SaveInvalid, writes a single file, and lets other
                // readers open it while it is being written.
                stream = new System.IO.FileStream(filePathName,
                    System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                formatter.Serialize(stream, sysData);
                stream.Close();
            }
            catch
            {
                if (stream != null)
                {
                    stream.Close();
                    stream = null;
                }
            }
        }
    }
    #endregion
}
