/*
 * Holds the main window's start-up sequence and many of its event handlers: loading settings and
 * language, checking the licence file, building the display screens and tool windows, wiring
 * network, hook and monitor events, and starting timers. The per-screen records in
 * _dspScreenInfList are the shared state most handlers work on, each found by tab index or by
 * screen number. Tool windows are created once in FormMain_Load and only reshown by menu handlers,
 * which restore their saved positions; their LocationChanged handlers write positions back to
 * SysConfig. Several timers drive background work, such as rotating status-bar file names,
 * periodic clock setting, reconnecting to the server, and keeping playing screens on top right
 * after start-up. FormMain_Load must run before any of these handlers.
 */
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.IO;
using Nova.Dispatch;
using Nova.Xml.Files;
using SelmeTro.UI;
using Nova.LCT;
using Nova.LCT.GigabitSystem.UI;
using Nova.Algorithms.CheckCodes;
using Nova.Sign.UI;
using SelmeTro.Player;
using Nova.Codec.KeyCodec;
using Nova.FilePlayers;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;

namespace GallaRex
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 播放状态
        /// </summary>
        public enum PlayState
        {
            Stopped = 0,  //未启动
            Paused = 1  //暂停
        }
        /// <summary>
        /// 启动方式
        /// </summary>
        public enum StartModeType
        {
            Normal = 0,   //普通方式启动
            StartByOper = 1,   //操作启动
            Restart = 2,   //重新启动
            RestartAtTime = 3,   //定时重启
            RestartInOper = 4,   //操作期间要求重新启动
            ReStartByDog = 5,    //认证锁超时情况下重启
            RestartByDogInOper = 6 //操作期间认证锁超时重新启动
        }
        /// <summary>
        /// 启动播单文件结果
        /// </summary>
        public enum StartPlayResult
        {
            Empty = 0,  //空
            OK = 1,     //启动成功
            Failure = 2 //启动失败
        }
        #region CLSID定义
        /// <summary>
        /// 一组用于优化Avc的CLSID
        /// </summary>
        public static string[] CLSID_CoreAVCFilter = new string[] { 
                                                        "{09571A4B-F1FE-4C60-9760-DE6D310C7C31}",
                                                        "{3FD76A83-DAA1-403B-B388-26EFFF652725}",
                                                        "{BBA35D2A-A374-4CDF-9C5D-BF31DE970B54}",
                                                        "{C9783F9D-7E56-4205-9CA1-225CD9349BD7}",
                                                        "{F23B1F18-CB1A-47ED-A1FE-B60494A626D0}"
                                                    };

        #endregion

        #region 成员变量

        #region 公共变量

        public static string PLAYFILE_EXTENSION = ".plym";   //播单扩展名
        public static string SIGNPLAYFILE_EXTENSION = ".splym"; //字幕播单扩展名

        public static string FormTitle = "GallaRex"; //窗口标题
        /// <summary>
        /// Assigned in FormMain_Load from the chosen language code; the tool windows get it through
        /// UpdateLanguage each time they are opened.
        /// </summary>
        public static string LangFilePath = "";     //当前语言变量
        public static Hashtable InfoTable = null;         //文件记录
        /// <summary>
        /// Assigned in FormMain_Load from the configured play-log folder.
        /// </summary>
        public static string PlayLogPath = "";       //播放日志文件夹

        public static int MonitorDisplayCount = 0;  //监视器所显示屏幕的数量
        #endregion

        #endregion

        #region 结构区

        /// <summary>
        /// 显示屏信息
        /// </summary>
        private class DisplayScreenInfo
        {
            /// <summary>
            /// Chooses which pair of members PlayProgramEditUC and PlayerForList return: General
            /// selects the regular editor and player, and any other value selects the subtitle
            /// ones.
            /// </summary>
            public PlayProgramEidtorType PlayEditorType;      //播放器类型
            public DisplayForm DisplayScreen = null;  //显示屏
            public PlayProgramDispatcher PlayProgramDispatcher = null;   //播放器调度
            public Nova.FilePlayers.PlayerForPagePlaylistFile PlayerForInsertList = null;//用于插播任务
            /// <summary>
            /// Computed on every read, so changing PlayEditorType at once switches which editor
            /// callers get; it can return null if the chosen editor has not been assigned.
            /// </summary>
            public IPlayProgramEditor PlayProgramEditUC       //对应的播单编辑窗口
            {
                get
                {
                    if (PlayEditorType == PlayProgramEidtorType.General)
                    {
                        return RegularPlayProgram;
                    }
                    else
                    {
                        return SignPlayList;
                    }
                }
            }
            public UC_EmergencyIntoPlayNote EmergencyPlayNoteUC = null;  //对应的插播编辑窗口
            public UC_PlayProgram RegularPlayProgram = null;//对应的播单编辑窗口
            public UC_PlayList SignPlayList = null;//对应的字幕编辑窗口

            /// <summary>
            /// Follows the same rule as PlayProgramEditUC, so the editor and player handed out for
            /// a screen always belong to the same kind.
            /// </summary>
            public Nova.FilePlayers.PlayerForPagePlaylistFile PlayerForList    //对应的播放器
            {
                get
                {
                    if (PlayEditorType == PlayProgramEidtorType.General)
                    {
                        return RegularPlayerForList;
                    }
                    else
                    {
                        return SignPlayerForList;
                    }
                }
            }
            public Nova.FilePlayers.PlayerForPagePlaylistFile RegularPlayerForList = null;//对应的播放器
            public Nova.FilePlayers.PlayerForPagePlaylistFile SignPlayerForList = null;//字幕播放器
            public EmergencyInsertPlayer EmergencyPlayer = null;    //对应的插播器
            /// <summary>
            /// Starts as an empty rectangle at the origin until the owning screen's bounds are set.
            /// </summary>
            public Rectangle FormRegion = new Rectangle(0, 0, 0, 0); //隶属窗体的位置
        }

        #endregion

        #region 委托定义

        /// <summary>
        /// Delegate types for calls made through Invoke or BeginInvoke, usually from worker threads
        /// back onto the UI thread; the ones used here are declared next to their methods further
        /// down.
        /// </summary>
        private delegate void AvoidCoverDele(Form form);

        private delegate bool BackupPlayProgramFileDelegate(string playProgram, string backupFolder, string prex, Form_ShowProcess processInfFrm);

        private delegate void LoadCurrentMediaInfoOfPageDelegate(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e);

        private delegate void LoadPageInfoDelegate(int screenIndex, bool bGlobalPage, PagePlayEventArgs e);

        private delegate void MoveMainBoardDele(Point location);

        private delegate void PlaySpeciSegmentDelegate(object sender, ref PlaySpeciSegmentArgs args);

        private delegate void SaveItemToPlayLogFileDelegate(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e);

        private delegate void SetHandShakeResult(bool res);

        private delegate void SetInfoToFormDelegate(Form_ShowProcess processInfFrm, string info);

        private delegate void ShowMessageDelegate(string info);

        private delegate bool StopSpeciSegmentDelegate(object sender, PlaySpeciSegmentArgs args);

        private delegate void UpdateProcessWindowFontDelegate(Process proc, Font font);

        #endregion

        #region 右键菜单区

        /// <summary>
        /// 右键菜单：隐藏
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_CMS_Hide_Click(object sender, EventArgs e)
        {
            // _curPlayerIndexForCMenu is -1 when no screen was chosen for the context menu; the
            // hidden state is saved to the config so the screen stays hidden after a restart.
            if (_curPlayerIndexForCMenu >= 0)
            {
                _screenFormList[_curPlayerIndexForCMenu].Visible = false;

                SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsVisible = false;
                SysConfig.SaveInfo();

                //更新菜单
                InitDoubleOperMenuItem();
            }
        }
        /// <summary>
        /// 右键菜单:停止插播
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_StopEmerInsertStop_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)
            {
                // Acts only on the screen that was right-clicked; other screens' emergency players
                // are left alone.
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.StopEmergencyInsertPlay();
            }
        }
        /// <summary>
        /// 右键菜单:暂停插播
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_PauseEmerInsertPlay_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)
            {
                contextMenuStrip_Play.Hide();
                // The sleep runs on the UI thread, so the window does not respond for those 200
                // ms.
                Thread.Sleep(200);//确保侦测入插播的线程退出时间比暂停插播早
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.PauseEmergencyInsertPlay();
            }
        }
        /// <summary>
        /// 右键菜单:继续插播
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_ResumeEmerInsertPlay_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)
            {
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.StartEmergencyInsertPlay();
            }

        }
        #endregion

        #region 工具菜单区
        /// <summary>
        /// 菜单：检测菜单大小变化
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void menuStrip_Main_SizeChanged(object sender, System.EventArgs e)
        {
            // Runs only while the main panel has collapsed to zero height in a fixed-dialog
            // border, so the window then shows only its menu, tool and status strips.
            if (doubleBufferPanel_Main.Height == 0 && this.FormBorderStyle == FormBorderStyle.FixedDialog)
            {
                // The window is resized so its client area exactly fits the three strips; for
                // example, strips of 24, 25 and 22 pixels give 71, and a client height of 80
                // shrinks the window by 9, while a client height of 60 grows it by 11.
                int dwHeight = menuStrip_Main.Height + toolStrip_Main.Height + statusStrip_Main.Height;
                if (dwHeight > this.ClientSize.Height)
                {
                    this.Height = this.Height + (dwHeight - this.ClientSize.Height);
                }
                else if (dwHeight < this.ClientSize.Height)
                {
                    this.Height = this.Height - (this.ClientSize.Height - dwHeight);
                }
            }
        }
        /// <summary>
        /// 菜单：机房信息交流窗口
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_Notification_Click(object sender, EventArgs e)
        {
            // The saved position is used only if one was ever recorded and IsFormLocationvalid
            // accepts the window rectangle at that spot; otherwise the window keeps its own start
            // position.
            if (SysConfig.sysData.IsNotificationFormLocationValid)
            {
                Rectangle rect = new Rectangle(SysConfig.sysData.NotificationFormLocation, _notifyCtrlFrm.Size);
                if (IsFormLocationvalid(rect))
                {
                    _notifyCtrlFrm.StartPosition = FormStartPosition.Manual;
                    _notifyCtrlFrm.Location = SysConfig.sysData.NotificationFormLocation;
                }
            }

            // A minimized window is restored first, because Show and BringToFront alone would
            // leave it minimized.
            if (_notifyCtrlFrm.WindowState == FormWindowState.Minimized)
            {
                _notifyCtrlFrm.WindowState = FormWindowState.Normal;
            }
            UpdateFontInLangEnvir(_notifyCtrlFrm);
            _notifyCtrlFrm.Show();
            _notifyCtrlFrm.BringToFront();
        }
        /// <summary>
        /// 菜单：紧急插播
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_EmergencyInsertPlay_Click(object sender, EventArgs e)
        {
            if (SysConfig.sysData.IsEmergencyFormLocationValid)
            {
                Rectangle rect = new Rectangle(SysConfig.sysData.EmergencyFormLocation, _emergencyInsertCtrlFrm.Size);
                if (IsFormLocationvalid(rect))
                {
                    _emergencyInsertCtrlFrm.StartPosition = FormStartPosition.Manual;
                    _emergencyInsertCtrlFrm.Location = SysConfig.sysData.EmergencyFormLocation;
                }
            }

            if (_emergencyInsertCtrlFrm.WindowState == FormWindowState.Minimized)
            {
                _emergencyInsertCtrlFrm.WindowState = FormWindowState.Normal;
            }
            // Before showing the window, each screen's emergency control is enabled only if that
            // screen currently has a play-program file playing; the loop index is the screen index
            // used by both lists.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                _emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(i, IsProgramFileInPlay(i));
            }
            UpdateFontInLangEnvir(_emergencyInsertCtrlFrm);
            _emergencyInsertCtrlFrm.Show();
            _emergencyInsertCtrlFrm.BringToFront();
        }
        /// <summary>
        /// 菜单：远程屏幕管理
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_RemoteScreenManage_Click(object sender, EventArgs e)
        {
            if (SysConfig.sysData.IsScreenManageFormLocValid)
            {
                Rectangle rect = new Rectangle(SysConfig.sysData.ScreenManageFormLocation, _remoteScrManageFrm.Size);
                if (IsFormLocationvalid(rect))
                {
                    _remoteScrManageFrm.StartPosition = FormStartPosition.Manual;
                    _remoteScrManageFrm.Location = SysConfig.sysData.ScreenManageFormLocation;
                }
            }

            if (_remoteScrManageFrm.WindowState == FormWindowState.Minimized)
            {
                _remoteScrManageFrm.WindowState = FormWindowState.Normal;
            }

            // Language text is refreshed before the font is applied, and OpenBackForm runs only
            // after the window is shown.
            _remoteScrManageFrm.UpdateLanguage(LangFilePath);
            UpdateFontInLangEnvir(_remoteScrManageFrm);
            _remoteScrManageFrm.Show();
            _remoteScrManageFrm.BringToFront();
            _remoteScrManageFrm.OpenBackForm();
        }

        /// <summary>
        /// 获取录像所需的各屏幕时间段信息
        /// </summary>
        /// <returns>屏幕时间段信息列表</returns>
        private List<DisplayTimeSegmentInfo> GetDisplayInfoForRecord()
        {
            // Builds one entry per usable screen for the recording window. A screen is skipped
            // when its record, its display form, a regular (non-subtitle) editor or the editor's
            // data is missing, so this list can be shorter than _dspScreenInfList, and its
            // positions need not match screen indexes.
            List<DisplayTimeSegmentInfo> displayInfoList = new List<DisplayTimeSegmentInfo>();
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                DisplayTimeSegmentInfo displayInfo = new DisplayTimeSegmentInfo();
                DisplayScreenInfo screenInfo = _dspScreenInfList[i];
                if (screenInfo == null)
                {
                    continue;
                }
                DisplayForm displayScreen = screenInfo.DisplayScreen;
                if (displayScreen == null)
                {
                    continue;
                }
                displayInfo.DisplayName = displayScreen.Text;
                // The screen number is stored because the recording window later passes it back in
                // its events, where it is matched against DisplayScreen.ScreenNo rather than a
                // list index.
                displayInfo.DisplayIndex = displayScreen.ScreenNo;
                displayInfo.Region = new Rectangle(displayScreen.Location, displayScreen.Size);

                // The cast yields null for subtitle editors, so screens in subtitle mode never
                // reach the recording list.
                UC_PlayProgram editUCOfPlay = screenInfo.PlayProgramEditUC as UC_PlayProgram;
                if (editUCOfPlay == null)
                {
                    continue;
                }
                List<TimedPlaylistData> playProgramData = editUCOfPlay.PlayProgramData;
                if (playProgramData == null)
                {
                    continue;
                }

                List<TimeSegmentTimeInfo> segmentInfoList = new List<TimeSegmentTimeInfo>();
                for (int segIndex = 0; segIndex < playProgramData.Count; segIndex++)
                {
                    TimedPlaylistData playlistData = playProgramData[segIndex];
                    if (playlistData == null)
                    {
                        continue;
                    }
                    TimeSegmentTimeInfo segmentInfo = new TimeSegmentTimeInfo();
                    //常规时间段
                    segmentInfo.IsRegularSegment = playlistData.TimeInf is TimeSegmentInfoOfPlaylist;
                    segmentInfo.TimeSegment = playlistData.Name;
                    // The index is the position in the editor's data including null entries that
                    // were skipped, so it can be passed straight back to the editor; for example,
                    // with data [A, null, C], C is reported with index 2.
                    segmentInfo.TimeSegmentIndex = segIndex;
                    segmentInfoList.Add(segmentInfo);
                    // The same list object is assigned on every pass, so the display holds all
                    // segments added so far; if every segment is null, the property is never
                    // assigned here.
                    displayInfo.TimeSegmentInfoList = segmentInfoList;
                }
                displayInfoList.Add(displayInfo);
            }
            return displayInfoList;
        }

        /// <summary>
        /// 菜单：录像管理
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_RecordControl_Click(object sender, EventArgs e)
        {
            List<DisplayTimeSegmentInfo> infoList = GetDisplayInfoForRecord();
            // A new recording window is built on every menu click, bound to the handshaker's
            // message proxy and the server path.
            this._recordControlFrm = new Form_RecordVideo(this._virtualSenderHandshaker.MessageProxy, VirtualSenderHandshaker.ServerPath);
            this._recordControlFrm.PlaySpeciPlaylistEvent += new Form_RecordVideo.PlaySpeciPlaylistDelegate(this.form_Record_PlaySpeciPlaylistEvent);
            this._recordControlFrm.GetTimeSegmentTimeEvent += new Form_RecordVideo.GetTimeSegmentTimeDelegate(this.form_Record_GetTimeSegmentTimeEvent);
            // This is the tab index of the selected screen, while the events coming back identify
            // screens by ScreenNo.
            this._recordControlFrm.ScreenIndex = this._playProgramTab.SelectedIndex;
            this._recordControlFrm.DisplayTimeSegmentInfoList = infoList;
            this._recordControlFrm.UpdateLanguage(LangFilePath);
            UpdateFontInLangEnvir(this._recordControlFrm);
            if (SysConfig.sysData.RecordInfo != null)
            {
                this._recordControlFrm.RecordDelayTime = SysConfig.sysData.RecordInfo.RecordDelayTime;
            }
            // ShowDialog blocks here until the recording window closes; the code after it is
            // cleanup that runs only then.
            this._recordControlFrm.ShowDialog(this);
            // Drops the completion callback stored by form_Record_PlaySpeciPlaylistEvent, so
            // nothing from this session is invoked later.
            this._playRecordPlayCompleted = null;
            // RecordInfo is created on demand so the delay chosen in the window can always be
            // saved.
            if (SysConfig.sysData.RecordInfo == null)
            {
                SysConfig.sysData.RecordInfo = new RecordConfigInfo();
            }
            SysConfig.sysData.RecordInfo.RecordDelayTime = this._recordControlFrm.RecordDelayTime;
            SysConfig.SaveInfo();
            // The handlers are removed again so the closed window keeps no references to this
            // form.
            this._recordControlFrm.PlaySpeciPlaylistEvent -= new Form_RecordVideo.PlaySpeciPlaylistDelegate(this.form_Record_PlaySpeciPlaylistEvent);
            this._recordControlFrm.GetTimeSegmentTimeEvent -= new Form_RecordVideo.GetTimeSegmentTimeDelegate(this.form_Record_GetTimeSegmentTimeEvent);

        }

        /// <summary>
        /// 获取指定时间段的时间
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="args">参数</param>
        private void form_Record_GetTimeSegmentTimeEvent(object sender, ref TimeSegmentTimeArgs args)
        {
            // Answers the recording window's request for a segment's time. The screen is found by
            // ScreenNo; only a regular editor can answer, and Result is set to -1 when no matching
            // screen is in regular mode.
            bool isFinded = false;
            for (int i = 0; i < this._dspScreenInfList.Count; i++)
            {
                if (this._dspScreenInfList[i].DisplayScreen.ScreenNo == args.Screenindex)
                {
                    DisplayScreenInfo screenInfo = this._dspScreenInfList[i];
                    if (screenInfo != null)
                    {
                        if (screenInfo.PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.General)
                        {
                            isFinded = true;
                            UC_PlayProgram editUCOfPlay = screenInfo.PlayProgramEditUC as UC_PlayProgram;
                            // Result and SegmentTime come straight from the editor; if several
                            // screens share a number, the last match wins because the loop does
                            // not stop.
                            args.Result = editUCOfPlay.GetTimeSegmentTime(args.SegmentIndex, out args.SegmentTime);

                        }
                    }
                }
            }
            if (!isFinded)
            {
                args.Result = -1;
            }
        }

        /// <summary>
        /// 录播发送播放指定段的通知
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="args">参数</param>
        /// <returns>结果</returns>
        private bool form_Record_PlaySpeciPlaylistEvent(object sender, ref PlaySpeciSegmentArgs args)
        {
            // Tag and screen are kept in fields so later play notifications can be linked to this
            // recording request.
            _recordTag = args.Tag;
            _curRecordScreen = args.Screenindex;
            bool leaveRefused = false;
            for (int i = 0; i < this._dspScreenInfList.Count; i++)
            {
                if (this._dspScreenInfList[i].DisplayScreen.ScreenNo == args.Screenindex)
                {
                    //先切换到指定主屏
                    this._playProgramTab.SelectTab(i);
                    //如果不是从暂停继续，要检测播单是处于等待状态，还是卡段状态还是正常停止或异常状态
                    if (!args.IsStartFromPause)
                    {
                        Trace.WriteLine(_debugTag + "检测是否有正在播放的");
                        // When starting fresh, not resuming from pause, the user may refuse to
                        // leave the current playback; a refusal clears the pause flag, and the
                        // method then returns false without previewing.
                        if (!IsLeavePlayingAndContinue(this._playProgramTab.SelectedIndex, false, true))
                        {
                            leaveRefused = true;
                            //还原暂停标示
                            this._menuToolStripClicker.IsPauseDeal = false;
                        }
                    }
                    DisplayScreenInfo screenInfo = this._dspScreenInfList[i];
                    if (!leaveRefused && screenInfo != null)
                    {
                        if (screenInfo.PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.General)
                        {
                            UC_PlayProgram editUCOfPlay = screenInfo.PlayProgramEditUC as UC_PlayProgram;
                            Trace.WriteLine(_debugTag + "准备开始指定预览");
                            // Only regular editors can preview a single segment; the boolean
                            // result is returned to the recording window and PlayResult is filled
                            // through the ref argument.
                            bool bRes = editUCOfPlay.StartSpeciPreview(args.SegmentIndex, null, false, out args.PlayResult);
                            Trace.WriteLine(_debugTag + "段预览执行结果：" + bRes.ToString());
                            // The completion callback is stored so it can be raised when the
                            // previewed segment finishes; it is cleared again when the recording
                            // dialog closes.
                            _playRecordPlayCompleted = args.playCompleted;
                            return bRes;
                        }
                    }
                }
            }

            // Reached when no screen has this number, when the user refused, or when the matching
            // screen is in subtitle mode.
            return false;
        }
        #endregion

        #region 实时迷你播放信息

        /// <summary>
        /// 迷你播放信息
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void timer_UpdateMiniPlayInfo_Tick(object sender, EventArgs e)
        {
            // While anything is playing or previewing, each tick shows the current file of a
            // single screen and moves on to the next, so the status bar rotates through all
            // screens.
            if (IsHasEmergencyInsertPlay() || IsHasPlayProgramInPlay() || IsHasPlayProgramInPreview())
            {
                // Wraps the index when it runs past the tab count, which also covers screens being
                // removed; with 3 tabs the ticks show screens 0, 1, 2, 0, 1, and so on.
                if (_miniShowScreenIndex >= _playProgramTab.TabCount)
                {
                    _miniShowScreenIndex = 0;
                }

                string fullFilePath = "";
                //获得指定屏幕素材
                GetCurrentPlayMedia(_miniShowScreenIndex, out fullFilePath);

                //显示当前播放的信息
                toolStripStatusLabel_CurFileName.Text = fullFilePath;

                _miniShowScreenIndex++;
            }
            else
            {
                // With nothing playing, the label goes back to describing the file being edited.
                SetCurrentUIFileInfo();
            }
        }

        /// <summary>
        /// 实时播放字幕信息
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void timer_UpdateSignMediaPlayInfo_Tick(object sender, EventArgs e)
        {
            // Acts only when the selected screen uses the subtitle editor; for other screens this
            // timer leaves the status bar alone.
            if (this._dspScreenInfList[this._playProgramTab.SelectedIndex].PlayEditorType == PlayProgramEidtorType.GeneralSign)
            {
                if (IsHasEmergencyInsertPlay() || IsHasPlayProgramInPlay() || IsHasPlayProgramInPreview())
                {
                    string fileName = "";
                    this.GetCurrentPlayMedia(this._playProgramTab.SelectedIndex, out fileName);
                    this.toolStripStatusLabel_CurFileName.Text = fileName;
                }
                else
                {
                    SetCurrentUIFileInfo();
                }
            }
        }
        #endregion

        #region 窗口

        #region 其他窗口事件
        /// <summary>
        /// 获得插播窗口的位置
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void emergencyInsertCtrlFrm_LocationChanged(object sender, EventArgs e)
        {
            // Each move is written to the config at once, and the valid flag lets the next opening
            // of the window return to this spot.
            if (SysConfig.sysData != null)
            {
                SysConfig.sysData.EmergencyFormLocation = _emergencyInsertCtrlFrm.Location;
                SysConfig.sysData.IsEmergencyFormLocationValid = true;
                SysConfig.SaveInfo();
            }

        }
        /// <summary>
        /// 获得机房信息交流窗口的位置
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void notifyCtrlFrm_LocationChanged(object sender, EventArgs e)
        {
            if (SysConfig.sysData != null)
            {
                SysConfig.sysData.NotificationFormLocation = _notifyCtrlFrm.Location;
                SysConfig.sysData.IsNotificationFormLocationValid = true;
                SysConfig.SaveInfo();
            }
        }

        /// <summary>
        /// 记录主窗口位置
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void FormMain_LocationChanged(object sender, EventArgs e)
        {
            if (SysConfig.sysData != null)
            {
                // Saving on every LocationChanged means a drag can write the config many times.
                SysConfig.sysData.MainFormLocation = this.Location;
                SysConfig.sysData.IsMainFormLocationValid = true;
                SysConfig.SaveInfo();
            }
        }

        /// <summary>
        /// 保存远程屏幕管理窗体的位置
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void OnRemoteScrManageFrm_LocationChanged(object sender, EventArgs e)
        {
            if (SysConfig.sysData != null)
            {
                SysConfig.sysData.ScreenManageFormLocation = _remoteScrManageFrm.Location;
                SysConfig.sysData.IsScreenManageFormLocValid = true;
                SysConfig.SaveInfo();
            }
        }
        #endregion

        #endregion

        #region 对时

        /// <summary>
        /// 当前对时方式
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_GetTimeFromNet_Click(object sender, EventArgs e)
        {
            // The dialog is filled from the current settings; they are saved, and the periodic
            // timer switched, only when the user confirms with OK.
            using (Form_GetTimeFromNet getTimeFrmOfNet = new Form_GetTimeFromNet())
            {
                getTimeFrmOfNet.IsAutoSetTime = SysConfig.sysData.IsCycleAdjustTime;
                getTimeFrmOfNet.SetTimePeriod = SysConfig.sysData.AdjustTimePeriod;
                UpdateFontInLangEnvir(getTimeFrmOfNet);
                if (getTimeFrmOfNet.ShowDialog() == DialogResult.OK)
                {
                    SysConfig.sysData.IsCycleAdjustTime = getTimeFrmOfNet.IsAutoSetTime;
                    SysConfig.sysData.AdjustTimePeriod = getTimeFrmOfNet.SetTimePeriod;
                    SysConfig.SaveInfo();
                    timer_AdjustTime.Enabled = SysConfig.sysData.IsCycleAdjustTime;
                }
            }
        }

        /// <summary>
        /// 调整时间
        /// </summary>
        private void AdjustTime()
        {
            DateTime dateTime;
            #region 设置
            // The local clock is changed only if the network time was obtained, because the &&
            // skips AdjustLocalTime when the first call fails.
            if (Form_GetTimeFromNet.GetNetStandardTime(out dateTime) && Form_GetTimeFromNet.AdjustLocalTime(dateTime))
            {
                SetAdjustTimeInfo(GetLangInfoText("SetTimeSucceed", "对时成功!"));
            }
            else
            {
                SetAdjustTimeInfo(GetLangInfoText("SetTimeFailed", "对时失败!"));
            }

            #endregion
        }

        /// <summary>
        /// Used by timer_AdjustTime_Tick to run AdjustTime asynchronously, which is why
        /// SetAdjustTimeInfo must handle calls from other threads.
        /// </summary>
        private delegate void AdjustTimeDelegate();

        /// <summary>
        /// 设置对时信息
        /// </summary>
        /// <param name="info">对时信息</param>
        private void SetAdjustTimeInfo(string info)
        {
            // Called from the UI thread and from the AdjustTime worker; worker calls are
            // marshalled to the UI thread with Invoke.
            if (!this.InvokeRequired)//不需要进行跨线程操作
            {
                this.toolStripStatusLabel_SetTime.Text =
                    DateTime.Now.ToShortTimeString() + "-" + info;
            }
            else
            {
                // Exceptions from Invoke, such as when the window is already closed, are
                // swallowed, so the status text is simply not updated.
                try
                {
                    SetAdjustTimeInfoDelegate setAdjustTimeInfo = new SetAdjustTimeInfoDelegate(
                        SetAdjustTimeInfo);
                    this.Invoke(setAdjustTimeInfo, new object[]{
                                info
                        });
                }
                catch
                {
                }
            }
        }

        private delegate void SetAdjustTimeInfoDelegate(string info);

        /// <summary>
        /// 开启循环对时
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void timer_AdjustTime_Tick(object sender, EventArgs e)
        {
            // The configured period is in minutes and is turned into milliseconds for comparison
            // with Environment.TickCount; for example, 30 minutes gives 1,800,000.
            int setTimePeroid = SysConfig.sysData.AdjustTimePeriod * 60 * 1000;
            if (Environment.TickCount - _lastTickCount > setTimePeroid)
            {
                SetAdjustTimeInfo(GetLangInfoText("SettingTime", "正在获取Internet时间......"));
                AdjustTimeDelegate adjustTime = new AdjustTimeDelegate(AdjustTime);
                // BeginInvoke keeps the network time query off the UI thread.
                adjustTime.BeginInvoke(null, null);
                // The time is recorded when a query starts, not when it finishes, so the next
                // query comes one period after this start.
                _lastTickCount = Environment.TickCount;
            }
        }

        #endregion

        #region 其他工具

        /// <summary>
        /// LED拉伸分区
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem_LEDStretchZone_Click(object sender, EventArgs e)
        {

            // The window is shown fully transparent, then centred over the main form, and only
            // then made opaque, so it never appears at its default position.
            Frm_DVIScale dviWindow = new Frm_DVIScale(SysConfigData.CONFIGDATA_PATH + "\\Server\\MarsServerProvider.exe");
            dviWindow.TopMost = true;
            dviWindow.Opacity = 0;
            dviWindow.UpdateLanguage(LangFilePath);
            UpdateFontInLangEnvir(dviWindow);
            dviWindow.Show(this);
            dviWindow.Left = this.Left + (this.Width - dviWindow.Width) / 2;
            dviWindow.Top = this.Top + (this.Height - dviWindow.Height) / 2;
            dviWindow.Opacity = 1;
        }

        /// <summary>
        /// 显示测试工具
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void ToolStripMenuItem_NovaTest_Click(object sender, EventArgs e)
        {
            ProcessStartInfo testToolStartInfo = new ProcessStartInfo();
            testToolStartInfo.FileName = SysConfigData.NOVATESTTOOL_EXE;
            // The "es-es" setting is passed as "es"; any other language code is passed unchanged
            // as the command-line argument.
            if (SysConfig.sysData.Lang == "es-es")
            {
                testToolStartInfo.Arguments = "es";
            }
            else
            {
                testToolStartInfo.Arguments = SysConfig.sysData.Lang;
            }
            testToolStartInfo.WindowStyle = ProcessWindowStyle.Normal;
            Process.Start(testToolStartInfo);
        }

        /// <summary>
        /// 回收垃圾
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void timer_GCCollect_Tick(object sender, EventArgs e)
        {
            // Collects generations 0 and 1 only; generation 2 is left alone.
            GC.Collect(1);
        }

        /// <summary>
        /// 定时重新连接服务器
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void timer_ReconnectServer_Tick(object sender, EventArgs e)
        {
            // The timer stops after the first success, or once the failure counter passes
            // MAX_RECONNECTSERVER_TIMES; for example, with a limit of 5 the sixth failure stops
            // it. The counter is not reset here.
            bool res = _virtualSenderHandshaker.ConnectServer(2);
            if (res)
            {
                timer_ReconnectServer.Enabled = false;
            }
            else
            {
                if (++_reconnectTimes > MAX_RECONNECTSERVER_TIMES)
                {
                    timer_ReconnectServer.Enabled = false;
                }
            }
        }
        #endregion

        #region 测试功能
        /// <summary>
        /// 看门狗锁检测
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The result of the check is discarded; only its side effects remain.
            IsHasAuthorDog();
        }
        #endregion

        #region 解密文件检测
        /// <summary>
        /// 获得OEM文件中OEM编码信息，包括编码
        /// </summary>
        private bool DetectOemLegal()
        {
            // Reads a licence file made of an encrypted block, a separator byte sequence
            // (_oemSpliter), and an ASCII key ending at CR, LF, NUL or end of file. The key is
            // decrypted into a list of records, and each record names a resource file whose size
            // and MD5 must match. Any missing file, parse failure, mismatch or exception gives
            // false.
            try
            {
                //文件不存在，不为合法
                if (!File.Exists(OEMFILE_PATH))
                {
                    return false;
                }

                byte[] deCodeData = null;

                string keyCode = "";
                byte[] orgData = null, keyCodeList = null;
                string orgDataFileMD5 = "";
                long fmatSize = -1;
                using (System.IO.FileStream fileStream = new System.IO.FileStream(OEMFILE_PATH, System.IO.FileMode.Open))
                {
                    byte data = 0;
                    int iData = 0;
                    // nFileLength holds the offset of the byte just read; after a partial
                    // separator match the scan rewinds to one past it, so a separator that starts
                    // inside the failed match is still found.
                    long nFileLength = fileStream.Position;
                    iData = fileStream.ReadByte();
                    while (iData != -1)
                    {
                        data = (byte)iData;
                        int i = 0;
                        // A first byte equal to the separator's first byte starts a comparison
                        // with the following bytes; the inner loop advances i before each
                        // comparison.
                        if (iData == _oemSpliter[i])
                        {
                            while (iData != -1)
                            {
                                i += 1;
                                iData = fileStream.ReadByte();
                                data = (byte)iData;
                                if (data != _oemSpliter[i])
                                {
                                    if ((fileStream.Length > (nFileLength + 1)) && iData != -1)
                                    {
                                        fileStream.Position = nFileLength + 1;
                                        nFileLength += 1;
                                        break;
                                    }
                                    else
                                    {
                                        iData = -1;
                                        break;
                                    }
                                }

                                // A full match stops the scan with the stream positioned just
                                // after the separator.
                                if (i == _oemSpliter.Length - 1)
                                {
                                    iData = -1;
                                    break;
                                }
                            }
                        }
                        if (iData != -1)
                        {
                            nFileLength = fileStream.Position;
                            iData = fileStream.ReadByte();
                        }
                    }

                    // With a payload of, say, 100 bytes followed by the separator, the scan ends
                    // at offset 100 plus the separator length, so orgData gets exactly the first
                    // 100 bytes.
                    fmatSize = (int)fileStream.Position;
                    if (fmatSize > _oemSpliter.Length)
                    {
                        fileStream.Position = 0;
                        orgData = new byte[fmatSize - _oemSpliter.Length];
                        fileStream.Read(orgData, 0, orgData.Length);

                        // After reading orgData the stream sits at the separator's start; at least
                        // one byte must follow the separator before the key is read past it.
                        if (fileStream.Length > (fileStream.Position + _oemSpliter.Length))
                        {
                            fileStream.Position += _oemSpliter.Length;
                            int start = (int)fileStream.Position;
                            iData = fileStream.ReadByte();
                            while (iData != -1)
                            {
                                data = (byte)iData;
                                if (data == '\r' || data == '\n' || data == '\0')
                                {
                                    break;
                                }
                                iData = fileStream.ReadByte();
                            }
                            // The terminator has already been read, so it is removed from the
                            // count; for "ABCD\r" the reads advance 5 bytes and the key is 4. A
                            // key that runs to end of file keeps its full count.
                            int count = (int)(fileStream.Position - start);
                            if (iData != -1)
                            {
                                count--;
                            }
                            if (count > 0)
                            {
                                fileStream.Position = start;
                                keyCodeList = new byte[count];
                                fileStream.Read(keyCodeList, 0, keyCodeList.Length);
                                // The key is stored in a static field of the codec, so it must be
                                // set before DecryptData below; if no key bytes are found,
                                // whatever key was already there is used.
                                DataFileKeyCodec._CustomEncryptKey = Encoding.ASCII.GetString(keyCodeList);
                            }

                        }

                    }

                }
                if (keyCode == null)
                {
                    return false;
                }
                if (!DataFileKeyCodec.DecryptData(orgData, out deCodeData))
                {
                    return false;
                }
                

                // The decrypted bytes are read as UTF-16 text; records are separated by "##" and
                // fields by "**", with empty pieces dropped.
                string depData = Encoding.Unicode.GetString(deCodeData);
                string[] depDatas = depData.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                if (depDatas.Length < 6)
                {
                    return false;
                }
                // Only the first six records are checked; extra records are ignored.
                for (int i = 0; i < 6; i++)
                {
                    string[] datas = depDatas[i].Split(new string[] { "**" }, StringSplitOptions.RemoveEmptyEntries);
                    if (datas.Length < 3)
                    {
                        return false;
                    }
                    int id = 0;
                    if (!int.TryParse(datas[0], out id))
                    {
                        return false;
                    }
                    // The id is 1-based, so id 1 selects ResourceFileName[0]; an id outside the
                    // array throws and is caught below as a failure.
                    string filePath = ResourceFileName[id - 1];
                    string fName = Application.StartupPath + "\\Resource\\" + filePath;
                    //文件属性失常
                    if (!File.Exists(fName))
                    {
                        return false;
                    }
                    long fSize = 0;
                    if (!long.TryParse(datas[1], out fSize))
                    {
                        return false;
                    }
                    FileInfo fInfo = new FileInfo(fName);
                    // The size is checked before the slower MD5 calculation, so a file whose
                    // length differs fails without being hashed.
                    if (fInfo.Length != fSize)
                    {
                        return false;
                    }
                    MD5Helper.FileMD5ErrorMode res = MD5Helper.CreateMD5(fName, MD5Helper.CaculateMode.AllFileInfo, 1024 * 1024, out orgDataFileMD5);
                    if (res != MD5Helper.FileMD5ErrorMode.NoError)
                    {
                        return false;
                    }
                    // The computed MD5 text must equal the stored field exactly.
                    if (orgDataFileMD5.CompareTo(datas[2]) != 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(_errorTag + "DetectOemFailed:" + ex.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region 复杂逻辑运算

        /// <summary>
        /// 软件启动30秒内所有运行主屏幕，每隔0.5秒置顶
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void timer_WindowFront_Tick(object sender, EventArgs e)
        {
            // _beginTick is set at the start of FormMain_Load, so for the first 30 seconds after
            // loading every tick puts each playing screen back into its screen mode; after that
            // the timer turns itself off.
            if (Environment.TickCount - _beginTick < 30 * 1000)
            {
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    if (IsScreenPlay(i))
                    {
                        _dspScreenInfList[i].DisplayScreen.EnterScreenMode(ScreenModeType.KeyboardPacked);
                    }
                }
            }
            else
            {
                timer_WindowFront.Enabled = false;
            }
        }
        #endregion

        #region 功能代码块
        /// <summary>
        /// 主窗体加载：配置、语言、产品信息、显示屏与辅助窗口、通讯与检测对象、菜单和定时器
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // The start time and tick count are taken first, because timer_WindowFront measures
            // its 30-second window from _beginTick.
            _softwareStartTime = DateTime.Now;
            _beginTick = Environment.TickCount;

            //配置
            if (!SysConfig.LoadInfo())
            {
                SysConfig.LoadDefault();
            }

            //语言：启动参数优先，其次安装时设置的语言
            string setupLang;
            // A language given as a start-up argument wins; otherwise the language from setup is
            // used if found and not empty; otherwise the configured language stays.
            if (_startSetLang != "")
            {
                SysConfig.sysData.Lang = _startSetLang;
            }
            else if (GetSetupLang(out setupLang) && !string.IsNullOrEmpty(setupLang))
            {
                SysConfig.sysData.Lang = setupLang;
            }
            // The resource file name is built from the language code; for example, "en" gives the
            // file "GallaRex.en.resources" inside LANG_PATH.
            LangFilePath = SysConfigData.LANG_PATH + "\\GallaRex." + SysConfig.sysData.Lang + ".resources";

            //解码器检测卸载与注册
            DetectDecoderAndUnInstall(SysConfig.sysData.Lang);
            RegisteDecoderAndCOM();

            //OEM与产品信息
            _bOemLockLegal = DetectOemLegal();
            LoadProductInfo();
            this.Text = FormTitle;
            //启动画面：OEM授权合法时用OEM图片，否则用默认图片，加载完成后关闭
            StartingForm startingForm = new StartingForm(this.Font);
            if (_bOemLockLegal)
            {
                startingForm.StartingImage = STARTINGPIC_PATH;
            }
            else
            {
                startingForm.StartingImg = Properties.Resources.main;
            }
            // The splash stays open during the rest of loading and is closed and disposed at the
            // very end of this method.
            startingForm.Show();
            PlayLogPath = SysConfigData.PLAYLOG_FOLDER;

            //辅助窗口
            _menuToolStripClicker = new Nova.Control.Assist.MenuToolStripClicker();
            // Tool windows are created once here and later only shown or hidden; the location
            // handlers persist their positions to the config.
            _notifyCtrlFrm = new Form_NotificationControl(_screenFormList);
            _notifyCtrlFrm.LocationChanged += notifyCtrlFrm_LocationChanged;
            _emergencyInsertCtrlFrm = new Form_EmergencyInsertPlayControl();
            _emergencyInsertCtrlFrm.LocationChanged += emergencyInsertCtrlFrm_LocationChanged;
            _remoteScrManageFrm = new SelmeTro.UI.Form_RemoteScreenManage();
            _remoteScrManageFrm.LocationChanged += OnRemoteScrManageFrm_LocationChanged;

            //显示屏与播放方案选项卡(首次启动时一个默认显示屏)
            if (SysConfig.sysData.ScreenList.Count == 0)
            {
                ScreenInfo defaultScreen = new ScreenInfo();
                defaultScreen.Name = GetDefaultScreenName(SysConfig.sysData.Lang) + "1";
                SysConfig.sysData.ScreenList.Add(defaultScreen);
            }
            // Screens are built before the monitor window and the language menu, which both use
            // the screen list and tabs.
            SetScreenCount(SysConfig.sysData.ScreenList.Count);
            InitScreen();
            //播控监视器(监视各显示屏的播放画面)
            _monitorDisplay = new Form_MonitorDisplay(SysConfig.sysData.MonitorInfo ?? new DisplayMonitorInfo());
            _monitorDisplay.AddAllMonitorDisplay(SysConfig.sysData.ScreenList);
            //语言菜单与语言资源(需在显示屏与选项卡建立之后)
            InitLanguageMenu(toolStripMenuItem_Language, SysConfig.sysData.Lang);
            // Language resources are loaded here only if no form font has been set yet.
            if (_formFont == null)
            {
                LoadLangResource();
            }

            //进程通讯、网络接收、日志平台
            _innerMessageForm = new Nova.ProcessInteraction.InnerMessageReceiveForm();
            _innerMessageForm.ReceivedMessage += InnerMessageForm_ReceivedMessage;
            _tcpReceiver = new SelmeTro.Net.TCPIPReceiver();
            _tcpReceiver.StartPlayEvent += OnTcpReceiver_StartPlayEvent;
            _tcpReceiver.PausePlayEvent += OnTcpReceiver_PausePlayEvent;
            _tcpReceiver.StopPlayEvent += OnTcpReceiver_StopPlayEvent;
            _tcpReceiver.StartPlayProgarmEvent += OnTcpReceiver_StartPlayProgarmEvent;
            _tcpReceiver.SetTimeEvent += OnTcpReceiver_SetTimeEvent;
            _tcpReceiver.DoScreenShotEvent += OnTcpReceiver_DoScreenShotEvent;
            _tcpReceiver.DoScreenInfoEvent += OnTcpReceiver_DoScreenInfoEvent;
            _tcpReceiver.EmerInsertEvent += OnTcpReceiver_EmerInsertEvent;
            _tcpReceiver.SendNotifyEvent += OnTcpReceiver_SendNotifyEvent;
            // The network status icon is shown when either TCP or FTP receiving is enabled, but
            // only TCP is started here; an InitReceive result of 0 shows the OK icon, any other
            // value the alert icon.
            toolStripStatusLabel_NetStatus.Visible = SysConfig.sysData.IsEnableTCPReceive | SysConfig.sysData.IsEnableFTPReceive;
            if (SysConfig.sysData.IsEnableTCPReceive)
            {
                toolStripStatusLabel_NetStatus.Image = _tcpReceiver.InitReceive(SysConfig.sysData.TCPListenIP, SysConfig.sysData.TCPListenPort, "", SysConfig.sysData.Password) == 0
                    ? Properties.Resources.NetOK : Properties.Resources.NetAlert;
            }
            _logPlatCommunicator = new Nova.PlayLog.LogPlatCommunicator();

            //温湿度、播放器监视、软件狗、发送卡检测
            _humitureReader = new Nova.LCT.TemAndHumReader();
            // Temperature and humidity reading starts only when a sensor is configured.
            if (SysConfig.sysData.HumitureSensor != null)
            {
                _humitureReader.Sensor = SysConfig.sysData.HumitureSensor;
                _humitureReader.BeginRead();
            }
            _playerMonitor = new Nova.Players.MediaItemPlayerMonitor();
            _playerMonitor.NoResponseEvent += OnPlayerMonitor_NoResponseEvent;
            _monitorBySoftDog = new Nova.Assistant.MonitoredSoftware(SysConfigData.SOFTWAREDOG);
            _monitorBySoftDog.DogNoExist += OnCurSoftware_DogNoExist;
            // Sender detection runs only when _bDetectSender is set, polling every DETECT_PERIOD.
            if (_bDetectSender)
            {
                _detectSender = new Nova.Sender.DetectNovaSender();
                _detectSender.SenderDetectEvent += OnDetectSender;
                _detectSender.StartDetect(DETECT_PERIOD);
            }

            //键盘钩子与解锁
            _hook.KeyDown += Hook_KeyDown;
            _hook.KeyUp += Hook_KeyUp;
            _hook.KeyPress += Hook_KeyPress;
            _hook.MouseDown += Hook_MouseDown;
            _keyPasswordWindow.UnLockEvent += OnUnLockEvent;

            //本机MAC地址与驱动器
            _curMacAddrList = new List<string>();
            foreach (System.Net.NetworkInformation.NetworkInterface ni in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = ni.GetPhysicalAddress().ToString();
                // Interfaces without a physical address give an empty string and are skipped;
                // duplicate addresses are kept once.
                if (mac != "" && !_curMacAddrList.Contains(mac))
                {
                    _curMacAddrList.Add(mac);
                }
            }
            // A snapshot of the logical drives is kept, apparently for later comparison when
            // drives change.
            _lastLogicalDevices = Environment.GetLogicalDrives();

            //工具、插件、皮肤与最近方案菜单
            DeSerializeToolList(SysConfigData.TOOL_LISTFILE, ref _toolList);
            AddToolToMenu();
            DeSerializePlugToolList(SysConfigData.PLUGTOOL_DESPFILE, ref _plugToolList);
            InitPlugMenuItem();
            DeSerializeSkinList(SysConfigData.SKIN_PATH + "\\Skin.xml", out _skinFileInfList);
            InitSkinMenuItem();
            RefreshRecentProgramMenu();
            SetupSystemMenu();

            //定时器
            timer_DeleteOverdueLog.Enabled = true;
            timer_GCCollect.Enabled = true;
            timer_AdjustTime.Enabled = SysConfig.sysData.IsCycleAdjustTime;

            //与服务器握手
            _virtualSenderHandshaker.MainForm = this;
            // If the first connection attempt fails, the reconnect timer takes over and retries
            // until it succeeds or the retry limit is reached.
            if (!_virtualSenderHandshaker.ConnectServer(2))
            {
                timer_ReconnectServer.Enabled = true;
            }

            //自动播放或重启后恢复
            if (SysConfig.sysData.IsLoadUIInfo || SysConfig.sysData.IsAutoPlay)
            {
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    PlayFileInfo fileInf = SysConfig.sysData.PlayProgramInfoOfScreen[i];
                    // After a restart the program's own file is reopened when it was saved and unchanged, else its snapshot.
                    string playFile = SysConfig.sysData.IsLoadUIInfo && fileInf.IsHasFile ? (fileInf.IsOnDisk && !fileInf.IsChanged ? fileInf.FilePathName : fileInf.FileBackUpPath)
                        : (i < SysConfig.sysData.AutoPlaylistForScreen.Count ? SysConfig.sysData.AutoPlaylistForScreen[i] : "");
                    // Playback starts only if the file exists and loads; in restore mode the
                    // screen must also have been playing, while in pure auto-play mode every
                    // loaded file is started.
                    if (File.Exists(playFile) && _dspScreenInfList[i].PlayProgramEditUC.LoadPlayProgram(playFile)
                        && (!SysConfig.sysData.IsLoadUIInfo || fileInf.IsPlaying))
                    {
                        StartPlay(i);
                    }
                }
                // Playing screens are kept on top for the first 30 seconds.
                timer_WindowFront.Enabled = true;
            }
            if (SysConfig.sysData.IsComputerLock)
            {
                EnterLock();
            }
            if (_bStartAndOpenFile)
            {
                // A file path given at start-up is opened through the recent-files handler by
                // wrapping it in a temporary menu item whose text is the path.
                RecentPlayProgramMenuItem_Click(new ToolStripMenuItem(_startOpenFilePath), EventArgs.Empty);
            }
            SetCurrentUIFileInfo();
            // Marks loading as finished; it is set only after every step above, just before the
            // splash closes.
            _formLoadOver = true;
            startingForm.Close();
            startingForm.Dispose();
        }

        /// <summary>
        /// 窗口显示后激活并置于前端
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Activating and bringing the window forward once it is first shown moves it ahead of
            // the splash and other windows.
            this.Activate();
            this.BringToFront();
        }
        #endregion

        private void button1_Click(object sender, EventArgs e)
        {
        }
    }
}
