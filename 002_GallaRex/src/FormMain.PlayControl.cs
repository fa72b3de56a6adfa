/*
 * Keeps the main form's play controls in step with each screen's playback, and starts, pauses,
 * resumes and stops play programs for the screens held in _dspScreenInfList. The query loops index
 * that list by tab position up to _playProgramTab.TabCount, so the two must stay the same length.
 * Query helpers read a screen's editor, dispatcher, sign player and emergency player to decide
 * whether it is busy, and IsLeavePlayingAndContinue asks the user before routing a stop through
 * the Stop menu handler. Other methods keep the main window off the display forms, let the user
 * place it with one click through a global mouse hook and a swapped system cursor, lock the
 * desktop with hooks and an exclusive file handle, and toggle autorun through a helper executable.
 * Flags such as IsLoadUIInfo and IsComputerLock are written to SysConfig.sysData and saved with
 * SysConfig.SaveInfo right after they change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GallaRex.Properties;
using DevComponents.DotNetBar;
using Nova.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using Nova.Runtime.InteropServices;
using Nova.Assistant;
using SelmeTro.Common;
using Nova.LCT.GigabitSystem.Common;
using Nova.Dispatch;
using Nova.Player.ProgramVisualPlayer;
using Nova.Control;
using SelmeTro.UI;
using SelmeTro.Player;
using Nova.Network;
using Nova.system;
using Nova.Player;
using Nova.Players;
using ADVNetErrHandle;
using Nova.Resource.Language;
using Nova.Server.Interface.Common;
using Nova.Server.Interface.AppForServer;
using Nova.Assistant.LCT;
using Nova.Sign.UI;
using Nova.FilePlayers;

namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        /// <summary>
        /// Maps a dispatcher state onto the Play, Pause and Stop controls, always giving a toolbar
        /// button and its menu item the same value; a value not listed in the switch leaves every
        /// control as it was.
        /// </summary>
        private void InitPlayControl(DispatcherStatusType type)
        {
            switch (type)
            {
                // Undispatch counts as active playback, so only Play is disabled.
                case DispatcherStatusType.Undispatch:
                    toolStripButton_Play.Enabled = false;
                    toolStripMenuItem_Play.Enabled = false;
                    toolStripButton_Pause.Enabled = true;
                    toolStripMenuItem_Pause.Enabled = true;
                    toolStripMenuItem_Stop.Enabled = true;
                    toolStripButton_Stop.Enabled = true;
                    break;
                // When paused, Play serves as resume and Stop stays available.
                case DispatcherStatusType.ToPause:
                    toolStripButton_Play.Enabled = true;
                    toolStripMenuItem_Play.Enabled = true;
                    toolStripButton_Pause.Enabled = false;
                    toolStripMenuItem_Pause.Enabled = false;
                    toolStripMenuItem_Stop.Enabled = true;
                    toolStripButton_Stop.Enabled = true;
                    break;
                // When stopped, Play is the only action left enabled.
                case DispatcherStatusType.ToStop:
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
        /// Same idea for the sign player, with Preview and Refresh added. Playing and Previewing
        /// give identical states, Stopped and Finished give identical states, and Paused differs
        /// from those two only in keeping Stop enabled. Refresh is enabled only while the player is
        /// running or previewing, and Preview only while it is not.
        /// </summary>
        private void InitSignPlayControl(PlayerState type)
        {
            switch (type)
            {
                case PlayerState.Playing:
                    toolStripButton_Play.Enabled = false;
                    toolStripMenuItem_Play.Enabled = false;
                    toolStripButton_Pause.Enabled = true;
                    toolStripMenuItem_Pause.Enabled = true;
                    toolStripMenuItem_Stop.Enabled = true;
                    toolStripButton_Stop.Enabled = true;
                    toolStripButton_Preview.Enabled = false;
                    toolStripMenuItem_Preview.Enabled = false;
                    toolStripButton_Refresh.Enabled = true;
                    toolStripMenuItem_Refresh.Enabled = true;
                    break;
                case PlayerState.Previewing:
                    toolStripButton_Play.Enabled = false;
                    toolStripMenuItem_Play.Enabled = false;
                    toolStripButton_Pause.Enabled = true;
                    toolStripMenuItem_Pause.Enabled = true;
                    toolStripMenuItem_Stop.Enabled = true;
                    toolStripButton_Stop.Enabled = true;
                    toolStripButton_Preview.Enabled = false;
                    toolStripMenuItem_Preview.Enabled = false;
                    toolStripButton_Refresh.Enabled = true;
                    toolStripMenuItem_Refresh.Enabled = true;
                    break;
                case PlayerState.Paused:
                    toolStripButton_Play.Enabled = true;
                    toolStripMenuItem_Play.Enabled = true;
                    toolStripButton_Pause.Enabled = false;
                    toolStripMenuItem_Pause.Enabled = false;
                    toolStripMenuItem_Stop.Enabled = true;
                    toolStripButton_Stop.Enabled = true;
                    toolStripButton_Preview.Enabled = true;
                    toolStripMenuItem_Preview.Enabled = true;
                    toolStripButton_Refresh.Enabled = false;
                    toolStripMenuItem_Refresh.Enabled = false;
                    break;
                case PlayerState.Stopped:
                    toolStripButton_Play.Enabled = true;
                    toolStripMenuItem_Play.Enabled = true;
                    toolStripButton_Pause.Enabled = false;
                    toolStripMenuItem_Pause.Enabled = false;
                    toolStripMenuItem_Stop.Enabled = false;
                    toolStripButton_Stop.Enabled = false;
                    toolStripButton_Preview.Enabled = true;
                    toolStripMenuItem_Preview.Enabled = true;
                    toolStripButton_Refresh.Enabled = false;
                    toolStripMenuItem_Refresh.Enabled = false;
                    break;
                case PlayerState.Finished:
                    toolStripButton_Play.Enabled = true;
                    toolStripMenuItem_Play.Enabled = true;
                    toolStripButton_Pause.Enabled = false;
                    toolStripMenuItem_Pause.Enabled = false;
                    toolStripMenuItem_Stop.Enabled = false;
                    toolStripButton_Stop.Enabled = false;
                    toolStripButton_Preview.Enabled = true;
                    toolStripMenuItem_Preview.Enabled = true;
                    toolStripButton_Refresh.Enabled = false;
                    toolStripMenuItem_Refresh.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// 设置刷新按钮状态
        /// </summary>
        /// <param name="tabIndex"></param>
        private void SetRefreshButtonState(int tabIndex)
        {
            // Only LED editor screens are handled here; for sign editor screens Refresh keeps
            // whatever InitSignPlayControl set.
            if (_dspScreenInfList[tabIndex].PlayEditorType == PlayProgramEidtorType.LedProgramEdit)
            {
                if (tabIndex >= _dspScreenInfList.Count)
                {
                    return;
                }
                // With no editor control on the screen, Refresh is left unchanged.
                if (_dspScreenInfList[tabIndex].PlayProgramEditUC == null)
                {
                    return;
                }
                // Refresh is offered only when the play program exists on disk; an unsaved program
                // disables it.
                if (_dspScreenInfList[tabIndex].PlayProgramEditUC.IsPlayProgramOnDisk)
                {
                    toolStripButton_Refresh.Enabled = true;
                    toolStripMenuItem_Refresh.Enabled = true;
                }
                else
                {
                    toolStripButton_Refresh.Enabled = false;
                    toolStripMenuItem_Refresh.Enabled = false;
                }
            }
        }

        /// <summary>
        /// 是否有播放方案在播放
        /// </summary>
        /// <returns>true or false</returns>
        private bool IsHasPlayProgramInPlay()
        {
            // Returns true at the first tab whose editor reports IsPlaying, and false when there
            // are no tabs.
            for (int dspIndex = 0; dspIndex < _playProgramTab.TabCount; dspIndex++)
            {
                if (IsProgramFileInPlay(dspIndex))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 是否有播放方案在预览
        /// </summary>
        /// <returns>true or false</returns>
        private bool IsHasPlayProgramInPreview()
        {
            // Same scan as IsHasPlayProgramInPlay, but checks the editor's preview state.
            for (int dspIndex = 0; dspIndex < _playProgramTab.TabCount; dspIndex++)
            {
                if (IsPlayProgramInPreview(dspIndex))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 是否播放紧急插播文件
        /// </summary>
        /// <returns>true or false</returns>
        private bool IsHasEmergencyInsertPlay()
        {
            // Scans every tab for emergency playback; tabs past the end of _dspScreenInfList count
            // as not playing because IsEmergencyInsertInPlay checks the count.
            for (int dspIndex = 0; dspIndex < _playProgramTab.TabCount; dspIndex++)
            {
                if (IsEmergencyInsertInPlay(dspIndex))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 是否有播放方案文件在下发
        /// </summary>
        /// <param name="screenIndex">屏幕索引</param>
        /// <returns>true or false</returns>
        private bool IsProgramFileInPlay(int screenIndex)
        {
            // The index must be in range and the screen must have an editor control, since
            // IsPlaying is read directly.
            if (_dspScreenInfList[screenIndex].PlayProgramEditUC.IsPlaying)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 屏幕是否正在播放(播放方案或紧急插播)
        /// </summary>
        /// <param name="screenIndex">屏幕索引</param>
        /// <returns>true or false</returns>
        private bool IsScreenPlay(int screenIndex)
        {
            // The range test comes first so the && short-circuit keeps both helpers from reading
            // outside the list; a screen counts as playing if either the program or an emergency
            // insert is active.
            return screenIndex >= 0 && screenIndex < _dspScreenInfList.Count
                && (IsProgramFileInPlay(screenIndex) || IsEmergencyInsertInPlay(screenIndex));
        }

        /// <summary>
        /// 获取指定屏当前播放的媒体名称(各窗口以分号分隔)
        /// </summary>
        /// <param name="screenIndex">屏幕索引</param>
        /// <param name="mediaName">媒体名称，无播放时为空</param>
        private void GetCurrentPlayMedia(int screenIndex, out string mediaName)
        {
            // The out value starts empty, so an out-of-range index or a screen with no named media
            // yields "". The range is checked against _screenPlyInfList, a different list from
            // _dspScreenInfList.
            mediaName = "";
            if (screenIndex < 0 || screenIndex >= _screenPlyInfList.Count)
            {
                return;
            }
            ScreenPlayInfo plyInf = _screenPlyInfList[screenIndex];
            // Basic page first, then global page, with null standing in for a page the screen
            // doesn't have, so basic-page names always come first in the result.
            PagePlayInfo[] pages = new PagePlayInfo[] { plyInf.IsHasBasicPage ? plyInf.BasicPage : null, plyInf.IsHasGlobalPage ? plyInf.GlobalPage : null };
            foreach (PagePlayInfo page in pages)
            {
                if (page == null)
                {
                    continue;
                }
                foreach (WindowPlayInfo wndPlyInf in page.PlayWindowList)
                {
                    if (!string.IsNullOrEmpty(wndPlyInf.CurrentMediaName))
                    {
                        // Empty names are skipped and the separator is added only after the first
                        // name: windows named "a.mp4", "" and "b.jpg" give "a.mp4;b.jpg".
                        mediaName += (mediaName == "" ? "" : ";") + wndPlyInf.CurrentMediaName;
                    }
                }
            }
        }

        /// <summary>
        /// 是否有紧急插播文件在播放
        /// </summary>
        /// <param name="screenIndex">屏幕索引</param>
        /// <returns>true or false</returns>
        private bool IsEmergencyInsertInPlay(int screenIndex)
        {
            // Any emergency state other than Stopped counts as playing, not just one state. An
            // index at or past the count returns false, but a negative index is not guarded.
            if (_dspScreenInfList.Count > screenIndex
                && _dspScreenInfList[screenIndex].EmergencyPlayer.PlayState != EmergencyPlayState.Stopped)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 播放方案是否正在预览
        /// </summary>
        /// <param name="screenIndex">屏幕索引</param>
        /// <returns>true or false</returns>
        private bool IsPlayProgramInPreview(int screenIndex)
        {
            // Expects a valid index and a non-null editor control.
            IPlayProgramEditor editor = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            return editor.IsPreviewing;
        }

        /// <summary>
        /// 是否可以离开播放方案文件可以刷新/退出
        /// </summary>
        /// <param name="screenIndex">指定要离开的播放方案</param>
        /// <param name="bRefresh">是否刷新</param>
        /// <param name="bStopWithOutAsk">是否需要询问用户 true:不询问用户，强制停止播放</param>
        /// <returns></returns>
        private bool IsLeavePlayingAndContinue(int screenIndex, bool bRefresh, bool bStopWithOutAsk)
        {
            // Returns false as soon as the user answers No; otherwise it stops the preview first
            // and then the playback, and returns true. With bStopWithOutAsk true no dialog is
            // shown and both are stopped outright.
            DisplayScreenInfo screenInfo = _dspScreenInfList[screenIndex];
            IPlayProgramEditor editor = screenInfo.PlayProgramEditUC;
            string sMsg = "";
            // Preview is handled the same way for both editor types, before the type-specific
            // playback checks.
            if (editor.IsPreviewing == true)
            {
                string previewMsg = "";
                if (bRefresh)
                {
                    previewMsg = GetLangInfoText("SureToStopPreviewWhenRefresh", "刷新播放方案后会重新启动预览，确定要刷新吗?");
                }
                else
                {
                    previewMsg = GetLangInfoText("SureToStopPreview", "确定要停止预览吗?");
                }
                // Because of the && short-circuit, the dialog appears only when asking is allowed.
                if (bStopWithOutAsk == false && CustomMessageBox.ShowTopMostCustomMessageBox(this, previewMsg, "", MessageBoxButtons.YesNo, MessageBoxIconType.Warning) == DialogResult.No)
                {
                    return false;
                }
                // The preview stays stopped even if the user later answers No to the playback
                // prompt below.
                editor.StopPreview();
            }
            if (screenInfo.PlayEditorType == PlayProgramEidtorType.LedProgramEdit)
            {
                // Undispatch and ToPause both count as playback that needs confirming; ToStop
                // needs none.
                if (screenInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.Undispatch
             || screenInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.ToPause)
                {
                    sMsg = SureToStopPlay(bRefresh);
                    if (bStopWithOutAsk == false && CustomMessageBox.ShowTopMostCustomMessageBox(this, sMsg, "", MessageBoxButtons.YesNo, MessageBoxIconType.Warning) == DialogResult.No)
                    {
                        return false;
                    }
                    // The stop runs through the Stop menu handler with null arguments, so it
                    // follows the same path as the user's own Stop command.
                    toolStripMenuItem_Stop_Click(null, null);
                }
            }
            else if (screenInfo.PlayEditorType == PlayProgramEidtorType.SignProgramEdit)
            {
                // Sign editor screens are expected to hold a UC_PlayList; the as-cast gives null
                // for any other editor type.
                UC_PlayList ctrl = editor as UC_PlayList;
                SignPlaylistPlayer player = ctrl.SignPlayListPlayer;

                // Stopped and Finished need no prompt; Playing, Paused and Previewing do.
                if (player.StateOfPlayer == PlayerState.Playing || player.StateOfPlayer == PlayerState.Paused
                    || player.StateOfPlayer == PlayerState.Previewing)
                {
                    sMsg = SureToStopPlay(bRefresh);
                    if (bStopWithOutAsk == false && CustomMessageBox.ShowTopMostCustomMessageBox(this, sMsg, "", MessageBoxButtons.YesNo, MessageBoxIconType.Warning) == DialogResult.No)
                    {
                        return false;
                    }
                    toolStripMenuItem_Stop_Click(null, null);
                }
            }
            // Also reached when nothing was playing or previewing, so an idle screen can always be
            // left.
            return true;
        }

        /// <summary>
        /// Picks the refresh wording or the plain stop wording; each text is looked up by key, with
        /// the built-in text passed alongside.
        /// </summary>
        private static string SureToStopPlay(bool bRefresh)
        {
            string sMsg = "";
            if (bRefresh)
            {
                sMsg = GetLangInfoText("SureToStopPlayWhenRefresh", "刷新播放方案后会重新启动播放，确定要刷新吗?");
            }
            else
            {
                sMsg = GetLangInfoText("SureToStopPlay", "确定要停止播放吗?");
            }

            return sMsg;
        }

        /// <summary>
        /// 进入屏幕模式
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="bLock"></param>
        private void EnterScreenMode(ScreenModeType mode, bool bLock)
        {
            // Applies the mode to every display screen.
            for (int screenIndex = 0; screenIndex < _dspScreenInfList.Count; screenIndex++)
            {
                // The lock flag is cleared before the mode change and set to bLock afterwards, so
                // every screen ends up in the new mode with the requested lock, whatever its
                // earlier lock state.
                _dspScreenInfList[screenIndex].DisplayScreen.IsLockScreenMode = false;
                _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(mode);
                _dspScreenInfList[screenIndex].DisplayScreen.IsLockScreenMode = bLock;
            }
        }

        /// <summary>
        /// 设置当前界面显示文件信息
        /// </summary>
        private void SetCurrentUIFileInfo()
        {
            // SelectedIndex is -1 when no tab is selected, and then neither the title nor the
            // status label changes.
            int screenIndex = this._playProgramTab.SelectedIndex;
            if (screenIndex >= 0)
            {
                SetRefreshButtonState(screenIndex);
                if (_dspScreenInfList[screenIndex].PlayProgramEditUC.IsPlayProgramOnDisk)
                {
                    // The status label shows the full program name, but the title shows only its
                    // file part: a program named "dir\\lobby.prog" puts "lobby.prog" in the title.
                    this.toolStripStatusLabel_CurFileName.Text = _dspScreenInfList[screenIndex].PlayProgramEditUC.PlayProgramName;
                    this.Text = FormTitle + " - " + GetLangInfoText("LocalPlayProgram", "本地播放方案") + ":" + Path.GetFileName(this.toolStripStatusLabel_CurFileName.Text);
                }
                else
                {
                    // Programs not yet saved to disk show the new-program text in both places.
                    this.toolStripStatusLabel_CurFileName.Text = GetLangInfoText("NewPlayProgram", "新建播放方案");
                    this.Text = FormTitle + " - " + this.toolStripStatusLabel_CurFileName.Text;
                }
            }
        }

        /// <summary>
        /// 获取屏幕名列表
        /// </summary>
        /// <returns>屏幕名列表</returns>
        private List<string> GetScreenNameList()
        {
            // Screen names come from the saved configuration in list order; with no screens the
            // list is empty.
            List<string> screenNameList = new List<string>();
            for (int screenIndex = 0; screenIndex < SysConfig.sysData.ScreenList.Count; screenIndex++)
            {
                screenNameList.Add(SysConfig.sysData.ScreenList[screenIndex].Name);
            }
            return screenNameList;
        }

        /// <summary>
        /// 重新开始当前播放
        /// </summary>
        private void RestartCurrentPlay()
        {
            // Restarts every dispatcher that is running or paused; stopped dispatchers and screens
            // without one are skipped.
            int screenIndex = 0;
            while (screenIndex < _dspScreenInfList.Count)
            {
                if (_dspScreenInfList[screenIndex].PlayProgramDispatcher != null)
                {
                    // The state is read before Stop, because Stop changes it and the saved value
                    // decides whether to pause again.
                    DispatcherStatusType dispType = _dspScreenInfList[screenIndex].PlayProgramDispatcher.DispatchType;
                    if (dispType == DispatcherStatusType.ToPause || dispType == DispatcherStatusType.Undispatch)
                    {
                        _dspScreenInfList[screenIndex].PlayProgramDispatcher.Stop();
                        // The sync-play setting is applied between Stop and Start, so the new run
                        // uses the current configuration.
                        _dspScreenInfList[screenIndex].PlayProgramDispatcher.EnabletSyncPlayMedia(SysConfig.sysData.IsSyncPlayMedia);
                        _dspScreenInfList[screenIndex].PlayProgramDispatcher.Start();
                        if (dispType == DispatcherStatusType.ToPause)
                        {
                            // A dispatcher that was paused is paused again right after starting,
                            // so a restart keeps its paused state.
                            _dspScreenInfList[screenIndex].PlayProgramDispatcher.Pause();
                        }
                    }
                }
                screenIndex++;
            }
        }

        /// <summary>
        /// 更新播放器属性
        /// </summary>
        private void UpdatePlayerProperty()
        {
            // 设置播放器属性
            for (int screenIndex = 0; screenIndex < _dspScreenInfList.Count; screenIndex++)
            {
                // The same three configuration values go to the list player, the insert player,
                // the emergency player and the preview; any that is null is skipped.
                if (_dspScreenInfList[screenIndex].PlayerForList != null)
                {
                    _dspScreenInfList[screenIndex].PlayerForList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    _dspScreenInfList[screenIndex].PlayerForList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    _dspScreenInfList[screenIndex].PlayerForList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
                }

                if (_dspScreenInfList[screenIndex].PlayerForInsertList != null)
                {
                    _dspScreenInfList[screenIndex].PlayerForInsertList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    _dspScreenInfList[screenIndex].PlayerForInsertList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    _dspScreenInfList[screenIndex].PlayerForInsertList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
                }

                if (_dspScreenInfList[screenIndex].EmergencyPlayer != null)
                {
                    _dspScreenInfList[screenIndex].EmergencyPlayer.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    _dspScreenInfList[screenIndex].EmergencyPlayer.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    _dspScreenInfList[screenIndex].EmergencyPlayer.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
                }

                if (_dspScreenInfList[screenIndex].DisplayScreen != null)
                {
                    _dspScreenInfList[screenIndex].DisplayScreen.SetPreviewProperty(SysConfig.sysData.IsEffectVSyncDraw, SysConfig.sysData.IsPreventVideoStuck, SysConfig.sysData.IsNormalRender);
                }

                // 播放下发的层的开关仅立即生效，不重启播放方案
                if (_dspScreenInfList[screenIndex].PlayProgramDispatcher != null)
                {
                    // RestartCurrentPlay applies this same setting again whenever it restarts a
                    // dispatcher.
                    _dspScreenInfList[screenIndex].PlayProgramDispatcher.EnabletSyncPlayMedia(SysConfig.sysData.IsSyncPlayMedia);
                }
            }
        }

        /// <summary>
        /// 判断一个窗体坐标的合法性。
        /// </summary>
        /// <returns></returns>
        private bool IsFormLocationvalid(Rectangle wndRegion)
        {
            //获得主屏幕工作区域。
            Rectangle screenRegion = SystemInformation.WorkingArea;
            // Insets the work area by 10 pixels on each side, though anchored at (10,10) rather
            // than at the work area's own origin: a 1920x1040 work area gives (10,10,1900,1020). A
            // window counts as valid if it overlaps this at all, and merely touching an edge does
            // not count.
            Rectangle screenFinalRegion = new Rectangle(10, 10, screenRegion.Width - 20, screenRegion.Height - 20);
            if (screenFinalRegion.IntersectsWith(wndRegion))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 处理主窗体与显示窗体不要重合的问题
        /// </summary>
        private void DoSingleAvoidCover(Form dspForm)
        {
            // _avoidCoverLock lets only one placement search run at a time.
            lock (_avoidCoverLock)
            {
                // Candidates are bounded by the primary screen's full bounds, not its work area as
                // in IsFormLocationvalid.
                Size screenWorkAriaSize = Screen.PrimaryScreen.Bounds.Size;//主屏幕大小
                List<Rectangle> dspForms = new List<Rectangle>();
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    Rectangle tempRect = new Rectangle((_dspScreenInfList[i].DisplayScreen).Location, (_dspScreenInfList[i].DisplayScreen).Size);
                    // The display form passed in goes first, so it drives the first overlap test
                    // and is the first anchor tried; the list needs at least one display screen.
                    if (_dspScreenInfList[i].DisplayScreen == dspForm)
                    {
                        dspForms.Insert(0, tempRect);
                    }
                    else
                    {
                        dspForms.Add(tempRect);
                    }
                }
                bool moveFlag = false;//是否可以移动
                bool bHorInterval = false;//顺序换位左右移动时是否需要按窗体间隔移动
                bool keepSearching = true;//是否未找到合适的位置
                Point shiftPoint = Point.Empty;//显示窗体移动到的新位置
                Rectangle curWndRect = dspForms[0];
                Rectangle newRct = new Rectangle();
                newRct.Location = curWndRect.Location;
                newRct.Size = curWndRect.Size;
                Rectangle formRect = new Rectangle();
                formRect.Location = this.Location;
                formRect.Size = this.Size;
                int heightInterval = 30;//窗体间隔高度
                int widthInterval = 20;//窗体间隔宽度
                // Tolerance used twice below: the overlap must be wider than the main form's width
                // minus 20 to force a move, and it sets the second-pass offset.
                int width = formRect.Size.Width - widthInterval;
                Rectangle rect = Rectangle.Intersect(formRect, newRct);
                // If the main form doesn't overlap the given display form with positive area,
                // nothing moves.
                if (rect == Rectangle.Empty || rect.Width == 0 || rect.Height == 0)
                {
                    return;
                }
                // A move happens only if the overlap is wider than the tolerance or IsCover finds
                // the display forms together covering almost all of the main form's width. For an
                // 800-pixel main form the tolerance is 780, so an overlap of 790 forces a move.
                if (!(rect.Width > width || IsCover(dspForms, formRect)))
                {
                    return;
                }
                // At most two passes: the first tries positions that clear the anchor, and the
                // second tries positions that overlap it on purpose.
                while (keepSearching)
                {
                    #region 寻找空白区域
                    // Each display rect is tried in turn as an anchor, with candidates in the
                    // order right, below, left, above.
                    for (int index = 0; index < dspForms.Count; index++)
                    {
                        newRct = dspForms[index];
                        bool isInPerScreen = false;
                        Rectangle tempRect = formRect;
                        // Right candidate: same top as the anchor. In the first pass its left edge
                        // sits on the anchor's right edge; in the second it overlaps the anchor by
                        // the tolerance, so only 20 pixels stick out past the anchor's right edge.
                        tempRect.Y = newRct.Top;
                        if (!bHorInterval)
                        {
                            tempRect.X = newRct.Right;
                        }
                        else
                        {
                            tempRect.X = newRct.Right - width;//第二优先选择
                        }
                        // The right and bottom edges must stay inside the primary screen; left and
                        // top are not checked for this candidate.
                        if (tempRect.Right <= screenWorkAriaSize.Width && tempRect.Bottom <= screenWorkAriaSize.Height)
                        {
                            // A candidate passes only if it overlaps no display rect except its
                            // own anchor. With a single display screen, skipping the anchor alone
                            // makes any candidate that fits the screen acceptable.
                            for (int j = 0; j < dspForms.Count; j++)
                            {
                                if (index == j)
                                {
                                    isInPerScreen = true;
                                }
                                else if (!IsTwoRectCover(dspForms[j], tempRect))
                                {
                                    isInPerScreen = true;
                                }
                                else
                                {
                                    isInPerScreen = false;
                                    break;
                                }
                            }
                        }

                        // Below candidate: left-aligned with the anchor and starting at its
                        // bottom, the same in both passes.
                        if (!isInPerScreen)
                        {
                            tempRect = formRect;
                            tempRect.X = newRct.Left;
                            tempRect.Y = newRct.Bottom;
                            if (tempRect.Bottom <= screenWorkAriaSize.Height && tempRect.Right <= screenWorkAriaSize.Width)
                            {
                                for (int j = 0; j < dspForms.Count; j++)
                                {
                                    if (index == j)
                                    {
                                        isInPerScreen = true;
                                    }
                                    else if (!IsTwoRectCover(dspForms[j], tempRect))
                                    {
                                        isInPerScreen = true;
                                    }
                                    else
                                    {
                                        isInPerScreen = false;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!isInPerScreen)
                        {
                            tempRect = formRect;
                            tempRect.Y = newRct.Top;
                            if (!bHorInterval)
                            {
                                // Left candidate: the first pass puts the form fully left of the
                                // anchor. The second pass puts its left edge 20 pixels left of the
                                // anchor, so the form lies mostly over the anchor.
                                tempRect.X = newRct.Left - formRect.Width;
                            }
                            else
                            {
                                tempRect.X = newRct.Left - widthInterval;                          
                            }
                            
                            // Only the left edge and the bottom are bounded here.
                            if (tempRect.Left >= 0 && tempRect.Bottom <= screenWorkAriaSize.Height)
                            {
                                for (int j = 0; j < dspForms.Count; j++)
                                {
                                    if (index == j)
                                    {
                                        isInPerScreen = true;
                                    }
                                    else if (!IsTwoRectCover(dspForms[j], tempRect))
                                    {
                                        isInPerScreen = true;
                                    }
                                    else
                                    {
                                        isInPerScreen = false;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!isInPerScreen)
                        {
                            tempRect = formRect;
                            tempRect.X = newRct.Left;
                            // Above candidate: 30 pixels above the anchor's top in both passes, so
                            // the form overlaps the anchor except for a 30-pixel strip.
                            tempRect.Y = newRct.Top - heightInterval;
                            if (tempRect.Top >= 0 && tempRect.Right <= screenWorkAriaSize.Width)
                            {
                                for (int j = 0; j < dspForms.Count; j++)
                                {
                                    if (index == j)
                                    {
                                        isInPerScreen = true;
                                    }
                                    else if (!IsTwoRectCover(dspForms[j], tempRect))
                                    {
                                        isInPerScreen = true;
                                    }
                                    else
                                    {
                                        isInPerScreen = false;
                                        break;
                                    }
                                }
                            }
                        }
                        // The first accepted candidate wins, so earlier anchors and earlier
                        // directions take precedence.
                        if (isInPerScreen)
                        {
                            shiftPoint = tempRect.Location;
                            moveFlag = true;
                            break;
                        }
                    }
                    #endregion
                    if (moveFlag)
                    {
                        // MoveMainBoard switches to the UI thread when needed, since this search
                        // may run off it.
                        MoveMainBoard(shiftPoint);//重新位置主窗口位置
                        keepSearching = false;
                    }
                    else
                    {
                        // If no candidate fits, one retry uses the overlapping variants; if that
                        // fails too, the main form stays where it is.
                        if (!bHorInterval)
                        {
                            bHorInterval = true;
                        }
                        else
                        {
                            keepSearching = false;
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// When called off the UI thread it calls itself again through Invoke, which waits for the
        /// UI thread to apply the location.
        /// </summary>
        private void MoveMainBoard(Point point)
        {
            if (InvokeRequired)
            {
                MoveMainBoardDele d = new MoveMainBoardDele(MoveMainBoard);
                Invoke(d, new object[] { point });
                return;
            }

            Location = point;
        }

        /// <summary>
        /// 判断窗体是否遮挡显示区域
        /// </summary>
        /// <param name="dspFormList">显示区域</param>
        /// <param name="mainForm">主窗体</param>
        /// <returns></returns>
        private bool IsCover(List<Rectangle> dspFormList, Rectangle mainForm)
        {
            // Estimates how much of the main form's width the display rects leave uncovered, and
            // reports cover when less than 20 pixels remain.
            int width = mainForm.Width;
            List<Rectangle> intersectRects = new List<Rectangle>();
            List<Rectangle> unionRects = new List<Rectangle>();

            for (int screenIndex = 0; screenIndex < dspFormList.Count; screenIndex++)
            {
                // Rectangle.Intersect gives Rectangle.Empty when two rects don't overlap, and
                // those are dropped.
                Rectangle rect = Rectangle.Intersect(dspFormList[screenIndex], mainForm);
                if (rect != Rectangle.Empty)
                {
                    intersectRects.Add(rect);
                }
            }

            // Bubble sort on the left edge, so the merge below works from left to right.
            for (int i = 1; i < intersectRects.Count; i++)
            {
                for (int j = 0; j < intersectRects.Count - i; j++)
                {
                    if (intersectRects[j].X > intersectRects[j + 1].X)
                    {
                        Rectangle exChangeRect = intersectRects[j];
                        intersectRects[j] = intersectRects[j + 1];
                        intersectRects[j + 1] = exChangeRect;
                    }
                }
            }
            if (intersectRects.Count == 1)
            {
                unionRects.Add(intersectRects[0]);
            }
            // Neighbouring pieces are merged when the next one starts inside the current one;
            // otherwise the current one is kept, and at the last pair the final piece is kept too.
            // With pieces 0-400 and 300-700 on an 800-wide form, 300 lies inside the first, so
            // they merge to 700 wide, leaving 100: not covered.
            for (int i = 0; i < intersectRects.Count - 1; i++)
            {
                Rectangle rect = intersectRects[i];
                Rectangle rect1 = intersectRects[i + 1];
                if (rect.Contains(rect1.Location))
                {
                    Rectangle retRect = Rectangle.Union(intersectRects[i], intersectRects[i + 1]);
                    unionRects.Add(retRect);
                }
                else
                {
                    unionRects.Add(intersectRects[i]);
                    if (i == intersectRects.Count - 2)
                    {
                        unionRects.Add(intersectRects[i + 1]);
                    }
                }
            }

            for (int screenIndex = 0; screenIndex < unionRects.Count; screenIndex++)
            {
                width -= unionRects[screenIndex].Width;
            }
            // With pieces 0-400 and 400-790, Contains excludes the right edge, so they stay
            // separate: 400 + 390 = 790, leaving 10, which is under 20.
            if (width < 20)
            {
                // 窗体精确对齐时宽度为20
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断2个Rectang是否重叠.
        /// </summary>
        /// <param name="rect1">矩形1</param>
        /// <param name="rect2">矩形2</param>
        /// <returns></returns>
        private bool IsTwoRectCover(Rectangle rect1, Rectangle rect2)
        {
            // Counts only overlap with positive area. Rectangle.Intersect returns a zero-width or
            // zero-height rect when edges merely touch, which the second check rejects, so rects
            // placed edge to edge are not treated as overlapping.
            Rectangle rect=Rectangle.Intersect(rect1,rect2);
            if (rect==Rectangle.Empty)
            {
                return false;
            }
            if (rect.Width == 0 || rect.Height == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置鼠标
        /// </summary>
        private void SetCursor()
        {
            // Keeps a copy of the current cursor in hOldCur so ReSetCursor can restore it, then
            // writes the embedded cursor bytes to a file, because the cursor is loaded from a file
            // path.
            IntPtr curHandle = APISystem.GetCursor();
            hOldCur = APISystem.CopyIcon(curHandle);
            byte[] srcValue = Resources.cross;
            // The relative name resolves against the process's current directory.
            using (FileStream fs = new FileStream("AniCursor.dat", FileMode.Create))
            {
                fs.Write(srcValue, 0, srcValue.Length);
            }

            {
                Cursor curMy = new Cursor(APISystem.LoadCursorFromFile("AniCursor.dat"));
                // Replaces the system-wide normal cursor, so the new shape shows outside this
                // window too until ReSetCursor runs.
                APISystem.SetSystemCursor(curMy.Handle, OCR_NORMAL);
                if (File.Exists(Application.StartupPath + "\\AniCursor.dat"))
                {
                    File.Delete(Application.StartupPath + "\\AniCursor.dat");
                }
                // The handler is attached before the hook starts; ReSetCursor detaches it again.
                _mouseHook.MouseUp += new MouseEventHandler(MouseHook_MouseUp);
                _mouseHook.MouseHookStart();
                this._globalTooltip.Title = ResourceFromHashtable.GetLangText(InfoTable,"SetFormmainLocTipInfo","点击左键，使主窗体移动到此处");
                // The tooltip follows the pointer to prompt for the click that places the window.
                this._globalTooltip.FollowCursorStart();
                this._globalTooltip.Show();
            }
        }

        /// <summary>
        /// A left click moves the main form to the location the hook reports and ends placement
        /// mode; a right click cancels without moving. Other buttons leave the mode active.
        /// </summary>
        private void MouseHook_MouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button==MouseButtons.Left)
            {
                this.Location = e.Location;
                ReSetCursor();
            }
          else if (e.Button == MouseButtons.Right)
          {
              ReSetCursor();
          }
       }

        /// <summary>
        /// 恢复鼠标形状
        /// </summary>
        private void ReSetCursor()
        {
            // Stops the hook and detaches the handler. A new delegate for the same method and
            // target removes the earlier subscription, because delegates compare equal on target
            // and method. The saved cursor is then restored.
            _mouseHook.MouseHookStop();
            _mouseHook.MouseUp -= new MouseEventHandler(MouseHook_MouseUp);
            APISystem.SetSystemCursor(hOldCur, OCR_NORMAL);
            this._globalTooltip.Hide();
        }

        /// <summary>
        /// Adds two entries to the window's system menu; the second has command id 8, which
        /// SetSystemMenuLang uses to find and retitle it.
        /// </summary>
        private void SetupSystemMenu()
        {
            // 获取系统菜单
            _menu = APIMenu.GetSystemMenu(this.Handle, false);

            // 添加菜单
            APIMenu.AppendMenu(_menu, 2560, 0, "");
            APIMenu.AppendMenu(_menu, 0, 8, ResourceFromHashtable.GetLangText(InfoTable,"SetFormmainLoc","设置主窗口位置"));
        }

        private void SetSystemMenuLang()
        {
            // _menu stays IntPtr.Zero until SetupSystemMenu runs, and in that case only the
            // tooltip font is updated.
            if (_menu != IntPtr.Zero)
            {
                APIMenu.ModifyMenu(_menu, 8, 1024, 8, ResourceFromHashtable.GetLangText(InfoTable, "SetFormmainLoc", "设置主窗口位置"));
            }

            if (this._globalTooltip != null)
            {
                this._globalTooltip.TipTitleFont = this._formFont;
            }
        }

        /// <summary>
        /// 启动播放
        /// </summary>
        /// <param name="screenIndex">要播放的播放索引</param>
        /// <returns>OK:开始成功，Failure：开始失败，Empty：播放方案无媒体</returns>
        private StartPlayResult StartPlay(int screenIndex)
        {
            // The display form's region is saved before the media check, so an Empty or Failure
            // result still records the window's position.
            IPlayProgramEditor playProgramEditor = _dspScreenInfList[screenIndex].PlayProgramEditUC;

            Form dspForm = _dspScreenInfList[screenIndex].DisplayScreen;
            _dspScreenInfList[screenIndex].FormRegion = new Rectangle(dspForm.Location, dspForm.Size);

            // A program with no media returns Empty without starting anything or writing
            // configuration.
            if (!playProgramEditor.IsPlayProgramHasMedia())
            {
                return StartPlayResult.Empty;
            }

            bool isOk = playProgramEditor.StartPlay();
            if (!isOk)
            {
                return StartPlayResult.Failure;
            }

            SaveApplicationLog("------------------------StartPlay-----------------------------");

            // Marks that a program is playing and saves the UI file info; StopPlay later sets this
            // flag from IsHasPlayProgramInPlay.
            SysConfig.sysData.IsLoadUIInfo = true;
            SavePlayProgramUIFileInfo(screenIndex, true);
            SysConfig.SaveInfo();

            // 进入全屏幕显示状态
            if (_dspScreenInfList[screenIndex].PlayEditorType == PlayProgramEidtorType.SignProgramEdit)
            {
                // Sign screens switch to Basic mode with no background image, and the info timer's
                // tick runs once right away so the display doesn't wait for the first interval.
                _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.Basic);
                _dspScreenInfList[screenIndex].DisplayScreen.BackgroundImage = null;
                timer_UpdateSignPlayInfo.Enabled = true;
                timer_UpdateSignMediaPlayInfo_Tick(null, null);
            }
            return StartPlayResult.OK;
        }

        /// <summary>
        /// 暂停播放
        /// </summary>
        /// <param name="screenIndex">暂停播放窗格</param>
        private bool PausePlay(int screenIndex)
        {
            // Returns true only for a valid index whose editor is playing; everything else returns
            // false without changes.
            if (_dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                IPlayProgramEditor playProgramEditor = _dspScreenInfList[screenIndex].PlayProgramEditUC;

                if (playProgramEditor.IsPlaying)
                {
                    _dspScreenInfList[screenIndex].PlayProgramEditUC.PausePlay();
                    // Records the screen as not playing in the saved UI info.
                    UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, false);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 恢复播放
        /// </summary>
        /// <param name="screenIndex">恢复指定窗口的播放</param>
        private void ResumePlay(int screenIndex)
        {
            // Resumes by calling StartPlay on the editor again, and only when it reports
            // IsPlaying, so this depends on a paused editor still reporting IsPlaying.
            if (_dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                IPlayProgramEditor playProgramEditor = _dspScreenInfList[screenIndex].PlayProgramEditUC;

                if (playProgramEditor.IsPlaying)
                {
                    _dspScreenInfList[screenIndex].PlayProgramEditUC.StartPlay();
                    UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, true);
                }
            }
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        /// <param name="screenIndex">停止指定窗口的播放</param>
        private bool StopPlay(int screenIndex)
        {
            // Returns true for any valid index, even when nothing was playing; false means only
            // that the index was out of range.
            if (_dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                IPlayProgramEditor playProgramEditor = _dspScreenInfList[screenIndex].PlayProgramEditUC;

                // 停止当前播放
                if (playProgramEditor.IsPlaying)
                {
                    _dspScreenInfList[screenIndex].PlayProgramEditUC.StopPlay();
                    SetFileExistingStatusOfPlayProgramUI(screenIndex, false);
                    UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, false);

                    //获取是否有播放方案处于播放状态
                    SysConfig.sysData.IsLoadUIInfo = IsHasPlayProgramInPlay();
                    SysConfig.SaveInfo();
                    // Clears this screen's MD5-check flag.
                    _playProgramCanMd5Check[screenIndex] = false;

                    // 设置当前播放状态
                    if (_dspScreenInfList[screenIndex].PlayEditorType == PlayProgramEidtorType.SignProgramEdit)
                    {
                        // Puts sign screens back in Normal mode, undoing the Basic mode set by
                        // StartPlay.
                        _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.Normal);
                    }

                    SaveApplicationLog("------------------------Stopped-----------------------------");
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Opening the file with FileShare.None keeps other processes from opening it while the
        /// handle is held. If the open fails, the stream is set to null, the error is traced, and
        /// the lock goes ahead with the hooks alone.
        /// </summary>
        private void EnterLock()
        {
            // 以独占方式打开任务管理器文件
            try
            {
                _TaskMgrStream = File.Open(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\" + TASKMGR_NAME,
                                                    FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                _TaskMgrStream = null;
                Trace.WriteLine(_errorTag + "EnterLock:" + ex.Message);
            }
            _hook.KeyboardHookStart();
            _hook.MouseHookStart();

            ToolStripMenuItem_Lock.BackColor=Color.Red;
            ToolStripMenuItem_Lock.Text = GetLangInfoText("Locked", "已锁定");

            // The lock state is saved at once, so it is written to the saved configuration.
            SysConfig.sysData.IsComputerLock = true;
            SysConfig.SaveInfo();
        }

        /// <summary>
        /// Undoes EnterLock: restores the menu item, releases the file handle if one was opened,
        /// stops both hooks and saves the unlocked state.
        /// </summary>
        private void LeaveLock()
        {
            ToolStripMenuItem_Lock.BackColor=Color.Transparent;
            ToolStripMenuItem_Lock.Text = GetLangInfoText("Lock", "锁定");

            // 关闭任务管理器占用的文件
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
        /// Runs the helper executable with the program name and the quoted full path, so
        /// "X:\\dir\\App.exe" gives the arguments App "X:\\dir\\App.exe". An exit code of 1 means
        /// autorun is set; any other code, or any exception, gives false.
        /// </summary>
        private bool IsAutoRun()
        {
            try
            {
                //获得进程快捷方式的路径。
                string sExePath = Application.ExecutablePath;
                string sExeName = Path.GetFileNameWithoutExtension(sExePath);

                string sArg = sExeName + " " + "\"" + sExePath + "\"";
                ProcessStartInfo pInfo = new ProcessStartInfo();
                pInfo.Arguments = sArg;
                pInfo.FileName = SysConfigData.CHECKAUTORUN_EXE;
                pInfo.UseShellExecute = true;
                pInfo.CreateNoWindow = true;
                pInfo.WindowStyle = ProcessWindowStyle.Hidden;
                //执行RunAs来测试自动触发播放软件是否在自动触发的列表里面。
                int iExitCode = -1;
                RaisePrivilege.RunProcessAndWait(10000, SysConfigData.CHECKAUTORUN_EXE, pInfo, out iExitCode);
                if (iExitCode == 1)//如果返回值为1，则说明已经自动触发了。
                {
                    return true;
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// 设置（添加/删除）的关联
        /// </summary>
        /// <param name="bAutoRun">true：添加，false：删除</param>
        private void AutoRunWhenStart(bool bAutoRun)
        {
            // Changes the registration only when the current state differs from the one asked for,
            // so repeated calls with the same value do nothing.
            bool bIsAuto = IsAutoRun();
            if (bIsAuto != bAutoRun)//说明需求需要更改。
            {
                //获得进程快捷方式的路径。
                string sExePath = Application.ExecutablePath;
                RaisePrivilege.ApplicateRegister(sExePath, bAutoRun);

                //当用户需要启用此功能，并且操作系统为win8，则提示用户需要在win8系统的设置当中将
                //本软件加在白名单中，加入白名单之后，此功能才可以实现
                if (bAutoRun && OperateSystemType == OprationSystemType.Win8)
                {
                    // The note is built with the current language, uses the current font, is shown
                    // modally and is disposed when it closes.
                    using (Form_RemoveWin8MotroNote tips = new Form_RemoveWin8MotroNote(SysConfig.sysData.Lang))
                    {
                        this.UpdateFontInLangEnvir(tips);
                        tips.ShowDialog();
                    }
                }
            }
        }
    }
}
