/*
 * Handles the main window's shutdown and the commands in its settings, tools and backup menus.
 * Most settings handlers follow one pattern: copy values from SysConfig.sysData into a modal
 * dialog, apply the language font with UpdateFontInLangEnvir, and on OK copy the values back,
 * persist them with SysConfig.SaveInfo and push them to running screens, players or services. The
 * lists _dspScreenInfList, _screenFormList and SysConfig.sysData.ScreenList are read with the same
 * index, so entry i of each is taken to describe the same screen. Closing the form saves changed
 * playlists, stores monitor and record settings, then releases screens, readers, helper forms and
 * network services. The Office commands start Word, Excel or PowerPoint through COM interop and
 * close what they created if setup throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Excel = Microsoft.Office.Interop.Excel; // 旧版Office接口
using Word = Microsoft.Office.Interop.Word;

using Nova.Assistant;
using Nova.Runtime.InteropServices;
using SelmeTro.Common;
using SelmeTro.UI;
using Nova.Windows.Forms;

namespace GallaRex {
    public partial class FormMain : Office2007Form {

        #region 系统退出
        /// <summary>
        /// Runs before the window closes and can cancel the close. The order matters: timers stop
        /// first so no tick touches objects being released, playlists are saved while screens still
        /// exist, and each helper's settings are copied into SysConfig before that helper is
        /// disposed or closed.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
            ActiveControl = button_GetFocus;     //使输入焦点不要处于即将释放的控件上
            timer_UpdateSignPlayInfo.Enabled = false;    //节目信息同步时间控件不工作了
            this.timer_UpdateMiniPlayInfo.Enabled = false;
            this.timer_WindowFront.Enabled = false;
            // Playlists are saved only when the file may be edited and the user did not choose to
            // exit without saving. Each screen is asked in turn. If any prompt is cancelled,
            // e.Cancel keeps the form open and the remaining teardown below never runs.
            if (!_bExitWithoutSave && _bFileCanEdit) {
                for (int iIndex = 0; iIndex < _dspScreenInfList.Count; iIndex++) {//退出程序时,需要保存节目列表
                    if (!SavePlaylistAndContinue(iIndex)) {
                        e.Cancel = true;     //弹出对话框确认后如果用户选择取消,则终止窗体关闭  
                        return;
                    }
                }
                // This line is reached only after every screen's playlist was handled without a
                // cancel, so the last-used media folder is stored only on a complete save.
                SysConfig.sysData.LoadFileFolder = FileMediaCreator.FileDefaultDir; //保存好时才保存打开目录
                SysConfig.SaveInfo();
            }
            // The monitor's column count and refresh period are written to the config before
            // DisposeResource, because the values are read from the live monitor object. A
            // MonitorInfo is created first if the stored config has none.
            if (_monitorDisplay != null) {
                if (SysConfig.sysData.MonitorInfo == null) {
                    SysConfig.sysData.MonitorInfo = new DisplayMonitorInfo();
                }
                SysConfig.sysData.MonitorInfo.MaxColCount = _monitorDisplay.PicCol; //保存监控列数
                SysConfig.sysData.MonitorInfo.RefreshPeriod = _monitorDisplay.RefreshPeriod;
                SysConfig.SaveInfo();
                _monitorDisplay.DisposeResource();
            }
            // The handshaker, the TCP receiver and the log platform are stopped without null
            // checks, so these fields must already exist by the time the form can close.
            _virtualSenderHandshaker.DisConnectServer(); //关闭退出时断开连接
            notifyIcon_Main.Visible = false; //不显示启动器的托盘图标
            // The monitor window is closed and the field cleared only after its settings were
            // saved and its resources released above.
            if (_monitorDisplay != null) {
                _monitorDisplay.Close();
                _monitorDisplay = null;
            }
            DisposeAllScreen();
            if (_humitureReader != null) {
                _humitureReader.Dispose();
                _humitureReader = null;
            }
            if (null != _screenNormalLayoutImg) {
                _screenNormalLayoutImg.Dispose();
                _screenNormalLayoutImg = null;
            }
            if (_notifyCtrlFrm.NotificationControlUC != null) {
                _notifyCtrlFrm.NotificationControlUC.Dispose();    //停止运行通知控件
            }
            // Sent only in operation mode, to the window handle stored in _hOutPorcessWnd. Message
            // 1121 and both zero arguments are passed as they are.
            if (_bInOperMode) {
                APIMessage.SendSimplyMessage(_hOutPorcessWnd, 1121,  //给启动器发执行关闭所有子进程消息
                        0, 0);  //必须要发消息才可以保证其他的线程全部执行完
            }
            // IsLoadUIInfo is cleared and saved on every close except a Windows shutdown, so a
            // shutdown leaves the flag set in the stored config.
            if (SysConfig.sysData.IsLoadUIInfo &&
                e.CloseReason != CloseReason.WindowsShutDown) {
                SysConfig.sysData.IsLoadUIInfo = false;
                SysConfig.SaveInfo();
            }
            if (_pptLoadForm != null) {
                _pptLoadForm.Dispose();
            }
            _logPlatCommunicator.StopLogPlat();
            this.CloseSoftwareDog();
            if (_detectSender != null) {
                _detectSender.TerminateDetect();
                _detectSender = null;
            }
            _tcpReceiver.EndReceive();
            // IsHideWhenUserClose is turned off first so that Close really closes the remote
            // screen form instead of hiding it.
            if (_remoteScrManageFrm != null) {
                _remoteScrManageFrm.IsHideWhenUserClose = false;
                _remoteScrManageFrm.Close();
                _remoteScrManageFrm = null;
            }
            // Log and scanner settings are read from the record form while it is still open,
            // saved, and only then is the form closed and the field cleared. A RecordConfigInfo is
            // created if the config has none.
            if (_recordControlFrm != null) {
                if (SysConfig.sysData.RecordInfo == null) {
                    SysConfig.sysData.RecordInfo = new RecordConfigInfo();
                }
                SysConfig.sysData.RecordInfo.IsWriteToLog = _recordControlFrm.IsWriteToLogFile;
                SysConfig.sysData.RecordInfo.LogPath = _recordControlFrm.LogPath;
                SysConfig.sysData.RecordInfo.LogScanerCount = _recordControlFrm.ScanerCount;
                SysConfig.sysData.RecordInfo.RecordDelayTime = _recordControlFrm.RecordDelayTime;
                SysConfig.SaveInfo();
                _recordControlFrm.Close();
                _recordControlFrm = null;
            }
            // The NoResponse handler is removed before monitoring stops, so no no-response
            // callback reaches this form during shutdown.
            if (_playerMonitor != null) {
                _playerMonitor.NoResponseEvent -= OnPlayerMonitor_NoResponseEvent;
                _playerMonitor.StopMonitorPlayer();
                _playerMonitor = null;
            }
        }
        #endregion
        #region 系统设置功能
        #region 开机时设置

        /// <summary>
        /// Opens the screen layout dialog and applies the result to the running screens. When the
        /// file cannot be edited, both the screen count and the screen size are locked. Otherwise
        /// only the count is unlocked, and the size flag keeps the dialog's own default.
        /// </summary>
        private void toolStripMenuItem_DispWindowSetting_Click(object sender, EventArgs e) {//显示窗口设置
            Form_SettingOfDispScreen formSetDispScreen = new Form_SettingOfDispScreen();
            if (!_bFileCanEdit) {//文件不允许修改
                formSetDispScreen.IsScreenCountCanChange = false;
                formSetDispScreen.IsScreenSizeCanChange = false;
            }else {//文件允许修改的情况下不允许修改屏幕宽高,屏幕宽高只能在编程序里修改
                formSetDispScreen.IsScreenCountCanChange = true;
            }
            // The screen form info is reloaded before the config list is handed to the dialog, so
            // the dialog starts from current values.
            ReloadScreenFormInfo();
            formSetDispScreen.SetScreenList(SysConfig.sysData.ScreenList);
            UpdateFontInLangEnvir(formSetDispScreen);
            if (formSetDispScreen.ShowDialog() == DialogResult.OK) {
                List<ScreenInfo> aryNewScrInfos = new List<ScreenInfo>();
                formSetDispScreen.GetScreenList(ref aryNewScrInfos);
                #region 设定完成后如果有屏幕播放项未保存需要保存
                                // When the new list is shorter, screens at the removed indexes are
                                // about to disappear. Any of them with unsaved playlist changes
                                // are saved first. For example, going from 3 screens to 2 checks
                                // only index 2.
                                if (_dspScreenInfList.Count > aryNewScrInfos.Count) {
                    for (int iIndex = aryNewScrInfos.Count; iIndex < _dspScreenInfList.Count; iIndex++) {
                        if (_dspScreenInfList[iIndex].PlayProgramEditUC.IsPlayProgramChanged) {
                            SavePlaylistAndContinue(iIndex);
                        }
                    }
                }
                #endregion
                int iNewScreenCount = 0;
                // Counts the added screens before the config list is replaced. Example: 2
                // configured and 3 returned gives 1. A shrink or an equal count leaves it at 0.
                if (SysConfig.sysData.ScreenList.Count<aryNewScrInfos.Count) {
                    iNewScreenCount = aryNewScrInfos.Count - SysConfig.sysData.ScreenList.Count;
                }
                SetScreenCount(aryNewScrInfos.Count);
                // Monitoring is stopped using the old ScreenList entries. This must happen before
                // the list is cleared and replaced below, or the monitor would be given the new
                // entries instead.
                if (_monitorDisplay != null) {
                    for (int iIndex = 0; iIndex < SysConfig.sysData.ScreenList.Count; iIndex++) {
                        _monitorDisplay.StopMonitor(SysConfig.sysData.ScreenList[iIndex]);
                    }
                }
                SysConfig.sysData.ScreenList.Clear();
                SysConfig.sysData.ScreenList = aryNewScrInfos;

                SysConfig.SaveInfo();
                // Only the added screens are initialised, walking down from the last index. With 3
                // screens and 1 new, only index 2 is initialised. Existing screens are not updated
                // in this branch.
                if (iNewScreenCount > 0) {
                    for (int iIndex = aryNewScrInfos.Count - 1; iIndex >=  aryNewScrInfos.Count-iNewScreenCount; iIndex--) {
                        InitEachScreen(iIndex);     //只初始化新创建的屏幕
                    }
                } else if (iNewScreenCount == 0) {//更改了窗口宽,高,坐标,横竖屏,默认播放项之类的信息,都可以直接更新而不用重启播放
                    // With the count unchanged, each existing screen is updated in place from the
                    // new settings, so playback is not restarted.
                    for (int iIndex = 0; iIndex < _dspScreenInfList.Count; iIndex++) {
                        UpdateScreenInfo(iIndex);
                    }
                }
                // The monitor views are rebuilt from the new list, and monitoring restarts only
                // for screens that IsScreenPlay reports as playing.
                if (_monitorDisplay != null) {
                    _monitorDisplay.RemoveAllMonitorDisplay(SysConfig.sysData.ScreenList);
                    _monitorDisplay.AddAllMonitorDisplay(SysConfig.sysData.ScreenList);
                    for (int iIndex = 0; iIndex < aryNewScrInfos.Count; iIndex++) {
                        if (IsScreenPlay(iIndex)) {
                            _monitorDisplay.StartMonitor(SysConfig.sysData.ScreenList[iIndex]);
                        }
                    }
                }
            }
            // The dialog is created without a using block, so it is disposed here explicitly on
            // both the OK and the cancel path.
            formSetDispScreen.Dispose();
            formSetDispScreen = null;
        }

       

        /// <summary>
        /// Edits startup behaviour. The auto-run flag is read from IsAutoRun() rather than from the
        /// config. It is applied last through AutoRunWhenStart, after the other values are saved.
        /// </summary>
        private void toolStripMenuItem_StartSetting_Click(object sender, EventArgs e) {//启动设置
            Form_SettingOfRun formSetRun = new Form_SettingOfRun(SysConfig.sysData.ScreenList);
            formSetRun.IsAutoRun = IsAutoRun();
            formSetRun.IsAutoPlay = SysConfig.sysData.IsAutoPlay;
            formSetRun.IsRestartAtTime = SysConfig.sysData.IsRestartAtTime;
            formSetRun.RestartTime = SysConfig.sysData.RestartTime;
            formSetRun.RestartDayUnit = SysConfig.sysData.RestartDayUnit;
            formSetRun.IsUDiskPlay = SysConfig.sysData.IsUDiskPlay;
            formSetRun.IsAutoExitAtTime = SysConfig.sysData.IsAutoExit;//是否定时自动退出
            formSetRun.ExitTime = SysConfig.sysData.ExitTime;//自动退出的时间点
            // Stored per-screen auto playlists are loaded by index. Entry i goes to screen i of
            // the dialog.
            if (SysConfig.sysData.AutoPlaylistForScreen != null) {
                for (int iIndex = 0; iIndex < SysConfig.sysData.AutoPlaylistForScreen.Count;iIndex++) {
                    formSetRun.SetScreenPlaylist(iIndex, SysConfig.sysData.AutoPlaylistForScreen[iIndex]);
                }
            }
            UpdateFontInLangEnvir(formSetRun);
            if (formSetRun.ShowDialog() == DialogResult.OK) {
                SysConfig.sysData.IsAutoPlay = formSetRun.IsAutoPlay;
                SysConfig.sysData.IsRestartAtTime = formSetRun.IsRestartAtTime;
                SysConfig.sysData.RestartTime = formSetRun.RestartTime;
                SysConfig.sysData.RestartDayUnit = formSetRun.RestartDayUnit;
                SysConfig.sysData.IsUDiskPlay = formSetRun.IsUDiskPlay;
                SysConfig.sysData.IsAutoExit = formSetRun.IsAutoExitAtTime;
                SysConfig.sysData.ExitTime = formSetRun.ExitTime;
                // The auto playlist list is rebuilt with exactly one entry per current screen, in
                // index order. Entries for screens that no longer exist are therefore dropped.
                if (SysConfig.sysData.AutoPlaylistForScreen != null) {
                    SysConfig.sysData.AutoPlaylistForScreen.Clear();
                } else {
                    SysConfig.sysData.AutoPlaylistForScreen = new List<string>();
                }
                for (int iIndex = 0; iIndex < _dspScreenInfList.Count; iIndex++) {
                    SysConfig.sysData.AutoPlaylistForScreen.Add(formSetRun.GetScreenPlaylist(iIndex));
                }
                SysConfig.SaveInfo();
                AutoRunWhenStart(formSetRun.IsAutoRun);//和操作系统自动启动有关
            }
            formSetRun.Dispose();
            formSetRun = null;
        }

        /// <summary>
        /// Applies playback and log settings. Settings that need no restart are saved immediately.
        /// The render mode and the media-timed playback mode ask for confirmation when a play
        /// program is running, and the current play restarts at most once.
        /// </summary>
        private void toolStripMenuItem_PlaySetting_Click(object sender, EventArgs e) {//播放设置
            Form_SettingOfPlay formSettingOfPlay = new Form_SettingOfPlay();
            formSettingOfPlay.LogSettingUC.LogValidDays = SysConfig.sysData.ValidLogDays;
            formSettingOfPlay.PlaySettingUC.IsPreventVideoStuck = SysConfig.sysData.IsPreventVideoStuck;
            formSettingOfPlay.PlaySettingUC.IsEffectVSyncDraw = SysConfig.sysData.IsEffectVSyncDraw;
            formSettingOfPlay.PlaySettingUC.IsNormalRender = SysConfig.sysData.IsNormalRender; //是否使用常规渲染
            formSettingOfPlay.PlaySettingUC.IsSyncPlayMedia=SysConfig.sysData.IsSyncPlayMedia; //是否按媒体自身时间播放
            formSettingOfPlay.PlaySettingUC.IsAdvancedMode = SysConfig.sysData.IsAdvancedMode; //是否高级模式
            // If the main window is minimised, the dialog is centred on the screen.
            if (WindowState == FormWindowState.Minimized) {
                formSettingOfPlay.StartPosition = FormStartPosition.CenterScreen;
            }
            UpdateFontInLangEnvir(formSettingOfPlay);
            if(formSettingOfPlay.ShowDialog()==DialogResult.OK) {
                bool needRestartPlay = false;
                SysConfig.sysData.IsPreventVideoStuck=formSettingOfPlay.PlaySettingUC.IsPreventVideoStuck;
                SysConfig.sysData.IsEffectVSyncDraw=formSettingOfPlay.PlaySettingUC.IsEffectVSyncDraw;
                SysConfig.sysData.ValidLogDays=formSettingOfPlay.LogSettingUC.LogValidDays;
                SysConfig.sysData.IsAdvancedMode = formSettingOfPlay.PlaySettingUC.IsAdvancedMode;
                // This first save persists the settings that never need a restart, whatever the
                // user answers to the prompts below.
                SysConfig.SaveInfo();
                // The prompt appears only when the render mode actually changes and something is
                // playing. A No answer keeps the old render mode and drops the dialog's value. If
                // nothing is playing, the new value is taken without asking.
                if (SysConfig.sysData.IsNormalRender != formSettingOfPlay.PlaySettingUC.IsNormalRender && IsHasPlayProgramInPlay()) {
                    if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("NeedToRestart", "更改渲染模式需要重新启动播放,确定要更改吗?"), "",
                        MessageBoxButtons.YesNo, MessageBoxIconType.QURSTION) == DialogResult.Yes) {
                        needRestartPlay = true;
                        SysConfig.sysData.IsNormalRender = formSettingOfPlay.PlaySettingUC.IsNormalRender;
                    }
                } else {
                    SysConfig.sysData.IsNormalRender = formSettingOfPlay.PlaySettingUC.IsNormalRender;
                }
                // If a restart was already accepted for the render mode, this condition is false.
                // The else branch then takes the sync setting without a second prompt, because the
                // single restart covers both changes.
                if (!needRestartPlay && SysConfig.sysData.IsSyncPlayMedia != formSettingOfPlay.PlaySettingUC.IsSyncPlayMedia && IsHasPlayProgramInPlay()) {
                    if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("NeedToRestartForPlayByTime", "更改媒体同步播放设置需要重新启动播放,确定要更改吗?"), "",
                        MessageBoxButtons.YesNo, MessageBoxIconType.QURSTION) == DialogResult.Yes) {
                        needRestartPlay = true;
                        SysConfig.sysData.IsSyncPlayMedia = formSettingOfPlay.PlaySettingUC.IsSyncPlayMedia;
                    }
                } else {
                    SysConfig.sysData.IsSyncPlayMedia = formSettingOfPlay.PlaySettingUC.IsSyncPlayMedia;
                }
                // The second save stores the outcome of the prompts. UpdatePlayerProperty pushes
                // all values to the players before any restart.
                SysConfig.SaveInfo();
                UpdatePlayerProperty();
                if (needRestartPlay) {
                    RestartCurrentPlay();
                }
            }
        }

        /// <summary>
        /// Saves the preview options and copies them to every display form. Each entry of
        /// _screenFormList is cast to DisplayForm, so each entry is expected to be one.
        /// </summary>
        private void toolStripMenuItem_MediaPreviewSetting_Click(object sender, EventArgs e) {//素材浏览设置
            using (Form_SettingOfPreview setPreviewfrm = new Form_SettingOfPreview()) {
                setPreviewfrm.MediaSettingUC.IsCyclePreview = SysConfig.sysData.IsMediaCyclePreview;
                setPreviewfrm.MediaSettingUC.IsKeepLastShow = SysConfig.sysData.IsKeepLastShowAfterPreview;
                UpdateFontInLangEnvir(setPreviewfrm);
                if (setPreviewfrm.ShowDialog() == DialogResult.OK) {
                    SysConfig.sysData.IsMediaCyclePreview = setPreviewfrm.MediaSettingUC.IsCyclePreview;
                    SysConfig.sysData.IsKeepLastShowAfterPreview = setPreviewfrm.MediaSettingUC.IsKeepLastShow;
                    SysConfig.SaveInfo();
                    for (int iIndex = 0; iIndex < _screenFormList.Count; iIndex++) {
                        DisplayForm curDispForm = _screenFormList[iIndex] as DisplayForm;
                        curDispForm.IsKeepLastFrameAfterStop=SysConfig.sysData.IsKeepLastShowAfterPreview; //素材预览停止后需要保留停止前在显示窗口预览区显示的图像
                        curDispForm.IsCyclePreview=SysConfig.sysData.IsMediaCyclePreview; //循环预览设置
                    }

                }
            }
        }

        /// <summary>
        /// A null stored password is shown as an empty string in the dialog. On OK the dialog's
        /// password replaces the stored one.
        /// </summary>
        private void toolStripMenuItem_LockSetting_Click(object sender, EventArgs e) {//锁定设置
            SetPasswordWindow formSetPswd = new SetPasswordWindow();
            formSetPswd.Password = SysConfig.sysData.UnLockPassword;
            if (formSetPswd.Password == null) {
                formSetPswd.Password = "";
            }
            UpdateFontInLangEnvir(formSetPswd);
            if (formSetPswd.ShowDialog() == DialogResult.OK) {
                SysConfig.sysData.UnLockPassword = formSetPswd.Password;
                SysConfig.SaveInfo();
            }
        }

        /// <summary>
        /// No values are copied from this dialog. After OK the handler reads the TCP and FTP flags
        /// directly from SysConfig.sysData. The network status label is visible when either flag is
        /// set. The non-short-circuit | evaluates both flags.
        /// </summary>
        private void toolStripMenuItem_InternetSetting_Click(object sender, EventArgs e) {
            //"internet访问设置(&I)..."
            using (Form_SettingOfInternet formSetInternet = new Form_SettingOfInternet()) {
                UpdateFontInLangEnvir(formSetInternet);
                if (formSetInternet.ShowDialog() == DialogResult.OK) {
                    toolStripStatusLabel_NetStatus.Visible = SysConfig.sysData.IsEnableTCPReceive |
                                                             SysConfig.sysData.IsEnableFTPReceive;
                    // With TCP receiving on, the receiver is started again with the configured IP,
                    // port and password. A return of 0 shows the OK icon, and any other value
                    // shows the alert icon. With TCP off, receiving is ended.
                    if (SysConfig.sysData.IsEnableTCPReceive) {
                        //根据结果显示不同的图片
                        int iRet = _tcpReceiver.InitReceive(SysConfig.sysData.TCPListenIP, SysConfig.sysData.TCPListenPort,
                                                            "", SysConfig.sysData.Password);
                        // The old image is kept so it can be disposed after the new one is
                        // assigned. This way the label never shows an image that has already been
                        // disposed.
                        Image pOldImage = toolStripStatusLabel_NetStatus.Image;
                        if (iRet == 0) {
                            toolStripStatusLabel_NetStatus.Image = Properties.Resources.NetOK;
                        } else {
                            toolStripStatusLabel_NetStatus.Image = Properties.Resources.NetAlert;
                        }
                        if (pOldImage != null) {//释放掉原来的图片内存
                            pOldImage.Dispose();
                            pOldImage = null;
                        }
                    }else {//不需要网络服务
                        _tcpReceiver.EndReceive();
                    }
                    SysConfig.SaveInfo();
                }
            }
        }

        /// <summary>
        /// On OK the new sensor settings are saved, given to the running humiture reader, and
        /// reading starts again, so the change applies without a restart.
        /// </summary>
        private void toolStripMenuItem_HumitureSensorSetting_Click(object sender, EventArgs e) {//  温湿度计设置
            using (Form_HumitureSensorSetting humSensorSet = new Form_HumitureSensorSetting()) {
                UpdateFontInLangEnvir(humSensorSet);
                humSensorSet.TempAndHumSensor = SysConfig.sysData.HumitureSensor;
                if (humSensorSet.ShowDialog() == DialogResult.OK) {
                    SysConfig.sysData.HumitureSensor = humSensorSet.TempAndHumSensor;
                    SysConfig.SaveInfo();
                    _humitureReader.Sensor = humSensorSet.TempAndHumSensor;
                    _humitureReader.BeginRead();
                }
            }
        }
        #endregion

        /// <summary>
        /// Configures the log platform and starts it. The host name is looked up from the loopback
        /// address and sent as the client name only when the lookup returns an entry.
        /// </summary>
        private void toolStripMenuItem_PlayLog_Click(object sender, EventArgs e) {//播放日志
            IPHostEntry hostEntry = Dns.GetHostByAddress("127.0.0.1"); //获取本机主机名称
            // Log folders are numbered from 1 under PlayLogPath. PlaylogPath always points at
            // Screen1. For three screens the per-screen paths end in Screen1, Screen2 and Screen3.
            string strLogPath = PlayLogPath + "\\Screen1";
            _logPlatCommunicator.PlaylogPath = strLogPath; //逐条播出日志路径
            _logPlatCommunicator.SetScreenCount(_screenPlyInfList.Count);//播出窗口数目
            // The loop runs over _screenPlyInfList, but window titles are read from
            // _screenFormList at the same index, so that list must have at least as many entries.
            for (int iIndex = 0; iIndex < _screenPlyInfList.Count; iIndex++) {
                _logPlatCommunicator.SetScreenNameAndLogPath(iIndex, _screenFormList[iIndex].Text, PlayLogPath + "\\Screen" + (iIndex + 1).ToString());
            }
            _logPlatCommunicator.Lang = SysConfig.sysData.Lang; //日志平台的语言环境设定
            _logPlatCommunicator.LogPlatFont = this.Font; //日志平台的字体设定
            if (hostEntry != null) {
                _logPlatCommunicator.ClientName = hostEntry.HostName; //客户端名称
            }
            _logPlatCommunicator.StartLogPlat();//启动日志平台关联
        }

        private void toolStripMenuItem_LocalMAC_Click(object sender, EventArgs e) {
            // Shows only the first address in the list, or a localised error message when the list
            // is null or empty.
            if (_curMacAddrList != null && _curMacAddrList.Count > 0) {//由于MAC地址一次获取后将不再改变所以只要取开头得到的MAC地址就可以
                CustomMessageBox.ShowCustomMessageBox(this, _curMacAddrList[0]);
            } else {
                CustomMessageBox.ShowCustomMessageBox(this, GetLangInfoText("CanNotGetMac", "无法获取本机的MAC地址!"));
            }
        }
        #endregion

        #region 操作系统消息过滤,实现键盘钩子,最小化,还原窗口,显示,隐藏窗口的功能

        /// <summary>
        /// Shift+H toggles the display windows through the same handler as the menu item.
        /// </summary>
        private void FormMain_KeyDown(object sender, KeyEventArgs e) { //键盘钩子
            if (e.Shift && e.KeyCode == Keys.H) {
                toolStripMenuItem_ShowDispWindow_Click(this, EventArgs.Empty);
            }
            // && binds tighter than ||, so this matches Ctrl+Left or Ctrl+Right only.
            if ((e.Control) && (e.KeyCode == Keys.Left) ||
                (e.Control) && (e.KeyCode == Keys.Right)) {
                e.SuppressKeyPress = true; //消除键盘数字模式箭头键的作用,阻止KeyDown事件传到消息转换器!而且KeyDown后还会继续冒泡,KeyUp还会继续执行
            }
        }

        /// <summary>
        /// Toggles every display window together. If any window is visible, all are hidden. If none
        /// is visible, all are shown. For example, with two screens and one shown, both end up
        /// hidden.
        /// </summary>
        private void toolStripMenuItem_ShowDispWindow_Click(object sender, EventArgs e) {
            // Menu click handling is paused while the toggle runs and resumed at the end. This
            // handler is also called from the Shift+H key.
            _menuToolStripClicker.IsPauseDeal = true;
            bool isAnyVisible = false;

            for (int iIndex = 0; iIndex < _dspScreenInfList.Count; iIndex++) {
                if (_dspScreenInfList[iIndex].DisplayScreen.Visible) {
                    isAnyVisible = true;
                    break;
                }
            }
            bool isNeedVisable = !isAnyVisible;
            // The visibility flag is also written to ScreenList at the same index, so ScreenList
            // needs at least as many entries as _dspScreenInfList. The flag is only stored in
            // memory here and is not saved.
            for (int iIndex = 0; iIndex < _dspScreenInfList.Count; iIndex++) {
                _dspScreenInfList[iIndex].DisplayScreen.Visible = isNeedVisable;
                SysConfig.sysData.ScreenList[iIndex].IsVisible = isNeedVisable;
            }
            Focus();
            this.InitDoubleOperMenuItem();
            _menuToolStripClicker.IsPauseDeal = false;
        }
        #endregion
        #region 辅助功能菜单操作

        /// <summary>
        /// Reuses the PPT form while it is alive and gives it the current screen list, because
        /// screens may have been added or removed since it was created. A new form is created only
        /// when there is none or it was disposed.
        /// </summary>
        private void toolStripMenuItem_PPT_Click(object sender, EventArgs eArgs) {//powerpoint播放
            if (_pptLoadForm == null || _pptLoadForm.IsDisposed) {
                _pptLoadForm = new Form_ConfigPlayPPT(_screenFormList);
                _pptLoadForm.LocationChanged += OnpptLoadForm_LocationChanged;
            }else {
                _pptLoadForm.DspScreenList = _screenFormList;  //窗口可能改变了,更新该Form引用的列表
            }
            // A saved location is used only if the flag says it is valid and IsFormLocationvalid
            // accepts the rectangle built from it and the form's size. Otherwise the form keeps
            // its default start position.
            if (SysConfig.sysData.IsPPTFrmLocValid) {//显示信息窗口
                Rectangle rc = new Rectangle(SysConfig.sysData.PPTFrmLocation, _pptLoadForm.Size);
                if (IsFormLocationvalid(rc)) {
                    _pptLoadForm.StartPosition = FormStartPosition.Manual;
                    _pptLoadForm.Location = SysConfig.sysData.PPTFrmLocation;
                }
            }
            UpdateFontInLangEnvir(_pptLoadForm);
            _pptLoadForm.Show();
            _pptLoadForm.UpdateLanguage(LangFilePath);
        }

        /// <summary>
        /// Every move of the PPT form writes the new location, marks it valid and saves the whole
        /// config. The saved position is then restored the next time the form opens.
        /// </summary>
        private void OnpptLoadForm_LocationChanged(object sender, EventArgs e) {
            if (SysConfig.sysData != null) {
                SysConfig.sysData.PPTFrmLocation = _pptLoadForm.Location;
                SysConfig.sysData.IsPPTFrmLocValid = true;
                SysConfig.SaveInfo();
            }
        }

        /// <summary>
        /// Starts Paint from the Windows system folder, built from
        /// Environment.SpecialFolder.System.
        /// </summary>
        private void toolStripMenuItem_DrawPic_Click(object sender, EventArgs e) {//画板,启动画图程序
            System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\mspaint.exe");
        }

        /// <summary>
        /// Asks for a page size, then opens a new, visible Word document with that size and no
        /// margins. The size dialog is disposed only on the OK path.
        /// </summary>
        private void toolStripMenuItem_Word_Click(object sender, EventArgs e) {//word播放
            int width, height;
            Form_SetPageSize setPageSizeFrom = new Form_SetPageSize(SysConfig.sysData.ScreenList);
            UpdateFontInLangEnvir(setPageSizeFrom);
            if (setPageSizeFrom.ShowDialog() == DialogResult.OK) {
                Size size = setPageSizeFrom.PageSize;
                width = size.Width;
                height = setPageSizeFrom.PageSize.Height;
                setPageSizeFrom.Dispose();
                Word.ApplicationClass wordApp = null;
                Word.Document wordDoc = null;
                object missing = Type.Missing;
                object oFalse = false;
                try {
                    wordApp = new Word.ApplicationClass();
                    wordDoc = wordApp.Documents.Add(ref missing, ref missing, ref missing, ref missing); // 新建文档            
                    wordDoc.PageSetup.PaperSize = Word.WdPaperSize.wdPaperCustom;// 修改大小
                    wordDoc.PageSetup.LeftMargin = 0; // 修改左边距
                    wordDoc.PageSetup.RightMargin = 0; // 修改右边距
                    wordDoc.PageSetup.TopMargin = 0; // 修改上边距
                    wordDoc.PageSetup.BottomMargin = 0; // 修改下边距
                    // Word page sizes are in points, and both sides are scaled by 0.75. For
                    // example, a 1920 by 1080 selection gives a 1440 by 810 point page.
                    wordDoc.PageSetup.PageWidth = width * 0.75f;// 0.75是根据word默认大小调整得到的系数
                    wordDoc.PageSetup.PageHeight = height * 0.75f;
                    // Word is made visible only after page setup succeeds. On any failure the
                    // catch closes the document without saving, quits Word, and shows a message
                    // suggesting that Word is not installed.
                    wordApp.Visible = true;//设置好再显示
                } catch {
                   if (wordDoc != null) {
                        wordDoc.Close(ref oFalse, ref missing, ref missing);
                    }
                    // An InvalidCastException from Quit is ignored, so the error message below is
                    // still shown.
                    try {
                        if (wordApp != null) {
                            wordApp.Quit(ref oFalse, ref missing, ref missing);
                        }
                    } catch (InvalidCastException) { }
                    CustomMessageBox.ShowTopMostCustomMessageBox(this,
                        GetLangInfoText("CreateWordFailed", "无法新建word文件,请确定是否安装word!"), "Error",
                        MessageBoxButtons.OK, MessageBoxIconType.ERROR);
                }
            }
        }
        
        /// <summary>
        /// Opens a visible Excel instance with a new workbook of one worksheet. If creation fails,
        /// any workbook is closed without saving, Excel is quit with all errors from Quit ignored,
        /// and an error message is shown.
        /// </summary>
        private void toolStripMenuItem_Excel_Click(object sender, EventArgs e) {//excel菜单
            Excel.ApplicationClass xlApp = null;
            Excel.Workbook workBook = null;
            object Missing = Type.Missing;
            try {
                xlApp = new Excel.ApplicationClass();
                workBook = xlApp.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                xlApp.Visible = true;
            } catch {
                if (workBook != null) {
                    object oFalse = false;
                    workBook.Close(oFalse, Missing, Missing);
                }
                try {
                    if (xlApp != null) {
                        xlApp.Quit();
                    }
                } catch { }
                CustomMessageBox.ShowTopMostCustomMessageBox(this,
                    GetLangInfoText("CreateExcelFailed", "无法新建excel文件,请确定是否安装excel!"), "Error", MessageBoxButtons.OK, MessageBoxIconType.ERROR);
            }
        }

        /// <summary>
        /// Builds a new PowerPoint presentation with one title slide at position 1. The slide size
        /// uses the same 0.75 scale as the Word command. The application is shown only after setup.
        /// On failure the presentation is closed and PowerPoint is quit.
        /// </summary>
        private void toolStripMenuItem_NewPPT_Click(object sender, EventArgs e) {//ppt菜单
            int width, height;
            Form_SetPageSize setPageSizeFrom = new Form_SetPageSize(SysConfig.sysData.ScreenList);
            UpdateFontInLangEnvir(setPageSizeFrom);
            if (setPageSizeFrom.ShowDialog() == DialogResult.OK) {
                Size size = setPageSizeFrom.PageSize;
                width = size.Width;
                height = setPageSizeFrom.PageSize.Height;
                setPageSizeFrom.Dispose();
                PowerPoint.Application pptApp = null;
                PowerPoint.Presentation pptPre = null;
                try {
                    pptApp = new PowerPoint.ApplicationClass();
                    pptPre = pptApp.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
                    pptPre.Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutTitle);
                    pptPre.PageSetup.SlideWidth = width * 0.75f;
                    pptPre.PageSetup.SlideHeight = height * 0.75f;
                    pptApp.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                } catch {
                    if (pptPre != null) {
                        pptPre.Close();
                    }
                    try {
                        if (pptApp != null) {
                            pptApp.Quit();
                        }
                    } catch { }
                    CustomMessageBox.ShowTopMostCustomMessageBox(this,
                        GetLangInfoText("CreatePPTFailed", "无法新建power point文件,请确定是否安装power point!"), "Error",
                        MessageBoxButtons.OK, MessageBoxIconType.ERROR);
                }
            }
        }

        /// <summary>
        /// Whatever result the tool dialog returns, the tool list is written to the tool list file
        /// and the menu is rebuilt from it.
        /// </summary>
        private void toolStripMenuItem_AddTools_Click(object sender, EventArgs e) {//添加工具到菜单
            Form_ToolManagement frm = new Form_ToolManagement(_toolList);
            UpdateFontInLangEnvir(frm);
            frm.ShowDialog();
            SerializeToolList(_toolList, SysConfigData.TOOL_LISTFILE);
            AddToolToMenu();
        }

        /// <summary>
        /// Backs up the play program of the currently selected tab. The tab index is used directly
        /// as an index into _dspScreenInfList. An empty program only shows a message.
        /// </summary>
        private void toolStripMenuItem_BackUp_Click(object sender, EventArgs e) {//备份节目
            ActiveControl = button_GetFocus;     //使输入焦点不要处于按钮上
            IPlayProgramEditor playProgramEditUC = _dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC;
            if (!playProgramEditUC.IsPlayProgramEmtpy()) {
                using (Form_ChooseBackupFolder formChooseFolder = new Form_ChooseBackupFolder()) {
                    UpdateFontInLangEnvir(formChooseFolder);
                    if (formChooseFolder.ShowDialog() == DialogResult.OK) {
                        String strCompletePath = formChooseFolder.BackupPath + "\\" + formChooseFolder.BackupFolder;
                        // An existing target folder is cleared only after the user confirms. The
                        // clear also runs when the folder does not exist. If the clear throws, its
                        // message is shown and the backup is abandoned.
                        if (System.IO.Directory.Exists(strCompletePath)) {
                            if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("BackupFolderExisted", "当前备份的文件夹已存在,继续备份将先清空该文件夹的内容,是否继续?"), "",
                                    MessageBoxButtons.YesNo, MessageBoxIconType.QURSTION) == DialogResult.No) {
                                formChooseFolder.Dispose();
                                return;
                            }
                        }
                        try {
                            SystemAssistanter.ClearFolder(strCompletePath);
                        } catch (System.Exception ex) {
                            CustomMessageBox.ShowCustomMessageBox(this, ex.Message, "", MessageBoxButtons.OK, MessageBoxIconType.ERROR);
                            return;
                        }
                        BackUpProgramToDisk(playProgramEditUC, strCompletePath, formChooseFolder.RenamePrex);
                    }
                }
            } else {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramEmpty", "播放方案为空，请先编辑播放方案!"), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Exports the selected tab's play program to the chosen disk folder. It uses the same
        /// confirm-and-clear steps as backup.
        /// </summary>
        private void toolStripMenuItem_Export_Click(object sender, EventArgs e) {//导出节目
            ActiveControl = button_GetFocus;     //使输入焦点不要处于按钮上
            IPlayProgramEditor playProgramEditUC = _dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC;
            if (!playProgramEditUC.IsPlayProgramEmtpy()) {
                using (Form_ExportToUDisk formExportToDisk = new Form_ExportToUDisk()) {
                    UpdateFontInLangEnvir(formExportToDisk);
                    if (formExportToDisk.ShowDialog() == DialogResult.OK) {
                        String strCompletePath = formExportToDisk.DiskName + "\\" + formExportToDisk.DiskFolder;
                        if (System.IO.Directory.Exists(strCompletePath)) {
                            if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("UDiskFolderExisted", "当前U盘中存在同名的文件夹,继续导出将先清空该文件夹的内容,是否继续?"), "",
                                        MessageBoxButtons.YesNo, MessageBoxIconType.QURSTION) == DialogResult.No) {
                                return;
                            }
                        }
                        try {
                            SystemAssistanter.ClearFolder(strCompletePath);
                        } catch (System.Exception ex) {
                            CustomMessageBox.ShowCustomMessageBox(this, ex.Message, "", MessageBoxButtons.OK, MessageBoxIconType.ERROR);
                            return;
                        }
                        // The MAC list entered in the dialog is written into the export folder
                        // before the program is copied. An exception from either step is shown as
                        // a message.
                        try {
                            SaveMacListToFile(strCompletePath + "\\authr.cng", formExportToDisk.MACList);
                            BackUpProgramToDisk(playProgramEditUC, strCompletePath, formExportToDisk.RenamePrex);
                        } catch (System.Exception ex) {
                            CustomMessageBox.ShowCustomMessageBox(this, ex.Message, "", MessageBoxButtons.OK, MessageBoxIconType.ERROR);
                        }
                    }
                }
            } else {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramEmpty", "播放方案为空，请先编辑播放方案!"), "", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Saves the program's current data to a temporary file, then copies it to the target
        /// folder on a worker thread while a modal progress window is shown. The temporary file
        /// keeps the program's own file name when it is on disk. Otherwise it is named backupTemp
        /// with the play file extension.
        /// </summary>
        private void BackUpProgramToDisk(IPlayProgramEditor curPlayProgramUI, string backupFolder, string renamePrex)
        {
            string preFilePath = "";
            if (curPlayProgramUI.IsPlayProgramOnDisk)
            {
                preFilePath = SysConfigData.TEMPORARY_PATH + "\\" + Path.GetFileName(curPlayProgramUI.PlayProgramName);
            }
            else
            {
                preFilePath = SysConfigData.TEMPORARY_PATH + "\\backupTemp" + FormMain.PLAYFILE_EXTENSION;
            }

            // The saved program records the location and size of the selected tab's display
            // screen.
            Form tmpFrm = _dspScreenInfList[_playProgramTab.SelectedIndex].DisplayScreen;
            Rectangle tmpRct = new Rectangle(tmpFrm.Location, tmpFrm.Size);

            // If saving the temporary file fails, an error is shown and no copy is started.
            if (UC_PlayProgram.SavePlayProgramAsFile(curPlayProgramUI.PlayProgramData, tmpRct, preFilePath, false) == false)     //保存播放方案失败
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SavePlayProgramFailed", "保存播放方案失败!"));
                return;
            }
            Form_ShowProcess showProcessWindow = new Form_ShowProcess();
            // BeginInvoke runs BackupPlayProgramFile on a thread-pool thread and passes it the
            // progress window. The window is shown modally right after, and the success or failure
            // message depends only on the DialogResult it closes with.
            BackupPlayProgramFileDelegate backupDelegate = new BackupPlayProgramFileDelegate(this.BackupPlayProgramFile);
            backupDelegate.BeginInvoke(preFilePath, backupFolder, renamePrex, showProcessWindow, null, null);
            UpdateFontInLangEnvir(showProcessWindow);
            showProcessWindow.ProcessInfo = GetLangInfoText("Dealing", "正在处理，请稍候......");
            if (showProcessWindow.ShowDialog() == DialogResult.OK)
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("BackSucceed", "操作成功!"));
            }
            else
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("BackFailed", "操作失败!"));
            }
            showProcessWindow.Dispose();
        }
        #endregion
    }
}
