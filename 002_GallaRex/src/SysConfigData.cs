/*
 * Holds the program's configuration as a single serializable object, in two parts. The static
 * fields are fixed paths and constants, built at startup from three base folders: roaming AppData,
 * the user's Documents folder and the executable's folder. The instance fields hold the user's
 * settings, and their initializers give the values a new object starts with. UC_BrowseFile reads
 * and writes SaveFolder through SysConfig.sysData and then calls SysConfig.SaveInfo to persist the
 * change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Nova.Class;
using Nova.Sign.UI;
using System.Windows.Forms;
using SelmeTro.UI;

namespace GallaRex
{
    /// <summary>
    /// 软件配置信息组件
    /// </summary>
   [Serializable]
    public class SysConfigData
    {
        //System File
       [NonSerialized]
        public static int MINWINDOWSIZE = 20;       

      
        /// <summary>
        /// Static initializers run in textual order, so the base folders must stay declared above
        /// the paths built from them, or those paths would start from null. Statics are never
        /// serialized, so every path here is recomputed on each run. For example, DATA_PATH is the
        /// roaming AppData folder plus \GallaRex.
        /// </summary>
        [NonSerialized]
        public static string DATA_PATH = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                                       + @"\GallaRex";


       /// <summary>
       /// Application.StartupPath is the folder of the running executable. So LogPlat, the plugin,
       /// skin, language, resource and helper-program paths below follow wherever the program is
       /// installed, not the user profile.
       /// </summary>
       [NonSerialized]
       public static string CONFIGDATA_PATH = Application.StartupPath;      

       /// <summary>
       /// SpecialFolder.Personal is the user's Documents folder. The log, error, handshake and
       /// receive paths hang off it, so PLAYLOG_FOLDER becomes Documents\GallaRex\Log\PlayLog.
       /// </summary>
       [NonSerialized]
       public static string DUCUMENT_PATH = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                                      + @"\GallaRex";

       /// <summary>
       /// Temporary files live under roaming AppData, next to Config\Tool.xml and SetupLang.txt,
       /// rather than under Documents with the logs.
       /// </summary>
       [NonSerialized]
       public static string TEMPORARY_PATH = SysConfigData.DATA_PATH + "\\Temporary";

       
       //播放日志保存路径
       [NonSerialized]
       public static string PLAYLOG_FOLDER = SysConfigData.DUCUMENT_PATH + "\\Log\\PlayLog";

       
       //操作日志保存路径
       [NonSerialized]
       public static string APP_FOLDER = SysConfigData.DUCUMENT_PATH + "\\Log\\Application";



       //系统异常恢复信息文件夹
       [NonSerialized]
       public static string RECOVERY_FOLDER = SysConfigData.DUCUMENT_PATH + "\\Log\\RecoveryInfo.txt";

       //日志平台执行路径
       [NonSerialized]
       public static string LOGPLAT_PATH = SysConfigData.CONFIGDATA_PATH + "\\LogPlat\\LogPlat.exe";

       //工具配置文件
       [NonSerialized]
       public static string TOOL_LISTFILE = SysConfigData.DATA_PATH + "\\Config\\Tool.xml";

       //最近播放列表文件数目
       [NonSerialized]
       public static int MAX_RECENTFILE_COUNT = 6;

       //插件路径
       [NonSerialized]
       public static string PLUGTOOL_PATH = SysConfigData.CONFIGDATA_PATH + "\\PlugTool";

       //插件语言包路径
       [NonSerialized]
       public static string PLUGTOOL_LANGPATH = SysConfigData.PLUGTOOL_PATH + "\\Lang";

       //皮肤包路径
       [NonSerialized]
       public static string SKIN_PATH = SysConfigData.CONFIGDATA_PATH + "\\UISkin";

       //插件配置文件
       [NonSerialized]
       public static string PLUGTOOL_DESPFILE = SysConfigData.PLUGTOOL_PATH + "\\PlugTool.xml";
        
       //语言包文件夹的路径
       [NonSerialized]
       public static string LANG_PATH = SysConfigData.CONFIGDATA_PATH + "\\Lang";

       //系统的默认语言
       [NonSerialized]
       public static string DEFAULT_lANGUAGE = "内置中文(zh-CN)";

       //产品信息文件路径
       [NonSerialized]
       public static string PRODUCT_INFOFILE = SysConfigData.CONFIGDATA_PATH + "\\Resource\\CopyRight.xml";

       //系统异常输出路径
       [NonSerialized]
       public static string EXCEPTION_FILE = SysConfigData.DUCUMENT_PATH + "\\Log\\Error\\Exception.txt";

       //Md5校验文件路径
       [NonSerialized]
       public static string MD5CHECK_FILE = SysConfigData.DUCUMENT_PATH + "\\Log\\Error\\CodecCheck.txt";

       //软件狗
       [NonSerialized]
       public static string SOFTWAREDOG = "GalveVia";

       //软件狗路径
       [NonSerialized]
       public static string SOFTWAREDOG_PATH = SysConfigData.CONFIGDATA_PATH + "\\SoftwareDog\\GalveVia.exe";

       //握手文件路径
        [NonSerialized]
       public static string HANDSHAKE_FILE = SysConfigData.DUCUMENT_PATH + "\\Log\\Detect\\HandShake.txt";

       //接收文件默认路径
       [NonSerialized]
       public static string NET_DEFAULT_RECVPATH = SysConfigData.DUCUMENT_PATH + "\\Recv";

       //安装程序待更新的语言包文件
        [NonSerialized]
        public static string SETUP_LANGFILE = SysConfigData.DATA_PATH + "\\SetupLang.txt";

        //解码器卸载路径
        [NonSerialized]
        public static string DECODER_UNINSTALLER = SysConfigData.CONFIGDATA_PATH + "\\DecoderUnInstaller\\UninstallSoft.exe";

        //M3服务器启动程序
        [NonSerialized]
        public static string M3SERVER_PATH = SysConfigData.CONFIGDATA_PATH + "\\Server\\MarsServerProvider.exe";

        //客户端检查自启动配置
        [NonSerialized]
        public static string CHECKAUTORUN_EXE = SysConfigData.CONFIGDATA_PATH + "\\CheckAppAutoRun.exe";

        //测试工具启动程序
        [NonSerialized]
        public static string NOVATESTTOOL_EXE = SysConfigData.CONFIGDATA_PATH + "\\IxsaRia\\IxsaRia.exe";

        //启动方式
        public bool IsAutoPlay = false;

        //正常模式:控件播放
        public bool IsNormalRender = false;
        //锁屏
        public bool IsComputerLock = false;
        //备播模式
        public bool IsBackupPlay = false;
        
        //需要与第三方通讯
        public bool IsHandShakeWithOtherProcess = false;
        //第三发要通知软件发送消息的 窗口句柄
        public int hOutProcessCommuWnd = 0;

        //自动重启
        public bool IsRestartAtTime = true;
        //重启日期间隔
        public int RestartDayUnit = 1;
        //自动重启时间点
        public TimeSpan RestartTime = new TimeSpan(2, 0, 0);
        //有效日志天数
        public int ValidLogDays = 30;
        
        //已加载窗口位置
        public bool IsLoadUIInfo = false;
        //主窗体
        public bool IsMainFormLocationValid = false;
        /// <summary>
        /// Each saved form location is paired with the Is...Valid flag just above it, which starts
        /// false. A new config therefore carries a (0,0) location marked as not valid, and the
        /// flag, not the point, tells whether a real position was stored.
        /// </summary>
        public Point MainFormLocation = new Point(0, 0);
        //通知窗体
        public bool IsNotificationFormLocationValid = false;
        public Point NotificationFormLocation = new Point(0, 0);
        //节目编辑窗体
        public bool IsEmergencyFormLocationValid = false;
        public Point EmergencyFormLocation = new Point(0, 0);
        //显示屏管理窗体
        public bool IsScreenManageFormLocValid = false;
        public Point ScreenManageFormLocation = new Point(0, 0);

        //是否是U盘播放
        public bool IsUDiskPlay = false;

        //为解决视频卡顿
        public bool IsPreventVideoStuck = true;

        //特效显示采用前台进行渲染
        public bool IsEffectVSyncDraw = true;

        //最近播放列表文件记录
        public List<string> RecentPlaylistFile = new List<string>();
        //最近日程列表文档记录
        public List<string> RecentSchedualFile = new List<string>();

        //UnLock Password
        public string UnLockPassword = "";

        //上次文件位置
        public string SaveFolder = "";
        /// <summary>
        /// LoadFileFolder is kept apart from SaveFolder; the browse control updates only
        /// SaveFolder.
        /// </summary>
        public string LoadFileFolder="";


        //软件语言选择
        public string Lang = "zh-CN";

        //自动节目单地址(各个显示屏对应的)
        public List<string> AutoPlaylistForScreen= new List<string>();

        //播放列表信息(各个显示屏的)
        public List<PlayFileInfo> PlayProgramInfoOfScreen = new List<PlayFileInfo>();

        //是否允许网络接收
        public bool IsEnableTCPReceive = false;
        /// <summary>
        /// TCP and FTP receiving are switched on separately. NetRecvPath below takes its default
        /// from the static NET_DEFAULT_RECVPATH, which is already set before any instance is built,
        /// so it starts as Documents\GallaRex\Recv.
        /// </summary>
        public bool IsEnableFTPReceive = false;
        //网络接收数据保存路径
        public string NetRecvPath = NET_DEFAULT_RECVPATH;
        //接收端口
        public string TCPListenIP = "";
        /// <summary>
        /// The TCP listener defaults to port 12888, and TCPListenIP starts empty.
        /// </summary>
        public int TCPListenPort=12888;
        public string FTPAddress = "";
        /// <summary>
        /// 21 is the standard FTP control port.
        /// </summary>
        public int FTPPort = 21;
        public string UserName = "";
        public string Password = "";
        public int FTPHeartBeat = 1;

        //录制配置
        public RecordConfigInfo RecordInfo = new RecordConfigInfo();
        
        //高级模式
        public bool IsAdvancedMode = true;

        //媒体循环自预览
        public bool IsMediaCyclePreview = false;
        //退出预览 保持上次显示内容
        public bool IsKeepLastShowAfterPreview = false;

        //同步播放媒体文件
        public bool IsSyncPlayMedia = true;

        //周期自动调时功能
        public bool IsCycleAdjustTime = false;
        //校时方式
        public int AdjustTimePeriod = 60;

        //自动退出
        public bool IsAutoExit = false;
        /// <summary>
        /// ExitTime, like RestartTime above, is a TimeSpan counted from midnight. Its zero default
        /// means 00:00, while new TimeSpan(2, 0, 0) makes RestartTime 02:00.
        /// </summary>
        public TimeSpan ExitTime = new TimeSpan(0, 0, 0);

        //窗体
        public List<ScreenInfo> ScreenList = new List<ScreenInfo>();

        //辅助窗体
        public bool IsPPTFrmLocValid = false;
        /// <summary>
        /// Same valid-flag and location pairing as the form positions above.
        /// </summary>
        public Point PPTFrmLocation = new Point(0, 0);

        //监控信息
        public DisplayMonitorInfo MonitorInfo = new DisplayMonitorInfo();

        /// <summary>
        /// The sensor is held through an interface and starts null. Whatever object is assigned
        /// must be of a serializable type for the whole config to serialize. PlayProgramMode below
        /// has no initializer, so it starts at its enum's zero value.
        /// </summary>
        public ITemerAndHumiditySensor HumitureSensor = null;

        //当前显示模式
        public PlayProgramEidtorType PlayProgramMode;
                
    }
}
