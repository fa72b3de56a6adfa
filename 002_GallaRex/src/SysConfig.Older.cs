/*
 * Holds the application's persisted settings and the fixed file and folder paths built from the
 * application data, documents and startup folders. SysConfigData is the object graph that is
 * binary serialized; its static path fields are not part of that data and are computed once, when
 * the type is first used. SysConfig keeps one shared instance in sysData. LoadInfo fills it from
 * the main file or else the backup, LoadDefault replaces it with a fresh instance, and SaveInfo
 * writes it to both files. Every type reachable from SysConfigData has to be marked serializable,
 * or serialization throws and the save is silently skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Nova.Xml;
using Nova.Xml.Serialization;
using Nova.Diagnostics;
using System.Drawing;
using Nova.Net;
using Nova.Class;
using Nova.Resource.Language;
using System.Collections.Generic;
using SelmeTro.UI;
using SelmeTro.Player;
using Nova.LCT;
using Nova.Codec.KeyCodec;
using Nova.EncodeDog;

namespace GallaRex
{
    /// <summary>
    /// Stored in SysConfigData.ScreenList, so it must stay serializable. A new instance is a 200 by
    /// 200 window at 0,0 that is visible and unlocked and has an empty name.
    /// </summary>
    [Serializable()]
    public class ScreenInfo
    {
        public int X;
        public int Y;
        public int Width = 200;
        public int Height = 200;
        public string Name = "";
        public TopMostType TopmostType = TopMostType.WindowPositionBottom;
        public bool IsLocked = false;
        /// <summary>
        /// Defaults to the enum's zero value, because it has no initializer.
        /// </summary>
        public WindowBorderType BorderType;
        public bool IsVisible = true;
        public string LastNetRecvPlayProgram = ""; // 远程推送的最后一次节目单
        public string RecvMediaDir = "";            // 最后一次接收的文件存放目录 

        /// <summary>
        /// BinaryFormatter does not run constructors or field initializers when it deserializes, so
        /// loaded values come only from the stream.
        /// </summary>
        public ScreenInfo()
        {
        }
    }

    /// <summary>
    /// Reachable from SysConfigData through PlayProgramInfoOfScreen, so it needs the Serializable
    /// attribute for saving to succeed.
    /// </summary>
    [Serializable()]
    public class PlayFileInfo
    {
        public bool IsHasFile = false;      // 是否有文件
        public bool IsOnDisk = false;       // 文件是否在硬盘上
        public string FilePathName = "";    // 文件路径名
        public string FileBackUpPath = "";  // 文件备份路径
        public bool IsChanged = false;      // 当前文件是否发生过变化
        public bool IsPlaying = false;      // 当前文件是否正在播放
    }    

    [Serializable()]
    public class CurrentUIPlayInfo
    {
        public bool IsPlaylistUIMode = true;                                            // 是节目单模式，还是排期模式
        public List<PlayFileInfo> PlaylistInfoOfScreen = new List<PlayFileInfo>();      // 与屏幕列表一一对应节目单模式下各屏幕节目单信息
        public PlayFileInfo SchedualFilePlayInfo = new PlayFileInfo();                  // 排期模式下排期文件播放信息       
    }

    /// <summary>
    /// 当前系统的配置信息
    /// </summary>
    [Serializable()]
    public class SysConfigData
    {
        /// <summary>
        /// Static, so it is never written to the settings file, and a change made to it at run time
        /// is lost on restart.
        /// </summary>
        [NonSerialized]
        public static int MINWINDOWSIZE = 20;

        // 1.1 目录

        // 文件存储于 originalUserApData 之下，该目录的生成方式与用户桌面配置的相关方式有关
        // 修改需谨慎：引用了类属性的数据配置文件（目前设计为两个，分别用于存储、备份存储），
        // 若该属性数据变化（如变动起始路径），系统将丢失数据，配置信息失效
        [NonSerialized]
        public static string DATA_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\GallaRex";
        /// <summary>
        /// The executable's folder. Every path below built from CONFIGDATA_PATH moves with the
        /// install location.
        /// </summary>
        [NonSerialized]
        public static string CONFIGDATA_PATH = Application.StartupPath;

        /// <summary>
        /// The per-user documents folder plus GallaRex. The log, error and receive paths below are
        /// built under it.
        /// </summary>
        [NonSerialized]
        public static string DUCUMENT_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\GallaRex";
        /// <summary>
        /// Static initializers run in textual order, so DATA_PATH must be declared above this line.
        /// If it came later it would still be null here and this would yield just "\Temporary".
        /// </summary>
        [NonSerialized]
        public static string TEMPORARY_PATH = DATA_PATH + "\\Temporary";

        /// <summary>
        /// This path and APP_FOLDER both sit under the Log folder of DUCUMENT_PATH.
        /// </summary>
        [NonSerialized]
        public static string PLAYLOG_FOLDER = DUCUMENT_PATH + "\\Log\\PlayLog";      // 日志目录
        [NonSerialized]
        public static string APP_FOLDER = DUCUMENT_PATH + "\\Log\\Application";      // 日志目录

        [NonSerialized]
        public static string LOGPLAT_PATH = CONFIGDATA_PATH + "\\LogPlat\\LogPlat.exe";                 // LOGPLAT开启路径
        [NonSerialized]
        public static string TOOL_LISTFILE = DATA_PATH + "\\Config\\Tool.xml";                          // 工具列表文件       

        [NonSerialized]
        public static int MAX_RECENTFILE_COUNT = 6;

        [NonSerialized]
        public static string PLUGTOOL_PATH = CONFIGDATA_PATH + "\\PlugTool";                        // 插件文件存放目录
        /// <summary>
        /// Built from PLUGTOOL_PATH, so it has to stay below that declaration, as PLUGTOOL_DESPFILE
        /// does.
        /// </summary>
        [NonSerialized]
        public static string PLUGTOOL_LANGPATH = PLUGTOOL_PATH + "\\Lang";                          // 插件语言存放目录
        [NonSerialized]
        public static string SKIN_PATH = CONFIGDATA_PATH + "\\UISkin";                              // 插件皮肤存放目录 
        [NonSerialized]
        public static string PLUGTOOL_DESPFILE = PLUGTOOL_PATH + "\\PlugTool.xml";                   // 插件描述文件
        [NonSerialized]
        public static string LANG_PATH = CONFIGDATA_PATH + "\\Lang";                                // 语言目录
        [NonSerialized]
        public static string DEFAULT_lANGUAGE = "内置中文(zh-CN)";                                  // 默认语言
        [NonSerialized]
        public static string PRODUCT_INFOFILE = CONFIGDATA_PATH + "\\Resource\\CopyRight.xml";      // 版本信息

        /// <summary>
        /// This file and MD5CHECK_FILE share the Log\Error folder, while HANDSHAKE_FILE uses
        /// Log\Detect.
        /// </summary>
        [NonSerialized]
        public static string EXCEPTION_FILE = DUCUMENT_PATH + "\\Log\\Error\\Exception.txt";        // 异常信息存放路径
        [NonSerialized]
        public static string MD5CHECK_FILE = DUCUMENT_PATH + "\\Log\\Error\\CodecCheck.txt";        // md5检测文件
        
        [NonSerialized]
        public static string SOFTWAREDOG = "GalveVia";
        [NonSerialized]
        public static string SOFTWAREDOG_PATH = CONFIGDATA_PATH + "\\SoftwareDog\\GalveVia.exe";   // 软件加密狗路径
        [NonSerialized]
        public static string HANDSHAKE_FILE = DUCUMENT_PATH + "\\Log\\Detect\\HandShake.txt";        // 握手信息文件
        /// <summary>
        /// NetRecvPath copies this value into each new settings instance as its starting receive
        /// folder.
        /// </summary>
        [NonSerialized]
        public static string NET_DEFAULT_RECVPATH = DUCUMENT_PATH + "\\Recv";                       // 网络接收文件默认存放目录
        [NonSerialized]
        public static string SETUP_LANGFILE = DATA_PATH + "\\SetupLang.txt";                        // 安装时选择语言存放文件
        [NonSerialized]
        public static string DECODER_UNINSTALLER = CONFIGDATA_PATH + "\\DecoderUnInstaller\\UninstallSoft.exe";                         // 解码器卸载程序
        [NonSerialized]
        public static string M3SERVER_PATH = CONFIGDATA_PATH + "\\Server\\MarsServerProvider.exe";                                      // MarsServer服务程序

        [NonSerialized]
        public static string CHECKAUTORUN_EXE = CONFIGDATA_PATH + "\\CheckAppAutoRun.exe";          // 检查自动运行   
        [NonSerialized]
        public static string IXSARIA_EXE = CONFIGDATA_PATH + "\\IxsaRia\\IxsaRia.exe";// IxsaRia

        // 1.2 配置信息

        #region 配置信息

        // 自启动播放   
        public bool IsAutoPlay = false;                                                 // 是否自动开播   

        // 定时重启设置
        public bool IsRestartAtTime = true;
        /// <summary>
        /// With the defaults (timed restart on and RestartTime 2 hours), a fresh configuration
        /// restarts at 02:00:00. Form_RestartSetting edits only hours, minutes and seconds of such
        /// a value.
        /// </summary>
        public int RestartDayUnit = 1;
        public TimeSpan RestartTime = new TimeSpan(2, 0, 0);

        // 渲染模式
        public bool IsNormalRender = false;                                             // 是否为普通渲染模式

        // 自动启动锁屏
        public bool IsComputerLock = false;                                              // 是否锁计算机 

        // 自动切换播放
        public List<PlayFileInfo> PlayProgramInfoOfScreen = new List<PlayFileInfo>();   // 每块屏幕保存的节目单信息  

        // 音频备播功能
        public bool IsBackupPlay = false;                                               // 是否开启音频备播

        // 具有检测功能    
        public bool IsHandShakeWithOtherProcess = false;                                // 是否与外部进程默认握手
        /// <summary>
        /// Stored as a plain int. The default 0 means no window handle has been recorded.
        /// </summary>
        public int hOutProcessCommuWnd = 0;                                             // 与其他软件通信的窗体句柄

        public bool IsPreventVideoStuck = true;                                         // 是否防止视频播放间断

        public List<string> AutoPlaylistForScreen = new List<string>();                 // 自动为每个屏幕播放的节目单

        public bool IsEffectVSyncDraw = true;                                           // 是否效果为垂直同步的

        /// <summary>
        /// Defaults to 30 days.
        /// </summary>
        public int ValidLogDays = 30;                                                   // 生效日志天数

        // 界面
        public bool IsLoadUIInfo = false;                                               // 是否加载界面信息

        #region 窗体位置及保存信息
        /// <summary>
        /// Each saved location below is paired with a Valid flag, because (0,0) is itself a real
        /// screen position and cannot mark "not saved".
        /// </summary>
        public bool IsMainFormLocationValid = false;
        public Point MainFormLocation = new Point(0, 0);                                // 主界面位置

        public bool IsNotificationFormLocationValid = false;
        public Point NotificationFormLocation = new Point(0, 0);                        // 通知信息窗体位置

        public bool IsEmergencyFormLocationValid = false;
        public Point EmergencyFormLocation = new Point(0, 0);                           // 紧急插播窗体位置

        public bool IsScreenManageFormLocValid = false;
        public Point ScreenManageFormLocation = new Point(0, 0);                        // 屏幕管理窗体位置

        public bool IsPPTFrmLocValid = false;
        public Point PPTFrmLocation = new Point(0, 0);                                  // PPT播放位置
        #endregion

        /// <summary>
        /// Starts empty. A fresh configuration has no screens until some are added.
        /// </summary>
        public List<ScreenInfo> ScreenList = new List<ScreenInfo>();                    // screen配置信息      
        public List<string> RecentPlaylistFile = new List<string>();                    // 文件列表
        public List<string> RecentSchedualFile = new List<string>(); 

        // 时间校准配置
        public bool IsSyncPlayMedia = false;
        public bool IsCycleAdjustTime = false;
        /// <summary>
        /// Defaults to 60, and is used together with IsCycleAdjustTime, which is off by default.
        /// </summary>
        public int AdjustTimePeriod = 60;
        public bool IsAutoExit = false;
        /// <summary>
        /// Defaults to 00:00:00, with IsAutoExit off by default.
        /// </summary>
        public TimeSpan ExitTime = new TimeSpan(0, 0, 0);

        public string UnLockPassword = "";                                              // 解锁密码

        // 环境监控配置
        public ITemerAndHumiditySensor HumitureSensor;                                  // 环境监控设备

        // 语言配置
        public string Lang = "zh-CN";

        // 网络监听配置
        public bool IsEnableTCPReceive = false;                                         // 是否启动TCP服务器接收
        public bool IsEnableFTPReceive = false;                                         // 是否启用FTP客户端接收

        /// <summary>
        /// The initializer copies the static default when a new instance is built; a deserialized
        /// instance keeps whatever path was saved.
        /// </summary>
        public string NetRecvPath = NET_DEFAULT_RECVPATH;                               // 接收路径

        public string TCPListenIP = "";                                                 // tcplisten IP
        /// <summary>
        /// Defaults to 12888, with an empty listen IP.
        /// </summary>
        public int TCPListenPort = 12888;                                               // tcplisten 端口

        public string FTPAddress = "";                                                  // ftp地址
        /// <summary>
        /// Defaults to 21, the standard FTP control port.
        /// </summary>
        public int FTPPort = 21;
        public string UserName = "";                                                    // 用户名
        public string Password = "";                                                    // 密码
        public int FTPHeartBeat = 1;                                                    // FTP超时时间,秒为单位

        /// <summary>
        /// This flag and the one below both default to false, which matches the media panel's
        /// initial choices of playing once and showing a black screen.
        /// </summary>
        public bool IsMediaCyclePreview = false;                                        // 媒体按播放时长预览一遍
        public bool IsKeepLastShowAfterPreview = false;

        // 优盘播放配置信息
        public bool IsUDiskPlay = false;                                                // 是否启动优盘播放

        #endregion              
    }
    
    // 系统配置信息
    public static class SysConfig
    {
        /// <summary>
        /// Resolves to the GallaRex folder under the user's application data folder plus
        /// sysInfo.bin. The backup path differs only by file name, so both files share one
        /// directory.
        /// </summary>
        public static readonly string configPath = SysConfigData.DATA_PATH + "\\sysInfo.bin";
        public static readonly string backupConfigPath = SysConfigData.DATA_PATH + "\\BackupSysInfo.bin";

        // 配置信息副本
        public static SysConfigData sysData = null;
        /// <summary>
        /// When true, SaveInfo returns without writing anything, while SaveInfoToFile ignores this
        /// flag.
        /// </summary>
        public static bool SaveInvalid = false;

        /// <summary> 
        /// 加载播放信息 
        /// </summary> 
        /// <returns>加载是否成功</returns> 
        public static bool LoadInfo()
        {
            // The || short-circuits, so the backup is read only when the main file fails to load.
            // If both fail, sysData is left null and false is returned, so LoadDefault has to be
            // called before the settings are used.
            return (LoadInfoFromFile(SysConfig.configPath) || LoadInfoFromFile(SysConfig.backupConfigPath));
        }

        /// <summary> 
        /// 加载播放信息 
        /// </summary> 
        /// <param name="filePathName">文件路径名</param> 
        /// <returns>加载是否成功</returns> 
        public static bool LoadInfoFromFile(string filePathName)
        {
            FileStream fs = null;
            try
            {
                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Open throws when the file is missing, and the catch below turns that into a
                // false result. FileShare.Read still lets other readers open the file.
                fs = new FileStream(filePathName, FileMode.Open, FileAccess.Read, FileShare.Read);
                // A file that holds a different type makes this cast throw, and that case also
                // ends in the catch.
                sysData = (SysConfigData)formatter.Deserialize(fs);
                fs.Close();
                return true;
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
                // Any failure clears sysData, even if it held settings from an earlier successful
                // load.
                sysData = null;
            }
            return false;
        }

        /// <summary> 
        /// 加载默认配置
        /// </summary>
        public static void LoadDefault()
        {
            // All fields take their initializer defaults, for example RestartTime 02:00:00 and
            // TCPListenPort 12888.
            sysData = new SysConfigData();
        }

        /// <summary> 
        /// 保存播放信息 
        /// </summary> 
        public static void SaveInfo()
        {
            if (SaveInvalid)
            {
                return;
            }

            FileStream fs = null;
            try
            {
                // Only the one shared directory is created, which covers both the main and the
                // backup file.
                string path = Path.GetDirectoryName(SysConfig.configPath);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileMode.Create truncates any existing file, and FileShare.None keeps other
                // processes out while writing.
                fs = new FileStream(SysConfig.configPath, FileMode.Create, FileAccess.Write, FileShare.None);
                formatter.Serialize(fs, sysData);
                fs.Close();

                // The backup is written only after the main file succeeds. If the main write
                // throws partway, the backup keeps its earlier contents and LoadInfo can fall back
                // to it when the main file no longer deserializes.
                fs = new FileStream(SysConfig.backupConfigPath, FileMode.Create, FileAccess.Write, FileShare.None);
                formatter.Serialize(fs, sysData);
                fs.Close();
            }
            catch
            {
                // Exceptions are swallowed, so the caller cannot tell whether either file was
                // written.
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }

        /// <summary> 
        /// 保存播放信息 
        /// </summary> 
        public static void SaveInfoToFile(string filePathName)
        {
            // Writes a single file and skips the backup and the SaveInvalid check. FileShare.Read
            // lets others read it while it is being written.
            FileStream fs = null;
            try
            {
                string path = Path.GetDirectoryName(filePathName);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                fs = new FileStream(filePathName, FileMode.Create, FileAccess.Write, FileShare.Read);
                formatter.Serialize(fs, sysData);
                fs.Close();
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                    fs = null;
                }
            }
        }
    }
}
