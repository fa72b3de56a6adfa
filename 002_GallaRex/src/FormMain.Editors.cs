/*
 * Connects each screen's play-program editor to the main window, keeps the screen display windows
 * in step with the saved screen settings, and runs the New, Open, Save and Save As commands. When
 * an editor control loads, its time-segment player, insert player and dispatcher are hooked to the
 * form's shared handlers, and the players are placed into per-screen lists at that screen's index.
 * The two removal methods undo that hooking for one screen. Editors, display windows and
 * SysConfig.sysData.ScreenList are all matched to a screen by the same index, and the selected tab
 * index picks the screen for the toolbar commands. SavePlaylistAndContinue decides whether a
 * program may be replaced, and NewPlayProgram calls it before it builds a new editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.FilePlayers;
using Nova.Players;
using Nova.Sign.UI;
using SelmeTro.Common;
using Nova.Windows.Forms;
using SelmeTro.UI;
using Nova.Dispatch;

namespace GallaRex
{
    /// <summary>
    /// FormMain:
    ///        主窗体类
    /// Description:
    ///        窗体主界面。包括：
    ///                菜单栏
    ///                快捷工具栏
    ///                播放方案编辑框
    /// </summary>
    public partial class FormMain : Office2007Form
    {
        #region 新增方法
     
        /// <summary>
        /// 在选项卡中添加播放方案编辑器
        /// </summary>
        private void OnEditUCLoad(object sender, EventArgs e)
        {
            // Runs as the Load handler of both editor kinds, since the removal methods detach it
            // from Load. The sender's type picks the branch, and a sender of any other type is
            // ignored.
            if (sender is UC_PlayProgram)
            {
                UC_PlayProgram uc_playprogram = sender as UC_PlayProgram;

                //确定当前是哪一个屏
                int screenIndex = GetScreenIndexFromEditUC(uc_playprogram);
                // -1 means the editor is not in any screen record, so nothing is hooked up and no
                // player list changes.
                if (screenIndex == -1)
                {
                    return;
                }

                DisplayScreenInfo dspInfo = _dspScreenInfList[screenIndex];

                // The form keeps its own reference to the editor's time-segment player so that
                // RemoveRegularEditUI can unhook and dispose it later without going through the
                // editor.
                dspInfo.RegularPlayerForList = dspInfo.RegularPlayProgram.TimeSegmentPlyer;

                // The global-page and basic-page prepare events both go to the same
                // PlayerForList_PreparePlayMediaEvent handler, so that handler serves both page
                // kinds.
                dspInfo.RegularPlayerForList.GlobalPagePreparePlayMediaEvent += PlayerForList_PreparePlayMediaEvent;
                dspInfo.RegularPlayerForList.GlobalMediaPlayEvent += PlayerForList_GlobalPageMediaPlayEvent;
                dspInfo.RegularPlayerForList.GlobaPageNextMediaEvent += PlayerForList_GlobaPageNextMediaEvent;

                dspInfo.RegularPlayerForList.BasicPagePreparePlayMediaEvent += PlayerForList_PreparePlayMediaEvent;
                dspInfo.RegularPlayerForList.BasicMediaPlayEvent += PlayerForList_BasicPageMediaPlayEvent;
                dspInfo.RegularPlayerForList.BasicPageNextMediaEvent += PlayerForList_BasicPageNextMediaEvent;
                dspInfo.RegularPlayerForList.PlayerStatusChanged += PlayerForList_PlayerStatusChanged;

                dspInfo.RegularPlayerForList.BasicPagePlayEvent += PlayerForList_BasicPagePlayEvent;
                dspInfo.RegularPlayerForList.GlobalPagePlayEvent += PlayerForList_GlobalPagePlayEvent;

                dspInfo.RegularPlayerForList.MouseUpOnScreenEvent += PlayerForList_MouseUpOnScreenEvent;

                // The vertical-sync, anti-stutter and normal-render switches are copied from the
                // configuration once, at load time, and the insert player below gets the same
                // three values.
                dspInfo.RegularPlayerForList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                dspInfo.RegularPlayerForList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                dspInfo.RegularPlayerForList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
              
                // Insert puts the player at the screen's position and shifts later entries up, so
                // the list stays matched to screen order only when screens load in ascending
                // order. RemoveRegularEditUI removes the entry with RemoveAt at the same index.
                _playlistFilePlayerList.Insert(screenIndex, dspInfo.RegularPlayerForList);

                dspInfo.PlayerForInsertList = dspInfo.RegularPlayProgram.InsertSegmentPlayer;

                dspInfo.PlayerForInsertList.GlobalPagePreparePlayMediaEvent += PlayerForList_PreparePlayMediaEvent;
                dspInfo.PlayerForInsertList.GlobalMediaPlayEvent += PlayerForList_GlobalPageMediaPlayEvent;
                dspInfo.PlayerForInsertList.GlobaPageNextMediaEvent += PlayerForList_GlobaPageNextMediaEvent;

                dspInfo.PlayerForInsertList.BasicPagePreparePlayMediaEvent += PlayerForList_PreparePlayMediaEvent;
                dspInfo.PlayerForInsertList.BasicMediaPlayEvent += PlayerForList_BasicPageMediaPlayEvent;
                dspInfo.PlayerForInsertList.BasicPageNextMediaEvent += PlayerForList_BasicPageNextMediaEvent;
                dspInfo.PlayerForInsertList.PlayerStatusChanged += PlayerForList_PlayerStatusChanged;

                dspInfo.PlayerForInsertList.BasicPagePlayEvent += PlayerForList_BasicPagePlayEvent;
                dspInfo.PlayerForInsertList.GlobalPagePlayEvent += PlayerForList_GlobalPagePlayEvent;

                dspInfo.PlayerForInsertList.MouseUpOnScreenEvent += PlayerForList_MouseUpOnScreenEvent;

                dspInfo.PlayerForInsertList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                dspInfo.PlayerForInsertList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                dspInfo.PlayerForInsertList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;

                _insertPlayerList.Insert(screenIndex, dspInfo.PlayerForInsertList);

                // The dispatcher follows the media-sync setting and reports playlist operations,
                // playlist changes and status changes back to the form.
                dspInfo.PlayProgramDispatcher = dspInfo.RegularPlayProgram.PlayProgramDpter;
                dspInfo.PlayProgramDispatcher.EnabletSyncPlayMedia(SysConfig.sysData.IsSyncPlayMedia);

                dspInfo.PlayProgramDispatcher.PlaylistOperEvent += dispatcher_PlaylistOperEvent;
                dspInfo.PlayProgramDispatcher.NextPlaylistEvent += dispatcher_NextPlaylistEvent;
                dspInfo.PlayProgramDispatcher.DispatchStatusChangedEvent += PlayProgramDispatcher_DispatchStatusChangedEvent;

                // A fresh empty program and the current language are applied only after every
                // handler is attached, so events raised while the program is created already reach
                // the form.
                uc_playprogram.CreateSimplyNewPlayProgram();
                uc_playprogram.UpdateLanguage(SysConfig.sysData.Lang,LangFilePath);
            }
            else if (sender is UC_PlayList)
            {
                UC_PlayList uc_playList = sender as UC_PlayList;

                //确定当前是哪一个屏
                int screenIndex = GetScreenIndexFromEditUC(uc_playList);
                if (screenIndex == -1)
                {
                    return;
                }

                DisplayScreenInfo dspInfo = _dspScreenInfList[screenIndex];

                // The sign player gets only the basic-page events, with no global-page events, and
                // it goes into its own list, _signPlaylistFilePlayerList.
                dspInfo.SignPlayerForList = dspInfo.SignPlayList.TimeSegmentPlyer;

                dspInfo.SignPlayerForList.BasicPagePreparePlayMediaEvent += PlayerForList_PreparePlayMediaEvent;
                dspInfo.SignPlayerForList.BasicMediaPlayEvent += PlayerForList_BasicPageMediaPlayEvent;
                dspInfo.SignPlayerForList.BasicPageNextMediaEvent += PlayerForList_BasicPageNextMediaEvent;
                dspInfo.SignPlayerForList.PlayerStatusChanged += PlayerForList_PlayerStatusChanged;

                dspInfo.SignPlayerForList.BasicPagePlayEvent += PlayerForList_BasicPagePlayEvent;

                dspInfo.SignPlayerForList.MouseUpOnScreenEvent += PlayerForList_MouseUpOnScreenEvent;

                dspInfo.SignPlayerForList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                dspInfo.SignPlayerForList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                dspInfo.SignPlayerForList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;

                _signPlaylistFilePlayerList.Insert(screenIndex, dspInfo.SignPlayerForList);

                // Unlike the regular editor, the sign editor also gets the form's font.
                uc_playList.CreateSimplyNewPlayProgram();
                uc_playList.UpdateLanguage(SysConfig.sysData.Lang,LangFilePath);
                uc_playList.UpdateFont(_formFont);
            }
        }
       
        /// <summary>
        /// 删除播放方案编辑器
        /// </summary>
        /// <param name="screenIndex">受影响的屏幕索引</param>
        private void RemoveRegularEditUI(int screenIndex)
        {
            // screenIndex must be a valid index into _dspScreenInfList. If the screen has no
            // regular editor, nothing is changed.
            DisplayScreenInfo curRecord = _dspScreenInfList[screenIndex];

            if (curRecord.RegularPlayProgram != null)
            {
                // Each -= below matches a += in OnEditUCLoad. Removing a delegate that was never
                // added leaves a standard C# event unchanged.
                curRecord.RegularPlayProgram.Load -= OnEditUCLoad;

                curRecord.RegularPlayProgram.DisposeResource();

                if (curRecord.RegularPlayerForList != null)
                {
                    curRecord.RegularPlayerForList.BasicPagePlayEvent -= PlayerForList_BasicPagePlayEvent;
                    curRecord.RegularPlayerForList.GlobalPagePlayEvent -= PlayerForList_GlobalPagePlayEvent;
                    curRecord.RegularPlayerForList.PlayerStatusChanged -= PlayerForList_PlayerStatusChanged;
                    curRecord.RegularPlayerForList.GlobalPagePreparePlayMediaEvent -= PlayerForList_PreparePlayMediaEvent;
                    curRecord.RegularPlayerForList.GlobalMediaPlayEvent -= PlayerForList_GlobalPageMediaPlayEvent;
                    curRecord.RegularPlayerForList.GlobaPageNextMediaEvent -= PlayerForList_GlobaPageNextMediaEvent;
                    curRecord.RegularPlayerForList.BasicPagePreparePlayMediaEvent -= PlayerForList_PreparePlayMediaEvent;
                    curRecord.RegularPlayerForList.BasicMediaPlayEvent -= PlayerForList_BasicPageMediaPlayEvent;
                    curRecord.RegularPlayerForList.BasicPageNextMediaEvent -= PlayerForList_BasicPageNextMediaEvent;
                    curRecord.RegularPlayerForList.MouseUpOnScreenEvent -= PlayerForList_MouseUpOnScreenEvent;
                    // The player is disposed only after all of its handlers are detached.
                    curRecord.RegularPlayerForList.Dispose();
                }

                // The insert player is unhooked here, but this method does not dispose it.
                if (curRecord.PlayerForInsertList != null)
                {
                    curRecord.PlayerForInsertList.BasicPagePlayEvent -= PlayerForList_BasicPagePlayEvent;
                    curRecord.PlayerForInsertList.GlobalPagePlayEvent -= PlayerForList_GlobalPagePlayEvent;
                    curRecord.PlayerForInsertList.PlayerStatusChanged -= PlayerForList_PlayerStatusChanged;
                    curRecord.PlayerForInsertList.GlobalPagePreparePlayMediaEvent -= PlayerForList_PreparePlayMediaEvent;
                    curRecord.PlayerForInsertList.GlobalMediaPlayEvent -= PlayerForList_GlobalPageMediaPlayEvent;
                    curRecord.PlayerForInsertList.GlobaPageNextMediaEvent -= PlayerForList_GlobaPageNextMediaEvent;
                    curRecord.PlayerForInsertList.BasicPagePreparePlayMediaEvent -= PlayerForList_PreparePlayMediaEvent;
                    curRecord.PlayerForInsertList.BasicMediaPlayEvent -= PlayerForList_BasicPageMediaPlayEvent;
                    curRecord.PlayerForInsertList.BasicPageNextMediaEvent -= PlayerForList_BasicPageNextMediaEvent;
                    curRecord.PlayerForInsertList.MouseUpOnScreenEvent -= PlayerForList_MouseUpOnScreenEvent;
                }


                if (curRecord.PlayProgramDispatcher != null)
                {
                    curRecord.PlayProgramDispatcher.PlaylistOperEvent -= dispatcher_PlaylistOperEvent;
                    curRecord.PlayProgramDispatcher.NextPlaylistEvent -= dispatcher_NextPlaylistEvent;
                    curRecord.PlayProgramDispatcher.DispatchStatusChangedEvent -= PlayProgramDispatcher_DispatchStatusChangedEvent;
                }

                // List.Remove returns false when the editor is not in the list, so calling it on a
                // missing editor is harmless.
                if (_notUpdateLangCtrlList.Count != 0)
                {
                    _notUpdateLangCtrlList.Remove(curRecord.RegularPlayProgram);
                }

                // Each RemoveAt matches the Insert at the same screen index in OnEditUCLoad. The
                // Count check skips the call when the list is empty.
                if (_playlistFilePlayerList.Count != 0)
                {
                    _playlistFilePlayerList.RemoveAt(screenIndex);
                }
                if (_insertPlayerList.Count != 0)
                {
                    _insertPlayerList.RemoveAt(screenIndex);
                }

            }
        }

        /// <summary>
        /// 删除标牌编辑器
        /// </summary>
        /// <param name="screenIndex">受影响的屏幕索引</param>
        private void RemoveSignEditUI(int screenIndex)
        {
            // Sign-editor counterpart of RemoveRegularEditUI. It does nothing when the screen has
            // no sign editor.
            DisplayScreenInfo curRecord = _dspScreenInfList[screenIndex];

            if (curRecord.SignPlayList != null)
            {
                curRecord.SignPlayList.Load -= OnEditUCLoad;

                curRecord.SignPlayList.DisposeResource();

                if (curRecord.SignPlayerForList != null)
                {
                    curRecord.SignPlayerForList.BasicPagePreparePlayMediaEvent -= PlayerForList_PreparePlayMediaEvent;
                    curRecord.SignPlayerForList.BasicMediaPlayEvent -= PlayerForList_BasicPageMediaPlayEvent;
                    curRecord.SignPlayerForList.BasicPageNextMediaEvent -= PlayerForList_BasicPageNextMediaEvent;
                    curRecord.SignPlayerForList.PlayerStatusChanged -= PlayerForList_PlayerStatusChanged;
                    curRecord.SignPlayerForList.BasicPagePlayEvent -= PlayerForList_BasicPagePlayEvent;
                    curRecord.SignPlayerForList.MouseUpOnScreenEvent -= PlayerForList_MouseUpOnScreenEvent;

                    // As in the regular case, the player is disposed only after the six handlers
                    // that OnEditUCLoad attached are removed.
                    curRecord.SignPlayerForList.Dispose();
                }

                if (_notUpdateLangCtrlList.Count != 0)
                {
                    _notUpdateLangCtrlList.Remove(curRecord.SignPlayList);
                }

                if (_signPlaylistFilePlayerList.Count != 0)
                {
                    // Removes the sign player that OnEditUCLoad inserted at this same screen
                    // index.
                    _signPlaylistFilePlayerList.RemoveAt(screenIndex);
                }
            }
        }     

        /// <summary>
        /// 根据屏幕中的编辑器对象，获取屏的索引值
        /// </summary>
        /// <param name="editorUC">播放方案编辑器对象</param>
        /// <returns>屏幕索引</returns>
        private int GetScreenIndexFromEditUC(IPlayProgramEditor editorUC)
        {
            // Compares references against both editors of every screen and returns the first
            // match. For example, a sign editor held by screen 2 returns 2.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                //常规方案对比
                if (editorUC == _dspScreenInfList[i].RegularPlayProgram)
                {
                    return i;
                }
                //标牌方案对比
                if (editorUC == _dspScreenInfList[i].SignPlayList)
                {
                    return i;
                }
            }
            // -1 is the "not found" result that OnEditUCLoad checks before it uses the index.
            return -1;
        }

        /// <summary>
        /// 在退出时，更新每个屏的记录
        /// </summary>
        private void ReloadScreenFormInfo()
        {
            // Reverses UpdateScreenLocation so the stored X is relative to the primary screen in
            // backup play. With a primary screen 1920 wide and a window Left of 2020, X is stored
            // as 100, and loading gives back 1920 + 100 = 2020. ScreenList needs at least as many
            // entries as _dspScreenInfList.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                //计算相对于主屏的偏移位置
                if (SysConfig.sysData.IsBackupPlay )
                {
                    Screen mainScreen = Screen.PrimaryScreen;

                    SysConfig.sysData.ScreenList[i].X = _dspScreenInfList[i].DisplayScreen.Left - mainScreen.Bounds.Width;
                }
                else
                {
                    // Outside backup play, the window's absolute Left is stored as it is.
                    SysConfig.sysData.ScreenList[i].X = _dspScreenInfList[i].DisplayScreen.Left;
                }

                SysConfig.sysData.ScreenList[i].Y = _dspScreenInfList[i].DisplayScreen.Top;
                SysConfig.sysData.ScreenList[i].Width = _dspScreenInfList[i].DisplayScreen.Width;
                SysConfig.sysData.ScreenList[i].Height = _dspScreenInfList[i].DisplayScreen.Height;
                // The window's current visibility is saved, and UpdateScreenInfo reads it to
                // choose between Show and Hide.
                SysConfig.sysData.ScreenList[i].IsVisible = _dspScreenInfList[i].DisplayScreen.Visible;
            }
        }

        /// <summary>
        /// 根据屏幕索引数组，初始化屏的位置信息
        /// </summary>
        /// <param name="screenIndex">屏幕索引</param>
        private void UpdateScreenLocation(int screenIndex)
        {
            // In backup play, Left is the primary screen's width plus the stored offset. For
            // example, 1920 + 100 gives 2020. Otherwise Left is the stored X.
            DisplayForm displayForm = _dspScreenInfList[screenIndex].DisplayScreen;

            Screen mainScreen = Screen.PrimaryScreen;
            //重新初始化屏显示位置
            ScreenInfo srInfo = SysConfig.sysData.ScreenList[screenIndex];
            // A size below the DisplayForm minimum is raised to that minimum. Both the local
            // ScreenInfo and the configuration entry are updated, so the window and the saved data
            // agree.
            if (srInfo.Width < DisplayForm.MIN_SCREEN_WIDTH)
            {
                srInfo.Width = DisplayForm.MIN_SCREEN_WIDTH;
                SysConfig.sysData.ScreenList[screenIndex].Width = DisplayForm.MIN_SCREEN_WIDTH;
            }

            if (srInfo.Height < DisplayForm.MIN_SCREEN_HEIGHT)
            {
                srInfo.Height = DisplayForm.MIN_SCREEN_HEIGHT;
                SysConfig.sysData.ScreenList[screenIndex].Height = DisplayForm.MIN_SCREEN_HEIGHT;
            }

            //起始位置为主屏的宽度用户设置的相对于主屏的偏移
            displayForm.Left = SysConfig.sysData.IsBackupPlay ? mainScreen.Bounds.Width + srInfo.X : srInfo.X;
            displayForm.Top = srInfo.Y;
            displayForm.Width = srInfo.Width;
            displayForm.Height = srInfo.Height;
        }

        /// <summary>
        /// 根据系统配置文件的屏幕配置信息生成显示屏和播放方案选项卡
        /// </summary>
        /// <param name="screenIndex">受影响的屏幕索引</param>
        private void UpdateScreenInfo(int screenIndex)
        {
            // _bInitScreenInfo stays true while the screen is being set up from configuration and
            // is cleared at the end of this method.
            _bInitScreenInfo = true;

            DisplayForm frmDsp = _dspScreenInfList[screenIndex].DisplayScreen;

            Screen mainScreen = Screen.PrimaryScreen;

            ScreenInfo srInfo = SysConfig.sysData.ScreenList[screenIndex];
            // The position and size come from UpdateScreenLocation, which has already applied the
            // minimum-size rule.
            UpdateScreenLocation(screenIndex);

            //设置循环播放设置和保留最后一帧画面
            frmDsp.IsCyclePreview = SysConfig.sysData.IsMediaCyclePreview;
            frmDsp.IsKeepLastFrameAfterStop = SysConfig.sysData.IsKeepLastShowAfterPreview;

            frmDsp.WndBorderType = SysConfig.sysData.ScreenList[screenIndex].BorderType;
            //改变窗体名称

            if (srInfo.Name == "" || srInfo.Name == null)
            {
                // An empty or null name becomes the language text for "DispScreenDefaultName"
                // followed by the 1-based screen number. With the fallback text, index 2 gives
                // 显示屏3. The generated name is stored back into the ScreenInfo.
                srInfo.Name = GetLangInfoText("DispScreenDefaultName", "显示屏") + (screenIndex + 1).ToString();
            }

            frmDsp.Text = srInfo.Name;

            // The same name is shown on the display window, on the matching editor tab and in the
            // emergency-insert control.
            _playProgramTab.TabPages[screenIndex].Text = frmDsp.Text;

            _emergencyInsertCtrlFrm.AllEmergencyControlUC.UpdateScreenName(screenIndex, frmDsp.Text);

            //根据配置数据设置屏可见性
            if (frmDsp.Visible == true)
            {
                // A visible window is hidden when the configuration says it should be hidden.
                // Otherwise it stays as it is.
                if (srInfo.IsVisible == false)
                {
                    frmDsp.Hide();
                }
            }
            else
            {
                // A hidden window stays hidden when the configuration says so.
                if (srInfo.IsVisible == false)
                {
                    frmDsp.Hide();
                }
                else
                {
                    // After Show, the position and size are applied again from the configuration,
                    // using the same backup-play offset rule as UpdateScreenLocation.
                    frmDsp.Show();

                    //起始位置为主屏的宽度用户设置的相对于主屏的偏移
                    frmDsp.Left = SysConfig.sysData.IsBackupPlay ? mainScreen.Bounds.Width + srInfo.X : srInfo.X;
                    frmDsp.Top = srInfo.Y;
                    frmDsp.Width = srInfo.Width;
                    frmDsp.Height = srInfo.Height;
                }
            }

            //设置屏是否置顶
            frmDsp.TopmostType = srInfo.TopmostType;
            //设置屏是否可拖动
            frmDsp.IsMouseCanChangeLoation = !srInfo.IsLocked;
            //设置屏是否可缩放
            if (_bFileCanEdit)
            {
                // A locked screen can be neither moved nor resized. When files cannot be edited,
                // resizing is turned off whatever the lock says.
                frmDsp.IsMouseCanChangeSize = !srInfo.IsLocked;
            }
            else
            {
                frmDsp.IsMouseCanChangeSize = false;
            }

            _bInitScreenInfo = false;
        }

        /// <summary>
        /// 根据编辑器的状态设置标牌按钮的可见性
        /// </summary>
        /// <param name="btnEnable"></param>
        private void SignButtonEnable(bool btnEnable)
        {
            // true switches the toolbar to sign mode: preview, schedule view and sign editing are
            // shown and marked as selected, and media-preview settings and record control are
            // hidden. false does the reverse.
            toolStripButton_Preview.Visible = btnEnable;
            toolStripMenuItem_Preview.Visible = btnEnable;
            toolStripMenuItem_MediaPreviewSetting.Visible = !btnEnable;
            ToolStripMenuItem_SchedulingView.Visible = btnEnable;
            toolStripButton_Schedul.Visible = btnEnable;
            toolStripButton_EditSign.Visible = btnEnable;
            toolStripSeparator33.Visible = btnEnable;
            toolStripButton_EditSign.Checked = btnEnable;
            toolStripButton_Schedul.Checked = !btnEnable;
            toolStripMenuItem_RecordControl.Visible = !btnEnable;
            toolStripSeparator35.Visible = !btnEnable;
            toolStripButton_RecordControl.Visible = !btnEnable;
            toolStripSeparator37.Visible = !btnEnable;
        }

        /// <summary>
        /// 标牌按钮读取状态
        /// </summary>
        /// <param name="btnEnable"></param>
        private void SchedulButtonEnable(bool btnEnable)
        {
            // Changes only which of the two mode buttons looks selected. Visibility is left as it
            // is.
            toolStripButton_Schedul.Checked = !btnEnable;
            toolStripButton_EditSign.Checked = btnEnable;
        }

        /// <summary>
        /// 支持文件或编辑器类型
        /// </summary>
        /// <param name="btnEnable"></param>
        private void SupportMedia(bool btnEnable)
        {
            // Reads the editor type of the selected tab rather than taking a screen argument, so
            // PlayEditorType must already be set. Any other editor type leaves the
            // FileMediaCreator flags unchanged.
            if (_dspScreenInfList[_playProgramTab.SelectedIndex].PlayEditorType == PlayProgramEidtorType.Regular)
            {
                FileMediaCreator.IsSupportAudio = btnEnable;
                FileMediaCreator.IsSupportFile = btnEnable;
                FileMediaCreator.IsSupportFlash = btnEnable;
                FileMediaCreator.IsSupportPic = btnEnable;
            }
            else if (_dspScreenInfList[_playProgramTab.SelectedIndex].PlayEditorType == PlayProgramEidtorType.Sign)
            {
                // For a sign editor, audio and plain files follow the opposite of btnEnable. With
                // true, as NewPlayProgram passes, flash and pictures are on and audio and files
                // are off.
                FileMediaCreator.IsSupportAudio = !btnEnable;
                FileMediaCreator.IsSupportFile = !btnEnable;
                FileMediaCreator.IsSupportFlash = btnEnable;
                FileMediaCreator.IsSupportPic = btnEnable;
            }
        }

        /// <summary>
        /// 设置播放编辑器
        /// </summary>
        /// <param name="screenIndex">屏幕索引</param>
        /// <param name="type">播放编辑器类型</param>
        private void SetScreenEditType(int screenIndex, PlayProgramEidtorType type)
        {
            // Shows the requested editor and hides the other when it exists. The requested editor
            // itself must already exist for the screen. Both branches put the display window into
            // Play mode.
            if (type == PlayProgramEidtorType.Regular)
            {
                _dspScreenInfList[screenIndex].RegularPlayProgram.Visible = true;
                if (_dspScreenInfList[screenIndex].SignPlayList != null)
                {
                    _dspScreenInfList[screenIndex].SignPlayList.Visible = false;
                    _dspScreenInfList[screenIndex].SignPlayList.IsUpdatePreviewWinSize = false;
                }
                _dspScreenInfList[screenIndex].RegularPlayProgram.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.Play);
            }
            else if (type == PlayProgramEidtorType.Sign)
            {
                // IsUpdatePreviewWinSize is true only for the sign editor that is showing, and it
                // is turned off whenever that editor is hidden.
                _dspScreenInfList[screenIndex].SignPlayList.IsUpdatePreviewWinSize = true;
                _dspScreenInfList[screenIndex].SignPlayList.Visible = true;
                if (_dspScreenInfList[screenIndex].RegularPlayProgram != null)
                {
                    _dspScreenInfList[screenIndex].RegularPlayProgram.Visible = false;
                }
                _dspScreenInfList[screenIndex].SignPlayList.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                _dspScreenInfList[screenIndex].SignPlayList.UpdateFont(_formFont);
                _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.Play);
            }
        }

        /// <summary>
        /// 新建播放方案
        /// </summary>
        /// <param name="type">方案类型</param>
        private void NewPlayProgram(PlayProgramEidtorType type)
        {
            // The selected tab picks the screen. The stop-playing check runs first and then the
            // save check. If either returns false, nothing is rebuilt and the current program
            // stays.
            int selScreenIndex = _playProgramTab.SelectedIndex;

            //避免编辑器不是未编辑状态，还有播放文件情况下弹出提示框
            this.ActiveControl = button_GetFocus;

            //停播并检查是否切换方案
            if (!IsLeavePlayingAndContinue(selScreenIndex, false, false))
            {
                return;
            }
            //保存方案并检查是否切换方案
            if (!SavePlaylistAndContinue(selScreenIndex))
            {
                return;
            }

            //重新创建播放方案编辑器
            CreateEditUI(selScreenIndex, type);
            // CreateEditUI runs before SetScreenEditType because SetScreenEditType uses the editor
            // that matches the type.
            SetScreenEditType(selScreenIndex, type);

            //判断新建方案类型常规/标牌
            if (type == PlayProgramEidtorType.Sign)
            {
                // PlayEditorType is set before SupportMedia runs, since SupportMedia reads it to
                // choose which media kinds are allowed.
                _dspScreenInfList[selScreenIndex].PlayEditorType = PlayProgramEidtorType.Sign;
                if (_dspScreenInfList[selScreenIndex].SignPlayList != null)
                {
                    _dspScreenInfList[selScreenIndex].SignPlayList.IsUpdatePreviewWinSize = true;
                    _dspScreenInfList[selScreenIndex].SignPlayList.Visible = true;
                }
                if (_dspScreenInfList[selScreenIndex].RegularPlayProgram != null)
                {
                    _dspScreenInfList[selScreenIndex].RegularPlayProgram.Visible = false;
                }
                _dspScreenInfList[selScreenIndex].SignPlayList.CreateSimplyNewPlayProgram();
                _dspScreenInfList[selScreenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.Play);
                SignButtonEnable(true);
                // SupportMedia(true) gives a sign program flash and pictures only, and a regular
                // program all four media kinds.
                SupportMedia(true);
            }
            else if (type == PlayProgramEidtorType.Regular)
            {
                _dspScreenInfList[selScreenIndex].PlayEditorType = PlayProgramEidtorType.Regular;
                if (_dspScreenInfList[selScreenIndex].RegularPlayProgram != null)
                {
                    _dspScreenInfList[selScreenIndex].RegularPlayProgram.Visible = true;
                }
                if (_dspScreenInfList[selScreenIndex].SignPlayList != null)
                {
                    _dspScreenInfList[selScreenIndex].SignPlayList.Visible = false;
                    _dspScreenInfList[selScreenIndex].SignPlayList.IsUpdatePreviewWinSize = false;
                }              
                _dspScreenInfList[selScreenIndex].RegularPlayProgram.CreateSimplyNewPlayProgram();
                SignButtonEnable(false);
                SupportMedia(true);
            }

            // For each other screen only one editor is hidden: the regular editor when it exists,
            // and the sign editor only when there is no regular editor.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                //使其他选项卡中的播放方案编辑器隐藏
                if (i != selScreenIndex)
                {
                    if (_dspScreenInfList[i].RegularPlayProgram != null)
                    {
                        _dspScreenInfList[i].RegularPlayProgram.Visible = false;
                    }
                    else if (_dspScreenInfList[i].SignPlayList != null)
                    {
                        _dspScreenInfList[i].SignPlayList.Visible = false;
                        _dspScreenInfList[i].SignPlayList.IsUpdatePreviewWinSize = false;
                    }
                }

                // The schedule views of all screens are hidden, the selected one included, so
                // _uC_ViewSchule needs an entry for each screen.
                _uC_ViewSchule[i].Visible = false;               
            }
            SetCurrentUIFileInfo();

            //解决新建文件播放方案窗口位置重置的问题
            UpdateScreenLocation(selScreenIndex);
         
            //刷新播放时间不可用
            toolStripButton_Refresh.Enabled = false;
            // Refreshing the play time is turned off for a new program, both on the toolbar and in
            // the menu.
            toolStripMenuItem_Refresh.Enabled = false;
        }       

        /// <summary>
        /// 新建：工具条“新建”按常规方案，下拉项按所选类型
        /// </summary>
        private void toolStripButton_New_Click(object sender, EventArgs e)
        {
            // Only the sign menu item creates a sign program. The toolbar button and any other
            // sender create a regular one.
            NewPlayProgram(sender == toolStripMenuItem_Sign ? PlayProgramEidtorType.Sign : PlayProgramEidtorType.Regular);
        }

        /// <summary>
        /// 打开：选择文件后按最近方案菜单项的方式加载
        /// </summary>
        private void toolStripButton_Open_Click(object sender, EventArgs e)
        {
            string fileName;
            // With a fixed directory only that directory's programs are offered.
            if (_bFileInSpecDir)
            {
                // The dialog is disposed when the using block ends, including on the early return
                // when the user cancels.
                using (Form_OpenFileInSpecificDir frm = new Form_OpenFileInSpecificDir())
                {
                    frm.SpecificDir = _specificDir;
                    frm.FileExtension = PLAYFILE_EXTENSION;
                    UpdateFontInLangEnvir(frm);
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    fileName = frm.SelectFileName;
                }
            }
            else
            {
                openFileDialog_Open.FileName = "";
                // The filter accepts both regular and sign program extensions in one entry, with
                // the two patterns separated by ";".
                openFileDialog_Open.Filter = GetLangInfoText("PlayProgramTitle", "播放方案(.plym)") + "|*" + PLAYFILE_EXTENSION + ";*" + SIGNPLAYFILE_EXTENSION;
                if (openFileDialog_Open.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                fileName = openFileDialog_Open.FileName;
            }
            // Loading is handed to the recent-program menu handler by creating a menu item whose
            // text is the chosen path. That handler then does the actual opening.
            RecentPlayProgramMenuItem_Click(new ToolStripMenuItem(fileName), e);
            // Only a program the tab now holds goes into the recent list.
            if (_dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC.PlayProgramName == fileName)
            {
                RecordPlayProgram(fileName);
                RefreshRecentProgramMenu();
            }
        }

        /// <summary>
        /// 保存：未存盘的方案另存
        /// </summary>
        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            // Focus is moved to button_GetFocus before the editor's state is read.
            this.ActiveControl = button_GetFocus;
            IPlayProgramEditor editor = _dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC;
            // A program that has never been saved goes through Save As. A save that fails only
            // shows a message.
            if (!editor.IsPlayProgramOnDisk)
            {
                toolStripButton_SaveAs_Click(sender, e);
            }
            else if (!editor.SavePlayProgram(editor.PlayProgramName, _bMd5CodeInPlayProgram))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SaveFailed", "保存失败!"));
            }
        }

        /// <summary>
        /// 另存为
        /// </summary>
        private void toolStripButton_SaveAs_Click(object sender, EventArgs e)
        {
            // The file is saved only after a name has been chosen. Cancelling either dialog
            // returns with nothing saved.
            this.ActiveControl = button_GetFocus;
            IPlayProgramEditor editor = _dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC;
            string fileName;
            // With a fixed directory only a file name in it is asked for.
            if (_bFileInSpecDir)
            {
                using (Form_SetFileName frm = new Form_SetFileName())
                {
                    frm.SpecificDir = _specificDir;
                    frm.FileExtension = PLAYFILE_EXTENSION;
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    fileName = frm.FileFullName;
                }
            }
            else
            {
                saveFileDialog_Save.FileName = "";
                // The save filter offers only the regular program extension.
                saveFileDialog_Save.Filter = GetLangInfoText("PlayProgramTitle", "播放方案(.plym)") + "|*" + PLAYFILE_EXTENSION + ";";
                if (saveFileDialog_Save.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                fileName = saveFileDialog_Save.FileName;
            }
            // When the save fails, the method returns before the recent list and the window's file
            // information are updated.
            if (!editor.SavePlayProgram(fileName, _bMd5CodeInPlayProgram))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SaveFailed", "保存失败!"));
                return;
            }
            // After a successful save the path goes into the recent list, the recent-program menu
            // is rebuilt, and the window shows the new file.
            RecordPlayProgram(fileName);
            RefreshRecentProgramMenu();
            SetCurrentUIFileInfo();
        }

        /// <summary>
        /// 根据是否改变以及是否继续切换方案，保存播放方案
        /// </summary>
        /// <param name="screenIndex">屏的索引值</param>
        /// <returns>当是否切换方案时，用户是否选择为是</returns>
        private bool SavePlaylistAndContinue(int screenIndex)
        {
            // Returns false only when the user picks Cancel. Every other path returns true and
            // lets the caller replace the program, including when a save fails or the file dialog
            // is cancelled.
            IPlayProgramEditor editor = _dspScreenInfList[screenIndex].PlayProgramEditUC;

            if (editor.IsPlayProgramChanged)
            {
                // A new program that was never saved and has no content is dropped without asking.
                if (!editor.IsPlayProgramOnDisk && editor.IsPlayProgramEmtpy())
                {
                    return true;
                }
                else
                {
                    string strMsg = "";
                    if (editor.IsPlayProgramOnDisk)
                    {
                        // Builds the prompt from the screen name, the program label and file name,
                        // and the "changed, save?" text. A program never saved to disk gets the
                        // "save new program?" text instead.
                        strMsg = SysConfig.sysData.ScreenList[screenIndex].Name + "--" + GetLangInfoText("PlayProgram", "播放方案:") + editor.PlayProgramName + ","
                               + GetLangInfoText("IsSaveChange", "内容被更改，是否保存?");
                    }
                    else
                    {
                        strMsg = SysConfig.sysData.ScreenList[screenIndex].Name + "--" + GetLangInfoText("IsSaveNewPlayProgram", "是否保存当前新建播放方案:?");
                    }

                    DialogResult result = CustomMessageBox.ShowTopMostCustomMessageBox(
                        this, strMsg,
                        "",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIconType.Warning
                    );

                    // Cancel is the only answer that stops the switch. No goes on to return true
                    // without saving.
                    if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else if (result == DialogResult.Yes)
                    {
                        if (editor.IsPlayProgramOnDisk)
                        {
                            // A program that is already on disk is saved under its current name,
                            // and a failure only shows a message.
                            if (!editor.SavePlayProgram(editor.PlayProgramName, _bMd5CodeInPlayProgram))
                            {
                                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SaveFailed", "保存失败!"));
                            }
                        }
                        else
                        {
                            string saveFileName = "";

                            if (_bFileInSpecDir)
                            {
                                //另存为
                                using (Form_SetFileName frm = new Form_SetFileName())
                                {
                                    frm.SpecificDir = _specificDir;
                                    frm.FileExtension = PLAYFILE_EXTENSION;
                                    if (frm.ShowDialog() != DialogResult.OK)
                                    {
                                        // Cancelling the name dialog still returns true, so the
                                        // switch goes ahead without saving.
                                        return true;
                                    }
                                    saveFileName = frm.FileFullName;
                                }
                            }
                            else
                            {
                                // The main window is kept topmost while the save dialog is open
                                // and is set back to normal on both the cancel and the OK path.
                                this.TopMost = true;

                                //另存为
                                saveFileDialog_Save.FileName = "";
                                saveFileDialog_Save.Filter = GetLangInfoText("PlayProgramTitle", "播放方案(.plym)") + "|*" + PLAYFILE_EXTENSION + ";";


                                if (saveFileDialog_Save.ShowDialog() != DialogResult.OK)
                                {
                                    this.TopMost = false;
                                    return true;
                                }
                                this.TopMost = false;
                                saveFileName = saveFileDialog_Save.FileName;
                            }

                            // The chosen file is saved with the MD5 setting. A failure shows a
                            // message, but the method still returns true below.
                            if (!editor.SavePlayProgram(saveFileName, _bMd5CodeInPlayProgram))
                            {
                                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SaveFailed", "保存失败!"));
                            }
                        }
                    }
                }

                // Every path that is not a Cancel ends here with true, whether the program was
                // saved, not saved or failed to save.
                return true;
            }
            else
            {
                return true;
            }
        }
        #endregion
    }
}
