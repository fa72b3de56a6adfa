/*
 * Handles commands that arrive from a remote receiver, plus the player watchdog, for the main
 * form. Most handlers check InvokeRequired and, when called off the UI thread, call themselves
 * again through Invoke. Invoke waits for the UI thread, so a result written to args.IsSuc is set
 * before the receiver's call returns. ShowSenderResult posts with BeginInvoke instead, and does
 * not wait. The time, screenshot, screen-info and file-delete handlers run on whatever thread
 * raises them. The handlers share per-screen state indexed by screen index: _dspScreenInfList,
 * _screenFormList, the emergency control list and the notify form list. The start-program command
 * runs stop, then editor switch, then load, then start.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using SelmeTro.UI;

using Microsoft.Win32;
using DevComponents.DotNetBar;

using Nova.Codec.KeyCodec;
using Nova.Algorithms.CheckCodes;
using Nova.Picture;
using Nova.Windows.Forms;
using Nova.Xml;
using Nova.Runtime.InteropServices;
using Nova.Runtime;
using Nova.Sign;
using Nova.Sign.UI;
using Nova.Logging;
using Nova.Resource.Language;
using Nova.Diagnostics;
using Nova.UI;
using Nova.MediaItem;
using Nova.Net;
using Nova.Assistant;
using Nova.Players;
using Nova.ServerAccess;
using Nova.FilePlayers;
using Nova.ProcessInteraction;
using Nova.FontUpdate;
using Nova.Dispatch;
using Nova.Windows.Input;
using Nova.Windows.Controls;
using SelmeTro.Net;
using Nova.Hook;
using SelmeTro.Player;
using SelmeTro.Commands;
using SelmeTro.Commands.CommandResult;
using Nova.Resource.DataAccess;
using Nova.Resource;
using Nova.Control.PageItemCommand;
using QualeTix_AsynchronousTransfer.HardControl;
using Nova.Runtime.APIFunction;
using Nova.CityInfo.Player;
using Nova.CityInfo.UI;
using Nova.LCT.GlobalVariable;
using Nova.CityInfo.AreaWidgets;
using Asynchronous_Transfer;

namespace GallaRex
{
    //官方建议软件界面风格采用统一Form类
    public partial class FormMain : Office2007Form
    {
        #region 更新播放节目过程中，和接收线程之间的同步关系处理

        #region 接收通讯线程委托用于控制播放节目更新过程中的停播和恢复播放

        /// <summary>
        /// 显示与播放软件握手的结果
        /// </summary>
        /// <param name="res"></param>
        private void ShowSenderResult(bool res)
        {
            Form_Notify frmNotify;
            Point notifyPos;

            // On the UI thread the notify forms are updated directly. From any other thread the
            // call is posted with BeginInvoke and returns at once.
            if (InvokeRequired == false)
            {
                try
                {
                    notifyPos = new Point();
                    // Slot i of the notify list belongs to screen i in _dspScreenInfList. If the
                    // screen list is shorter, indexing throws, the catch below logs it, and the
                    // remaining slots are skipped.
                    for (int i = 0; i < _noSenderNotifyFormList.Count; i++)
                    {
                        frmNotify = _noSenderNotifyFormList[i];
                        // A successful handshake only hides notify forms that still exist. A
                        // failed one rebuilds any slot that is null or disposed, then shows it.
                        if (res == true)
                        {
                            if (frmNotify != null && frmNotify.IsDisposed == false)
                            {
                                frmNotify.Hide();
                            }
                        }
                        else
                        {
                            if (frmNotify == null || frmNotify.IsDisposed == true)
                            {
                                _noSenderNotifyFormList[i] = new Form_Notify();
                                frmNotify = _noSenderNotifyFormList[i];
                            }
                            frmNotify.NotifyText = GetLangInfoText("sFindControllerFailed", "无法找到大屏控制器和授权锁!");
                            // Centres the notify form on its screen. For a screen at X=1920 with
                            // width 1920 and a form 400 wide: 1920 + (1920 - 400) / 2 = 2680.
                            notifyPos.X = _dspScreenInfList[i].DisplayScreen.Location.X + (_dspScreenInfList[i].DisplayScreen.Width - frmNotify.Width) / 2;
                            notifyPos.Y = _dspScreenInfList[i].DisplayScreen.Location.Y + (_dspScreenInfList[i].DisplayScreen.Height - frmNotify.Height) / 2;
                            frmNotify.FormPos = notifyPos;
                            frmNotify.Font = _formFont;
                            frmNotify.Show();
                            frmNotify.BringToFront();
                        }
                    }
                }
                catch (Exception ecp)
                {
                    Trace.WriteLine(_errorTag + "-ShowSenderResult:" + ecp.Message);
                }
            }
            else
            {
                // BeginInvoke queues the same method with the same flag. The caller does not wait
                // for the forms to change.
                SetHandShakeResult a = ShowSenderResult;
                this.BeginInvoke(a, new object[] { res });
            }
        }

        #endregion

        #region 停止播放事件中断消息
        //接收停播命令事件中断
        private void OnTcpReceiver_StopPlayEvent(object sender, ScreenIndexEventArgs args)
        {
            int scrIndex;
            if (this.InvokeRequired == false)
            {
                scrIndex = args.ScreenIndex;
                // The stop result goes back to the caller through args.IsSuc.
                args.IsSuc = StopPlay(scrIndex);
                // Emergency insertion is disabled for the screen whether or not the stop
                // succeeded. It is enabled again only when a start returns OK.
                _emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(scrIndex, false);
            }
            else
            {
                ScreenCommandEventHandler handler = OnTcpReceiver_StopPlayEvent;
                // Invoke blocks until the UI thread has run the handler, so the receiver reads a
                // filled-in IsSuc.
                this.Invoke(handler, new object[] { sender, args });
            }
        }

        #endregion

        #region 开始播放节目事件中断消息
        //接收播放节目命令事件中断
        private void OnTcpReceiver_StartPlayProgarmEvent(object sender, PlayPlayProgramEventArgs args)
        {
            string strNetSendPlayProgram = args.PlayProgramPath;
            string strExt;
            DisplayScreenInfo displayScreenEditInfo = null;
            IPlayProgramEditor pctPlayProgramEditor;
            if (this.InvokeRequired == false)
            {
                // An out-of-range screen index does nothing and leaves args untouched.
                if (args.ScreenIndex >= 0 && args.ScreenIndex < _dspScreenInfList.Count)
                {
                    displayScreenEditInfo = _dspScreenInfList[args.ScreenIndex];
                    pctPlayProgramEditor = displayScreenEditInfo.PlayProgramEditUC;
                    // Any running preview is stopped before the screen's playback is stopped and
                    // its content replaced.
                    if (pctPlayProgramEditor.IsPreviewing == true)
                    {
                        pctPlayProgramEditor.StopPreview();
                    }

                    // Reuses the stop handler with a fresh args object, so its IsSuc is not copied
                    // back. It also disables emergency play for this screen.
                    OnTcpReceiver_StopPlayEvent(sender, new ScreenIndexEventArgs(args.ScreenIndex, true));

                    // GetExtension keeps the leading dot. string.Equals is ordinal and
                    // case-sensitive, so an extension in different letter case matches neither
                    // branch and the editor type stays as it was.
                    strExt = System.IO.Path.GetExtension(strNetSendPlayProgram);
                    if (strExt.Equals(PLAYFILE_EXTENSION) == true)
                    {
                        //改变编辑页的节目类型
                        CreateEditUI(args.ScreenIndex, PlayProgramEidtorType.PlayProgram_Universe);
                        // The editor is rebuilt, then the screen's edit type, the stored
                        // PlayEditorType and the toolbar state are all set to the universal
                        // program type.
                        SetScreenEditType(args.ScreenIndex, PlayProgramEidtorType.PlayProgram_Universe);
                        displayScreenEditInfo.PlayEditorType = PlayProgramEidtorType.PlayProgram_Universe;
                        SignButtonEnable(false);
                        SupportMedia(true);
                    }
                    else if (strExt.Equals(SIGNPLAYFILE_EXTENSION) == true)
                    {
                        // Same steps as the universal branch, but for the sign play-list type.
                        // Sign-specific buttons are enabled here.
                        CreateEditUI(args.ScreenIndex, PlayProgramEidtorType.PlayProgram_Sign);
                        SetScreenEditType(args.ScreenIndex, PlayProgramEidtorType.PlayProgram_Sign);
                        displayScreenEditInfo.PlayEditorType = PlayProgramEidtorType.PlayProgram_Sign;
                        SignButtonEnable(true);
                        SupportMedia(true);
                    }
                    //更新编辑内容
                    _playProgramTab.SelectedIndex = args.ScreenIndex;
                    // Reads the editor again after CreateEditUI, so loading goes to the editor now
                    // stored for the screen, not the one captured earlier.
                    pctPlayProgramEditor = displayScreenEditInfo.PlayProgramEditUC;
                    //加载节目
                    if (pctPlayProgramEditor.LoadPlayProgram(args.PlayProgramPath, true, args.MediaDir) == true)
                    {
                        // Only a successful load updates the current file info and persists the
                        // received path and media folder for this screen in the saved config.
                        SetCurrentUIFileInfo();
                        //保存测试
                        SysConfig.sysData.ScreenList[args.ScreenIndex].LastNetRecvPlayProgram = args.PlayProgramPath;
                        SysConfig.sysData.ScreenList[args.ScreenIndex].RecvMediaDir = args.MediaDir;
                        SysConfig.SaveInfo();
                    }
                    //更新播放
                    OnTcpReceiver_StartPlayEvent(sender, new ScreenIndexEventArgs(args.ScreenIndex, true));
                }
            }
            else
            {
                PlayPlayProgramEventHander handler = OnTcpReceiver_StartPlayProgarmEvent;
                this.Invoke(handler, new object[] { sender, args });
            }
        }

        //开始播放当前界面显示的节目
        private void OnTcpReceiver_StartPlayEvent(object sender, ScreenIndexEventArgs args)
        {
            int scrIndex;
            bool isResume;
            bool isStopAndStart;
            IPlayProgramEditor pctPlayProgramEditor;
            PlayProgramDispatcher dispatcher;
            UC_PlayList ucPlayList;
            SignPlaylistPlayer signPlaylistPlayer;
            StartPlayResult playRes;

            if (this.InvokeRequired == false)
            {
                // Decides between resume, fresh start and no action from the current player state.
                // The universal editor uses its dispatcher; the sign editor uses its play-list
                // player.
                scrIndex = args.ScreenIndex;
                isStopAndStart = false;
                isResume = false;

                if (scrIndex >= 0 && scrIndex < _dspScreenInfList.Count)
                {
                    pctPlayProgramEditor = _dspScreenInfList[scrIndex].PlayProgramEditUC;

                    // Stops preview first, so the editor is not previewing while real playback
                    // starts.
                    if (pctPlayProgramEditor.IsPreviewing == true)
                    {
                        pctPlayProgramEditor.StopPreview();
                    }

                    if (pctPlayProgramEditor.PlayEditorType == PlayProgramEidtorType.PlayProgram_Universe)
                    {
                        dispatcher = _dspScreenInfList[scrIndex].PlayProgramDispatcher;
                        if (dispatcher.DispatchType == DispatcherStatusType.Paused)
                        {
                            isResume = true;
                        }
                        else if (dispatcher.DispatchType == DispatcherStatusType.Stopped)
                        {
                            isStopAndStart = true;
                        }
                    }
                    else if (pctPlayProgramEditor.PlayEditorType == PlayProgramEidtorType.PlayProgram_Sign)
                    {
                        // A sign-type editor is cast to UC_PlayList with "as", so the sign branch
                        // relies on that editor being a UC_PlayList.
                        ucPlayList = pctPlayProgramEditor as UC_PlayList;
                        signPlaylistPlayer = ucPlayList.SignPlayListPlayer;
                        if (signPlaylistPlayer.StateOfPlayer == PlayerState.Paused)
                        {
                            isResume = true;
                        }
                        else if (signPlaylistPlayer.StateOfPlayer == PlayerState.Stop ||
                                    signPlaylistPlayer.StateOfPlayer == PlayerState.NotPlay)
                        {
                            isStopAndStart = true;
                        }
                    }

                    //播放成功则返回开始播放命令执行结果为成功
                    if (isResume == true)
                    {
                        // Resuming counts as success without checking ResumePlay's outcome.
                        // Emergency play permission is not changed here.
                        ResumePlay(scrIndex);
                        args.IsSuc = true;
                        return;
                    }
                    else if (isStopAndStart == true)
                    {
                        // A fresh start succeeds only on StartPlayResult.OK. That is also the only
                        // path here that re-enables emergency insertion, which the stop handler
                        // turned off.
                        playRes = StartPlay(scrIndex);
                        if (playRes == StartPlayResult.OK)
                        {
                            _emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(scrIndex, true);
                            args.IsSuc = true;
                            return;
                        }
                    }
                    else if (isStopAndStart == false && isResume == false)
                    {
                        args.IsSuc = true;
                        return;
                    }
                }
                // Reached for an out-of-range screen index, or when StartPlay returned anything
                // other than OK.
                args.IsSuc = false;
            }
            else
            {
                ScreenCommandEventHandler handler = OnTcpReceiver_StartPlayEvent;
                this.Invoke(handler, new object[] { sender, args });
            }
        }

        /// <summary>
        /// 暂停播放
        /// </summary>
        private void OnTcpReceiver_PausePlayEvent(object sender, ScreenIndexEventArgs args)
        {
            if (this.InvokeRequired == false)
            {
                // The pause result from PausePlay goes straight back to the caller.
                args.IsSuc = PausePlay(args.ScreenIndex);
            }
            else
            {
                ScreenCommandEventHandler handler = OnTcpReceiver_PausePlayEvent;
                this.Invoke(handler, new object[] { sender, args });
            }
        }

        /// <summary>
        /// 设置系统时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnTcpReceiver_SetTimeEvent(object sender, DateTimeEventArgs args)
        {
            // Copies the date and time parts of args.Time into the struct field by field.
            // Milliseconds are never set. The struct is passed to SetLocalTime, whose return value
            // is not checked and whose outcome is not reported through args.
            Nova.Runtime.InteropServices.APISystem.SystemTime st = new Nova.Runtime.InteropServices.APISystem.SystemTime();
            st.wYear = (ushort)args.Time.Year;
            st.wMonth = (ushort)args.Time.Month;
            st.wDay = (ushort)args.Time.Day;
            st.wHour = (ushort)args.Time.Hour;
            st.wMinute = (ushort)args.Time.Minute;
            st.wSecond = (ushort)args.Time.Second;

            Nova.Runtime.InteropServices.APISystem.SetLocalTime(ref st);
        }

        /// <summary>
        /// 屏幕截图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnTcpReceiver_DoScreenShotEvent(object sender, ScreenShotEventArgs args)
        {
            string shotImgName;
            string shotImgFullFileName;
            int screenWidth, screenHeight;
            Nova.NovaSystem.ScreenCapture screenCapture;

            // Builds the file name from the current time, with each part written without zero
            // padding; for example, a minute of 5 appears as "5".
            shotImgName = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString()
                + "-" + DateTime.Now.Day.ToString() + " " + DateTime.Now.Hour.ToString() + "." +
                DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + "." + DateTime.Now.Millisecond.ToString();
            shotImgFullFileName = SysConfigData.TEMPORARY_PATH + "\\" + shotImgName + ".jpg";

            // Only the primary monitor is captured, from its own origin (0,0) to its full width
            // and height. Other displays are not included.
            screenWidth = Screen.PrimaryScreen.Bounds.Width;
            screenHeight = Screen.PrimaryScreen.Bounds.Height;
            screenCapture = new Nova.NovaSystem.ScreenCapture();
            try
            {
                // The temporary folder is created on demand, so the capture has somewhere to
                // write.
                if (Directory.Exists(SysConfigData.TEMPORARY_PATH) == false)
                {
                    Directory.CreateDirectory(SysConfigData.TEMPORARY_PATH);
                }

                screenCapture.CaptrueScreenRegionToFile(0, 0, screenWidth, screenHeight, shotImgFullFileName);

                // The file path goes back to the caller through args. The file is left on disk.
                args.ScreenShotFile = shotImgFullFileName;
                args.IsSuc = true;
            }
            catch (Exception ecp)
            {
                // Any failure while creating the folder or capturing is logged and reported as
                // false.
                Trace.WriteLine(_errorTag + ecp.Message);
                args.IsSuc = false;
            }
        }

        /// <summary>
        /// 获取屏幕的播放信息，当前播放节目名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnTcpReceiver_DoScreenInfoEvent(object sender, ScreenInfoEventArgs args)
        {
            string strPlayName;
            // The screen index is passed on unchecked. Success is reported regardless of what
            // GetCurrentPlayMedia finds.
            GetCurrentPlayMedia(args.ScreenIndex, out strPlayName);
            args.NowPlayName = strPlayName;
            args.IsSuc = true;
        }
        #endregion

        #region 应急插播信息接口事件
        /// <summary>
        /// 发送应急插播接口事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnTcpReceiver_EmerInsertEvent(object sender, EmergencyInsertEventArgs args)
        {
            FileMedia emerMedia;
            UC_PlayProgram ucPlayPro;
            UC_EmergencyInsertPlayControl emergencyInserCtrl;
            UC_PlayList ucSign;

            if (this.InvokeRequired == false)
            {
                emerMedia = args.EmerMedia;
                // Insertion needs media and a screen index below the screen count. It runs only
                // when that screen's player is not stopped; otherwise execution falls through to
                // report false.
                if (emerMedia != null && args.ScreenIndex < _dspScreenInfList.Count)
                {
                    if (_dspScreenInfList[args.ScreenIndex].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.PlayProgram_Universe)
                    {
                        ucPlayPro = (UC_PlayProgram)_dspScreenInfList[args.ScreenIndex].PlayProgramEditUC;
                        // For the universal editor, any dispatcher state other than Stopped
                        // (playing or paused) accepts the insertion.
                        if (ucPlayPro.PlayProgramDpter.DispatchType != DispatcherStatusType.Stopped)
                        {
                            // The emergency control list is indexed by the same screen index as
                            // _dspScreenInfList. The insert's own success becomes the command
                            // result.
                            emergencyInserCtrl = _emergencyInsertCtrlFrm.AllEmergencyControlUC.EmPlayCtrlUCList[args.ScreenIndex];
                            args.IsSuc = emergencyInserCtrl.AddAndPlayEmergencyInsert(emerMedia, args.Duration);
                            return;
                        }
                    }
                    else if (_dspScreenInfList[args.ScreenIndex].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.PlayProgram_Sign)
                    {
                        ucSign = (UC_PlayList)_dspScreenInfList[args.ScreenIndex].PlayProgramEditUC;
                        // For the sign editor, both Stop and NotPlay reject the insertion. This
                        // matches how the start handler treats those two states.
                        if (ucSign.SignPlayListPlayer.StateOfPlayer != PlayerState.Stop &&
                            ucSign.SignPlayListPlayer.StateOfPlayer != PlayerState.NotPlay)
                        {
                            emergencyInserCtrl = _emergencyInsertCtrlFrm.AllEmergencyControlUC.EmPlayCtrlUCList[args.ScreenIndex];
                            args.IsSuc = emergencyInserCtrl.AddAndPlayEmergencyInsert(emerMedia, args.Duration);
                            return;
                        }
                    }
                }
                // Reported when media is missing, the index is too large, or the player is
                // stopped.
                args.IsSuc = false;
            }
            else
            {
                EmergencyInsertEventHandler handler = OnTcpReceiver_EmerInsertEvent;
                this.Invoke(handler, new object[] { sender, args });
            }
        }
        #endregion

        #region 发送信息接收事件中断消息
        /// <summary>
        /// 接收发送信息的事件中断
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnTcpReceiver_SendNotifyEvent(object sender, SendNotifyEventArgs args)
        {
            IMedia txtMedia;
            NotificationProperty notifyProp;
            Rectangle rectPlayPos;
            DisplayForm dspForm;
            NotificationPlayModeType playMode;
            NotificationInfo notifyPlayInfo;

            if (this.InvokeRequired == false)
            {
                // Needs a screen index below the screen count and both text media and notification
                // properties; otherwise false is reported.
                if (args.ScreenIndex < _dspScreenInfList.Count)
                {
                    txtMedia = args.TextMedia;
                    notifyProp = args.NotificationProp;
                    if (txtMedia != null && notifyProp != null)
                    {
                        rectPlayPos = new System.Drawing.Rectangle();
                        // The screen's form is cast to DisplayForm. Its size is the area the
                        // notification band is cut from.
                        dspForm = _screenFormList[args.ScreenIndex] as DisplayForm;
                        // Only Independent is kept as Independent; any other remote mode is played
                        // as Blended.
                        playMode = notifyProp.PlayMode == RemoteNotificationPlayModeType.Independent ? NotificationPlayModeType.Independent : NotificationPlayModeType.Blended;
                        // Each band spans the full length of its edge, and its thickness is
                        // WidthOrHeight capped at the form size. A position not listed here leaves
                        // an empty rectangle at 0,0.
                        switch (notifyProp.PlayPosition)
                        {
                            case PlayPosition.FullScreen:
                                rectPlayPos = new System.Drawing.Rectangle(0, 0, dspForm.Width, dspForm.Height);
                                break;
                            case PlayPosition.HorTop:
                                rectPlayPos = new System.Drawing.Rectangle(0, 0, dspForm.Width, Math.Min(dspForm.Height, notifyProp.WidthOrHeight));
                                break;
                            case PlayPosition.HorBottom:
                                // For a 1080-high form with WidthOrHeight 200, the height is 200
                                // and Y = 1080 - 200 = 880, so the band sits on the bottom edge.
                                rectPlayPos.Height = Math.Min(dspForm.Height, notifyProp.WidthOrHeight);
                                rectPlayPos.X = 0;
                                rectPlayPos.Width = dspForm.Width;
                                rectPlayPos.Y = dspForm.Height - rectPlayPos.Height;
                                break;
                            case PlayPosition.VerLeft:
                                rectPlayPos = new System.Drawing.Rectangle(0, 0, Math.Min(dspForm.Width, notifyProp.WidthOrHeight), dspForm.Height);
                                break;
                            case PlayPosition.VerRight:
                                // For a 1920-wide form with WidthOrHeight 300, the width is 300
                                // and X = 1920 - 300 = 1620, so the band sits on the right edge.
                                rectPlayPos.Height = dspForm.Height;
                                rectPlayPos.Y = 0;
                                rectPlayPos.Width = Math.Min(dspForm.Width, notifyProp.WidthOrHeight);
                                rectPlayPos.X = dspForm.Width - rectPlayPos.Width;
                                break;
                        }
                        notifyPlayInfo = new NotificationInfo(txtMedia, rectPlayPos, playMode, notifyProp.PlayTimes, notifyProp.Duration);

                        // The notification control plays the notification on this screen. Success
                        // here means it was handed over, not that it finished playing.
                        _notifyCtrlFrm.NotificationControlUC.AddAndPlayOneNotification(args.ScreenIndex, notifyPlayInfo);
                        args.IsSuc = true;
                        return;
                    }
                }
                args.IsSuc = false;
            }
            else
            {
                SendNotifyEventHandler handler = OnTcpReceiver_SendNotifyEvent;
                this.Invoke(handler, new object[] { sender, args });
            }
        }
        #endregion

        #region 共享子目录的网络文件传输完成后，在共享目录中删除该传输的文件

        private void NetSiteServer_CompleteFileSendedEvent(object sender, FileTransferInfoEventArgs args)
        {
            try
            {
                // Removes the transferred file from the shared folder. Any delete error is
                // swallowed, so a file that cannot be deleted is left in place without notice.
                File.Delete(args.FileName);
            }
            catch
            {
            }
        }

        #endregion

        #region 播放监视线程：播放发现屏幕不响应播放器时，停止程序重新启动
        private void OnPlayerMonitor_NoResponseEvent(object sender, NoResponsePlayerEventArgs e)
        {
            string strFormPara;
            string strCurrentFrom;
            Process progress;

            // The lock serialises watchdog events, so only one restart sequence runs at a time.
            lock (_monitorLock)
            {
                // An event with no player is ignored.
                if (e.Player != null)
                {
                    strCurrentFrom = e.Player.Name;
                    // Logs the unresponsive window's name and its left, top, width and height
                    // before restarting.
                    strFormPara = e.Player.Left + "," + e.Player.Top + "," + e.Player.Width + "," + e.Player.Height;
                    SaveApplicationLog("有播放窗口不响应:" + strCurrentFrom + "-(" + strFormPara + ")");

                    if (_playerMonitor != null)
                    {
                        // Unhooks and stops the monitor and clears the field. This prevents
                        // further no-response events from starting a second restart.
                        _playerMonitor.NoResponseEvent -= OnPlayerMonitor_NoResponseEvent;
                        _playerMonitor.StopMonitorPlayer();
                        _playerMonitor = null;
                    }

                    //如果是播放窗口不响应时
                    SaveCurrentAllUIFileInfo();
                    SysConfig.sysData.IsLoadUIInfo = true;
                    SysConfig.SaveInfo();
                    // The software dog is closed before a second copy of the program is launched.
                    CloseSoftwareDog();

                    // Starts a new instance with the restart tag as its argument, then terminates
                    // this process with exit code 0.
                    Process.Start(Application.ExecutablePath, RESTART_TAG);
                    progress = Process.GetCurrentProcess();
                    FunctionAPI.TerminateProcess(Process.GetCurrentProcess().Handle.ToInt32(), 0);
                    try
                    {
                        // Kill runs only if execution continues past TerminateProcess. Any
                        // exception it throws is ignored.
                        progress.Kill();
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
