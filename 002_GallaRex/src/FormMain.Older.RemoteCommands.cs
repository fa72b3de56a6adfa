/*
 * Handles events that reach the main form from the input-lock hooks, the exception reporters, the
 * license-dog and controller checks, a TCP remote-control receiver, a file-transfer server and a
 * player monitor. Most handlers check InvokeRequired and re-run themselves on the UI thread
 * through a blocking Invoke. Because that call blocks, the remote caller can read args.IsSuc once
 * the handler returns. ShowSenderResult uses BeginInvoke instead, so its caller does not wait.
 * Remote commands pick a screen by index into _dspScreenInfList and report success through
 * args.IsSuc. Several paths restart the program: they save state into SysConfig, start a new
 * instance of the executable with a restart tag, then kill the current process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Drawing.Imaging;


using Nova.Diagnostics;

using Nova.Resource.Language;
using Nova.Runtime.InteropServices;
using Nova.NovaSystem;
using Nova.Codec;
using Nova.Sender;
using Nova.EncodeDog;
using SelmeTro.Codec;

using Nova.LCT;
using Nova.FontUpdate;

using Nova.Net;
using SelmeTro.Net;

using Nova.Xml;
using Nova.Xml.Serialization;

using Nova.MediaItem;
using Nova.Players;

using Nova.Dispatch;
using Nova.ProcessInteraction;

using SelmeTro;
using SelmeTro.UI;
using SelmeTro.Player;

using Nova.UI;
using Nova.Windows.Forms;                                                         
 
namespace GallaRex
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        /*---------------------------------------Event Methods------------------------------------*/
        /*--------------------------------Keyboard Hook Event---------------------------------*/
        private void Hook_KeyPress(Object sender, KeyPressEventArgs e)
        {   
            //=========Keyboard Event
            if (!this.InvokeRequired)
            {
                // On the UI thread, key presses are passed on only while the password window is
                // visible; at any other time this handler does nothing with them.
                if (this._keyPasswordWindow.Visible)
                {
                    this._keyPasswordWindow.Hook_KeyPress(e);
                    return;
                }
            } 
            else
            {
                // From a hook thread, Invoke re-enters this same handler on the UI thread and
                // blocks until it finishes, so the visibility check never runs off the UI thread.
                KeyPressEventHandler kdel = new KeyPressEventHandler(this.Hook_KeyPress);
                this.Invoke(kdel, new object[] { sender, e });
            }   
        }

        /// <summary>
        /// Unlike the key handler, this has no InvokeRequired check and uses the tooltip directly
        /// on the calling thread.
        /// </summary>
        private void Hook_MouseDown(Object sender, MouseEventArgs e)
        {   
            //==========Mouse Event
            if (!this._keyPasswordWindow.Visible)
            {
                // While locked with the password window hidden, each click shows a hint telling
                // the user to press ESC, placed 15 to the right of the pointer, with 3000 as its
                // duration.
                string tipInfo = this.GetLangInfoText("EscUnLock", "键盘和鼠标都已经锁定,请按'ESC'键,进入密码解锁.");
                // Hiding first clears a hint left by an earlier click before the new one is shown.
                this._toolTip_Mouse.Hide();
                this._toolTip_Mouse.Font = this.Font;
                this._toolTip_Mouse.Show(tipInfo, e.X + 15, e.Y, 3000);
            }
            else
            {
                this._toolTip_Mouse.Hide();
            }
        }

        /// <summary>
        /// Unlock requests are handed straight to LeaveLock.
        /// </summary>
        private void OnUnLockEvent(Object sender, EventArgs e)
        {
            this.LeaveLock();
        }
        
        /*------------------------Non Ui Exception Event-----------------------*/
        public void NonUIException(Object sender, Exception e, string sExceptionMsg)
        {
            // The dog is closed before anything else, then a timestamped "NonUI" marker line and
            // the message are appended to the exception file.
            this.CloseSoftwareDog();
            this.SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, DateTime.Now.ToString() + "---------------NonUI-----------------", true);
            this.SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, sExceptionMsg, true);
            //====重启软件
            if (this._bRestartWhenException)
            {
                // Restart path: UI file info is saved and IsLoadUIInfo set to true so the next
                // instance reloads it. The new process gets RESTART_INOPER_TAG or RESTART_TAG
                // depending on _bInOperMode, and the current one is killed so the error notice is
                // never shown.
                this.SaveCurrentAllUIFileInfo();
                SysConfig.sysData.IsLoadUIInfo = true;
                SysConfig.SaveInfo();
                if (this._bInOperMode)
                {
                    Process.Start(Application.ExecutablePath, this.RESTART_INOPER_TAG);
                } 
                else
                {
                    Process.Start(Application.ExecutablePath, this.RESTART_TAG);
                }
                Process.GetCurrentProcess().Kill();
                return;
            }
            
            //============发送异常通知
            Form_ErrorNotice exceptionFrm = new Form_ErrorNotice();
            // Without a restart, a notice form is filled with the program name, assembly version,
            // one recipient and the message, then localised and shown modally.
            exceptionFrm.SoftwareName = "GallaRex";
            exceptionFrm.SoftVersion = (Assembly.GetExecutingAssembly()).GetName().Version.ToString();
            exceptionFrm.RecipientEmailList.Clear();
            exceptionFrm.RecipientEmailList.Add("error.report@mail.example");
            
            // bAlert is false here but true in UIException; that flag is the only setting that
            // differs between the two notice forms.
            exceptionFrm.bAlert = false;
            
            exceptionFrm.ExceptionMsg = sExceptionMsg;
            
            exceptionFrm.LoadLanguageResource(this._exceptFormLangHash);
            this.UpdateFontInLangEnvir(exceptionFrm);
            // The dialog result is ignored here, so after the notice closes the program keeps
            // running.
            exceptionFrm.ShowDialog();
        }

        //==========UiException   
        public void UIException(Object sender, Exception e, string sExceptionMsg)
        {
            // For UI-thread exceptions the same notice is built, but the program acts only when
            // the user closes it with Abort.
            Form_ErrorNotice errForm = new Form_ErrorNotice();
            errForm.SoftwareName = "GallaRex";
            errForm.SoftVersion = (Assembly.GetExecutingAssembly()).GetName().Version.ToString();
            errForm.RecipientEmailList.Clear();
            errForm.RecipientEmailList.Add("error.report@mail.example");
            errForm.bAlert = true;
            errForm.ExceptionMsg = sExceptionMsg;
            errForm.LoadLanguageResource(this._exceptFormLangHash);

            // The log entry is written before the dialog is shown, so it is already on disk if the
            // user aborts and the process is killed.
            this.SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, DateTime.Now.ToString() + "---------------UI-----------------", true);
            this.SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, sExceptionMsg, true);

            this.UpdateFontInLangEnvir(errForm);

            if (errForm.ShowDialog() == DialogResult.Abort)
            {
                //=================重启闪联2012
                if (this._bInOperMode)
                {
                    // In operation mode IsLoadUIInfo is set to false and SaveCurrentAllUIFileInfo
                    // is not called. This differs from the non-UI and monitor restart paths, so
                    // the new instance is not told to reload saved UI info.
                    SysConfig.sysData.IsLoadUIInfo = false;
                    SysConfig.SaveInfo();

                    Process.Start(Application.ExecutablePath, this.RESTART_INOPER_TAG);
                    Process.GetCurrentProcess().Kill();
                }
                else
                {
                    //======退出闪联2012
                    this.CloseSoftwareDog();
                    // Outside operation mode, Abort closes the dog and kills the process without
                    // starting a new instance.
                    Process.GetCurrentProcess().Kill();
                }      
            }              
        }

        //=========少了授权锁则启动授权锁的软件
        private void OnCurSoftware_DogNoExist(object sender)
        {
            // The dog program is launched only if its file exists; if it does not, the event is
            // silently ignored.
            if (File.Exists(SysConfigData.SOFTWAREDOG_PATH))
            {
                Process.Start(SysConfigData.SOFTWAREDOG_PATH);
            }
        }

        
         /*------------------------Detect Sender Event-----------------------------------*/
        private void OnDetectSender(Object sender, DetectNovaSender.GetSenderResultType res)
        {
        }

        /// <summary>
        /// Shows or hides one notification window per display screen. A true result hides every
        /// existing window, and a false result shows a centred "controller and license dog not
        /// found" message on each screen.
        /// </summary>
        private void ShowSenderResult(bool res)
        {
            if (!this.InvokeRequired)
            {
                try
                {
                    Point notifyWinPos = new Point();
                    Form_Notify notifyForm;
                    // Windows are matched to screens by position, so _noSenderNotifyFormList[i]
                    // must belong to _dspScreenInfList[i]. The loop count comes from the
                    // notification list.
                    for (int i = 0; i < this._noSenderNotifyFormList.Count; i++)
                    {
                        notifyForm = this._noSenderNotifyFormList[i];

                        if (res)
                        {
                            if ((notifyForm != null) && (!notifyForm.IsDisposed))
                            {
                                notifyForm.Hide();
                            }
                        }
                        else
                        {
                            //======如果通知窗口被释放了,则重新new一个通知窗口
                            if ((notifyForm == null) || (notifyForm.IsDisposed))
                            {
                                // A null or disposed slot is refilled with a new form and stored
                                // back, so later calls reuse it.
                                this._noSenderNotifyFormList[i] = new Form_Notify();
                                notifyForm = this._noSenderNotifyFormList[i];
                            }
                            //=======设置通知文字
                            notifyForm.NotifyText = this.GetLangInfoText("sFindControllerFailed", "无法找到大屏控制器和授权锁!");

                            //======显示通知窗口
                            //===计算通知窗口的位置
                            notifyWinPos.X = this._dspScreenInfList[i].DisplayScreen.Location.X + (this._dspScreenInfList[i].DisplayScreen.Width - notifyForm.Width) / 2;
                            // Centring example: a screen at X=1920 with width 1920 and a form 400
                            // wide gives X = 1920 + (1920-400)/2 = 2680. Y is worked out the same
                            // way from the heights.
                            notifyWinPos.Y = this._dspScreenInfList[i].DisplayScreen.Location.Y + (this._dspScreenInfList[i].DisplayScreen.Height - notifyForm.Height) / 2;
                            //==显示窗口
                            notifyForm.FormPos = notifyWinPos;

                            notifyForm.Font = this._formFont;

                            notifyForm.Show();
                            notifyForm.BringToFront();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Any exception is only traced, and the screens after the failing one are
                    // skipped for this call.
                    Trace.WriteLine(this._errorTag + "-ShowSenderResult:" + exp.Message);
                }
            }
            else
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the
                // detection thread is not held up.
                SetHandShakeResult hsDel = new SetHandShakeResult(this.ShowSenderResult);
                this.BeginInvoke(hsDel, new object[] { res });
            }
        }


        /*----------------------------------Studio Remote Control  Event----------------------------------*/
        //================停止播放节目
        private void OnTcpReceiver_StopPlayEvent(object sender, ScreenIndexEventArgs args)
        {
            if (!this.InvokeRequired)
            {
                int index = args.ScreenIndex;
                // The index is passed to StopPlay without a range check. Emergency play is then
                // disabled for that screen whether or not the stop succeeded.
                args.IsSuc = this.StopPlay(index);

                this._emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(index, false);
            }
            else
            {
                ScreenCommandEventHandler evtHander = new ScreenCommandEventHandler(OnTcpReceiver_StopPlayEvent);
                // The blocking Invoke lets the TCP receiver read args.IsSuc after this call
                // returns.
                this.Invoke(evtHander, new object[] { sender, args });
            }
        }

        //=============开使播放节目(停止后播放节目)
        private void OnTcpReceiver_StartPlayProgarmEvent(object sender, PlayPlayProgramEventArgs args)
        {
            if (!this.InvokeRequired)
            {
                // An out-of-range index does nothing and leaves args.IsSuc as the caller set it;
                // this handler never assigns it.
                if ((args.ScreenIndex >= 0) && (args.ScreenIndex < this._dspScreenInfList.Count))
                {
                    DisplayScreenInfo dspScreenInfo = this._dspScreenInfList[args.ScreenIndex];
                    UC_PlayProgram playProgramEditUC = dspScreenInfo.PlayProgramEditUC;

                    // Preview is cancelled first, so the program loads into an editor that is not
                    // previewing.
                    if (playProgramEditUC.IsPreviewing)  //取消预览
                    {
                        playProgramEditUC.StopPreview();
                    }

                    // Current playback is stopped using a new args object, and its result is
                    // discarded. Play is started after the load step whether or not the load
                    // succeeded.
                    this.OnTcpReceiver_StopPlayEvent(sender, new ScreenIndexEventArgs(args.ScreenIndex, true));
                    
                    //加载节目
                    if (playProgramEditUC.LoadPlayProgram(args.PlayProgramPath, true, args.MediaDir))
                    {
                        // Only a successful load records the program path and media folder for
                        // this screen, and saves them to config so they persist.
                        this.SetCurrentUIFileInfo();
                        SysConfig.sysData.ScreenList[args.ScreenIndex].LastNetRecvPlayProgram = args.PlayProgramPath;
                        SysConfig.sysData.ScreenList[args.ScreenIndex].RecvMediaDir = args.MediaDir;

                        SysConfig.SaveInfo();
                    }

                    //开使播放
                    this.OnTcpReceiver_StartPlayEvent(sender, new ScreenIndexEventArgs(args.ScreenIndex, true));
                }
            }
            else
            {
                PlayPlayProgramEventHander evtHander = new PlayPlayProgramEventHander(this.OnTcpReceiver_StartPlayProgarmEvent);
                this.Invoke(evtHander, new object[] { sender, args });
            }
        }

        //=============开使播放节目
        private void OnTcpReceiver_StartPlayEvent(object sender, ScreenIndexEventArgs args)
        {
            if (!this.InvokeRequired)
            {
                int index = args.ScreenIndex;
                if ((index >= 0) && (index < this._dspScreenInfList.Count))
                {
                    UC_PlayProgram playProgramEditUC = this._dspScreenInfList[index].PlayProgramEditUC;

                    if (playProgramEditUC.IsPreviewing)
                    {
                        playProgramEditUC.StopPreview();
                    }

                    PlayProgramDispatcher progDpter = this._dspScreenInfList[index].PlayProgramDispatcher;
                    // Dispatcher state picks the action. Stop calls ResumePlay and always reports
                    // success. Break calls StartPlay, reports success and re-enables emergency
                    // play only on DispatchResultType.Success. Any other state is treated as
                    // already playing and reported as success.
                    if (progDpter.DispatchType == DispatcherStatusType.Stop)
                    {
                        this.ResumePlay(index);
                        args.IsSuc = true;
                    }
                    else if (progDpter.DispatchType == DispatcherStatusType.Break)
                    {
                        DispatchResultType dpRes = this.StartPlay(index);

                        if (dpRes == DispatchResultType.Success)
                        {
                            this._emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(index, true);
                            args.IsSuc = true;
                        }
                    }
                    else
                    {
                        args.IsSuc = true;
                    }
                }
                else
                {
                    // An out-of-range index reports failure.
                    args.IsSuc = false;
                }


            }
            else
            {
                ScreenCommandEventHandler evtHander = new ScreenCommandEventHandler(this.OnTcpReceiver_StartPlayEvent);
                this.Invoke(evtHander, new object[] { sender, args });
            }
        }

        //============暂停播放
        private void OnTcpReceiver_PausePlayEvent(object sender, ScreenIndexEventArgs args)
        {
            if (!this.InvokeRequired)
            {
                // The index goes to PausePlay unchecked, and its return value becomes the reply.
                args.IsSuc = this.PausePlay(args.ScreenIndex);
            }
            else
            {
                ScreenCommandEventHandler evtHander = new ScreenCommandEventHandler(this.OnTcpReceiver_PausePlayEvent);
                this.Invoke(evtHander, new object[] { sender, args });
            }
        }
        
        //===========设置时间
        private void OnTcpReceiver_SetTimeEvent(object sender, DateTimeEventArgs args)
        {
            // The received time is copied field by field into a Win32 SYSTEMTIME-style struct and
            // applied with SetLocalTime. Milliseconds and day of week keep their default values,
            // and the result is neither checked nor reported.
            Nova.Runtime.InteropServices.APISystem.SystemTime st = new Nova.Runtime.InteropServices.APISystem.SystemTime();
            st.wYear = (ushort)args.Time.Year;
            st.wMonth = (ushort)args.Time.Month;
            st.wDay = (ushort)args.Time.Day;
            st.wHour = (ushort)args.Time.Hour;
            st.wMinute = (ushort)args.Time.Minute;
            st.wSecond = (ushort)args.Time.Second;

            Nova.Runtime.InteropServices.APISystem.SetLocalTime(ref st);
        }
        
        //==========截取屏幕
        private void OnTcpReceiver_DoScreenShotEvent(object sender, ScreenShotEventArgs args)
        {
            // The file name is built from the local time with no zero padding, so minute 7 appears
            // as "7". The time parts are joined with dots because colons are not allowed in
            // Windows file names.
            string secondTime = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + " "
                    + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + "." + DateTime.Now.Millisecond.ToString();
            string fileName = SysConfigData.TEMPORARY_PATH + "\\" + secondTime + ".jpg";
            int maxWidth; int maxHeight;
            {
                // Only the primary screen is captured, starting at its origin (0,0) and covering
                // its full bounds.
                maxWidth = Screen.PrimaryScreen.Bounds.Width;
                maxHeight = Screen.PrimaryScreen.Bounds.Height;
                ScreenCapture capture = new ScreenCapture();
                try
                {
                    // The temporary folder is created if needed before the capture writes into it.
                    if (!Directory.Exists(SysConfigData.TEMPORARY_PATH))
                    {
                        Directory.CreateDirectory(SysConfigData.TEMPORARY_PATH);
                    }

                    capture.CaptrueScreenRegionToFile(0, 0, maxWidth, maxHeight, fileName);

                    // On success the receiver gets the file path; any exception from folder
                    // creation or capture is traced and reported as failure.
                    args.ScreenShotFile = fileName;
                    args.IsSuc = true;
                }
                catch (Exception exp)
                {
                    Trace.WriteLine(this._errorTag + exp.Message);
                    args.IsSuc = false;
                }
            }
        }

        //==========当前的文件信息
        private void OnTcpReceiver_DoScreenInfoEvent(Object sender, ScreenInfoEventArgs args)
        {
            //======获取节目信息
            string filePath; this.GetCurrentPlayMedia(args.ScreenIndex, out filePath);
            // No range check or Invoke is done here, and success is reported whatever
            // GetCurrentPlayMedia produced.
            args.NowPlayName = filePath;
            args.IsSuc = true;
        }

        //========插入紧急插播
        private void OnTcpReceiver_EmerInsertEvent(Object sender, EmergencyInsertEventArgs args)
        {
            if (!this.InvokeRequired)
            {
                FileMedia media = args.EmerMedia;
                // An emergency insert needs a non-null media item and a valid screen index.
                if ((media != null) && (args.ScreenIndex >= 0) && (args.ScreenIndex < this._dspScreenInfList.Count))
                {
                    UC_PlayProgram playProgUC = this._dspScreenInfList[args.ScreenIndex].PlayProgramEditUC;
                    // The insert is refused while the screen's dispatcher is in Break state. In
                    // any other state, that screen's emergency control adds the media with the
                    // given duration and plays it, and its result is returned.
                    if (playProgUC.PlayProgramDpter.DispatchType != DispatcherStatusType.Break)
                    {
                        //======先插播文件后结束当前播放
                        UC_EmergencyInsertPlayControl emerCtrlUC = this._emergencyInsertCtrlFrm.AllEmergencyControlUC.EmPlayCtrlUCList[args.ScreenIndex];

                        bool sTmp = emerCtrlUC.AddAndPlayEmergencyInsert(args.EmerMedia, args.Duration);
                        args.IsSuc = sTmp;
                        return;
                    }
                }

                // Every refused case ends here with failure.
                args.IsSuc = false;
            } 
            else
            {
                EmergencyInsertEventHandler evtHander = new EmergencyInsertEventHandler(this.OnTcpReceiver_EmerInsertEvent);
                this.Invoke(evtHander, new object[] { sender, args });
            }
        }
        
        //==========发送通知
        private void OnTcpReceiver_SendNotifyEvent(Object sender, SendNotifyEventArgs args)
        {
            if (!this.InvokeRequired)
            {
                if ((args.ScreenIndex >= 0) && (args.ScreenIndex < this._dspScreenInfList.Count))
                {
                    IMedia textMedia = args.TextMedia;
                    NotificationProperty notifyProperty = args.NotificationProp;
                    if ((textMedia != null) && (notifyProperty != null))
                    {
                        Rectangle posRect = new Rectangle();
                        DisplayForm dspForm = this._screenFormList[args.ScreenIndex] as DisplayForm;
                        // The remote play mode is mapped onto the local enum: Consecutively stays
                        // Consecutively, and any other value becomes Times.
                        NotificationPlayModeType notifyPlayMode = (notifyProperty.PlayMode == RemoteNotificationPlayModeType.Consecutively) ?
                            NotificationPlayModeType.Consecutively : NotificationPlayModeType.Times;
                        
                        //根据不同的位置进行设置
                        switch (notifyProperty.PlayPosition)
                        {
                            // Rectangles are measured inside the screen's display form, and each
                            // strip size is capped by the form's size with Math.Min. Any position
                            // not listed below leaves posRect empty.
                            case PlayPosition.FullScreen:
                                posRect = new Rectangle(0, 0, dspForm.Width, dspForm.Height);

                                break;
                            case PlayPosition.Bottom:
                                posRect = new Rectangle(0, 0, dspForm.Width, Math.Min(dspForm.Height,notifyProperty.WidthOrHeight));
                                
                                break;
                            case PlayPosition.RightBottom:
                                // Example: with a 1920x1080 form and WidthOrHeight 200, Height =
                                // 200 and Y = 1080-200 = 880, which gives a full-width strip along
                                // the bottom edge.
                                posRect.Height = Math.Min(dspForm.Height, notifyProperty.WidthOrHeight);
                                posRect.X = 0;
                                posRect.Width = dspForm.Width;
                                posRect.Y = dspForm.Height - posRect.Height;

                                break;
                            case PlayPosition.Left:
                                posRect = new Rectangle(0, 0, Math.Min(dspForm.Width, notifyProperty.WidthOrHeight), dspForm.Height);
                                
                                break;
                            case PlayPosition.RightTop:
                                posRect.Height = dspForm.Height;
                                posRect.Y = 0;
                                // Example: with a 1920-wide form and WidthOrHeight 300, Width =
                                // 300 and X = 1920-300 = 1620, which gives a full-height strip at
                                // the right edge.
                                posRect.Width = Math.Min(dspForm.Width, notifyProperty.WidthOrHeight);
                                posRect.X = dspForm.Width - posRect.Width;
                                break;
                        }

                        // The notification carries its media, area, mode, play count and duration.
                        // It is queued and played on that screen's notification control, and
                        // success is reported without checking that call.
                        NotificationInfo notifyInfo = new NotificationInfo(textMedia, posRect, notifyPlayMode, notifyProperty.PlayTimes, notifyProperty.Duration);
                        this._notifyCtrlFrm.NotificationControlUC.AddAndPlayOneNotification(args.ScreenIndex, notifyInfo);
                        args.IsSuc = true;
                    }
                    else
                    {
                        args.IsSuc = false;
                    }
                } 
                else
                {
                    args.IsSuc = false;
                }
            } 
            else
            {
                SendNotifyEventHandler evtHander = new SendNotifyEventHandler(this.OnTcpReceiver_SendNotifyEvent);
                this.Invoke(evtHander, new object[] { sender, args });
            }
        }

        //============发送完所有的文件后则删除已发送的文件
        private void NetSiteServer_CompleteFileSendedEvent(object sender, FileTransferInfoEventArgs args)
        {
            try
            {
                // The sent file is deleted once the transfer completes, and any deletion error is
                // swallowed.
                System.IO.File.Delete(args.FileName);
            }
            catch
            {
                
            }
        }

        //=========================播放器无响应情况
        private void OnPlayerMonitor_NoResponseEvent(object sender, Nova.Players.NoResponsePlayerEventArgs e)
        {
            // The lock serialises no-response events, so only one thread at a time runs the
            // teardown and restart below.
            lock (this._monitorLock)
            {
                if (e.Player != null)
                {
                    string noResponsePlayerName = e.Player.Name;
                    // The log records the player's name and its bounds as "left,top,width,height".
                    string noResPlayerInfo = e.Player.Left + "," + e.Player.Top + "," + e.Player.Width + "," + e.Player.Height;

                    //记录到日志
                    this.SaveApplicationLog("有播放窗口不响应:" + noResponsePlayerName + "-(" + noResPlayerInfo + ")");
                    
                    //停止播放器的监控
                    if (this._playerMonitor != null)
                    {
                        // The handler is unsubscribed before monitoring stops, so no further
                        // events arrive. The field is then set to null, so a later event skips
                        // this block.
                        this._playerMonitor.NoResponseEvent -= this.OnPlayerMonitor_NoResponseEvent;
                        this._playerMonitor.StopMonitorPlayer();
                        this._playerMonitor = null;
                    }

                    //===重启软件
                    this.SaveCurrentAllUIFileInfo();
                    // The restart mirrors the non-UI exception path, except that it always passes
                    // RESTART_TAG whatever the operation mode.
                    SysConfig.sysData.IsLoadUIInfo = true;
                    SysConfig.SaveInfo();
                    this.CloseSoftwareDog();
                    Process.Start(Application.ExecutablePath, this.RESTART_TAG);
                    Process.GetCurrentProcess().Kill();
                }
            }
        }
    }
}
