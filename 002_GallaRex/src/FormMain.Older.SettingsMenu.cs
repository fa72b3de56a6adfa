/*
 * Handles the main window's shutdown and the commands on its Tools menu. On closing, each screen's
 * play program can be saved first, and any screen may cancel the close; after that, readers,
 * connections, monitors and child windows are released. Most settings handlers share one pattern:
 * build a dialog, fill it from SysConfig.sysData, apply the language font with
 * UpdateFontInLangEnvir, and show it modally. On OK they write the values back, persist them with
 * SysConfig.SaveInfo and push them to the live screens or services. The remaining handlers open
 * Office documents sized from a page-size dialog, or copy the selected tab's play program into a
 * folder after clearing that folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;
using SelmeTro.Net;
using Nova.LCT;
using Nova.Sender;
using System.Net;
using Nova.Players;
using Nova.Windows.Forms;
using Nova.ProcessInteraction;
using Nova.Xml;
using Nova.Dispatch;
using Nova.Runtime.InteropServices;
using DevComponents.DotNetBar;
using Nova.Diagnostics;
using Nova.PlayLog;
using SelmeTro.UI;
using Nova.Assistant;
using SelmeTro.Player;

namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        #region 窗体事件
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Moving focus to a hidden button raises Leave and Validating on the previously
            // focused control, so any edit it still holds is committed before the play programs
            // are saved.
            this.ActiveControl = button_GetFocus;//让保存是保存正确       
            // Saving is skipped when the user chose to exit without saving, or when files are not
            // editable, since there is nothing to write then.
            if (!this._bExitWithoutSave && this._bFileCanEdit)//如果不是直接退出
            {
                // Screens are handled in order, and the first one whose save step returns false
                // cancels the close. Screens before it may already be saved, but nothing below
                // runs, so the form stays fully usable.
                for (int scrIndex = 0; scrIndex < this._dspScreenInfList.Count; scrIndex++)//每个屏都检查是否需要保存
                {
                    if (!SavePlaylistAndContinue(scrIndex))//如果保存之后还继续的，继续
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // The reader is disposed and the field is cleared so that no later code in this form
            // uses a disposed sensor reader.
            if (_humitureReader != null)
            {
                _humitureReader.Dispose();
                _humitureReader = null;
            }
            this._virtualSenderHandshaker.DisConnectServer();
            this.notifyIcon_Main.Visible = false;//closing的时候才将托盘最小化，防止系统关闭的时候会卡死
            // The screens are released before the shared layout image they were drawn from is
            // disposed.
            DisposeAllScreen();
            this._screenNormalLayoutImg.Dispose();
            this._screenNormalLayoutImg = null;
            this._notifyCtrlFrm.NotificationControlUC.Dispose();
            // In operation mode, the external process window is told through a window message that
            // this form is going away.
            if (this._bInOperMode)
            {
                APIMessage.SendSimplyMessage(_hOutPorcessWnd, 1121, 0, 0);
            }
            // The flag is reset and saved only on a normal close. When Windows is shutting down,
            // the stored configuration keeps the flag as it was.
            if (SysConfig.sysData.IsLoadUIInfo && e.CloseReason != CloseReason.WindowsShutDown)//加载UI存盘
            {
                SysConfig.sysData.IsLoadUIInfo = false;
                SysConfig.SaveInfo();
            }

            if (_pptLoadForm != null)
            {
                _pptLoadForm.Dispose();
            }

            this._logPlatCommunicator.StopLogPlat();
            CloseSoftwareDog();
            // The handler is detached before detection is stopped, so no detect callback reaches
            // this form while it is closing, and the field is cleared afterwards.
            if (this._detectSender != null)
            {
                this._detectSender.SenderDetectEvent -= this.OnDetectSender;
                this._detectSender.TerminateDetect();
                this._detectSender = null;
            }

            this._tcpReceiver.EndReceive();
            if (this._remoteScrManageFrm != null)
            {
                // With hide-on-close turned off, the remote management window really closes
                // instead of only being hidden, and the field is cleared.
                this._remoteScrManageFrm.IsHideWhenUserClose = false;//确保能关闭
                this._remoteScrManageFrm.Close();
                this._remoteScrManageFrm = null;
            }

            if (this._playerMonitor != null)
            {
                // As with the sender detector, the no-response handler is removed before
                // monitoring stops, so a late event cannot call back into the closing form.
                this._playerMonitor.NoResponseEvent -= this.OnPlayerMonitor_NoResponseEvent;
                this._playerMonitor.StopMonitorPlayer();
                this._playerMonitor = null;
            }
        }
        #endregion
        #region 菜单-工具-窗口配置
        /// <summary>
        /// 菜单-工具-窗口配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_DispWindowSetting_Click(object sender, EventArgs e)
        {
            // In read-only mode, both the screen count and the screen size are locked. In editable
            // mode, only the count is unlocked explicitly, and the size flag keeps whatever value
            // the dialog starts with.
            Form_SettingOfDispScreen ctrlfrm = new Form_SettingOfDispScreen();
            if (!_bFileCanEdit)
            {
                ctrlfrm.IsScreenCountCanChange = false;
                ctrlfrm.IsScreenSizeCanChange = false;
            }
            else
            {
                ctrlfrm.IsScreenCountCanChange = true;
            }
            // The screen form information is reloaded before the configured screen list is handed
            // to the dialog.
            ReloadScreenFormInfo();
            ctrlfrm.SetScreenList(SysConfig.sysData.ScreenList);
            UpdateFontInLangEnvir(ctrlfrm);
            //如果配置成功，保存配置文件后重新初始化播放器
            if (ctrlfrm.ShowDialog() == DialogResult.OK)
            {
                List<ScreenInfo> screenList = new List<ScreenInfo>();
                // The dialog fills the new list through the ref argument, and this list becomes
                // the new configuration below.
                ctrlfrm.GetScreenList(ref screenList);

                // When screens are removed, only screens whose index is past the new count and
                // whose play program has changed are offered a save. For example, going from 4 to
                // 2 screens checks indices 2 and 3. The return value is ignored, so cancelling a
                // save does not stop the reconfiguration.
                if (this._dspScreenInfList.Count > screenList.Count) //数量变少需要保存播放列表并取消正在播放的
                {
                    for (int i = screenList.Count; i < this._dspScreenInfList.Count; i++)
                    {
                        if (this._dspScreenInfList[i].PlayProgramEditUC.IsPlayProgramChanged)
                        {
                            SavePlaylistAndContinue(i);
                        }
                    }
                }
                // The growth is measured against the saved configuration, not against
                // _dspScreenInfList, and it stays 0 when the count shrinks or is unchanged.
                int screenCountChange = 0;
                if (SysConfig.sysData.ScreenList.Count < screenList.Count)
                {
                    screenCountChange = screenList.Count - SysConfig.sysData.ScreenList.Count;
                }
                // The old configuration list is emptied and replaced, then written to disk before
                // any screen is rebuilt.
                SysConfig.sysData.ScreenList.Clear();
                SysConfig.sysData.ScreenList = screenList;
                SysConfig.SaveInfo();

                SetScreenCount(screenList.Count);//有些用到了SysConfig.sysData.ScreenList.Count，之前会统一设置,因此放在后面设置
                // The screens are rebuilt from the new configuration, so _dspScreenInfList has the
                // new count before the loop below indexes it.
                InitScreen();
                if (screenCountChange > 0)
                {
                    // Only the newly added screens at the end get an empty play program. For
                    // example, going from 2 to 4 screens gives screenCountChange 2, and the loop
                    // creates programs for indices 3 and then 2.
                    for (int i = screenList.Count - 1; i >= screenList.Count - screenCountChange; i--)//屏幕数增多需要直接新建一个播放清单
                    {
                        this._dspScreenInfList[i].PlayProgramEditUC.CreateSimplyNewPlayProgram();//创建播放列表
                    }
                }
            }
            // The dialog is disposed whether the user pressed OK or cancelled.
            ctrlfrm.Dispose();
            ctrlfrm = null;
        }
        #endregion
        #region 菜单-工具-启动设置
        /// <summary>
        /// 菜单-工具-启动设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_StartSetting_Click(object sender, EventArgs e)
        {
            Form_SettingOfRun ctrlFrm = new Form_SettingOfRun(SysConfig.sysData.ScreenList);
            // The auto-run state is queried through IsAutoRun() instead of being read from
            // sysData, and it is applied through AutoRunWhenStart after the other values are
            // saved.
            ctrlFrm.IsAutoRun = IsAutoRun();
            ctrlFrm.IsAutoPlay = SysConfig.sysData.IsAutoPlay;
            ctrlFrm.IsRestartAtTime = SysConfig.sysData.IsRestartAtTime;
            ctrlFrm.RestartTime = SysConfig.sysData.RestartTime;
            ctrlFrm.RestartDayUnit = SysConfig.sysData.RestartDayUnit;
            ctrlFrm.IsUDiskPlay = SysConfig.sysData.IsUDiskPlay;
            ctrlFrm.IsAutoExitAtTime = SysConfig.sysData.IsAutoExit;
            ctrlFrm.ExitTime = SysConfig.sysData.ExitTime;
            // Saved auto-play entries are passed to the dialog by position, one per screen index,
            // and nothing is passed when none have been stored yet.
            if (SysConfig.sysData.AutoPlaylistForScreen != null)
            {
                for (int i = 0; i < SysConfig.sysData.AutoPlaylistForScreen.Count; i++)
                {
                    ctrlFrm.SetScreenPlaylist(i, SysConfig.sysData.AutoPlaylistForScreen[i]);
                }
            }
            UpdateFontInLangEnvir(ctrlFrm);
            if (ctrlFrm.ShowDialog() == DialogResult.OK)
            {
                SysConfig.sysData.IsAutoPlay = ctrlFrm.IsAutoPlay;
                SysConfig.sysData.IsRestartAtTime = ctrlFrm.IsRestartAtTime;
                SysConfig.sysData.RestartTime = ctrlFrm.RestartTime;
                SysConfig.sysData.RestartDayUnit = ctrlFrm.RestartDayUnit;
                SysConfig.sysData.IsUDiskPlay = ctrlFrm.IsUDiskPlay;
                SysConfig.sysData.IsAutoExit = ctrlFrm.IsAutoExitAtTime;
                SysConfig.sysData.ExitTime = ctrlFrm.ExitTime;
                // The per-screen auto-play list is emptied, or created when missing, and then
                // rebuilt with exactly one entry per current screen. For example, with 3 screens
                // it holds 3 entries, and entries for removed screens are dropped.
                if (SysConfig.sysData.AutoPlaylistForScreen != null)
                {
                    SysConfig.sysData.AutoPlaylistForScreen.Clear();
                }
                else
                {
                    SysConfig.sysData.AutoPlaylistForScreen = new List<string>();
                }
                for (int i = 0; i < this._dspScreenInfList.Count; i++)
                {
                    SysConfig.sysData.AutoPlaylistForScreen.Add(ctrlFrm.GetScreenPlaylist(i));
                }
                SysConfig.SaveInfo();

                // Auto-run at startup is applied after SaveInfo, using the dialog's choice.
                AutoRunWhenStart(ctrlFrm.IsAutoRun);
            }
            ctrlFrm.Dispose();
            ctrlFrm = null;
        }
        #endregion
        #region 菜单-工具-播放设置
        /// <summary>
        /// 菜单-工具-播放设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_PlaySetting_Click(object sender, EventArgs e)
        {
            Form_SettingOfPlay ctrlFrm = new Form_SettingOfPlay();
            ctrlFrm.LogSettingUC.LogValidDays = SysConfig.sysData.ValidLogDays;
            ctrlFrm.PlaySettingUC.IsPreventVideoStuck = SysConfig.sysData.IsPreventVideoStuck;
            ctrlFrm.PlaySettingUC.IsEffectVSyncDraw = SysConfig.sysData.IsEffectVSyncDraw;
            ctrlFrm.PlaySettingUC.IsNormalRender = SysConfig.sysData.IsNormalRender;
            ctrlFrm.PlaySettingUC.IsSyncPlayMedia = SysConfig.sysData.IsSyncPlayMedia;
            if (this.WindowState == FormWindowState.Minimized)
            {
                ctrlFrm.StartPosition = FormStartPosition.CenterScreen;//防止最小化时弹出或者显示的窗口在托盘的位置
            }
            UpdateFontInLangEnvir(ctrlFrm);

            if (ctrlFrm.ShowDialog() == DialogResult.OK)
            {
                // This becomes true once the user has accepted a change that needs the current
                // playback to restart. It decides whether RestartCurrentPlay runs at the end.
                bool hasChangePlayProgram = false;//是否停止播放
                #region 视频防卡死设置
                SysConfig.sysData.IsPreventVideoStuck = ctrlFrm.PlaySettingUC.IsPreventVideoStuck;
                SysConfig.sysData.IsEffectVSyncDraw = ctrlFrm.PlaySettingUC.IsEffectVSyncDraw;
                #endregion
                #region 记录日志设置
                SysConfig.sysData.ValidLogDays = ctrlFrm.LogSettingUC.LogValidDays;
                // Log days and anti-stuck flags are saved here. The render and sync choices below
                // are saved again once they have been applied.
                SysConfig.SaveInfo();
                #endregion
                #region 渲染模式设置
                // A changed render mode needs confirmation only while something is playing. If the
                // user answers No, the old mode stays and the dialog's choice is dropped. If the
                // mode is unchanged, or nothing is playing, the value is simply copied.
                if (SysConfig.sysData.IsNormalRender != ctrlFrm.PlaySettingUC.IsNormalRender && IsHasPlayProgramInPlay())
                {
                    if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("NeedToRestart", "更改渲染模式需要重新启动播放,确定要更改吗?"),
                        "?", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.Yes)
                    {
                        hasChangePlayProgram = true;
                        SysConfig.sysData.IsNormalRender = ctrlFrm.PlaySettingUC.IsNormalRender;
                    }
                }
                else
                {
                    SysConfig.sysData.IsNormalRender = ctrlFrm.PlaySettingUC.IsNormalRender;
                }
                #endregion
                #region 媒体同步
                // Once a restart has been accepted for the render mode, the sync change needs no
                // second prompt and falls through to the else branch. For example, if both
                // settings changed and the user says Yes to the render prompt, sync is set
                // directly and one restart covers both. If the render change was declined, sync is
                // still asked about on its own.
                if (!hasChangePlayProgram && SysConfig.sysData.IsSyncPlayMedia != ctrlFrm.PlaySettingUC.IsSyncPlayMedia
                    && IsHasPlayProgramInPlay())
                {
                    if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("NeedToRestartForPlayByTime", "更改媒体同步播放设置需要重新启动播放,确定要更改吗?"),
                        "?", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.Yes)
                    {
                        hasChangePlayProgram = true;
                        SysConfig.sysData.IsSyncPlayMedia = ctrlFrm.PlaySettingUC.IsSyncPlayMedia;
                    }
                }
                else
                {
                    SysConfig.sysData.IsSyncPlayMedia = ctrlFrm.PlaySettingUC.IsSyncPlayMedia;
                }
                #endregion
                // This second save stores the render and sync choices made after the prompts.
                // Player properties are then updated, and playback restarts only if a prompt was
                // accepted.
                SysConfig.SaveInfo();
                UpdatePlayerProperty();
                if (hasChangePlayProgram)
                {
                    RestartCurrentPlay();
                }
            }
        }
        #endregion
        #region 菜单-工具-预览设置
        /// <summary>
        /// 菜单-工具-预览设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_MediaPreviewSetting_Click(object sender, EventArgs e)
        {
            using (Form_SettingOfPreview ctrFrm = new Form_SettingOfPreview())
            {
                ctrFrm.MediaSettingUC.IsCyclePreview = SysConfig.sysData.IsMediaCyclePreview;
                ctrFrm.MediaSettingUC.IsKeepLastShow = SysConfig.sysData.IsKeepLastShowAfterPreview;
                UpdateFontInLangEnvir(ctrFrm);
                if (ctrFrm.ShowDialog() == DialogResult.OK)
                {
                    SysConfig.sysData.IsMediaCyclePreview = ctrFrm.MediaSettingUC.IsCyclePreview;
                    SysConfig.sysData.IsKeepLastShowAfterPreview = ctrFrm.MediaSettingUC.IsKeepLastShow;
                    SysConfig.SaveInfo();
                    // Every open display form gets the new preview behaviour at once, so the
                    // change does not wait for a restart.
                    for (int i = 0; i < this._screenFormList.Count; i++)
                    {
                        DisplayForm dspForm = this._screenFormList[i] as DisplayForm;
                        dspForm.IsKeepLastFrameAfterStop = SysConfig.sysData.IsKeepLastShowAfterPreview;
                        dspForm.IsCyclePreview = SysConfig.sysData.IsMediaCyclePreview;
                    }
                }
            }
        }
        #endregion
        #region 菜单-工具-窗口解锁设置
        /// <summary>
        /// 菜单-工具-窗口解锁设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_LockSetting_Click(object sender, EventArgs e)
        {
            SetPasswordWindow pwdFrm = new SetPasswordWindow();
            pwdFrm.Password = SysConfig.sysData.UnLockPassword;
            // A missing stored password is shown as an empty string, so the dialog never receives
            // null.
            if (pwdFrm.Password == null)
            {
                pwdFrm.Password = "";
            }
            UpdateFontInLangEnvir(pwdFrm);
            if (pwdFrm.ShowDialog() == DialogResult.OK)
            {
                SysConfig.sysData.UnLockPassword = pwdFrm.Password;
                SysConfig.SaveInfo();
            }
        }
        #endregion
        #region 菜单-工具-网络设置
        /// <summary>
        /// 菜单-工具-网络设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_InternetSetting_Click(object sender, EventArgs e)
        {
            using (Form_SettingOfInternet settingForm = new Form_SettingOfInternet())
            {
                UpdateFontInLangEnvir(settingForm);
                // This method reads no values from the dialog. After OK, the TCP and FTP settings
                // are read straight from SysConfig.sysData.
                if (settingForm.ShowDialog() == DialogResult.OK)
                {
                    // The non-short-circuit | on two bools shows the network status label when
                    // either TCP or FTP receiving is enabled.
                    this.toolStripStatusLabel_NetStatus.Visible = SysConfig.sysData.IsEnableTCPReceive
                                                                  | SysConfig.sysData.IsEnableFTPReceive;
                    if (SysConfig.sysData.IsEnableTCPReceive)//如果配置允许接收TCP的话
                    {
                        // InitReceive returning 0 selects the OK icon. Any other result selects
                        // the alert icon.
                        int result = this._tcpReceiver.InitReceive(SysConfig.sysData.TCPListenIP,
                            SysConfig.sysData.TCPListenPort, "",
                            SysConfig.sysData.Password);
                        // The current icon is kept so it can be disposed after it is replaced.
                        // Each access to a generated resource image property returns a new Image,
                        // so every replaced icon is an unshared copy.
                        Image tmpImg = this.toolStripStatusLabel_NetStatus.Image;
                        if (result == 0)
                        {
                            this.toolStripStatusLabel_NetStatus.Image = Properties.Resources.NetOK;
                        }
                        else
                        {
                            this.toolStripStatusLabel_NetStatus.Image = Properties.Resources.NetAlert;
                        }
                        if (tmpImg != null)
                        {
                            tmpImg.Dispose();
                            tmpImg = null;
                        }
                    }
                    else
                    {
                        // When TCP receiving is turned off, any running receiver is stopped.
                        this._tcpReceiver.EndReceive();//终止原来的TCPReceive
                    }
                    // The configuration is saved after the receiver has been started or stopped.
                    SysConfig.SaveInfo();
                }
            }
        }
        #endregion
        #region 菜单-工具-温湿度传感器设置
        /// <summary>
        /// 菜单-工具-温湿度传感器设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_HumitureSensorSetting_Click(object sender, EventArgs e)
        {
            using (Form_HumitureSensorSetting frmSetting = new Form_HumitureSensorSetting())
            {
                UpdateFontInLangEnvir(frmSetting);
                frmSetting.TempAndHumSensor = SysConfig.sysData.HumitureSensor;
                if (frmSetting.ShowDialog() == DialogResult.OK)
                {
                    SysConfig.sysData.HumitureSensor = frmSetting.TempAndHumSensor;
                    SysConfig.SaveInfo();
                    // The live reader is switched to the new sensor, and reading restarts right
                    // away, without waiting for the next program start.
                    _humitureReader.Sensor = frmSetting.TempAndHumSensor;
                    _humitureReader.BeginRead();
                }
            }
        }
        #endregion
        #region 菜单-工具-播放日志
        /// <summary>
        /// 菜单-工具-播放日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_PlayLog_Click(object sender, EventArgs e)
        {
            // The loopback address is resolved to get this machine's host name, which is sent to
            // the log tool as the client name when available.
            IPHostEntry hostEntry = Dns.GetHostByAddress("127.0.0.1");

            // The default log path points at the first screen's folder. Each screen then gets its
            // own folder, numbered from 1. For example, 3 screens map to Screen1, Screen2 and
            // Screen3, named after each screen form's title.
            this._logPlatCommunicator.PlaylogPath = PlayLogPath + "\\Screen1";
            this._logPlatCommunicator.SetScreenCount(this._screenPlyInfList.Count);
            // The loop runs over _screenPlyInfList but reads titles from _screenFormList, so both
            // lists must hold at least the same number of screens.
            for (int i = 0; i < this._screenPlyInfList.Count; i++)
            {
                this._logPlatCommunicator.SetScreenNameAndLogPath(i, this._screenFormList[i].Text,
                    PlayLogPath + "\\Screen" + (i + 1).ToString());
            }
            this._logPlatCommunicator.Lang = SysConfig.sysData.Lang;
            this._logPlatCommunicator.LogPlatFont = this.Font;
            if (hostEntry != null)
            {
                this._logPlatCommunicator.ClientName = hostEntry.HostName;
            }
            // The log tool starts only after its paths, language, font and client name have all
            // been set.
            this._logPlatCommunicator.StartLogPlat();
        }
        #endregion
        #region 菜单-工具-本机MAC
        private void toolStripMenuItem_LocalMAC_Click(object sender, EventArgs e)
        {
            if (this._curMacAddrList != null && this._curMacAddrList.Count > 0)
            {
                // Only the first collected MAC address is shown.
                CustomMessageBox.ShowCustomMessageBox(this, this._curMacAddrList[0]);
            }
            else
            {
                CustomMessageBox.ShowCustomMessageBox(this, GetLangInfoText("CanNotGetMac", "无法获取本机的MAC地址!"));
            }
        }
        #endregion
        #region holdkey键
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+H runs the same show or hide toggle as the menu item.
            if (e.Shift && e.KeyCode == Keys.H)//使用holdkeys手动隐藏及显示所有的窗体
            {
                toolStripMenuItem_ShowDispWindow_Click(this, EventArgs.Empty);
            }
        }
        #endregion
        #region 菜单-工具-显示/隐藏显示窗口
        /// <summary>
        /// 菜单-工具-显示/隐藏显示窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_ShowDispWindow_Click(object sender, EventArgs e)
        {
            // Hotkey handling stays paused until the toggle and the menu refresh are done, so the
            // hotkey cannot start a second toggle in the middle.
            this._menuToolStripClicker.IsPauseDeal = true;//先暂停热键处理
            //本函数是双向菜单按键，保存当前的显示/隐藏状态
            bool hasShow = false;
            // If any display window is visible, all of them are hidden. Only when every one is
            // hidden are they all shown. For example, with 1 of 3 visible, all 3 become hidden.
            for (int i = 0; i < this._dspScreenInfList.Count; i++)
            {
                if (this._dspScreenInfList[i].DisplayScreen.Visible)
                {
                    hasShow = true;
                    break;
                }
            }

            bool newShow = hasShow ? false : true;
            for (int i = 0; i < this._dspScreenInfList.Count; i++)
            {
                this._dspScreenInfList[i].DisplayScreen.Visible = newShow;
                // The visibility is written into SysConfig.sysData.ScreenList by the same index,
                // so that list must be at least as long as _dspScreenInfList. It is changed in
                // memory only, because this method does not call SaveInfo.
                SysConfig.sysData.ScreenList[i].IsVisible = newShow;//更新对应的SysConfig
            }
            this.Focus();
            // The two-way menu items are refreshed so their text matches the new visibility.
            InitDoubleOperMenuItem();//更新菜单显示
            this._menuToolStripClicker.IsPauseDeal = false;//恢复Hotkey
        }
        #endregion
        #region ppt播放设置
        /// <summary>
        /// ppt播放设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_PPT_Click(object sender, EventArgs e)
        {
            // One PPT window is reused until it is disposed. The LocationChanged handler is
            // attached only when a new form is created, so it is never attached twice. A reused
            // form just gets the current screen list.
            if (this._pptLoadForm == null || this._pptLoadForm.IsDisposed)
            {
                this._pptLoadForm = new Form_ConfigPlayPPT(this._screenFormList);
                this._pptLoadForm.LocationChanged += OnpptLoadForm_LocationChanged;
            }
            else
            {
                this._pptLoadForm.DspScreenList = this._screenFormList;
            }

            // The saved location is used only if one has been recorded and the whole window would
            // fit inside the screens. Otherwise the form keeps its own start position.
            if (SysConfig.sysData.IsPPTFrmLocValid)//经验证有效
            {
                Rectangle fmRect = new Rectangle(SysConfig.sysData.PPTFrmLocation, _pptLoadForm.Size);
                if (IsFormLocationvalid(fmRect))//如果窗体完全在屏幕内的话就定位默认位置
                {
                    _pptLoadForm.StartPosition = FormStartPosition.Manual;
                    _pptLoadForm.Location = SysConfig.sysData.PPTFrmLocation;
                }
            }
            UpdateFontInLangEnvir(this._pptLoadForm);
            this._pptLoadForm.Show();
            // The language file is applied after Show, once the form has been created.
            this._pptLoadForm.UpdateLanguage(LangFilePath);
        }

        void OnpptLoadForm_LocationChanged(object sender, EventArgs e)
        {
            // Every move of the PPT window stores the new location, marks it as valid and writes
            // the configuration file.
            if (SysConfig.sysData != null)
            {
                SysConfig.sysData.PPTFrmLocation = this._pptLoadForm.Location;
                SysConfig.sysData.IsPPTFrmLocValid = true;
                SysConfig.SaveInfo();
            }
        }
        #endregion
        #region 菜单-工具-画图
        /// <summary>
        /// 菜单-工具-画图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_DrawPic_Click(object sender, EventArgs e)
        {
            // The paint program is started from the Windows system folder.
            Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\mspaint.exe");
        }
        #endregion
        #region 菜单-工具-Word
        /// <summary>
        /// 菜单-工具-Word
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_Word_Click(object sender, EventArgs e)
        {
            Form_SetPageSize pageSizeFrm = new Form_SetPageSize(SysConfig.sysData.ScreenList);
            UpdateFontInLangEnvir(pageSizeFrm);
            if (pageSizeFrm.ShowDialog() == DialogResult.OK)
            {
                // The size is copied out before the dialog is disposed, because only these two
                // numbers are needed afterwards.
                int width = pageSizeFrm.PageSize.Width;
                int height = pageSizeFrm.PageSize.Height;
                pageSizeFrm.Dispose();
                pageSizeFrm = null;
                // Both COM objects start as null, so the catch block releases only what was
                // actually created.
                Word.ApplicationClass myWordApplicationClass = null;
                Word.Document myWordDocument = null;
                object oMissing = Missing.Value;
                object bSave = false;
                try
                {
                    myWordApplicationClass = new Word.ApplicationClass();
                    myWordDocument = myWordApplicationClass.Documents.Add(
                        ref oMissing, ref oMissing, ref oMissing, ref oMissing);//Document对象即一个打开的Word文档
                    // A custom paper size with zero margins makes the page exactly the chosen
                    // size. Word measures pages in points, and the 0.75 factor turns a 1920 by
                    // 1080 selection into 1440 by 810.
                    myWordDocument.PageSetup.PaperSize = Word.WdPaperSize.wdPaperCustom;
                    myWordDocument.PageSetup.LeftMargin = 0f;
                    myWordDocument.PageSetup.RightMargin = 0f;
                    myWordDocument.PageSetup.TopMargin = 0f;
                    myWordDocument.PageSetup.BottomMargin = 0f;
                    myWordDocument.PageSetup.PageWidth = width * 0.75f;
                    myWordDocument.PageSetup.PageHeight = height * 0.75f;
                    // On success, Word stays open and visible with the new document for the user.
                    myWordApplicationClass.Visible = true;
                }
                catch
                {
                    // On failure, any created document is closed without saving and Word is quit
                    // before the error message is shown.
                    if (myWordDocument != null)
                        myWordDocument.Close(ref bSave, ref oMissing, ref oMissing);
                    if (myWordApplicationClass != null)
                        myWordApplicationClass.Quit(ref bSave, ref oMissing, ref oMissing);
                    CustomMessageBox.ShowTopMostCustomMessageBox(this,
                        GetLangInfoText("CreateWordFailed", "无法新建word文件,请确定是否安装word!"),
                        "Error", MessageBoxButtons.OK, MessageBoxIconType.Error);
                }
            }
        }
        #endregion
        #region 菜单-工具-Excel
        /// <summary>
        /// 菜单-工具-Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_Excel_Click(object sender, EventArgs e)
        {
            Excel.ApplicationClass myExcelApplicationClass = null;
            Excel.Workbook myWorkbook = null;
            object oMissing = Type.Missing;
            try
            {
                myExcelApplicationClass = new Excel.ApplicationClass();
                // A new workbook with a single worksheet is added, and Excel is left visible for
                // the user.
                myWorkbook = myExcelApplicationClass.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                myExcelApplicationClass.Visible = true;
            }
            catch
            {
                // On failure, the workbook, if it was created, is closed unsaved and Excel is quit
                // before the error is reported.
                if (myWorkbook != null)
                {
                    object bChanged = false;
                    myWorkbook.Close(bChanged, oMissing, oMissing);
                }
                if (myExcelApplicationClass != null)
                {
                    myExcelApplicationClass.Quit();
                }
                CustomMessageBox.ShowTopMostCustomMessageBox(this,
                    GetLangInfoText("CreateExcelFailed", "无法新建excel文件,请确定是否安装excel!"),
                    "Error", MessageBoxButtons.OK, MessageBoxIconType.Error);

            }
        }
        #endregion
        #region 菜单-工具-新建PPT
        /// <summary>
        /// 菜单-工具-新建PPT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_NewPPT_Click(object sender, EventArgs e)
        {
            Form_SetPageSize pageSizeFrm = new Form_SetPageSize(SysConfig.sysData.ScreenList);
            UpdateFontInLangEnvir(pageSizeFrm);

            if (pageSizeFrm.ShowDialog() == DialogResult.OK)
            {
                int width = pageSizeFrm.PageSize.Width;
                int height = pageSizeFrm.PageSize.Height;
                pageSizeFrm.Dispose();
                pageSizeFrm = null;
                PowerPoint.Application myPptApplicaton = null;
                PowerPoint.Presentation myPptPresentation = null;
                try
                {
                    myPptApplicaton = new PowerPoint.ApplicationClass();
                    myPptPresentation = myPptApplicaton.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
                    // The new presentation gets one title slide at position 1 before the slide
                    // size is set, using the same 0.75 factor as the Word page.
                    myPptPresentation.Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutTitle);

                    myPptPresentation.PageSetup.SlideWidth = width * 0.75f;
                    myPptPresentation.PageSetup.SlideHeight = height * 0.75f;
                    myPptApplicaton.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;

                }
                catch
                {
                    // On failure, the presentation and the application are closed if they were
                    // created, and then the error is reported.
                    if (myPptPresentation != null)
                        myPptPresentation.Close();
                    if (myPptApplicaton != null)
                        myPptApplicaton.Quit();
                    CustomMessageBox.ShowTopMostCustomMessageBox(this,
                        GetLangInfoText("CreatePPTFailed", "无法新建power point文件,请确定是否安装power point!"),
                        "Error", MessageBoxButtons.OK, MessageBoxIconType.Error);
                }
            }
        }
        #endregion
        #region 菜单-工具-添加工具
        /// <summary>
        /// 菜单-工具-添加工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_AddTools_Click(object sender, EventArgs e)
        {
            Form_ToolManagement frmToolManagement = new Form_ToolManagement(this._toolList);
            UpdateFontInLangEnvir(frmToolManagement);
            // The dialog result is not checked. The tool list is serialized to the tool list file
            // and the menu is rebuilt after every close of the dialog.
            frmToolManagement.ShowDialog();
            this.SerializeToolList(this._toolList, SysConfigData.TOOL_LISTFILE);
            AddToolToMenu();
        }
        #endregion
        #region 菜单-工具-备份
        /// <summary>
        /// 菜单-工具-备份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_BackUp_Click(object sender, EventArgs e)
        {
            this.ActiveControl = button_GetFocus;//让保存是保存正确
            // The selected tab index picks the screen, so the tabs must line up with
            // _dspScreenInfList by index.
            UC_PlayProgram playProgram = this._dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC;
            if (!playProgram.IsPlayProgramEmtpy())
            {
                using (Form_ChooseBackupFolder frmBackup = new Form_ChooseBackupFolder())
                {
                    UpdateFontInLangEnvir(frmBackup);
                    if (frmBackup.ShowDialog() == DialogResult.OK)
                    {
                        // The target is the chosen path joined with the backup folder name. If
                        // that folder already exists, the user must agree before its contents are
                        // wiped.
                        string saveFolder = frmBackup.BackupPath + "\\" + frmBackup.BackupFolder;
                        if (Directory.Exists(saveFolder))
                        {
                            if (CustomMessageBox.ShowTopMostCustomMessageBox(this,
                                GetLangInfoText("BackupFolderExisted", "当前备份的文件夹已存在,继续备份将先清空该文件夹的内容,是否继续?"),
                                "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                            {
                                frmBackup.Dispose();
                                return;
                            }
                        }
                        try
                        {
                            // The folder is cleared even when it did not exist before. Any
                            // exception is shown to the user and stops the backup before anything
                            // is copied.
                            SystemAssistanter.ClearFolder(saveFolder);
                        }
                        catch (Exception er)
                        {
                            CustomMessageBox.ShowCustomMessageBox(this, er.Message, "", MessageBoxButtons.OK, MessageBoxIconType.Error);
                            return;
                        }
                        // The program's files are copied into the cleared folder, with file names
                        // built using the prefix chosen in the dialog.
                        BackUpProgramToDisk(playProgram, saveFolder, frmBackup.RenamePrex);
                    }
                }
            }
            else
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramEmpty", "播放方案为空，请先编辑播放方案!"),
                    "", MessageBoxButtons.OK);
            }
        }
        #endregion
        #region 菜单-工具-导出
        /// <summary>
        /// 菜单-工具-导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_Export_Click(object sender, EventArgs e)
        {
            this.ActiveControl = button_GetFocus;//让保存是保存正确
            UC_PlayProgram playProgram = this._dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC;
            if (!playProgram.IsPlayProgramEmtpy())
            {
                using (Form_ExportToUDisk frmExport = new Form_ExportToUDisk())
                {
                    UpdateFontInLangEnvir(frmExport);
                    if (frmExport.ShowDialog() == DialogResult.OK)
                    {
                        // The export target is the chosen disk joined with the folder name. As
                        // with backup, an existing folder is wiped only after the user confirms.
                        string saveFolder = frmExport.DiskName + "\\" + frmExport.DiskFolder;
                        if (Directory.Exists(saveFolder))
                        {
                            if (CustomMessageBox.ShowTopMostCustomMessageBox(this,
                                GetLangInfoText("UDiskFolderExisted", "当前U盘中存在同名的文件夹,继续导出将先清空该文件夹的内容,是否继续?"),
                                "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        try
                        {
                            SystemAssistanter.ClearFolder(saveFolder);
                        }
                        catch (Exception er)
                        {
                            CustomMessageBox.ShowCustomMessageBox(this, er.Message, "", MessageBoxButtons.OK, MessageBoxIconType.Error);
                            return;
                        }
                        // The MAC list from the dialog is written into the target folder first,
                        // and then the program files are copied next to it.
                        SaveMacListToFile(saveFolder + "\\authr.cng", frmExport.MACList);
                        BackUpProgramToDisk(playProgram, saveFolder, frmExport.RenamePrex);
                    }
                }
            }
            else
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramEmpty", "播放方案为空，请先编辑播放方案!"),
                    "", MessageBoxButtons.OK);
            }
        }
        #endregion
    }
}
