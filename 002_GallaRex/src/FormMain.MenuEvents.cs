/*
 * Implements the main window's menu, toolbar and context-menu handlers, plus the periodic timer
 * that restarts the program, exits it or prunes old logs at configured times. Most handlers read
 * and change the shared SysConfig.sysData and then call SysConfig.SaveInfo so the change persists.
 * Several lists are indexed in parallel by screen position: _dspScreenInfList,
 * SysConfig.sysData.ScreenList, _screenFormList, _uC_ViewSchule and the tabs of _playProgramTab.
 * Handlers look up the current screen through _playProgramTab.SelectedIndex. Language switching
 * runs from the language menu through ChangeLanguageMenuItemMark into LoadLangResource, which
 * rebuilds fonts and texts across the form, the screen windows and the helper windows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Net;
using Nova.LCT;
using Nova.Xml;
using SelmeTro.PlayEntry;
using Nova.Sender;
using Nova.Publisher;
using Nova.PlayLog;
using SelmeTro.UI;
using Nova.Dispatch;
using Nova.Windows.Forms;
namespace GallaRex
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        #region ----------------------事件----------------------
        private void toolStripMenuItem_About_Click(object sender, EventArgs e)
        {
            // Filled by ReadLanguageResource below; GetLangInfoText falls back to the given
            // Chinese text for any key missing from this table.
            Hashtable aboutTable = null;//文字
            using (Nova.Windows.Forms.AboutDialog aboutDlg = new Nova.Windows.Forms.AboutDialog())
            {
                aboutDlg.ShowInTaskbar = false;
                aboutDlg.TopMost = true;
                aboutDlg.Size = new Size(357, 285);

                // With the flag set, the picture comes from the file at ABOUTIMAGE_PATH; otherwise
                // the image embedded in the resources is used.
                if(_bOemLockLegal)
                {
                    aboutDlg.AboutPicturePath = ABOUTIMAGE_PATH;
                }
                else
                {
                    aboutDlg.AboutPicture = GallaRex.Properties.Resources.AboutImage;
                }

                aboutDlg.CompanyName = _productCompany;
                aboutDlg.CompanyURLAddress = _companyURLAddress;
                aboutDlg.CopyRight = _productCopyRight;
                // The start-mode name is shown as the description only for these three modes; for
                // any other mode Description is left unset.
                if (_startMode == StartModeType.RestartByDogInOper || _startMode == StartModeType.RestartInOper
                    || _startMode == StartModeType.StartByOper)
                {
                    aboutDlg.Description = _startMode.ToString();
                }
                Nova.Resource.Language.MultiLanguageUtils.ReadLanguageResource(LangFilePath, "AboutBox", ref aboutTable);
                aboutDlg.FormTextTitle = GetLangInfoText(aboutTable, "AboutBox", "关于") + " " + FormTitle;
                aboutDlg.OkButtonText = GetLangInfoText(aboutTable, "okButton", "确定");
                aboutDlg.ProductName = FormTitle;
                aboutDlg.UpdateFont(_formFont);

                // The using block disposes the dialog once ShowDialog returns.
                aboutDlg.ShowDialog();
            }
        }

        /// <summary>
        /// 删除过期日志
        /// </summary>
        private void timer_DeleteOverdueLog_Tick(object sender, EventArgs e)
        {
            //定时重启功能
            if (SysConfig.sysData.IsRestartAtTime)
            {
                // Only the calendar dates count here, so the time of day the program started does
                // not shift the restart schedule.
                DateTime currentTime = DateTime.Now.Date;

                TimeSpan timeSpan = currentTime.Subtract(_softwareStartTime.Date);                
                // Adding one day makes the start day count as day 1. For example, started
                // yesterday gives 1 + 1 = 2 days; with RestartDayUnit 2 that is 2 % 2 == 0, so
                // today is a restart day. With RestartDayUnit 1 every day qualifies.
                timeSpan = timeSpan.Add(new TimeSpan(24, 0, 0));
                if (timeSpan.Days >= 0 && timeSpan.Days % SysConfig.sysData.RestartDayUnit == 0)
                {
                    // The hour, minute and second must all equal the current time, so the restart
                    // fires only on a tick that falls inside the configured second.
                    if (SysConfig.sysData.RestartTime.Hours == System.DateTime.Now.Hour 
                        && SysConfig.sysData.RestartTime.Seconds == System.DateTime.Now.Second
                        && SysConfig.sysData.RestartTime.Minutes == System.DateTime.Now.Minute)
                    {
                        // The shutdown steps run in order: close the software dog, log the
                        // restart, save the UI files and the config with IsLoadUIInfo set, then
                        // wait, launch a new instance and kill this one.
                        CloseSoftwareDog();
                        SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, System.DateTime.Now.ToString()
                            + "--------------------Restart-----------------", true);
                        SaveCurrentAllUIFileInfo();
                        // Stored in the config before the new instance is launched, so the saved
                        // file carries the flag when that instance starts.
                        SysConfig.sysData.IsLoadUIInfo = true;
                        SysConfig.SaveInfo();
                        System.Diagnostics.Trace.WriteLine("保存配置文件" + Environment.TickCount);
                        System.Threading.Thread.Sleep(4000);
                        // The command-line tag passed to the new instance depends on whether this
                        // run is in operation mode, so the new instance can tell which kind of
                        // restart started it.
                        if (_bInOperMode)
                        {
                            System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, RESTART_INOPER_TAG);
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, RESTART_TAG_ATTIME);
                        }
                        // Kill ends the process at once, so the form's normal Close path does not
                        // run; all saving has to be finished above.
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        // Returning here means the auto-exit and log checks below are skipped when
                        // a restart fires on the same tick.
                        return;
                    }
                }
            }

            //自动退出功能
            if (SysConfig.sysData.IsAutoExit)
            {
                // Uses the same exact hour, minute and second match as the restart check, but
                // against ExitTime.
                if (SysConfig.sysData.ExitTime.Hours == System.DateTime.Now.Hour
                    && SysConfig.sysData.ExitTime.Seconds == System.DateTime.Now.Second
                    && SysConfig.sysData.ExitTime.Minutes == System.DateTime.Now.Minute)
                {
                    // Set before Close so the form's closing code can read it during this exit.
                    _bExitWithoutSave = true;
                    this.Close();
                    return;
                }
            }

            //删除过期日志
            if (System.DateTime.Now.Subtract(_lastLogDetectTime).TotalSeconds > LOGDETECT_INTERVAL)//十分钟进行一次
            {
                // Each subfolder of the play-log folder is pruned with the configured
                // ValidLogDays, and a line is written to the application log only when at least
                // one file was deleted.
                DirectoryInfo playlogDir = new DirectoryInfo(PlayLogPath);
                // The try wraps the whole loop, so an exception in one subfolder also skips the
                // folders after it; it is written to the trace and the application-folder step
                // still runs.
                try
                {
                    int deleteCount = 0;
                    DirectoryInfo[] dateDirArray = playlogDir.GetDirectories();
                    foreach (DirectoryInfo tmpDir in dateDirArray)
                    {
                        deleteCount = DeleteOverdueLog(tmpDir.FullName, SysConfig.sysData.ValidLogDays);
                        if (deleteCount > 0)
                        {
                            SaveApplicationLog(tmpDir.Name + "-删除过期日志个数:" + deleteCount.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(_errorTag + "timer_DeleteOverdueLog_Tick-" + ex.Message);
                }

                // The application folder is pruned with a fixed 30-day limit rather than
                // ValidLogDays, in its own try so a failure there does not stop the temp cleanup.
                playlogDir = new DirectoryInfo(SysConfigData.APP_FOLDER);
                try
                {
                    DeleteOverdueLog(playlogDir.FullName, 30);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(_errorTag + "timer_DeleteOverdueLog_Tick-" + ex.Message);
                }

                //清理Temp文件夹
                DeleteFolder(SysConfigData.TEMPORARY_PATH, 30);
                // The timestamp is updated only after all three cleanups, so the next pass starts
                // LOGDETECT_INTERVAL seconds after this one finishes.
                _lastLogDetectTime = System.DateTime.Now;
            }
        }

        /// <summary>
        /// 最小化SDI界面
        /// </summary>
        private void toolStripButton_Mini_Click(object sender, EventArgs e)
        {
            // The current button image is kept so it can be disposed after a new image replaces it
            // at the end of either branch.
            System.Drawing.Image tmpImage = toolStripButton_Mini.Image;
            // A zero main-panel height or a FixedDialog border both mean the form is in mini mode,
            // so this branch restores the full view.
            if (doubleBufferPanel_Main.Height == 0 || FormBorderStyle == FormBorderStyle.FixedDialog)
            {
                // Adds back the height saved when entering mini mode. For example, a 700-pixel
                // form with a 500-pixel panel shrinks to 200 and returns to 700 here.
                this.Height += _normalMainPanelHeight;
                toolStripStatusLabel_Info.Text = "";
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.MaximizeBox = true;
                // The mini status timer runs only in mini mode and is stopped here; its text is
                // cleared above.
                timer_UpdateMiniPlayInfo.Enabled = false;
                SetCurrentUIFileInfo();

                toolStripButton_Mini.Image = GallaRex.Properties.Resources.Mini11;
                for (int index = 0; index < _dspScreenInfList.Count; index++)
                {
                    // A sign play list is shown again only when the schedule view for the same
                    // screen is hidden, so the two do not overlap.
                    if (_dspScreenInfList[index].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.Sign
                        && _uC_ViewSchule[index].Visible == false)
                    {
                        _dspScreenInfList[index].SignPlayList.IsUpdatePreviewWinSize = true;
                        _dspScreenInfList[index].SignPlayList.Visible = true;
                    }
                    else if (_dspScreenInfList[index].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.Regular)
                    {
                        _dspScreenInfList[index].RegularPlayProgram.Visible = true;
                    }
                }
                this.Focus();
            }
            else
            {
                //由于时段方案的分割条总是显示在最顶层，无法被隐藏，需要手工隐藏播放方案的界面
                for (int index = 0; index < _dspScreenInfList.Count; index++)
                {
                    if (_dspScreenInfList[index].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.Sign)
                    {
                        _dspScreenInfList[index].SignPlayList.Visible = false;
                        _dspScreenInfList[index].SignPlayList.IsUpdatePreviewWinSize = false;
                    }
                    else if (_dspScreenInfList[index].PlayEditorType == PlayProgramEidtorType.Regular)
                    {
                        _dspScreenInfList[index].RegularPlayProgram.Visible = false;
                    }
                }
                // The panel height is saved before the form shrinks; the restore branch adds
                // exactly this amount back.
                _normalMainPanelHeight = doubleBufferPanel_Main.Height;
                this.Height -= _normalMainPanelHeight;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                toolStripStatusLabel_Info.Text = GetLangInfoText("MiniUI", "Mini界面模式");
                timer_UpdateMiniPlayInfo.Enabled = true;
                // Calling the tick handler at once fills the status information now instead of
                // after the first timer interval.
                timer_UpdateMiniPlayInfo_Tick(sender, e);
                toolStripButton_Mini.Image = GallaRex.Properties.Resources.Normal;
            }
            if (tmpImage != null)
            {
                tmpImage.Dispose();
                tmpImage = null;//释放资源
            }
        }

        /// <summary>
        /// 更新菜单状态
        /// </summary>
        private void toolStripMenuItem_Set_DropDownOpened(object sender, EventArgs e)
        {
            // Rebuilds the state of the dual-operation menu items each time the Settings menu
            // opens, so they reflect the current configuration.
            InitDoubleOperMenuItem();
        }

        /// <summary>
        /// 刷新播放方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_Refresh_Click(object sender, EventArgs e)
        {
                // Moves focus to a neutral button before the reload, so focus does not stay on a
                // control inside the editor being reloaded.
                ActiveControl = button_GetFocus;
                // IsPauseDeal stays true while the refresh runs and is set back to false on each
                // exit path of the Regular and Sign branches.
                _menuToolStripClicker.IsPauseDeal = true;
                string tmpProgramName = "";
                // The selected tab index is also the index into _dspScreenInfList.
                FormMain.DisplayScreenInfo tmpDspScreenInf = _dspScreenInfList[_playProgramTab.SelectedIndex];
                if (PlayProgramEidtorType.Regular == tmpDspScreenInf.PlayProgramEditUC.PlayEditorType)
                {
                    UC_PlayProgram tmpPlayProgramUC = tmpDspScreenInf.PlayProgramEditUC as UC_PlayProgram;

                    #region 判断播放方案是否存在

                    // Only a play program that is already on disk can be refreshed, because it is
                    // reloaded by name from there.
                    if (tmpPlayProgramUC != null && tmpPlayProgramUC.IsPlayProgramOnDisk)
                    {
                        tmpProgramName = tmpPlayProgramUC.PlayProgramName;
                    }
                    else
                    {
                        _menuToolStripClicker.IsPauseDeal = false;
                        return;
                    }

                    #endregion

                    // Preview and play state are recorded before anything is stopped, so the same
                    // state can be brought back after the reload.
                    bool IsPreviewing = false;
                    bool IsPlaying = false;
                    if (tmpPlayProgramUC.IsPreviewing)
                    {
                        IsPreviewing = true;
                    }
                    else
                    {
                        IsPreviewing = false;
                    }

                    if (tmpDspScreenInf.PlayProgramDispatcher.DispatchType == DispatcherStatusType.Started ||
                        tmpDspScreenInf.PlayProgramDispatcher.DispatchType == DispatcherStatusType.Paused)
                    {
                        IsPlaying = true;
                    }
                    else
                    {
                        IsPlaying = false;
                    }

                    // Either check returning false cancels the refresh with the program left as it
                    // is.
                    if (!IsLeavePlayingAndContinue(_playProgramTab.SelectedIndex, true, false))
                    {
                        _menuToolStripClicker.IsPauseDeal = false;
                        return;
                    }

                    if (!SavePlaylistAndContinue(_playProgramTab.SelectedIndex))
                    {
                        _menuToolStripClicker.IsPauseDeal = false;
                        return;
                    }

                    // The program is reloaded from disk under the name saved above; on failure a
                    // message is shown and the preview and play state are not restored.
                    if (!tmpPlayProgramUC.LoadPlayProgram(tmpProgramName))
                    {
                        CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramLoadFailed", "播放方案加载失败!"));
                        _menuToolStripClicker.IsPauseDeal = false;
                        return;
                    }
                    // After a successful load the program is recorded and the recent-programs menu
                    // and window title information are refreshed before preview or play resumes.
                    RecordPlayProgram(tmpProgramName);
                    RefreshRecentProgramMenu();
                    SetCurrentUIFileInfo();
                    if (IsPreviewing)
                    {
                        tmpPlayProgramUC.StartPreview();
                    }

                    if (IsPlaying)
                    {
                        // Play is restarted through the same handler as the Play menu item, with
                        // null sender and arguments.
                        toolStripMenuItem_Play_Click(null, null);
                    }
                    _menuToolStripClicker.IsPauseDeal = false;
                }
                else if (PlayProgramEidtorType.Sign == tmpDspScreenInf.PlayProgramEditUC.PlayEditorType)
                {
                    // Sign editors only need RefreshPlay; no saving or reloading from disk happens
                    // on this path.
                    Nova.Sign.UI.UC_PlayList tmpSignPlayListUC = (tmpDspScreenInf.PlayProgramEditUC) as Nova.Sign.UI.UC_PlayList;
                    tmpSignPlayListUC.RefreshPlay();
                    _menuToolStripClicker.IsPauseDeal = false;
                }
                // Any exception here, such as the notification list having fewer entries than
                // tabs, is ignored so the refresh still counts as done.
                try
                {
                    _notifyCtrlFrm.NotificationControlUC.NotifyPlayerlist[_playProgramTab.SelectedIndex].ActivePlayingNotification();
                }
                catch
                { }                
        }

        /// <summary>
        /// 锁定软件
        /// </summary>
        private void ToolStripMenuItem_Lock_Click(object sender, EventArgs e)
        {
            TipLockWindow DlgTipLockSetting = new TipLockWindow();
            UpdateFontInLangEnvir(DlgTipLockSetting);
            // The software is locked only when the tip dialog returns OK; cancelling leaves it
            // unlocked.
            if (DlgTipLockSetting.ShowDialog() == DialogResult.OK)
            {
                EnterLock();
            }
        }

        /// <summary>
        /// 备份播放设置
        /// </summary>
        private void toolStripMenuItem_BackPlay_Click(object sender, EventArgs e)
        {
            // The flag is toggled first; everything below uses the new value to pick which screen
            // list is monitored.
            SysConfig.sysData.IsBackupPlay = !SysConfig.sysData.IsBackupPlay;
            if (null != _monitorDisplay)
            {
                // Monitoring is stopped on both the old backup list and the config list, since
                // either may have been registered before.
                for (int index = 0; index < _backUpScreenList.Count; index++)
                {
                    _monitorDisplay.StopMonitor(_backUpScreenList[index]);
                }

                for (int index = 0; index < SysConfig.sysData.ScreenList.Count; index++)
                {
                    _monitorDisplay.StopMonitor(SysConfig.sysData.ScreenList[index]);
                }
            }
            for (int index = 0; index < _dspScreenInfList.Count; index++)
            {
                UpdateScreenInfo(index);
            }

            InitDoubleOperMenuItem();
            SysConfig.SaveInfo();
            // The backup list is rebuilt from ScreenList through Clone on each toggle, replacing
            // the previous entries.
            _backUpScreenList.Clear();
            for (int index = 0; index < SysConfig.sysData.ScreenList.Count; index++)
            {
                _backUpScreenList.Add(Clone<ScreenInfo>(SysConfig.sysData.ScreenList[index]));
            }

            // Each backup entry takes the live position of the matching display window; this
            // requires ScreenList to hold at least as many entries as _dspScreenInfList.
            for (int index = 0; index < _dspScreenInfList.Count; index++)
            {
                _backUpScreenList[index].X = _dspScreenInfList[index].DisplayScreen.Left;
                _backUpScreenList[index].Y = _dspScreenInfList[index].DisplayScreen.Top;
            }

            if (null != _monitorDisplay)
            {
                // With backup play on, the monitor is given the backup list with the live window
                // positions; with it off, the config list is used.
                if (SysConfig.sysData.IsBackupPlay)
                {
                    _monitorDisplay.RemoveAllMonitorDisplay(_backUpScreenList);
                    _monitorDisplay.AddAllMonitorDisplay(_backUpScreenList);

                    for (int index = 0; index < _backUpScreenList.Count; index++)
                    {
                        // Monitoring starts only for screens that IsScreenPlay reports as playing,
                        // matched by index.
                        if (IsScreenPlay(index))
                        {
                            _monitorDisplay.StartMonitor(_backUpScreenList[index]);
                        }
                    }
                }
                else
                {
                    _monitorDisplay.RemoveAllMonitorDisplay(SysConfig.sysData.ScreenList);
                    _monitorDisplay.AddAllMonitorDisplay(SysConfig.sysData.ScreenList);

                    for (int index = 0; index < SysConfig.sysData.ScreenList.Count; index++)
                    {
                        if (IsScreenPlay(index))
                        {
                            _monitorDisplay.StartMonitor(SysConfig.sysData.ScreenList[index]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化语言菜单
        /// </summary>
        /// <param name="langMenu"></param>
        /// <param name="curLanguage"></param>
        private void InitLanguageMenu(ToolStripMenuItem langMenu, string curLanguage)
        {
            //加载语言菜单
            ToolStripMenuItem selectMenu = null;
            bool findSelectMenu = false;
            List<String> languageList = new List<string>();
            try
            {
                // Only files in LANG_PATH with the .resources extension and "GallaRex" in the name
                // become menu items.
                string[] fileArray = Directory.GetFileSystemEntries(SysConfigData.LANG_PATH);
                foreach (string tmpFilename in fileArray)
                {
                    if (Path.GetExtension(tmpFilename) == ".resources" && Path.GetFileName(tmpFilename).Contains(@"GallaRex"))
                    {
                        string tmpLang = Path.GetFileNameWithoutExtension(tmpFilename);
                        // Keeps the text after the last dot as the culture name, for example
                        // "GallaRex.zh-CN" gives "zh-CN".
                        tmpLang = tmpLang.Remove(0, tmpLang.LastIndexOf('.') + 1);
                        // The CultureInfo constructor throws for an unknown culture name; the
                        // catch then shows the message and the remaining files are not read.
                        System.Globalization.CultureInfo langCulture = new System.Globalization.CultureInfo(tmpLang);
                        // The item text is the native culture name followed by the tag in
                        // parentheses; ChangeLanguageMenuItemMark takes the tag back out of that
                        // text.
                        string menuName = langCulture.NativeName + '(' + tmpLang + ')';
                        ToolStripMenuItem tmpMenu = new ToolStripMenuItem(menuName);
                        tmpMenu.Click += new EventHandler(ChangeLanguageMenuItemMark);
                        langMenu.DropDownItems.Add(tmpMenu);
                        if (tmpLang == "ko-KR")
                        {
                            tmpMenu.Font = new System.Drawing.Font("batang", 8.5f);
                        }
                        else if (tmpLang == "zh-CN")
                        {
                            tmpMenu.Font = new System.Drawing.Font("宋体", 9f);
                        }
                        else
                        {
                            tmpMenu.Font = new System.Drawing.Font("Arial", 8f);
                        }

                        // The item whose tag equals the stored language becomes the one to select.
                        if (tmpLang == curLanguage)
                        {
                            selectMenu = tmpMenu;
                            findSelectMenu = true;
                        }
                        languageList.Add(tmpLang);
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, ex.Message);
            }

            // When the stored language has no file, the first item is selected; when no language
            // file was found, a single default-language item is added so there is always an item
            // to select.
            if (!findSelectMenu)
            {
                if (languageList.Count > 0)
                {
                    selectMenu = langMenu.DropDownItems[0] as ToolStripMenuItem;
                }
                else
                {
                    selectMenu = new ToolStripMenuItem(SysConfigData.DEFAULT_lANGUAGE);
                    selectMenu.CheckOnClick = false;
                    selectMenu.Click += new EventHandler(ChangeLanguageMenuItemMark);
                    langMenu.DropDownItems.Add(selectMenu);
                }
            }

            // Marking the chosen item also saves the language and loads its resources, so this
            // call sets up the whole UI language at startup.
            ChangeLanguageMenuItemMark(selectMenu, new EventArgs());
        }

        /// <summary>
        /// 更改语言菜单项选中状态事件
        /// </summary>
        /// <param name="sender">被选中语言菜单项</param>
        /// <param name="e"></param>
        public void ChangeLanguageMenuItemMark(object sender, EventArgs e)
        {
            if (null == sender)
            {
                return;
            }
            // Every entry in the language drop-down is cast to ToolStripMenuItem, so the menu must
            // hold only such items.
            foreach (ToolStripMenuItem tmpMenuItem in this.toolStripMenuItem_Language.DropDownItems)
            {
                tmpMenuItem.Checked = false;
            }            
            (sender as ToolStripMenuItem).Checked = true;
            string tmpLanguage = (sender as ToolStripMenuItem).Text;
            // The default-language item only stores the name and returns, without saving the
            // config or loading resource files.
            if (tmpLanguage == SysConfigData.DEFAULT_lANGUAGE)
            {
                SysConfig.sysData.Lang = tmpLanguage;
                return;
            }
            // The last '(' and last ')' are used because a native name can contain its own
            // parentheses. For example, "English (United States)(en-US)" becomes "en-US)" and then
            // "en-US".
            tmpLanguage = tmpLanguage.Remove(0, tmpLanguage.LastIndexOf('(') + 1);
            tmpLanguage = tmpLanguage.Remove(tmpLanguage.LastIndexOf(')'));
            SysConfig.sysData.Lang = tmpLanguage;
            SysConfig.SaveInfo();
            if ("zh-CN" == tmpLanguage)
            {
                Nova.Control.Clock.DigAngClock.GSeperateChar = Nova.Control.Clock.SeperateCharType.Chinese;
            }
            else
            {
                Nova.Control.Clock.DigAngClock.GSeperateChar = Nova.Control.Clock.SeperateCharType.UnChineseLanguage;
            }
            // The path follows the same "GallaRex.<tag>.resources" pattern that InitLanguageMenu
            // scanned, so it points to the file behind the clicked item.
            LangFilePath = SysConfigData.LANG_PATH + "\\GallaRex." + tmpLanguage + ".resources";
            LoadLangResource();
        }

        /// <summary>
        /// 改变语音设置(仅界面显示语言)
        /// </summary>
        /// <param name="language"></param>
        public void ChangeLanguage(string language)
        {
            // The first item whose text contains the given string is chosen; a short string such
            // as "zh" can match more than one item, and the earlier one wins.
            foreach (ToolStripMenuItem tmpLangItem in this.toolStripMenuItem_Language.DropDownItems)
            {
                if (tmpLangItem.Text.Contains(language))
                {
                    ChangeLanguageMenuItemMark(tmpLangItem, EventArgs.Empty);
                    break;
                }
            }
        }

        /// <summary>
        /// 加载软件语言资源文件
        /// </summary>
        public void LoadLangResource()
        {
            // Must run first, because _formFont is used by the font updates below.
            GetFormFont();                      //获取字体库文件信息
            if (SysConfig.sysData.Lang == "zh-CN")
            {
                SelmeTro.UI.UC_AngClockMedia.IsEnableLunar = true;
                SelmeTro.UI.UC_DigitalClock.IsEnableLunar = true;
            }
            else
            {
                SelmeTro.UI.UC_AngClockMedia.IsEnableLunar = false;
                SelmeTro.UI.UC_DigitalClock.IsEnableLunar = false;
            }
            //解决在语言变更（如韩语）时，
            //弹出的信息框文字又变成了默认宋体字体的解决方式（相当于CustomMessageBox不认string的字体设置）
            Nova.Windows.Forms.CustomMessageBox.WindowFont = _formFont;
            Nova.Windows.Forms.CustomMessageBox.WindowAutoScaleMode = AutoScaleMode.None;
            UpdateFontInLangEnvir(this);            //顶层容器维护
            for (int i = 0; i < _screenFormList.Count; i++)
            {
                Nova.Drawing.FontAdjuster.UpdateCtrlFont(_screenFormList[i], _formFont);
            }
            
            if (SysConfig.sysData.Lang == "zh-CN")
            {
                SelmeTro.UI.UC_AngClockMedia.IsEnableLunar = true;
                SelmeTro.UI.UC_DigitalClock.IsEnableLunar = true;
            }
            else
            {
                SelmeTro.UI.UC_AngClockMedia.IsEnableLunar = false;
                SelmeTro.UI.UC_DigitalClock.IsEnableLunar = false;
            }
            // InfoTable must be read here before the context menus below are translated from it.
            Nova.Resource.Language.MultiLanguageUtils.ReadLanguageResource(LangFilePath, "Form_ErrorNotice", ref _exceptFormLangHash);

            //基类窗体界面资源            
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(LangFilePath, this.Name, this, _notUpdateLangCtrlList);
            Nova.Resource.Language.MultiLanguageUtils.ReadLanguageResource(LangFilePath, "FormMain_Info", ref InfoTable);

            Hashtable infoTable = null;
            //文字
            Nova.Resource.Language.MultiLanguageUtils.ReadLanguageResource(LangFilePath, "PictureEffect", ref infoTable); //这个要特别处理

            //更新播放方案的语言资源
            for (int index = 0; index < _dspScreenInfList.Count; index++)
            {
                // Regular editors get new language strings only; sign play lists also get the new
                // font.
                if (_dspScreenInfList[index].PlayEditorType == PlayProgramEidtorType.Regular)
                {
                    _dspScreenInfList[index].RegularPlayProgram.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                }
                else if (_dspScreenInfList[index].PlayEditorType == PlayProgramEidtorType.Sign)
                {
                    _dspScreenInfList[index].SignPlayList.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                    _dspScreenInfList[index].SignPlayList.UpdateFont(_formFont);
                }
                _dspScreenInfList[index].DisplayScreen.Invalidate();
                _uC_ViewSchule[index].UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
            }

            //消息框文件和插件文件
            Nova.Windows.Forms.CustomMessageBox.LangFileName = LangFilePath;
            // Plug-in tool names come from a separate resource file in PLUGTOOL_LANGPATH, named
            // with the same language tag.
            string tmpPlugToolLangFilePath = SysConfigData.PLUGTOOL_LANGPATH + "\\PlugTool." + SysConfig.sysData.Lang + ".resources";
            Nova.Resource.Language.MultiLanguageUtils.ReadLanguageResource(tmpPlugToolLangFilePath, "PlutoToolName", ref _plugToolLangTable);
            UpdatePlugMenuItemLanguage();

            //其它
            ColorButton.ColorButton.MoreColors = GetLangInfoText("MoreColor", "更多...");
            SelmeTro.UI.ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Main);
            SelmeTro.UI.ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Screen);
            SelmeTro.UI.ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_UIMode);
            SelmeTro.UI.ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Play);
            toolStripMenuItem_Sign.Text = GetLangInfoText("toolStripMenuItem_Sign", "页面优先方案");
            toolStripMenuItem_Regular.Text = GetLangInfoText("toolStripMenuItem_Regular", "时段优先方案");
            SetSystemMenuLang();
            //显示屏控件标题   DispScreenDefaultName
            //Nova界面标题      DEFAULTTITLE_ZH     DEFAULTTITLE_EN     
            if (_screenDefaultName != "")
            {
                // Only windows whose title still equals the old default name plus its 1-based
                // position are renamed. For example, index 1 titled with the old default and "2"
                // becomes the new default and "2"; a custom name is left alone.
                string defaultName = GetLangInfoText("DispScreenDefaultName", "显示屏");
                try
                {
                    for (int i = 0; i < _screenFormList.Count; i++)
                    {
                        if (_screenFormList[i].Text == _screenDefaultName + (i + 1).ToString())
                        {
                            string newText = defaultName + (i + 1).ToString();
                            _screenFormList[i].Text = newText;
                            // Tab text and the ScreenList name are changed together with the
                            // window title so all three keep the same name.
                            _playProgramTab.TabPages[i].Text = newText;
                            SysConfig.sysData.ScreenList[i].Name = newText;
                        }
                    }
                }
                catch { }
                // Stored after the loop so the next language change compares titles against this
                // default name.
                _screenDefaultName = defaultName;
            }
            SetCurrentUIFileInfo();
            Nova.Players.MediaItemPlayer.WeatherLang = SysConfig.sysData.Lang;
            // Fahrenheit is used only when the tag is exactly "en"; "en-US" gives false here.
            if (SysConfig.sysData.Lang == "en")
            {
                Nova.Players.MediaItemPlayer.IsFahrenheitTemperature = true;
            }
            else
            {
                Nova.Players.MediaItemPlayer.IsFahrenheitTemperature = false;
            }
            InitDoubleOperMenuItem();

            //应急插播控制窗口多语言
            _emergencyInsertCtrlFrm.UpdateLanguage(LangFilePath);
            for (int ind = 0; ind < _screenFormList.Count; ind++)
            {
                _emergencyInsertCtrlFrm.AllEmergencyControlUC.UpdateScreenName(ind, _screenFormList[ind].Text);
            }
            
            //通知控制窗口多语言
            _notifyCtrlFrm.UpdateLanguage(LangFilePath);
            // The title is swapped only while it is still one of the two default titles, so a
            // custom title survives a language change.
            if (FormTitle.Equals(DEFAULTTITLE_ZH) || FormTitle.Equals(DEFAULTTITLE_EN))
            {
                if (SysConfig.sysData.Lang == "zh-CN")
                {
                    FormTitle = DEFAULTTITLE_ZH;
                }
                else
                {
                    FormTitle = DEFAULTTITLE_EN;
                }
                SetCurrentUIFileInfo();
            }
            // Saves the config at the end so the language and screen names changed above persist.
            SysConfig.SaveInfo();
        }

        //打开帮助文档
        private void toolStripMenuItem_HelpDoc_Click(object sender, EventArgs e)
        {
            //使用系统关联的程序自动打开文件
            if (null != _fileProcess && _fileProcess.HasExited == false)
            {
                // A help window opened earlier is closed before the file is opened again, and the
                // same Process object is reused.
                _fileProcess.Kill();
            }
            if (null == _fileProcess)
            {
                _fileProcess = new Process();
            }
            try
            {
                // The file name is built from the language tag, for example "zh-CN-GallaRex User
                // Manual.chm".
                _fileProcess.StartInfo.FileName = Application.StartupPath + @"\Help\" + SysConfig.sysData.Lang + @"-GallaRex User Manual.chm";
                _fileProcess.Start();
            }
            catch (Exception ex)
            {
                // Reset so the next click creates a new Process instead of reusing one that failed
                // to start.
                _fileProcess = null;
                Trace.WriteLine(_errorTag + ex.Message);
            }
        }

        //注册解码器事件
        private void toolStripMenuItem_RegisterCodec_Click(object sender, EventArgs e)
        {
            // Passes the path of RegisterFile.bat in the program folder to RegisterFile.
            Nova.Assistant.RaisePrivilege.RegisterFile(Application.StartupPath + @"\RegisterFile.bat");
        }
        #endregion ------------------------------------------

        #region ----------------------显示屏右键菜单相关事件----------------------
        private void contextMenuStrip_Screen_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Applies the current language font each time the menu opens, so it matches after a
            // language switch.
            contextMenuStrip_Screen.Font = _formFont;
            // Screens can be added or deleted only while files are editable.
            toolStripMenuItem_AddScreen.Enabled = _bFileCanEdit;
            toolStripMenuItem_DeleteScreen.Enabled = _bFileCanEdit;
        }

        //新增显示屏
        private void toolStripMenuItem_AddScreen_Click(object sender, EventArgs e)
        {
            ScreenInfo tmpScreenInfo = new ScreenInfo();
            // The suggested name is the default screen name plus the new count. For example, with
            // three screens it ends in "4".
            tmpScreenInfo.Name = GetLangInfoText("DispScreenDefaultName", "显示屏") + (_dspScreenInfList.Count + 1).ToString();
            using (Form_OneDisplaySetting dlg = new Form_OneDisplaySetting(tmpScreenInfo))
            {
                UpdateFontInLangEnvir(dlg);
                // Nothing is added when the dialog is cancelled.
                if (dlg.ShowDialog() == DialogResult.OK)
                {    
                    // AddScreen returns the index it used, and ScreenList is inserted at the same
                    // index so the parallel lists stay aligned.
                    int addIndex = AddScreen(_playProgramTab.SelectedIndex + 1);
                    SysConfig.sysData.ScreenList.Insert(addIndex, tmpScreenInfo);
                    if (null != _monitorDisplay)
                    {
                        _monitorDisplay.AddMonitorDisplay(SysConfig.sysData.ScreenList[addIndex]);
                    }
                    //工作状态更新
                    UpdateScreenInfo(addIndex);

                    //根据所选播放方案 添加编辑控件
                    if (SysConfig.sysData.PlayProgramMode == PlayProgramEidtorType.Regular)
                    {
                        CreateEditUI(addIndex, PlayProgramEidtorType.Regular);
                        SetScreenEditType(addIndex, PlayProgramEidtorType.Regular);
                        _dspScreenInfList[addIndex].PlayEditorType = PlayProgramEidtorType.Regular;
                    }
                    else if (SysConfig.sysData.PlayProgramMode == PlayProgramEidtorType.Sign)
                    {
                        CreateEditUI(addIndex, PlayProgramEidtorType.Sign);
                        SetScreenEditType(addIndex, PlayProgramEidtorType.Sign);
                        _dspScreenInfList[addIndex].PlayEditorType = PlayProgramEidtorType.Sign;
                    }
                    _playProgramTab.SelectedIndex = addIndex;//选切换选项卡
                }
            }
        }

        //设置显示屏
        private void toolStripMenuItem_SetScreenInfo_Click(object sender, EventArgs e)
        {
            // Returns when no tab is selected, since the selected index is used to look up the
            // screen.
            if (null == _playProgramTab.SelectedTab)
            {
                return;
            }
            ReloadScreenFormInfo();
            // The dialog receives the list's own entry. After OK, UpdateScreenInfo and
            // ModifyMonitorDisplayInfo are called for it, and nothing is copied back here.
            ScreenInfo tmpScreenInfo = SysConfig.sysData.ScreenList[_playProgramTab.SelectedIndex];
            using (Form_OneDisplaySetting dlg = new Form_OneDisplaySetting(tmpScreenInfo))
            {
                UpdateFontInLangEnvir(dlg);
                // The screen size can be changed in the dialog only while files are editable.
                dlg.IsScreenCanChangeSize = _bFileCanEdit;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    //这里主要同步下工作状态标志
                    //刷新显示屏信息区域                        
                    UpdateScreenInfo(_playProgramTab.SelectedIndex);
                    //实时修改监视程序----------------------            
                    if (null != _monitorDisplay)
                    {
                        _monitorDisplay.ModifyMonitorDisplayInfo(SysConfig.sysData.ScreenList[_playProgramTab.SelectedIndex]);
                    }
                }
            }
        }

        //删除显示屏
        private void toolStripMenuItem_DeleteScreen_Click(object sender, EventArgs e)
        {
            int delIndex = _playProgramTab.SelectedIndex;
            if (DialogResult.No == CustomMessageBox.ShowCustomMessageBox(this, GetLangInfoText("SureToDeleteScreen", "确定要删除该显示屏吗?"), "", MessageBoxButtons.YesNo))
            {
                return;
            }
            // ScreenList is changed only when RemoveScreen reports success.
            if (RemoveScreen(delIndex))
            {
                if (null != _monitorDisplay)
                {
                    // Unregistered from the monitor before RemoveAt, while the entry is still in
                    // the list at delIndex.
                    _monitorDisplay.RemoveMonitorDisplay(SysConfig.sysData.ScreenList[delIndex]);
                }
                SysConfig.sysData.ScreenList.RemoveAt(delIndex);
                SysConfig.SaveInfo();
                // When the last tab was deleted, selection moves to the first tab. For example,
                // deleting index 2 of three tabs leaves TabCount 2, so index 0 is selected.
                if (delIndex >= _playProgramTab.TabCount)
                {
                    _playProgramTab.SelectedIndex = 0;//选切换选项卡
                }
            }
        }

        #endregion

        #region ----------------主菜单弹出右键菜单事件-------------------
        private void contextMenuStrip_Main_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isAnyVisible = false;
            // One visible screen is enough to make the shared item read "hide all"; it reads "show
            // all" only when none are visible.
            for (int index = 0; index < SysConfig.sysData.ScreenList.Count; index++)
            {
                if (SysConfig.sysData.ScreenList[index].IsVisible)
                {
                    isAnyVisible = true;
                    break;
                }
            }

            toolStripMenuItem_ShowHideDisplay.Text = isAnyVisible ? GetLangInfoText("HideAllWindow", "隐藏全部窗口") : GetLangInfoText("ShowAllWindow", "显示全部窗口");
            // Viewing play information is enabled only while some play program is playing.
            toolStripMenuItem_ViewPlayInfo.Enabled = IsHasPlayProgramInPlay();
        }

        //查看播放内容事件
        private void toolStripMenuItem_ViewPlayInfo_Click(object sender, EventArgs e)
        {
        }

        //显示全部、隐藏事件
        private void toolStripMenuItem_ShowHideDisplay_Click(object sender, EventArgs e)
        {
            // Forwards to the handler of the other show/hide menu item so both entries behave the
            // same.
            toolStripMenuItem_ShowDispWindow_Click(sender, e);
        }

        private void toolStripMenuItem_PlayParamSetting_Click(object sender, EventArgs e)
        {
            // Forwards to the main play-settings handler.
            toolStripMenuItem_PlaySetting_Click(sender, e);
        }

        //定时重启软件设置
        private void toolStripMenuItem_RestartSetting_Click(object sender, EventArgs e)
        {
            using (Form_RestartSetting dlg = new Form_RestartSetting())
            {
                // The dialog starts from the current settings, and they are written back and saved
                // only on OK.
                dlg.IsRestartAtTime = SysConfig.sysData.IsRestartAtTime;
                dlg.RestartTime = SysConfig.sysData.RestartTime;
                UpdateFontInLangEnvir(dlg);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    SysConfig.sysData.IsRestartAtTime = dlg.IsRestartAtTime;
                    SysConfig.sysData.RestartTime = dlg.RestartTime;
                    SysConfig.SaveInfo();
                }
            }
        }

        #endregion
        #region ----------------显示插播右键菜单-------------------
           

        private void contextMenuStrip_Play_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // -1 means no player was chosen for this menu, so the items keep their previous
            // enabled state.
            if (_curPlayerIndexForCMenu == -1)
            {
                return;
            }
            // Playing allows pause and stop, and paused allows resume and stop; any other state
            // leaves the items as they were.
            switch (_dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.PlayState)
            {
                case SelmeTro.Player.EmergencyPlayState.Play:
                    this.toolStripMenuItem_ResumeEmerInsertPlay.Enabled = false;
                    this.toolStripMenuItem_PauseEmerInsertPlay.Enabled = true;
                    this.toolStripMenuItem_StopEmerInsertStop.Enabled = true;
                    break;
                case SelmeTro.Player.EmergencyPlayState.Pause:
                    this.toolStripMenuItem_ResumeEmerInsertPlay.Enabled = true;
                    this.toolStripMenuItem_PauseEmerInsertPlay.Enabled = false;
                    this.toolStripMenuItem_StopEmerInsertStop.Enabled = true;
                    break;
                default:
                    break;
            }           
        }
        #endregion
    }
}
