/*
 * Keeps each display window in line with its saved screen settings and drives play, pause, stop
 * and preview for every screen. It also asks the user to save changed play programs, locks and
 * unlocks input, checks and sets start-up auto-run through a helper process, writes daily play-log
 * files per screen, and builds the tool and plug-in menus from XML files. One screen index is
 * shared by _dspScreenInfList, the play-program tab pages and SysConfig.sysData.ScreenList, so the
 * three must keep the same order and count. Most state changes end with SysConfig.SaveInfo so the
 * saved configuration follows the user interface.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

using DevComponents.DotNetBar;

using Nova.Assistant;
using Nova.Diagnostics;
using Nova.Dispatch;
using Nova.Drawing;
using Nova.FilePlayers;
using Nova.FontUpdate;
using Nova.Hook;
using Nova.LCT;
using Nova.MediaItem;
using Nova.Message.Common;
using Nova.Players;
using Nova.PlayLog;
using Nova.ProcessInteraction;
using Nova.Resource.Language;
using Nova.Runtime;
using Nova.Sender;
using SelmeTro.Codec;
using SelmeTro.Player;
using SelmeTro.UI;
using Nova.system;
using Nova.Windows.Forms;
using Nova.Xml;
using Nova.Xml.Files;

using Nova.Net;
using SelmeTro;


namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {        
        #region 显示屏参数

        private void UpdateScreenInfo(int screenIndex)
        {
            // _bInitScreenInfo stays true for the whole update and is only cleared on the last
            // line, so other code can tell that window changes made in between come from the saved
            // settings.
            _bInitScreenInfo = true;
            DisplayForm displayForm = _dspScreenInfList[screenIndex].DisplayScreen;
            Screen primaryScreen = Screen.PrimaryScreen;
            ScreenInfo curScreenInfo = SysConfig.sysData.ScreenList[screenIndex];
            // Sizes below the minimum are raised both on the local copy and on the list entry in
            // the configuration, so the saved value is corrected too; a width of 1 becomes
            // DisplayForm.MIN_SCREEN_WIDTH in both places.
            if (curScreenInfo.Width < DisplayForm.MIN_SCREEN_WIDTH)
            {
                curScreenInfo.Width = DisplayForm.MIN_SCREEN_WIDTH;
                SysConfig.sysData.ScreenList[screenIndex].Width = DisplayForm.MIN_SCREEN_WIDTH;
            }
            if (curScreenInfo.Height < DisplayForm.MIN_SCREEN_HEIGHT)
            {
                curScreenInfo.Height = DisplayForm.MIN_SCREEN_HEIGHT;
                SysConfig.sysData.ScreenList[screenIndex].Height = DisplayForm.MIN_SCREEN_HEIGHT;
            }
            Trace.WriteLine(_debugTag + "-UpdateScreenInfo:" + curScreenInfo.X);

            //for backup player,x add the screen.primary width            
            displayForm.Left = (SysConfig.sysData.IsBackupPlay) ? primaryScreen.Bounds.Width + curScreenInfo.X : curScreenInfo.X;

            displayForm.Top = curScreenInfo.Y;
            displayForm.Width = curScreenInfo.Width;
            displayForm.Height = curScreenInfo.Height;
            displayForm.IsCyclePreview = SysConfig.sysData.IsMediaCyclePreview;
            displayForm.IsKeepLastFrameAfterStop = SysConfig.sysData.IsKeepLastShowAfterPreview;
            displayForm.WndBorderType = SysConfig.sysData.ScreenList[screenIndex].BorderType;
            // A null or empty name is replaced by the localized default name plus the 1-based
            // screen number, so screen index 0 gets the suffix "1".
            if (curScreenInfo.Name == "" || curScreenInfo.Name == null)
            {
                curScreenInfo.Name = GetLangInfoText("DispScreenDefaultName", "显示屏") + (screenIndex + 1).ToString();
            }
            displayForm.Text = curScreenInfo.Name;
            // The same name is pushed to the tab page and to the emergency control, so all three
            // views show identical text for this screen.
            _playProgramTab.TabPages[screenIndex].Text = displayForm.Text;
            _emergencyInsertCtrlFrm.AllEmergencyControlUC.UpdateScreenName(screenIndex, displayForm.Text);
            // A visible window is hidden when the setting says invisible. A hidden window is shown
            // when the setting says visible, and its bounds are then written again with the same
            // backup-play offset.
            if (displayForm.Visible)
            {
                if (!curScreenInfo.IsVisible)
                {
                    displayForm.Hide();
                }
            }
            else
            {
                if (!curScreenInfo.IsVisible)
                {
                    displayForm.Hide();
                }
                else
                {
                    displayForm.Show();
                    displayForm.Left = (SysConfig.sysData.IsBackupPlay) ? primaryScreen.Bounds.Width + curScreenInfo.X : curScreenInfo.X;
                    displayForm.Top = curScreenInfo.Y;
                    displayForm.Width = curScreenInfo.Width;
                    displayForm.Height = curScreenInfo.Height;
                }
            }
            // A locked screen can't be moved with the mouse. Resizing also needs _bFileCanEdit, so
            // without edit rights the size is fixed even when unlocked.
            displayForm.TopmostType = curScreenInfo.TopmostType;
            displayForm.IsMouseCanChangeLoation = !curScreenInfo.IsLocked;
            if (_bFileCanEdit)
            {
                displayForm.IsMouseCanChangeSize = !curScreenInfo.IsLocked;
            }
            else
            {
                displayForm.IsMouseCanChangeSize = false;
            }

            _bInitScreenInfo = false;
        }

        #endregion

        #region 文件操作

        /// <summary>
        /// Returns false only when the user picks Cancel in the save prompt. It returns true for an
        /// unchanged program, a new empty program, a No answer, a dismissed file dialog and a
        /// failed save, so the caller may go on in all those cases.
        /// </summary>
        private bool SavePlaylistAndContinue(int screenIndex)
        {
            UC_PlayProgram toolEditUC = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            if (toolEditUC.IsPlayProgramChanged)
            {
                // A program that was never saved and has no content is dropped without asking.
                if (!toolEditUC.IsPlayProgramOnDisk)
                {
                    if (toolEditUC.IsPlayProgramEmtpy())
                    {
                        return true;
                    }
                }
                string text1 = string.Empty;
                // The prompt names the existing file for a program already on disk, and asks about
                // saving a new program otherwise; both begin with the screen name.
                if (toolEditUC.IsPlayProgramOnDisk)
                {
                    text1 = SysConfig.sysData.ScreenList[screenIndex].Name 
                        + "--" + GetLangInfoText("PlayProgram", "播放方案:")+
                        toolEditUC.PlayProgramName + "," +
                        GetLangInfoText("IsSaveChange", "内容被更改，是否保存?");
                }
                else
                {
                    text1 = SysConfig.sysData.ScreenList[screenIndex].Name + "--" + GetLangInfoText("IsSaveNewPlayProgram", "是否保存当前新建播放方案:?");
                }
                DialogResult resultMessageBox = CustomMessageBox.ShowTopMostCustomMessageBox(this,
                    text1, "?", MessageBoxButtons.YesNoCancel, MessageBoxIconType.Question);
                if (resultMessageBox == DialogResult.Cancel)
                {
                    return false;
                }
                else if (resultMessageBox == DialogResult.Yes)
                {
                    // A program already on disk is saved back under its own name; a failure only
                    // shows a message and the method still returns true.
                    if (toolEditUC.IsPlayProgramOnDisk)
                    {
                        bool bSave = toolEditUC.SavePlayProgram(toolEditUC.PlayProgramName, _bMd5CodeInPlayProgram);
                        if (bSave == false)
                        {
                            CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SaveFailed", "保存失败!"));
                        }
                    }
                    else
                    {
                        string fileName = "";
                        // A new program gets its path either from the name dialog bound to
                        // _specificDir or from the standard save dialog. Closing either dialog
                        // without OK returns true and nothing is saved.
                        if (_bFileInSpecDir)
                        {
                            using (Form_SetFileName setFileNameForm = new Form_SetFileName())
                            {
                                setFileNameForm.SpecificDir = _specificDir;
                                setFileNameForm.FileExtension = PLAYFILE_EXTENSION;
                                if (setFileNameForm.ShowDialog() != DialogResult.OK)
                                {
                                    return true;
                                }
                                fileName = setFileNameForm.FileFullName;
                            }
                        }
                        else
                        {
                            // The form is made topmost only while the save dialog is open and is
                            // reset on both the cancel path and the OK path.
                            this.TopMost = true;
                            saveFileDialog_Save.FileName = "";
                            // The filter is the localized title followed by "|*" and
                            // PLAYFILE_EXTENSION, so only play-program files are offered.
                            saveFileDialog_Save.Filter = GetLangInfoText("PlayProgramTitle", "播放方案(.plym)") + "|*" +
                                                         PLAYFILE_EXTENSION + ";";
                            if (saveFileDialog_Save.ShowDialog() != DialogResult.OK)
                            {
                                this.TopMost = false;
                                return true;
                            }
                            this.TopMost = false;
                            fileName = saveFileDialog_Save.FileName;
                        }
                        bool bSave = toolEditUC.SavePlayProgram(fileName, _bMd5CodeInPlayProgram);
                        if (bSave == false) //保存失败
                        {
                            CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SaveFailed", "保存失败!"));
                        }
                    }
                }
                return true;
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region 播放状态

        private void InitPlayControl(DispatcherStatusType type)
        {
            // Start enables only pause and stop, Pause enables play and stop, and Stop enables
            // only play. Button and menu item are always set together; any other state value
            // leaves the controls as they were.
            switch (type)
            {
                case DispatcherStatusType.Start:
                    toolStripButton_Play.Enabled = false;
                    toolStripMenuItem_Play.Enabled = false;

                    toolStripButton_Pause.Enabled = true;
                    toolStripMenuItem_Pause.Enabled = true;
                    toolStripMenuItem_Stop.Enabled = true;
                    toolStripButton_Stop.Enabled = true;
                    break;
                case DispatcherStatusType.Pause:
                    toolStripButton_Play.Enabled = true;
                    toolStripMenuItem_Play.Enabled = true;

                    toolStripButton_Pause.Enabled = false;
                    toolStripMenuItem_Pause.Enabled = false;
                    toolStripMenuItem_Stop.Enabled = true;
                    toolStripButton_Stop.Enabled = true;
                    break;
                case DispatcherStatusType.Stop:
                    toolStripButton_Play.Enabled = true;
                    toolStripMenuItem_Play.Enabled = true;
                    toolStripButton_Pause.Enabled = false;
                    toolStripMenuItem_Pause.Enabled = false;
                    toolStripMenuItem_Stop.Enabled = false;
                    toolStripButton_Stop.Enabled = false;
                    break;
            }
        }
        /// <summary>
        /// 是否有播放任务
        /// </summary>
        /// <returns>
        /// </returns>
        private bool IsHasPlayProgramInPlay()
        {
            // Walks tab pages by count and uses each tab index as a screen index, so the tab count
            // must not exceed _dspScreenInfList.Count.
            for (int iTabPageCount = 0; iTabPageCount < _playProgramTab.TabCount; iTabPageCount++)
            {
                if (IsProgramFileInPlay(iTabPageCount))
                    return true;
            }
            return false;
        }
        private bool IsHasPlayProgramInPreview()
        {
            for (int iTabPageCount = 0; iTabPageCount < _playProgramTab.TabCount; iTabPageCount++)
            {
                if (IsPlayProgramInPreview(iTabPageCount))
                    return true;
            }
            return false;
        }
        private bool IsHasEmergencyInsertPlay()
        {
            for (int iTabPageCount = 0; iTabPageCount < _playProgramTab.TabCount; iTabPageCount++)
            {
                if (IsEmergencyInsertInPlay(iTabPageCount))
                    return true;
            }
            return false;
        }

        private bool IsProgramFileInPlay(int screenIndex)
        {
            UC_PlayProgram uiPlayProgram = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            return uiPlayProgram.IsPlaying;
        }

        private bool IsEmergencyInsertInPlay(int screenIndex)
        {
            // Any emergency state other than Stop counts as an emergency insert still running on
            // that screen.
            if (_dspScreenInfList[screenIndex].EmergencyPlayer.PlayState != EmergencyPlayState.Stop)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是否正在该屏预览
        /// </summary>
        /// <param name="screenIndex">
        /// </param>
        /// <returns>
        /// </returns>
        private bool IsPlayProgramInPreview(int screenIndex)
        {
            UC_PlayProgram uiPlayProgram = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            return uiPlayProgram.IsPreviewing;
        }

        /// <summary>
        /// 退出播放前，停止预览或播放
        /// </summary>
        /// <param name="screenIndex">
        /// </param>
        /// <returns>
        /// </returns>
        private bool IsLeavePlayingAndContinue(int screenIndex)
        {
            DisplayScreenInfo displayInfo = _dspScreenInfList[screenIndex];
            UC_PlayProgram uiPlayProgram = displayInfo.PlayProgramEditUC;
            // Preview is handled first: answering No returns false at once, and Yes stops the
            // preview before play is checked. A No at the later play prompt therefore still leaves
            // the preview stopped.
            if (uiPlayProgram.IsPreviewing)
            {
                //预览状态时
                if (CustomMessageBox.ShowTopMostCustomMessageBox(
                    this,
                    GetLangInfoText("SureToStopPreview", "确定要停止预览吗?"),
                    "",
                    MessageBoxButtons.YesNo,
                    MessageBoxIconType.Question) == DialogResult.No)
                {
                    return false;
                }
                uiPlayProgram.StopPreview();
            }
            // Both Start and Pause count as playing, so a paused program also needs confirmation
            // before it is stopped.
            if (displayInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.Pause || displayInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.Start)
            {
                //播放状态时
                if (CustomMessageBox.ShowTopMostCustomMessageBox(
                    this,
                    GetLangInfoText("SureToStopPlay", "确定要停止播放吗?"),
                    "",
                    MessageBoxButtons.YesNo,
                    MessageBoxIconType.Question) == DialogResult.No)
                {
                    return false;
                }

                //退出播放
                toolStripMenuItem_Stop_Click(null, null);
            }
            return true;
        }

        /// <summary>
        /// 锁定屏窗口（禁止移动，变尺寸等）
        /// </summary>
        /// <param name="mode">
        /// </param>
        /// <param name="bLock">
        /// </param>
        private void EnterScreenMode(ScreenModeType mode, bool bLock)
        {
            for (int screenCount = 0; screenCount < _dspScreenInfList.Count; screenCount++)
            {
                // The lock flag is cleared before the mode switch and then set to bLock, so every
                // screen ends in the given mode with the given lock state.
                _dspScreenInfList[screenCount].DisplayScreen.IsLockScreenMode = false;
                _dspScreenInfList[screenCount].DisplayScreen.EnterScreenMode(mode);
                _dspScreenInfList[screenCount].DisplayScreen.IsLockScreenMode = bLock;
            }
        }

        #endregion

        #region 用户配置
        private void SetCurrentUIFileInfo()
        {
            // SelectedIndex is -1 when no tab is selected, and then the status label and title are
            // left unchanged.
            int screenIndex = _playProgramTab.SelectedIndex;
            if (screenIndex >= 0)
            {
                if (_dspScreenInfList[screenIndex].PlayProgramEditUC.IsPlayProgramOnDisk)
                {
                    // The status label holds the full path while the title shows only the file
                    // name; a path of C:\p\show.plym puts "show.plym" in the title.
                    toolStripStatusLabel_CurFileName.Text = _dspScreenInfList[screenIndex].PlayProgramEditUC.PlayProgramName;
                    Text = FormTitle + " - " + GetLangInfoText("LocalPlayProgram", "本地播放方案") + ":" +
                           Path.GetFileName(toolStripStatusLabel_CurFileName.Text);
                }
                else
                {
                    toolStripStatusLabel_CurFileName.Text = GetLangInfoText("NewPlayProgram", "新建播放方案");
                    Text = FormTitle + " - " + toolStripStatusLabel_CurFileName.Text;
                }
            }
        }

        private List<string> GetScreenNameList()
        {
            List<string> tempList = new List<string>();
            // Names come out in ScreenList order, one per screen, with null names copied as they
            // are.
            for (int screenCount = 0; screenCount < SysConfig.sysData.ScreenList.Count; screenCount++)
            {
                tempList.Add(SysConfig.sysData.ScreenList[screenCount].Name);
            }
            return tempList;
        }

        private void RestartCurrentPlay()
        {
            for (int screenIndex = 0; screenIndex < _dspScreenInfList.Count; screenIndex++)
            {
                // Only screens in Start or Pause are restarted; stopped screens keep their state.
                // Stop, apply the sync setting, then Start makes the new sync setting take effect,
                // and a screen that was paused is paused again so its visible state is unchanged.
                DispatcherStatusType playType = _dspScreenInfList[screenIndex].PlayProgramDispatcher.DispatchType;
                if (playType == DispatcherStatusType.Start || playType == DispatcherStatusType.Pause)
                {
                    _dspScreenInfList[screenIndex].PlayProgramDispatcher.Stop();
                    _dspScreenInfList[screenIndex].PlayProgramDispatcher.EnabletSyncPlayMedia(
                        SysConfig.sysData.IsSyncPlayMedia);
                    _dspScreenInfList[screenIndex].PlayProgramDispatcher.Start();
                    if (playType == DispatcherStatusType.Pause)
                    {
                        _dspScreenInfList[screenIndex].PlayProgramDispatcher.Pause();
                    }
                }
            }
        }

        /// <summary>
        /// 更新播放器播放属性
        /// </summary>
        private void UpdatePlayerProperty()
        {
            // The same three settings are copied to the list player, the insert player and the
            // emergency player of every screen, and to the preview. The sync flag goes to the
            // dispatcher without a restart, unlike RestartCurrentPlay.
            for (int screenCount = 0; screenCount < _dspScreenInfList.Count; screenCount++)
            {
                _dspScreenInfList[screenCount].PlayerForList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                _dspScreenInfList[screenCount].PlayerForList.IsDrawEffectVerticalSync =
                    SysConfig.sysData.IsEffectVSyncDraw;
                _dspScreenInfList[screenCount].PlayerForList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
                _dspScreenInfList[screenCount].PlayerForInsertList.IsVideoPreventStuck =
                    SysConfig.sysData.IsPreventVideoStuck;
                _dspScreenInfList[screenCount].PlayerForInsertList.IsDrawEffectVerticalSync =
                    SysConfig.sysData.IsEffectVSyncDraw;
                _dspScreenInfList[screenCount].PlayerForInsertList.IsDShowRenderInNormalMode =
                    SysConfig.sysData.IsNormalRender;
                _dspScreenInfList[screenCount].EmergencyPlayer.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                _dspScreenInfList[screenCount].EmergencyPlayer.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                _dspScreenInfList[screenCount].EmergencyPlayer.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;

                //更新预览窗口的播放属性
                _dspScreenInfList[screenCount].DisplayScreen.SetPreviewProperty(SysConfig.sysData.IsEffectVSyncDraw, SysConfig.sysData.IsPreventVideoStuck, SysConfig.sysData.IsNormalRender);
                _dspScreenInfList[screenCount].PlayProgramDispatcher.EnabletSyncPlayMedia(SysConfig.sysData.IsSyncPlayMedia);
            }
        }

        /// <summary>
        /// 窗体启动时位置不可显示判断
        /// </summary>
        /// <param name="wndRegion">
        /// </param>
        /// <returns>
        /// </returns>
        private bool IsFormLocationvalid(Rectangle wndRegion)
        {
            Rectangle rectWorkingArea = SystemInformation.WorkingArea;
            // The valid range is the working-area size shrunk by 10 pixels on each side and placed
            // at (10,10); a 1920 by 1040 working area gives (10,10,1900,1020). Any overlap with
            // that range counts as a valid location.
            Rectangle rectValidRange = new Rectangle(10, 10, rectWorkingArea.Width - 20, rectWorkingArea.Height - 20);
            if (rectValidRange.IntersectsWith(wndRegion))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="screenIndex">
        /// </param>
        /// <returns>
        /// </returns>
        private DispatchResultType StartPlay(int screenIndex)
        {
            //没有播放窗口或者没有播放文件时不能播放，通过返回值判断
            if (_dspScreenInfList[screenIndex].PlayProgramEditUC.IsPlayProgramHasMedia()==false)
            {
                return DispatchResultType.NoMediaFile;
            }
            DispatchResultType startResult = _dspScreenInfList[screenIndex].PlayProgramEditUC.StartPlay();
            if (startResult != DispatchResultType.Success)
            {
                return startResult;
            }
            // Only after a successful start is the log written, IsLoadUIInfo set, this screen's UI
            // file info saved as playing, and the configuration stored, in that order.
            SaveApplicationLog("------------------------StartPlay-----------------------------");
            SysConfig.sysData.IsLoadUIInfo = true;
            SavePlayProgramUIFileInfo(screenIndex, true);
            SysConfig.SaveInfo();
            return DispatchResultType.Success;
        }
        /// <summary>
        /// 暂停播放
        /// </summary>
        /// <param name="screenIndex">
        /// </param>
        /// <returns>
        /// </returns>
        private bool PausePlay(int screenIndex)
        {
            // Returns false for an index outside _dspScreenInfList or a screen that isn't playing;
            // only then is nothing paused.
            if (_dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                UC_PlayProgram uiPlayProgram = _dspScreenInfList[screenIndex].PlayProgramEditUC;
                if (uiPlayProgram.IsPlaying)
                {
                    uiPlayProgram.PausePlay();
                    UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, false);
                    return true;
                }
            }
            return false;
               
        }
       /// <summary>
       /// 恢复播放
       /// </summary>
       /// <param name="screenIndex">
       /// </param>
        private void ResumePlay(int screenIndex)
        {
            if (_dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                UC_PlayProgram uiPlayProgram = _dspScreenInfList[screenIndex].PlayProgramEditUC;
                // Acts only while the editor reports IsPlaying; it then calls StartPlay on the
                // editor and marks this screen as playing in the saved UI info.
                if (uiPlayProgram.IsPlaying)
                {
                    uiPlayProgram.StartPlay();
                    UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, true);
                }
            } 
        }

       /// <summary>
       /// 停止播放
       /// </summary>
       /// <param name="screenIndex">
       /// </param>
       /// <returns>
       /// </returns>
        private bool StopPlay(int screenIndex)
        {
            // Any valid index returns true, even when nothing was playing; the stop side effects
            // below run only for a screen that was playing.
            if (_dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                UC_PlayProgram uiPlayProgram = _dspScreenInfList[screenIndex].PlayProgramEditUC;
                if (uiPlayProgram.IsPlaying)
                {
                    uiPlayProgram.StopPlay();
                    //停止后，该屏播放方案文件不存在
                    SetFileExistingStatusOfPlayProgramUI(screenIndex, false);
                    UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, false);
                    // IsLoadUIInfo is recomputed over all screens after this one stopped, so it
                    // stays true only while another screen still plays.
                    SysConfig.sysData.IsLoadUIInfo = IsHasPlayProgramInPlay();
                    SysConfig.SaveInfo();
                    // Clears this screen's MD5-check permission in _playProgramCanMd5Check.
                    _playProgramCanMd5Check[screenIndex] = false;
                    SaveApplicationLog("------------------------Stopped-----------------------------");
                }
                return true;
            }
            return false;
        }
     
       /// <summary>
       /// 锁定电脑
       /// </summary>
        private void EnterLock()
        {
            //lock  task manager
            try
            {
                // The task manager file in the system folder is opened for reading with
                // FileShare.None and the stream is kept in _TaskMgrStream until LeaveLock closes
                // it. An open failure is only traced, the field is set to null and locking goes
                // on.
                _TaskMgrStream = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\" + TASKMGR_NAME, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception exe)
            {
                _TaskMgrStream = null;
                Trace.WriteLine(_errorTag + "EnterLock:"+exe.Message);
            }
            // Keyboard and mouse hooks start whether or not the file could be opened, and the lock
            // state is saved so it is part of the stored configuration.
            _hook.KeyboardHookStart();
            _hook.MouseHookStart();
            ToolStripMenuItem_Lock.BackColor = Color.Red;
            ToolStripMenuItem_Lock.Text = GetLangInfoText("Locked", "已锁定");
            SysConfig.sysData.IsComputerLock = true;
            SysConfig.SaveInfo();

        }

      /// <summary>
      /// 解锁电脑
      /// </summary>
        private void LeaveLock()
        {
            // Undoes EnterLock: resets the menu item, closes the held stream if there is one,
            // stops the hooks in reverse order of starting, and saves the unlocked state.
            ToolStripMenuItem_Lock.BackColor = Color.Transparent;
            ToolStripMenuItem_Lock.Text = GetLangInfoText("Lock", "锁定");
            if (_TaskMgrStream != null)
            {
                _TaskMgrStream.Close();
            }
            _hook.MouseHookStop();
            _hook.KeyboardHookStop();
            SysConfig.sysData.IsComputerLock = false;
            SysConfig.SaveInfo();
        }

        /// <summary>
        /// 判断是否自动运行
        /// </summary>
        /// <returns>
        /// </returns>
        private bool IsAutoRun()
        {
            try
            {
                string tempAppFilePath = System.Windows.Forms.Application.ExecutablePath;

                string tempAppName = Path.GetFileNameWithoutExtension(tempAppFilePath);

                // Arguments are the app name and the quoted executable path; for C:\App\x.exe they
                // become: x "C:\App\x.exe".
                string paramArgs = tempAppName + " " + "\"" + tempAppFilePath + "\"";

                Process tempProcess = new Process();

                ProcessStartInfo tempStartInfo = new ProcessStartInfo();

                tempStartInfo.Arguments = paramArgs;
                tempStartInfo.FileName = SysConfigData.CHECKAUTORUN_EXE;
                tempStartInfo.UseShellExecute = true;
                tempStartInfo.CreateNoWindow = true;
                tempStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                int retValue = -1;
                // Waits up to 10000 ms for the helper process. Only an exit value of 1 means
                // auto-run is set; any other value, or any exception, gives false.
                RaisePrivilege.RunProcessAndWait(10000, SysConfigData.CHECKAUTORUN_EXE, tempStartInfo, out retValue);
                if (retValue == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 用户设置启动自动运行
        /// </summary>
        /// <param name="bAutoRun">
        /// </param>
        private void AutoRunWhenStart(bool bAutoRun)
        {
            bool bAutoRunState = IsAutoRun();
            // The registry is written only when the current auto-run state differs from the wanted
            // one, so calling this with the current state costs just the check.
            if (bAutoRunState != bAutoRun)
            {
                //write registry
                string tempAppFilePath = System.Windows.Forms.Application.ExecutablePath;
                RaisePrivilege.ApplicateRegister(tempAppFilePath, bAutoRun);
                // On Windows 8 a note dialog is shown after auto-run is switched on; switching it
                // off shows nothing.
                if (bAutoRun && OperateSystemType == OprationSystemType.Win8)
                {
                    using (Form_RemoveWin8MotroNote noteFrm = new Form_RemoveWin8MotroNote(SysConfig.sysData.Lang))
                    {
                        UpdateFontInLangEnvir(noteFrm);
                        noteFrm.ShowDialog();
                    }
                }
            }
        }
        #endregion

        #region 播放日志

            /// <summary>
        /// 存储单个播放项信息
        /// </summary>
        /// <param name="screenIndex">
        /// </param>
        /// <param name="bGlobalPage">
        /// </param>
        /// <param name="e">
        /// </param>
        private void SaveItemToPlayLogFile(int screenIndex, 
            bool bGlobalPage,MediaInWindowOfPagePlayEventArgs e)
        {
            // Calls from other threads are queued to the UI thread with BeginInvoke and return at
            // once, so log writing always happens on the UI thread and after the caller has moved
            // on.
            if (this.InvokeRequired)
            {
                SaveItemToPlayLogFileDelegate tempDelegate = SaveItemToPlayLogFile;
                this.BeginInvoke(tempDelegate, screenIndex, bGlobalPage, e);
                return;
            }

            // Events without arguments, without play arguments or without a play item are ignored.
            if (e == null ||
                e.MediaPlayEventArgs == null ||
                e.MediaPlayEventArgs.plyItem == null)
            {
                return;
            }
            // Stopped, stopped for login error, stopped for duration arrived and prepare events
            // are not logged.
            if (e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.Stopped ||
                e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.StopedForLoginERROR ||
                e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.StopedForPlayDurationArrived ||
                e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.Prepare)
            {
                return;
            }
            // One folder per screen, named with the 1-based index, and one file per day named
            // year-month-day without zero padding; screen index 0 on day 5 of month 3 writes
            // Screen1\<year>-3-5.plylog.
            string dirPath = PlayLogPath + "\\" + "Screen" + (screenIndex + 1).ToString();
            string fileDateName = e.MediaPlayEventArgs.PlayTime.Year.ToString() + "-" + e.MediaPlayEventArgs.PlayTime.Month.ToString() + "-" + e.MediaPlayEventArgs.PlayTime.Day.ToString();
            string fileName = dirPath + @"\" + fileDateName + ".plylog";


            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            bool bIsOpenFile;
            PagePlaylistLogFile playLogFile = new PagePlaylistLogFile(fileName, XmlFile.XmlFileFlag.FileNotExist_OP_New, out bIsOpenFile);
            // If the day's file can't be opened, names with a suffix -0 to -9 are tried in turn;
            // after ten failed tries a trace line is written and the item is dropped.
            if (!bIsOpenFile)
            {
                /*文件占用*/
                int maxTry = 10;
                int reTry = 0;
                while (reTry < maxTry)
                {
                    fileName = dirPath + @"\" + fileDateName + @"-" + reTry.ToString() + ".plylog";
                    playLogFile = new PagePlaylistLogFile(fileName, XmlFile.XmlFileFlag.FileNotExist_OP_New, out bIsOpenFile);
                    /*找到合适的名字了*/
                    if (bIsOpenFile)
                    {
                        break;
                    }
                    reTry++;
                    if (reTry >= maxTry)
                    {
                        Trace.WriteLine(_errorTag + "无法写入日志!");
                        return;
                    }
                }
            }
            if (bIsOpenFile)
            {
                MediaItemBase item = e.MediaPlayEventArgs.plyItem as MediaItemBase;
                PlaylogItemInfo logFileItem = new PlaylogItemInfo();
                // Each record holds page type, media name and duration, page and window ids and
                // names, window region, and start and stop times taken from the event.
                logFileItem.CurPageType = (bGlobalPage) ? PageType.GlobalPage : PageType.NormalPage;
                logFileItem.MediaDuration = item.PlayDuration.TimeSpan;
                logFileItem.MediaName = item.Name;
                logFileItem.PageID = e.PageIndex;
                logFileItem.PageName = e.PageName;
                logFileItem.StartTime = e.MediaPlayEventArgs.PlayTime;
                logFileItem.StopTime = e.MediaPlayEventArgs.ProcessTime;
                logFileItem.WindowID = e.WindowIndex;
                logFileItem.WindowName = e.WindowName;
                logFileItem.WindowRect = e.WindowRegion;
                // Maps the event's process state to a log result; any state not listed here is
                // logged as Unknown.
                switch (e.MediaPlayEventArgs.plyProcess)
                {
                    case SingleMissionProcess.NormalEnd:
                        logFileItem.PlayResType = PlayResultType.NormalEnd;
                        break;
                    case SingleMissionProcess.PlayError:
                        logFileItem.PlayResType = PlayResultType.PlayerERROR;
                        break;
                    case SingleMissionProcess.PlayDurationLapse:
                        logFileItem.PlayResType = PlayResultType.MoreThanPlayDuration;
                        break;
                    case SingleMissionProcess.StopedForPlayDurationArrived:
                        logFileItem.PlayResType = PlayResultType.StopForPlayDurationArrived;
                        break;
                    case SingleMissionProcess.PlayResourceLost:
                        logFileItem.PlayResType = PlayResultType.ResourceLost;
                        break;
                    case SingleMissionProcess.StopForNewCommand:
                        logFileItem.PlayResType = PlayResultType.StopForNewCommand;
                        break;
                    case SingleMissionProcess.Stopped:
                    case SingleMissionProcess.Prepare:
                    default:
                        logFileItem.PlayResType = PlayResultType.Unknown;
                        break;
                }
                // The file is opened, given one item and closed for every event, so no handle
                // stays open between items.
                playLogFile.AddPlaylogItem(logFileItem);
                playLogFile.CloseXmlFile();
            }
        }

        /// <summary>
        /// 保存播放错误到日志文件
        /// </summary>
        private void SaveErrorToErrorLogFile()
        {
        }
        /// <summary>
        /// 保存计划播放日志到文件
        /// </summary>
        private void SavePlaylistSchedualLogFile()
        {
        }
        #endregion

        #region 工具菜单操作

        /// <summary>
        /// 将界面上的工具信息序列化写入文件
        /// </summary>
        /// <param name="toolList">
        /// </param>
        /// <param name="filePathName">
        /// </param>
        private void SerializeToolList(List<ToolInfo> toolList, string filePathName)
        {
            /* 以工具列表的类型为基础创建一个序列化器 */
            Type type = toolList.GetType();
            // The list is serialized to a string and loaded into an XmlDocument that keeps
            // whitespace before saving, so the file holds the serializer's layout.
            XmlSerializer xs = new XmlSerializer(type);
            /* 创建一个流对象，并返回一个串行化的字符串 */
            TextWriter write = new StringWriter();
            xs.Serialize(write, toolList);
            write.Flush();
            string xmlToolList = write.ToString();
            write.Close();
            write.Dispose();
            write = null;
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(xmlToolList);
            string toolDirPath = Path.GetDirectoryName(filePathName);
            // The target folder is created first when needed; an existing file is overwritten by
            // Save.
            if (!Directory.Exists(toolDirPath))
            {
                Directory.CreateDirectory(toolDirPath);  
            }
            doc.Save(filePathName);
        }
        /// <summary>
        /// 从文件反序列化读入工具信息
        /// </summary>
        /// <param name="toolFileName">
        /// </param>
        /// <param name="toolList">
        /// </param>
        private void DeSerializeToolList(string toolFileName,ref List<ToolInfo> toolList)
        {
            try
            {
                // A missing file returns early and leaves the list as passed in.
                if (!File.Exists(toolFileName))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                // XmlResolver is set to null, so external resources named in the file are not
                // resolved while loading.
                doc.XmlResolver = null;
                doc.Load(toolFileName);
                string strToolPlayList = doc.InnerXml;
                //定义一个与反序列化信息一致的对象
                Type type = toolList.GetType();
                XmlSerializer xs = new XmlSerializer(type);
                /* 创建读入的数据流 */
                TextReader read = new StringReader(strToolPlayList);
                // The list is replaced only after deserialization succeeds. Any exception is
                // logged and leaves the caller's list unchanged.
                toolList = (List<ToolInfo>)xs.Deserialize(read);
                read.Close();
                read.Dispose();
                read = null;
            }
            catch (Exception exe)
            {
                SaveApplicationLog("反序列化工具xml文件失败!" + exe.Message);
            }
        }

        /// <summary>
        /// 将指定工具列表相关信息，添加到菜单
        /// </summary>
        private void AddToolToMenu()
        {
            // The Tools drop-down holds five fixed items, then the tool entries, then two trailing
            // items, so the old tool count is the total minus seven; nine items means two old
            // tools.
            int menuOfToolNum = this.toolStripMenuItem_Tools.DropDownItems.Count - 2 - 5;//减分隔线，减工具设置。
            for (int i = 0; i < menuOfToolNum; i++)
            {
                // Each old entry is unhooked and removed at index 5, so the removals move later
                // items up into that slot.
                this.toolStripMenuItem_Tools.DropDownItems[5].Click -= new EventHandler(ToolMenuItem_Click);
                this.toolStripMenuItem_Tools.DropDownItems.RemoveAt(5);
            }
            for (int i = 0; i < _toolList.Count; i++)
            {
                ToolStripMenuItem toolItem = new ToolStripMenuItem(_toolList[i].ToolDespName);
                toolItem.Click += new EventHandler(ToolMenuItem_Click);
                // New entries are inserted from index 5 in _toolList order, which keeps them ahead
                // of the two trailing items.
                this.toolStripMenuItem_Tools.DropDownItems.Insert(5 + i, toolItem);
            }
            // The tool separator shows only when at least one tool exists.
            if (_toolList.Count > 0)
            {
                this.toolStripSeparator_Tool.Visible = true;
            }
            else
            {
                this.toolStripSeparator_Tool.Visible = false;
            }
        }
        /// <summary>
        /// 工具菜单点击事件，同时启动对应的工具
        /// </summary>
        /// <param name="sender">
        /// </param>
        /// <param name="e">
        /// </param>
        private void ToolMenuItem_Click(object sender, EventArgs e)
        {
            // The clicked item's text is matched against ToolDespName, and the first match wins
            // when names repeat. With no match the path stays empty, File.Exists is false and
            // nothing starts.
            string tempText = ((ToolStripMenuItem)sender).Text;
            string exePath = "";
            for (int i = 0; i < _toolList.Count; i++)
            {
                if (_toolList[i].ToolDespName == tempText)
                {
                    exePath = _toolList[i].ToolExePath;
                    break;
                }
            }
            if (File.Exists(exePath))
            {
                try
                {
                    // A failed start shows the localized failure text followed by the exception
                    // message; no exception leaves this handler.
                    Process.Start(exePath);
                }
                catch (Exception exe)
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(
                        this,
                        GetLangInfoText("StartToolFailed", "启动工具失败!") + exe.Message,
                        "",
                        MessageBoxButtons.OK,
                        MessageBoxIconType.Information);
                }
            }

        }

        /// <summary>
        /// 更新终端语言环境
        /// 修改某些软件的界面乱码问题
        /// </summary>
        /// <param name="proc">
        /// 进程
        /// </param>
        /// <param name="font">
        /// 修改字体,字号，设置为与语言环境相同
        /// </param>
       private void UpdateProcessWindowFont(Process proc, Font font)
        {
            try
            {
                // Blocks the calling thread for 2000 ms before sending the font to the process
                // main window; every exception, including one from a process without a window, is
                // swallowed.
                Thread.Sleep(2000);
                WindowFontUpdate winFontUpdate = new WindowFontUpdate();
                winFontUpdate.SendFontMessage(proc.MainWindowHandle.ToInt32(), font);
            }
            catch
            { 
            }
        }
        #endregion

        #region 插件菜单操作
        /// <summary>
        /// 从文件反序列化读入插件信息
        /// </summary>
        private void DeSerializePlugToolList(string toolFileName, ref List<PlugToolInfo> toolList)
        {
            try
            {
                // Same pattern as DeSerializeToolList: a missing file or any failure leaves the
                // list unchanged, and failures are only logged.
                if (!File.Exists(toolFileName))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(toolFileName);
                string strToolPlayList = doc.InnerXml;
                //定义一个与反序列化信息一致的对象
                Type type = toolList.GetType();
                XmlSerializer xs = new XmlSerializer(type);
                /* 创建读入的数据流 */
                TextReader read = new StringReader(strToolPlayList);
                toolList = (List<PlugToolInfo>)xs.Deserialize(read);
                read.Close();
                read.Dispose();
                read = null;
            }
            catch (Exception exe)
            {
                SaveApplicationLog("反序列化插件xml文件失败!" + exe.Message);
            }
        }
        private void InitPlugMenuItem()
        {
            // Items are appended without clearing the drop-down first. The displayed text is
            // looked up in _plugToolLangTable by lower-case name, falling back to the name itself.
            for (int i = 0; i < _plugToolList.Count; i++)
            {
                string itemName = _plugToolList[i].PlugToolName;
                if (_plugToolLangTable != null && _plugToolLangTable.Contains(itemName.ToLower()))
                {
                    itemName = (string)(_plugToolLangTable[itemName.ToLower()]);
                }
                ToolStripMenuItem toolItem = new ToolStripMenuItem(itemName);
                //新建一个菜单名
                toolItem.Name = _plugToolList[i].PlugToolName;                
                toolItem.Click += new EventHandler(PlugToolMenuItem_Click);
                this.toolStripMenuItem_PlugTool.DropDownItems.Add(toolItem);
            }
        }
        private void UpdatePlugMenuItemLanguage()
        {
            // Looks up each item by its lower-cased Name; items without a translation keep their
            // current text.
            foreach (ToolStripMenuItem toolItem in toolStripMenuItem_PlugTool.DropDownItems)
            {
                if (_plugToolLangTable != null && _plugToolLangTable.Contains(toolItem.Name.ToLower()))
                {
                    toolItem.Text = (string)(_plugToolLangTable[toolItem.Name.ToLower()]);
                }
            }
        }
        #endregion

    }

}
