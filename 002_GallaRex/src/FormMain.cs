/*
 * Main window of a display-screen player, covering startup setup, decoder registration and
 * per-screen state. A constructor reads the first command-line argument into a start mode, a
 * language or a file to open, then FormInit fills the random effect list and sets the data-file
 * codec key. The Register region reads publish dates from the file versions of registered
 * components and of the copies beside the executable, and runs a registration batch file when a
 * component is missing or the local copy is newer. Each screen has one entry in several lists kept
 * at the same index. AddScreen inserts into each list and RemoveScreen removes from each, and
 * SetScreenCount calls them at the end of the lists to reach a target count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading;

using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;

using DevComponents.DotNetBar;

using SelmeTro.Common;
using Nova.PlayProgramLib;
using Nova.Players;
using Nova.Picture;
using Nova.Resource.Language;
using Nova.Assistant;
using Nova.Xml;
using Nova.Diagnostics;
using Nova.Codec.KeyCodec;
using Nova.Algorithms.CheckCodes;
using Nova.FilePlayers;
using Nova.ProcessInteraction;
using Nova.Control.ToolBar;
using Nova.Hook;
using Nova.Windows.Forms;

using SelmeTro.UI;
using SelmeTro.Player;
using SelmeTro;
using Nova.Net;
using Nova.LCT;

using Nova.FontUpdate;

using Nova.Display.PlayProgram;

using Nova.Sign;
using Nova.Sign.UI;
using Nova.DataBaseHelp.Sqlite;
using Nova.Dispatch;
using SelmeTro.Alarm;

namespace GallaRex
{
    /// <summary>
    /// 主窗口主体
    /// </summary>
    public partial class FormMain : Office2007Form
    {
        #region 构造

        /// <summary>
        /// 从文件载入语言包
        /// </summary>
        /// <param name="infoName"></param>
        /// <param name="defaultInfoText"></param>
        /// <returns></returns>
        public static string GetLangInfoText(string infoName, string defaultInfoText)
        {
            // Looks the name up in the class-level InfoTable through
            // ResourceFromHashtable.GetLangText and passes defaultInfoText along with it, so
            // callers need not hold a table themselves.
            return SelmeTro.Common.ResourceFromHashtable.GetLangText(InfoTable, infoName, defaultInfoText);
        }

        /// <summary>
        /// 从指意集合载入语言包
        /// </summary>
        /// <param name="langTable"></param>
        /// <param name="infoName"></param>
        /// <param name="defaultInfoText"></param>
        /// <returns></returns>
        public static string GetLangInfoText(System.Collections.Hashtable langTable, string infoName, string defaultInfoText)
        {
            // Same lookup as the overload above, but against a table the caller supplies instead
            // of InfoTable.
            return SelmeTro.Common.ResourceFromHashtable.GetLangText(langTable, infoName, defaultInfoText);
        }

        private readonly Int32 MAX_RECONNECTSERVER_TIMES = 6;
        private readonly String SELMETRO_MESSAGEFORM_TEXT = "900E00D7-69C2-41a7-8958-8635DDAAABD9";
        private readonly String OPERATOR_MESSAGEFORM_TEXT = "2E6FEA27-C47C-4ec9-B831-755378774C81";
        private readonly String AUTHOR_TAG = "selmetro";
        private readonly String DEFAULTTITLE_ZH = "SelmeTro Plus(专业版) V3.1 CTM7.1";
        private readonly String DEFAULTTITLE_EN = "SelmeTro Plus V3.1 CTM7.1";
        /// <summary>
        /// These paths are built from Application.StartupPath, so they point into the Resource
        /// folder next to the executable whatever the current working directory is.
        /// </summary>
        private readonly String LOGO_PATH = Application.StartupPath + "\\Resource\\logo.ico";
        private readonly String ABOUTIMAGE_PATH = Application.StartupPath + "\\Resource\\AboutImage.png";
        private readonly String BACKGROUND_PATH = Application.StartupPath + "\\Resource\\BackGroundImage.JPG";
        private readonly String STARTINGPIC_PATH = Application.StartupPath + "\\Resource\\main.jpg";
        private readonly String OEMFILE_PATH = Application.StartupPath + "\\Resource\\OemLock.oem";


        /// <summary>
        /// The constructor compares these tags with the first command-line argument. All except
        /// OUTER_START_TAG must match exactly. OUTER_START_TAG only has to appear inside the
        /// argument, and what is left after removing it is taken as a language.
        /// </summary>
        private readonly String RESTART_TAG = "rst";
        private readonly String RESTART_INOPER_TAG = "prst";
        private readonly String OUTER_START_TAG = "pst";
        private readonly String DOG_RESTART_TAG = "dogrst";
        private readonly String DOG_RESTART_INOPER_TAG = "dogprst";
        private readonly String RESTART_TAG_ATTIME = "timerst";


        /// <summary>
        /// The trailing index comments give each name's position in the array, so reordering
        /// entries changes what a lookup by position returns.
        /// </summary>
        private String[] ResourceFileName = new String[]
            {
                "AboutImage.png",//0
                "BackGroundImage.jpg",//1
                "logo.ico",//2
                "CopyRight.xml",//3
                "Plym.ico",//4
                "main.jpg"//5
            };


        /// <summary>
        /// 加载软件
        /// </summary>
        public FormMain()
        {
            // Controls must exist before FormInit runs. With no arguments, _startMode keeps its
            // field default.
            InitializeComponent();

            this.FormInit();
        }

        /// <summary>
        /// 加载软件
        /// </summary>
        public FormMain(string[] param)
        {
            // InitializeComponent runs before argument parsing so that FormInit, called last, sees
            // both the built controls and the parsed start options.
            InitializeComponent();

            // 处理外部启动参数
            try
            {
                // The exact tags are tested first, then the substring tag, then whether a file
                // exists at that path. An empty array makes param[0] throw, and the catch below
                // handles that.
                if (param[0] == this.RESTART_TAG)
                {
                    this._startMode = StartModeType.Restart;
                }
                else if (param[0] == this.DOG_RESTART_TAG)
                {
                    this._startMode = StartModeType.ReStartByDog;
                }
                else if (param[0] == this.RESTART_INOPER_TAG)
                {
                    this._startMode = StartModeType.RestartInOper;
                }
                else if (param[0] == this.DOG_RESTART_INOPER_TAG)
                {
                    this._startMode = StartModeType.RestartByDogInOper;	
                }
                else if (param[0] == this.RESTART_TAG_ATTIME)
                {
                    this._startMode = StartModeType.RestartAtTime;
                }
                else if (param[0].Contains(this.OUTER_START_TAG))
                {
                    this._startMode = StartModeType.StartByOper;
                    // Replace strips every copy of the tag. For example, "pstabc" gives the start
                    // mode StartByOper and the language "abc", and the flag marks that language to
                    // be applied.
                    String lang = param[0].Replace(this.OUTER_START_TAG, "");
                    this._bStartSetLang = true;
                    this._startSetLang = lang;
                }
                else if (File.Exists(param[0]))
                {
                    // An argument naming an existing file leaves the start mode unchanged and only
                    // records the path to open once loading is done.
                    this._bStartAndOpenFile = true;
                    this._startOpenFilePath = param[0];
                }
                else
                {
                    // Any other argument is stored as the language text, but the flag stays false,
                    // so it is recorded without being marked for use at startup.
                    this._bStartSetLang = false;
                    this._startSetLang = param[0];
                }
            }
            catch
            {
                // Reached when no argument was given or param is null. _startSetLang then keeps
                // its initial empty value.
                this._bStartSetLang = false;
            }

            // Both constructors end here, so effect loading and key setup happen after any
            // argument parsing.
            this.FormInit();
        }

        private void FormInit()
        {
            // Loads the default effect set, then copies every used effect except the no-effect
            // entry into the player's shared random list, so a random pick never chooses "no
            // effect". Add appends, so each call adds more entries to that shared list.
            SelmeTro.Common.UseEffectCollection.LoadDefaultEffect();
            for (int i = 0; i < SelmeTro.Common.UseEffectCollection.UsedEffect.Count; i++)
            {
                if (SelmeTro.Common.UseEffectCollection.UsedEffect[i] != EffectName.项目动画_无效果)
                {
                    Nova.Players.MediaItemPlayer.RandomEffectSelectList.Add(SelmeTro.Common.UseEffectCollection.UsedEffect[i]);
                }
            }
            // This assigns a static member of DataFileKeyCodec, so the key applies to every codec
            // use in the process, not just this form.
            Nova.Codec.KeyCodec.DataFileKeyCodec._CustomEncryptKey = "YOUR_ENCRYPT_KEY";
        }

        #endregion

        #region Register

        /// <summary>
        /// Batch file next to the executable. It is run through RaisePrivilege when decoders or COM
        /// components need registering.
        /// </summary>
        private readonly String RegisteBatFile = Application.StartupPath + "\\RegisterFile.bat";

        /// <summary>
        /// Reads a publish date from a four-part comma-separated version. Spaces are removed first.
        /// The third part holds a two-digit year followed by a two-digit month. The fourth part
        /// ends in two extra digits that are dropped, and what comes before them is the day. For
        /// example, "3, 1, 1207, 1501" gives year 2000 + 12, month 7 and day 15. The method returns
        /// false on a wrong part count or a non-numeric piece.
        /// </summary>
        bool GetPublishDateFromVersion(String version, out DateTime date)
        {
            // The out value is set to the current time first, so callers that ignore the return
            // value still get a date when parsing fails.
            date = DateTime.Now;
            // Removing spaces lets "3, 1, 1207, 1501" and "3,1,1207,1501" split into the same four
            // parts.
            version = version.Replace(" ", "");
            String[] sTempList = version.Split(new char[] { ',' });
            if (sTempList.Length == 4)
            {
                String day = sTempList[3].Remove(sTempList[3].Length - 2, 2);
                Int32 iDay;
                if (!Int32.TryParse(day, out iDay))
                {
                    return false;
                }

                // The year is everything but the last two characters of the third part. The month
                // is then those last two characters, because Remove(0, year.Length) strips the
                // year prefix.
                String year = sTempList[2].Remove(sTempList[2].Length - 2, 2);
                String month = sTempList[2].Remove(0, year.Length);
                Int32 iMonth;
                if (!Int32.TryParse(month, out iMonth))
                {
                    return false;
                }
                Int32 iYear;
                if (!Int32.TryParse(year, out iYear))
                {
                    return false;
                }

                // The two-digit year is taken as an offset from 2000.
                date = new DateTime(2000 + iYear, iMonth, iDay);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 解码器反注册
        /// </summary>
        void DetectDecoderAndUnInstall(String lang)
        {
            // Runs the decoder uninstaller with "<lang>#UninstallSoft" as its argument and waits,
            // passing 300000 as the wait limit. The exit code is not examined, and any exception
            // is swallowed, so this step never stops the caller.
            Int32 exitCode = 0;
            try
            {
                if (File.Exists(SysConfigData.DECODER_UNINSTALLER))
                {
                    RaisePrivilege.RunProcessAndWait(300000, SysConfigData.DECODER_UNINSTALLER, lang + "#UninstallSoft", out exitCode);
                }
            }
            catch { }
        }

        /// <summary>
        /// Registers the bundled decoder and COM components when any of three checks fails, or when
        /// a local DLL is newer than the registered one. The ref strings receive the registered
        /// file paths, and later steps read versions from those paths.
        /// </summary>
        void RegisteDecoderAndCOM()
        {
            String sCLSID = "", sCLSIDCapture = "";
            SystemAssistanter.IsDecoderRegistered(CLSID_CoreAVCFilter);
            Boolean bMplayerDll = SystemAssistanter.IsDecoderRegistered(SystemAssistanter.CLSID_MediaPlayer, ref sCLSID);
            Boolean bDeviceCaptureDll = SystemAssistanter.IsDecoderRegistered(SystemAssistanter.CLSID_DeviceCapture, ref sCLSIDCapture);
            // If any of the three is unregistered, the batch file runs and the method returns at
            // once, because the version comparison below needs registered paths to read from.
            if (!SystemAssistanter.IsDecoderRegistered(CLSID_CoreAVCFilter) || !bMplayerDll || !bDeviceCaptureDll)
            {
                RaisePrivilege.RegisterFileAndWait(-1, RegisteBatFile);
                return;
            }
            //
            String MplayerPath = Application.StartupPath + "\\MediaPlayer.dll";
            String DeviceCapturePath = Application.StartupPath + "\\Nova.DirectShow.DeviceCapture.dll";
            FileVersionInfo versionInfo, appVersionInfo;
            Boolean bUpdateMainDll = false;
            Boolean bUpdateCap = false;

            // 查找注册文件的发布的日期。
            versionInfo = FileVersionInfo.GetVersionInfo(sCLSID);
            // The local copy's version is read from the DLL in the startup folder and compared
            // with the file the registration points to.
            appVersionInfo = FileVersionInfo.GetVersionInfo(MplayerPath);
            DateTime date, appDate;
            // Return values are ignored. A version that fails to parse leaves the current time as
            // its date. If only the local copy fails, it looks newer than the registered file and
            // registration runs.
            GetPublishDateFromVersion(versionInfo.FileVersion, out date);
            GetPublishDateFromVersion(appVersionInfo.FileVersion, out appDate);
            // Only a strictly later local date sets the flag. Equal dates keep the existing
            // registration.
            if (appDate.CompareTo(date) > 0)
            {
                // 当前app中的文件比注册里的文件还新，则需要重新注册一遍。
                bUpdateMainDll = true;
            }

            // Same comparison for the device-capture DLL, reusing the same two variables.
            versionInfo = FileVersionInfo.GetVersionInfo(sCLSIDCapture);
            appVersionInfo = FileVersionInfo.GetVersionInfo(DeviceCapturePath);
            GetPublishDateFromVersion(versionInfo.FileVersion, out date);
            GetPublishDateFromVersion(appVersionInfo.FileVersion, out appDate);
            if (appDate.CompareTo(date) > 0)
            {
                // 当前app中的文件比注册里的文件还新，则需要重新注册一遍。
                bUpdateCap = true;
            }

            // The batch file runs at most once, even when both DLLs are out of date.
            if (bUpdateMainDll || bUpdateCap)
            {
                RaisePrivilege.RegisterFileAndWait(-1, RegisteBatFile);
            }
        }
        #endregion

        #region 资源操作

        #region 播放列表文件信息

        private Byte[] _oemSpliter = new Byte[] { 42, 35, 42, 35, 42, 42, 35 };//*#*#**#        

        // 播放单元编辑器，每个显示屏对应一个
        private List<PlayerForPagePlaylistFile> _playlistFilePlayerList = new List<PlayerForPagePlaylistFile>();
        //每个显示屏对应一个   
        private List<PlayerForPagePlaylistFile> _signPlaylistFilePlayerList = new List<PlayerForPagePlaylistFile>();
        // 插播单元编辑器，每个显示屏对应一个
        private List<PlayerForPagePlaylistFile> _insertPlayerList = new List<PlayerForPagePlaylistFile>();

        #endregion
        #region 显示屏界面控制

        /// <summary>
        /// 每个显示屏对应的相关信息
        /// </summary>
        private List<DisplayScreenInfo> _dspScreenInfList = new List<DisplayScreenInfo>();
        /// <summary>
        /// 每个显示屏对应的相关界面
        /// </summary>
        private List<Form> _screenFormList = new List<Form>();

        /// <summary>
        /// 右键菜单选中的是第几个显示屏的播放编辑界面
        /// </summary>
        private Int32 _curPlayerIndexForCMenu = -1;
        /// <summary>
        /// 保存上次检测所有日志包的时间
        /// </summary>
        private DateTime _lastLogDetectTime = DateTime.Now;

        private List<ToolInfo> _toolList = new List<ToolInfo>();
        private List<PlugToolInfo> _plugToolList = new List<PlugToolInfo>();
        private List<SkinFileInfo> _skinFileInfList = new List<SkinFileInfo>();
        private Nova.Hook.KeyboardHook _hook = new Nova.Hook.KeyboardHook();
        private readonly String TASKMGR_NAME = "taskmgr.exe";

        private ToolTipWindow _toolTip_Mouse = new ToolTipWindow();

        private KeyPasswordWindow _keyPasswordWindow = new KeyPasswordWindow();

        private String _productCompany = "Sample Display Tech";
        private String _productCopyRight = "CopyRight (C) Sample Display 2012";
        private String _companyURLAddress = "www.sample-display.example";

        private String _debugTag = "";
        private String _errorTag = "";

        private String _screenDefaultName = "";

        private readonly Int32 DETECT_PERIOD = 360;
        private readonly Int32 DETECT_MAXFAILTIMES = 10;
        private Boolean _bDetectSender = true;
        /// <summary>
        /// One notification form per screen, shown when no sending device is detected. AddScreen
        /// and RemoveScreen keep it aligned by index with _dspScreenInfList, as they do
        /// _playProgramCanMd5Check and _screenPlyInfList.
        /// </summary>
        private List<Form_Notify> _noSenderNotifyFormList = new List<Form_Notify>();
        private Boolean _bFileCanEdit = true;
        private String _specificDir = "D:\\";
        private List<Boolean> _playProgramCanMd5Check = new List<Boolean>();
        private String _unLockPasswordFromMessage = "";
        private List<ScreenPlayInfo> _screenPlyInfList = new List<ScreenPlayInfo>();
        private Boolean _bEnableIntoPlay = true;
        private Boolean _bEnableNotification = true;
        private Object _playInteractionLock = new Object();
        /// <summary>
        /// Holds one notification player per screen, in the same order as _dspScreenInfList. Each
        /// entry is taken from the notification control when a screen is added.
        /// </summary>
        private List<NotificationPlayer> _notificationPlayerList = new List<NotificationPlayer>();
        private String _startSetLang = "";
        private String _startOpenFilePath = "";
        private List<Control> _notUpdateLangCtrlList = new List<Control>();
        private Object _monitorLock = new Object();
        private VirtualSenderHandshaker _virtualSenderHandshaker = new VirtualSenderHandshaker();
        private Object _avoidCoverLock = new Object();
        private Nova.Hook.KeyboardHook _mouseHook = new Nova.Hook.KeyboardHook();
        public IntPtr hOldCur = IntPtr.Zero;
        private Nova.Control.CustomGlobalToolTip _globalTooltip = new Nova.Control.CustomGlobalToolTip();
        private IntPtr _menu = IntPtr.Zero;
        private Int32 _curRecordScreen = -1;
        /// <summary>
        /// Created unsignalled, so any wait on it blocks until something calls Set.
        /// </summary>
        private ManualResetEvent _playStateChangedEvent = new ManualResetEvent(false);
        private PlayerState _playerState = PlayerState.Stop;
        private Boolean _bRecordOver = true;
        private String _recordTag = "";
        private PlayerState _playState = PlayerState.None;
        private List<ScreenInfo> _backUpScreenList = new List<ScreenInfo>();
        private List<UC_ViewSchule> _uC_ViewSchule = new List<UC_ViewSchule>();
        private Dictionary<Int32, MediaInWindowOfPagePlayEventArgs> _windowPlayInfoDic = new Dictionary<Int32, MediaInWindowOfPagePlayEventArgs>();
        private Object _logFileLockObj = new Object();

        /// <summary>
        /// 设置显示屏的个数
        /// </summary>
        /// <param name="screenCnt"></param>
        private void SetScreenCount(Int32 screenCnt)
        {
            // Shrinking always removes the last screen. For example, going from 5 to 3 removes
            // index 4 and then index 3. Growing appends at the current count, so existing screens
            // keep their indexes.
            if (_dspScreenInfList.Count > screenCnt)
            {
                Int32 minusCnt = _dspScreenInfList.Count - screenCnt;
                for (Int32 i = 0; i < minusCnt; i++)
                {
                    RemoveScreen(_dspScreenInfList.Count - 1);
                }
            }
            else if (_dspScreenInfList.Count < screenCnt)
            {
                Int32 addCnt = screenCnt - _dspScreenInfList.Count;
                for (Int32 i = 0; i < addCnt; i++)
                {
                    AddScreen(_dspScreenInfList.Count);
                }
            }
            // A new array is created on every call, even when the count does not change, so every
            // schedule-view flag goes back to false.
            _currentScheduleView = new bool[_dspScreenInfList.Count];
        }

        /// <summary>
        /// 添加一个显示屏
        /// </summary>
        /// <returns>返回新添加的显示屏编号</returns>
        Int32 AddScreen(Int32 addPos)
        {
            // Positions past the end are clamped to an append. For example, addPos 7 with 3
            // screens inserts at 3, and the method returns 3.
            Int32 insertPos = addPos;
            if (insertPos > _dspScreenInfList.Count)
            {
                insertPos = _dspScreenInfList.Count;
            }
            Int32 cnt;
            DisplayScreenInfo dspScreenInf = new DisplayScreenInfo();
            // 显示屏窗口
            DisplayForm singleScreenForm = new DisplayForm();
            singleScreenForm.TopMost = false;

            // 应急照明窗口
            dspScreenInf.EmergencyPlayNoteUC = new UC_EmergencyIntoPlayNote();
            dspScreenInf.EmergencyPlayNoteUC.Dock = DockStyle.Fill;
            dspScreenInf.EmergencyPlayNoteUC.Visible = false;

            // 每个显示屏对应的节目视图
            UC_ViewSchule ucViewSchule = new UC_ViewSchule();
            ucViewSchule.SelectSignVisible = false;
            _uC_ViewSchule.Add(ucViewSchule);
            ucViewSchule.Visible = false;

            // 每个显示屏对应一个tabpage插入到主界面中

            TabPage tp = new TabPage("显示屏" + _dspScreenInfList.Count);
            // The tab title above uses the screen count before insertion, so it is zero-based,
            // while ScreenNo below is set to that count plus one.
            tp.ImageIndex = 1;
            tp.BackColor = Color.FromArgb(218, 234, 255);

            tp.Controls.Add(dspScreenInf.EmergencyPlayNoteUC);
            tp.Controls.Add(ucViewSchule);
            _playProgramTab.TabPages.Insert(insertPos, tp);
            // After the insert, the currently selected tab gets image 0 while new pages get image
            // 1.
            _playProgramTab.SelectedTab.ImageIndex = 0;

            ucViewSchule.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
            dspScreenInf.DisplayScreen = singleScreenForm;

            // Applies the fonts for the current language to the new display form, after the
            // schedule view has had its language updated.
            UpdateFontInLangEnvir(dspScreenInf.DisplayScreen);

            dspScreenInf.DisplayScreen.ScreenNo = _dspScreenInfList.Count + 1;
            dspScreenInf.DisplayScreen.NormalTileBackImage = _screenNormalLayoutImg;
            dspScreenInf.DisplayScreen.ScreenRegionChanged += new RegionChangedEventHandler(DisplayScreen_ScreenRegionChanged);
            dspScreenInf.DisplayScreen.ScreenEditMouseDownEvent += new MouseEventHandler(DisplayScreen_MouseClickEvent);
            dspScreenInf.DisplayScreen.KeyDown += new KeyEventHandler(DisplayScreen_KeyDown);

            dspScreenInf.DisplayScreen.VisibleChanged += new EventHandler(DisplayScreen_VisibleChanged);
            dspScreenInf.DisplayScreen.SetPreviewProperty(SysConfig.sysData.IsEffectVSyncDraw, SysConfig.sysData.IsPreventVideoStuck, SysConfig.sysData.IsNormalRender);
            dspScreenInf.DisplayScreen.WindowBorderStyleChangedEvent += new EventHandler(DisplayScreen_WindowBorderStyleChangedEvent);
            // The notification control builds its own player for the inserted form. The next line
            // reads that player back at insertPos, so it must run after this call.
            _notifyCtrlFrm.NotificationControlUC.InsertScreenForm(insertPos, singleScreenForm);
            _notificationPlayerList.Insert(insertPos, _notifyCtrlFrm.NotificationControlUC.NotifyPlayerlist[insertPos]);
            _notificationPlayerList[insertPos].NotificationPlayInfoEvent += NotifyPlayer_NotificationPlayInfo;

            // 显示屏对应的紧急插播编辑器
            dspScreenInf.EmergencyPlayer = new EmergencyInsertPlayer(dspScreenInf.DisplayScreen);
            // RemoveScreen unsubscribes these same handlers. Those removals work with new delegate
            // instances because delegates compare equal by target and method.
            dspScreenInf.EmergencyPlayer.EmergencyInsertStartedEvent += new EventHandler(EmergencyPlayer_EmergencyInsertStartedEvent);
            dspScreenInf.EmergencyPlayer.EmergencyInsertStoppedEvent += new EventHandler(EmergencyPlayer_EmergencyInsertStoppedEvent);
            dspScreenInf.EmergencyPlayer.EmergencyInsertPausedEvent += new EventHandler(EmergencyPlayer_EmergencyInsertPausedEvent);
            dspScreenInf.EmergencyPlayer.RealPlayer.MouseUpOnScreenEvent += new MouseEventInPlayScreenEventHandler(EmergencyRealPlayer_MouseUpOnScreenEvent);

            _emergencyInsertCtrlFrm.AllEmergencyControlUC.InsertEmergencyInsertPlay(insertPos, dspScreenInf.EmergencyPlayer, dspScreenInf.DisplayScreen.Text);

            // Both lists get the new screen before CreateEditUI runs. CreateEditUI checks
            // screenIndex against _dspScreenInfList.Count and returns without doing anything if
            // the screen is not there yet.
            _dspScreenInfList.Insert(insertPos, dspScreenInf);
            _screenFormList.Insert(insertPos, dspScreenInf.DisplayScreen);

            // 新添加一个显示屏时，为其对应的播放界面分配空间,播放界面的结构发生变化后，可以在此对应变化
            CreateEditUI(insertPos, SysConfig.sysData.PlayProgramMode);

            // 新添加一个显示屏时，为其保存的播放节目分配空间
            if (SysConfig.sysData.PlayProgramInfoOfScreen == null)
            {
                // Saved configuration may have no list yet. One is created so the per-screen slots
                // below can be added.
                SysConfig.sysData.PlayProgramInfoOfScreen = new List<PlayFileInfo>();
            }
            List<PlayFileInfo> playProgDescList = SysConfig.sysData.PlayProgramInfoOfScreen;
            // If the saved list has no entry at insertPos, blank entries are appended up to and
            // including it. For example, Count 1 and insertPos 3 give cnt 3, which fills indexes 1
            // to 3. Otherwise a blank entry is inserted only when the list is shorter than the
            // screen count, so entries already loaded from configuration stay on their screens.
            if (playProgDescList.Count <= insertPos)
            {
                cnt = insertPos - playProgDescList.Count + 1;
                if (cnt > 0)
                {
                    for (Int32 i = 0; i < cnt; i++)
                    {
                        playProgDescList.Add(new PlayFileInfo());
                    }
                }
            }
            else if (playProgDescList.Count < _dspScreenInfList.Count)
            {
                playProgDescList.Insert(insertPos, new PlayFileInfo());
            }

            // 在没有检测到发送盒时弹出的通知窗体，每个节目对应一个
            if (_noSenderNotifyFormList.Count <= insertPos)
            {
                // Same padding rule as above: append up to insertPos when short, otherwise insert
                // a fresh form so later screens shift up by one.
                cnt = insertPos - _noSenderNotifyFormList.Count + 1;
                if (cnt > 0)
                {
                    for (Int32 i = 0; i < cnt; i++)
                    {
                        _noSenderNotifyFormList.Add(new Form_Notify());
                    }
                }
            }
            else
            {
                _noSenderNotifyFormList.Insert(insertPos, new Form_Notify());
            }

            // New screens start with MD5 checking off. Padding follows the same append-or-insert
            // rule.
            if (_playProgramCanMd5Check.Count <= insertPos)
            {
                cnt = insertPos - _playProgramCanMd5Check.Count + 1;
                if (cnt > 0)
                {
                    for (Int32 i = 0; i < cnt; i++)
                    {
                        _playProgramCanMd5Check.Add(false);
                    }
                }
            }
            else
            {
                _playProgramCanMd5Check.Insert(insertPos, false);
            }

            // Per-screen play info uses the same append-or-insert rule, so it stays at the same
            // index as the display list.
            if (_screenPlyInfList.Count <= insertPos)
            {
                cnt = insertPos - _screenPlyInfList.Count + 1;
                if (cnt > 0)
                {
                    for (Int32 i = 0; i < cnt; i++)
                    {
                        _screenPlyInfList.Add(new ScreenPlayInfo());
                    }
                }
            }
            else
            {
                _screenPlyInfList.Insert(insertPos, new ScreenPlayInfo());
            }

            // Returns the clamped position, which may differ from addPos.
            return insertPos;
        }

        /// <summary>
        /// 删除一个显示屏
        /// </summary>
        /// <returns>删除成功返回true，失败返回false</returns>
        bool RemoveScreen(Int32 removeIndex)
        {
            // An index at or past the count returns false without changing anything. Only the
            // upper bound is checked.
            if (removeIndex >= _dspScreenInfList.Count)
            {
                return false;
            }

            // The notification form and player are detached first, while _screenFormList and
            // _notificationPlayerList still hold this screen at removeIndex.
            _notifyCtrlFrm.NotificationControlUC.RemoveAttachedScreenForm(_screenFormList[removeIndex]);
            _notificationPlayerList[removeIndex].NotificationPlayInfoEvent -= NotifyPlayer_NotificationPlayInfo;
            _notificationPlayerList.RemoveAt(removeIndex);
            DisplayScreenInfo dspScreenInf = _dspScreenInfList[removeIndex];

            // 移除与显示屏相关的界面内容
            RemoveRegularEditUI(removeIndex);
            // Both kinds of edit UI are removed, whichever editor mode the screen used.
            RemoveSignEditUI(removeIndex);

            // 去掉显示屏对应的紧急插播对象

            if (dspScreenInf.EmergencyPlayer != null)
            {
                dspScreenInf.EmergencyPlayer.EmergencyInsertStartedEvent -= new EventHandler(EmergencyPlayer_EmergencyInsertStartedEvent);
                dspScreenInf.EmergencyPlayer.EmergencyInsertStoppedEvent -= new EventHandler(EmergencyPlayer_EmergencyInsertStoppedEvent);
                dspScreenInf.EmergencyPlayer.EmergencyInsertPausedEvent -= new EventHandler(EmergencyPlayer_EmergencyInsertPausedEvent);
                if (dspScreenInf.EmergencyPlayer.RealPlayer != null)
                {
                    dspScreenInf.EmergencyPlayer.RealPlayer.MouseUpOnScreenEvent -= new MouseEventInPlayScreenEventHandler(EmergencyRealPlayer_MouseUpOnScreenEvent);
                }
                // The emergency player is disposed and then removed from the shared emergency
                // control, which was given the same instance in AddScreen.
                dspScreenInf.EmergencyPlayer.Dispose();
                _emergencyInsertCtrlFrm.AllEmergencyControlUC.RemoveEmergencyInsertPlay(dspScreenInf.EmergencyPlayer);
            }
            if (dspScreenInf.DisplayScreen != null)
            {
                dspScreenInf.DisplayScreen.Dispose();
                dspScreenInf.DisplayScreen.ScreenEditMouseDownEvent -= new MouseEventHandler(DisplayScreen_MouseClickEvent);
                dspScreenInf.DisplayScreen.ScreenRegionChanged -= new RegionChangedEventHandler(DisplayScreen_ScreenRegionChanged);
            }
            // _screenFormList holds the same DisplayForm as dspScreenInf.DisplayScreen, so this
            // closes the form that was just disposed.
            if (_screenFormList.Count != 0)
            {
                _screenFormList[removeIndex].Close();
            }
            // 更新内存与显示屏相关的数据
            if (_dspScreenInfList.Count != 0)
            {
                // The list entries are removed only after the per-screen objects above are
                // released, so those steps could still read them at removeIndex.
                _dspScreenInfList.RemoveAt(removeIndex);
            }
            if (_screenFormList.Count != 0)
            {
                _screenFormList.RemoveAt(removeIndex);
            }

            if (_uC_ViewSchule.Count != 0)
            {
                _uC_ViewSchule.RemoveAt(removeIndex);
            }
            if (_playProgramTab.TabCount != 0)
            {
                // The screen's tab page is removed at the same index at which AddScreen inserted
                // it.
                _playProgramTab.TabPages.RemoveAt(removeIndex);
            }

            // 去除保存的播放节目
            if (SysConfig.sysData.PlayProgramInfoOfScreen != null && SysConfig.sysData.PlayProgramInfoOfScreen.Count > removeIndex)
            {
                // The saved program entry is removed only if configuration has one at this index,
                // so a shorter saved list is left as it is.
                SysConfig.sysData.PlayProgramInfoOfScreen.RemoveAt(removeIndex);
            }

            // Each remaining per-screen list is trimmed only when it reaches removeIndex, so a
            // shorter list does not throw.
            if (_noSenderNotifyFormList.Count > removeIndex)
            {
                _noSenderNotifyFormList.RemoveAt(removeIndex);
            }

            if (_playProgramCanMd5Check.Count > removeIndex)
            {
                _playProgramCanMd5Check.RemoveAt(removeIndex);
            }

            if (_screenPlyInfList.Count > removeIndex)
            {
                _screenPlyInfList.RemoveAt(removeIndex);
            }

            return true;
        }

        /// <summary>
        /// 删除所有显示屏
        /// </summary>
        void DisposeAllScreen()
        {
            // Goes through SetScreenCount, so screens are removed from the last one back and the
            // schedule-view array ends up empty.
            SetScreenCount(0);
        }

        /// <summary>
        /// 初始化涉及显示屏界面
        /// </summary>
        void InitScreen()
        {
            // Each screen is initialized in index order. The double-operation menu is built once
            // after all screens are ready.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                InitEachScreen(i);
            }

            InitDoubleOperMenuItem();
        }

        void InitEachScreen(Int32 screenIndex)
        {
            // 根据读入的数据更新显示屏信息
            UpdateScreenInfo(screenIndex);

            // Only the General and PlayList modes set an editor type and sign-button state. With
            // any other mode, both are left as they were.
            if (SysConfig.sysData.PlayProgramMode == PlayProgramEidtorType.General)
            {
                _dspScreenInfList[screenIndex].PlayEditorType = PlayProgramEidtorType.General;
                SetScreenEditType(screenIndex, PlayProgramEidtorType.General);
                // 更新界面按钮状态
                SignButtonEnable(false);
            }
            else if (SysConfig.sysData.PlayProgramMode == PlayProgramEidtorType.PlayList)
            {
                _dspScreenInfList[screenIndex].PlayEditorType = PlayProgramEidtorType.PlayList;
                SetScreenEditType(screenIndex, PlayProgramEidtorType.PlayList);
                // 更新界面按钮状态
                SignButtonEnable(true);
            }

            // 初始化支持的媒体
            SupportMedia(true);
        }

        // 根据编辑界面的类型，创建对应的编辑界面
        void CreateEditUI(int screenIndex, PlayProgramEidtorType type)
        {
            // Out-of-range indexes return quietly. AddScreen depends on this by calling here only
            // after it has inserted into _dspScreenInfList.
            if (screenIndex < 0 || screenIndex >= _dspScreenInfList.Count)
            {
                return;
            }

            TabPage tp = _playProgramTab.TabPages[screenIndex];
            DisplayScreenInfo screenInfo = _dspScreenInfList[screenIndex];
            DisplayForm disForm = screenInfo.DisplayScreen;
            // An editor is built only if it is missing, so repeat calls for the same type do
            // nothing. Calling with the other type adds a second editor to the same tab.
            if (type == PlayProgramEidtorType.General && screenInfo.RegularPlayProgram == null)
            {
                screenInfo.RegularPlayProgram = new UC_PlayProgram(screenIndex, disForm);
                screenInfo.RegularPlayProgram.ToolStripClicker = _menuToolStripClicker;
                screenInfo.RegularPlayProgram.Dock = DockStyle.Fill;
                // The new editor is added to _notUpdateLangCtrlList, and OnEditUCLoad is called
                // directly with EventArgs.Empty to set it up. It then stays hidden until the
                // screen's edit type is chosen.
                _notUpdateLangCtrlList.Add(screenInfo.RegularPlayProgram);
                tp.Controls.Add(screenInfo.RegularPlayProgram);
                OnEditUCLoad(screenInfo.RegularPlayProgram, EventArgs.Empty);
                screenInfo.RegularPlayProgram.Visible = false;
            }
            else if (type == PlayProgramEidtorType.PlayList && screenInfo.SignPlayList == null)
            {
                // The play-list editor is given _formLoadOver when created. It is attached by
                // setting Parent to the tab, which has the same effect as adding it to the tab's
                // controls.
                screenInfo.SignPlayList = new UC_PlayList(disForm, _formLoadOver);
                screenInfo.SignPlayList.SelectSignVisible = false;
                screenInfo.SignPlayList.Parent = tp;
                OnEditUCLoad(screenInfo.SignPlayList, EventArgs.Empty);
                screenInfo.SignPlayList.IsPlayInWinCE = true;
                screenInfo.SignPlayList.ToolStripClicker = _menuToolStripClicker;
                _notUpdateLangCtrlList.Add(screenInfo.SignPlayList);
                screenInfo.SignPlayList.Visible = false;
                screenInfo.SignPlayList.IsUpdatePreviewWinSize = false;
                screenInfo.SignPlayList.Dock = DockStyle.Fill;
            }

            // 创建播放列表编辑器的专用播放器
            if (_insertPlayerList.Count <= screenIndex)
            {
                _insertPlayerList.Add(null);
            }

            if (_playlistFilePlayerList.Count <= screenIndex)
            {
                _playlistFilePlayerList.Add(null);
            }
            if (_signPlaylistFilePlayerList.Count <= screenIndex)
            {
                _signPlaylistFilePlayerList.Add(null);
            }
        }
        #endregion
        #endregion

    }
}
