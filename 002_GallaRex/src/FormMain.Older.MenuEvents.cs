/*
 * Handles the main window's menu, toolbar, context-menu and timer events: the About box, scheduled
 * restart and exit, log cleanup, the compact "mini" layout, language switching, adding, editing
 * and deleting screens, emergency-insert playback control, and opening the tool windows. Most
 * handlers read or change SysConfig.sysData and then persist it with SysConfig.SaveInfo. Screens
 * are kept in several lists that share one index: _screenFormList, _dspScreenInfList, the
 * _playProgramTab pages and SysConfig.sysData.ScreenList. The language path runs from
 * InitLanguageMenu through ChangeLanguageMenuItemMark, which sets LangFilePath, to
 * LoadLangResource, which pushes fonts and texts into the form, the screens and the tool windows.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Resources;

using DevComponents.DotNetBar;     //tooltip,SideDockBar containers...

using Nova.Dispatch;
using Nova.Xml;
using Nova.Windows.Forms;
using Nova.Security;
using Nova.Codec.KeyCodec;
using Nova.LCT;
using SelmeTro;
using Nova.Diagnostics;
using Nova.Control;
using Nova.Control.ToolBar;
using Nova.Control.CheckCodes;  

using Nova.Runtime;
using Nova.Assistant;
using Nova.Resource.Language;

using Nova.Control.ToolsWindowForm;             //播放控制窗口+定时重启窗口+程序编播窗口
using Nova.Control.DebugInfoWindow;             //窗口信息

using Nova.System;
using Nova.System.Diagnostics;
using Nova.System.Configuration;

using Nova.MediaItem;                           //媒体类
using Nova.MediaItem.Serialization ;            //序列化币列化媒体类

using Nova.Net;
using Nova.Sender;
using Nova.Browsers ;                           //标签显示窗口,它是和FileDialog一样的类，分类显示文件类型
using Nova.Operation.BasePara;
using Nova.Players;                             //各媒体对象所对应的具体的Player
using Nova.Player;
using Nova.Drawing;
using Nova.Chat ;

using SelmeTro.UI;
using SelmeTro.Player;

using Nova.Net.Tcp;
using Nova.Net.Tcp.ByteToByte ;
using Nova.Net.Tcp.Cluster;

using Nova.ProcessInteraction;
using Nova.MediaItem.Stream;
using Nova.EncodeDog;
using Nova.PlayLog;
using Nova.Operation.BasePara.Log;

namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        /// <summary>
        /// Builds and shows a modal About box. Its title and OK text come from the "AboutBox" table
        /// of the current LangFilePath, which is read again on each open, with built-in default
        /// texts used when a key is missing.
        /// </summary>
        private void toolStripMenuItem_About_Click(object sender, EventArgs e)
        {
            Hashtable aboutFormLangTable;
            using ( AboutDialog dlg = new AboutDialog() )
            {
                 dlg.ShowInTaskbar = false;
                 dlg.TopMost = true;
                 dlg.Size = new Size(357, 285);
                 dlg.AboutPicturePath = ConfigMataData.ABOUTIMAGE_PATH;
                 dlg.CompanyName = _productCompany;
                 dlg.CompanyURLAddress = _companyURLAddress;
                 dlg.CopyRight = _productCopyRight;
                 // The start mode is shown as the description only for the three operator-related
                 // start modes. For any other mode the dialog's own description is left unchanged.
                 if (_startMode == StartModeType.RestartByDogInOper 
                    || _startMode == StartModeType.RestartInOper 
                    || _startMode == StartModeType.StartByOper )
                 {
                     dlg.Description = _startMode.ToString();
                 }

                 MultiLanguageUtils.ReadLanguageResource(LangFilePath, "AboutBox", out aboutFormLangTable);
                 dlg.FormTextTitle = GetLangInfoText(aboutFormLangTable, "AboutBox", "关于") + " " + FormTitle;
                 dlg.OkButtonText = GetLangInfoText(aboutFormLangTable, "okButton", "确定");
                 dlg.ProductName = FormTitle;
                 dlg.UpdateFont( _formFont );
                 dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Runs three checks on each tick: the scheduled restart, the scheduled exit, and, at most
        /// once every ten minutes, deletion of overdue log and temporary files. A restart or an
        /// exit returns at once, so the cleanup is skipped on that tick.
        /// </summary>
        private void timer_DeleteOverdueLog_Tick(object sender, EventArgs e)
        {
            if (SysConfig.sysData.IsRestartAtTime)
            {
                // The day offset is counted from the calendar dates of the start time and now, so
                // the time of day at startup does not matter.
                TimeSpan ts = (TimeSpan)(DateTime.Now.Date - _softwareStartTime.Date);
                // Adding 24 hours makes the start day count as day 1. For example, with
                // RestartDayUnit 1 the restart can fire every day. With RestartDayUnit 2 it can
                // fire on the day after startup (offset 2), then every second day after that
                // (offsets 4, 6, ...).
                ts = ts.Add(new TimeSpan(24, 0, 0));//时间要有一个修正，推迟二十四个小时
                if (ts.Days >= 0 && ts.Days % SysConfig.sysData.RestartDayUnit == 0)//能整除，每xxx天重启一次
                {
                    // Hour, second and minute must all equal the configured RestartTime. The
                    // restart therefore fires only on a tick that lands inside that exact second.
                    if (SysConfig.sysData.RestartTime.Hours == DateTime.Now.Hour)//小时一样
                    {
                        if (SysConfig.sysData.RestartTime.Seconds == DateTime.Now.Second)
                        {
                            if (SysConfig.sysData.RestartTime.Minutes == DateTime.Now.Minute)//分钟一样，执行重启命令.
                            {
                                // The steps before relaunching save state so that the new instance
                                // can restore it. The dog is closed, a restart marker goes to the
                                // exception file, the UI file info is saved, and IsLoadUIInfo is
                                // set and persisted.
                                CloseSoftwareDog();//关闭软件狗.
                                SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, DateTime.Now.ToString() + "--------------------Restart-----------------", true);
                                SaveCurrentAllUIFileInfo();
                                SysConfig.sysData.IsLoadUIInfo = true;
                                SysConfig.SaveInfo();
                                // The relaunch argument tells the new instance whether it was
                                // restarted in operator mode or by the timed restart.
                                if (_bInOperMode == true)
                                {
                                    System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, ProjectTag.RESTART_INOPER_TAG );
                                }
                                else
                                {
                                    System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, ProjectTag.RESTART_TAG_ATTIME);
                                }
                                // The process kills itself rather than closing the form, so the
                                // normal closing handlers do not run. Everything that must survive
                                // has already been saved above.
                                System.Diagnostics.Process.GetCurrentProcess().Kill();
                                return;
                            }
                        }
                    }
                }
            }

            // The auto-exit uses the same hour, second and minute match as the restart, against
            // ExitTime. Setting _bExitWithoutSave before Close tells the closing path to skip
            // saving.
            if (SysConfig.sysData.IsAutoExit)
            {
                if (SysConfig.sysData.ExitTime.Hours == DateTime.Now.Hour)//小时一样
                {
                    if (SysConfig.sysData.ExitTime.Seconds == DateTime.Now.Second)
                    {
                        if (SysConfig.sysData.ExitTime.Minutes == DateTime.Now.Minute)//分钟一样，执行退出命令.
                        {
                            _bExitWithoutSave = true;
                            this.Close();
                            return;
                        }
                    }
                }
            }
            // _lastLogDetectTime is reset only after every cleanup step has been tried. A failing
            // step still waits the full 600 seconds before it is retried.
            if (DateTime.Now.Subtract(_lastLogDetectTime).TotalSeconds > 600) // 10mins
            {
                //-2,要求测试每隔十分钟检查是否有需要删除的日志文件.
                DirectoryInfo directory = new DirectoryInfo(PlayLogPath);
                try
                {
                    System.Int32 deletedFile = 0;
                    DirectoryInfo[] tmpDirInfoList = directory.GetDirectories();
                    // Each subfolder of PlayLogPath is pruned with the configured ValidLogDays. A
                    // deletion is logged only when at least one file was removed. An exception
                    // stops the loop for the remaining folders but not the later steps.
                    foreach (DirectoryInfo tmpDirInfo in tmpDirInfoList)
                    {
                         deletedFile = Nova.LCT.GlobalUnit.Utility.StreamUtil.DeleteOverdueLog(tmpDirInfo.FullName, SysConfig.sysData.ValidLogDays);
                        if (deletedFile>0)
                            SaveApplicationLog(tmpDirInfo.Name + "-删除过期日志个数:" + deletedFile.ToString());
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(_errorTag + "timer_DeleteOverdueLog_Tick-" + ex.Message);
                }

                // The application folder uses a fixed 30-day limit and its own try block, so a
                // failure in the play-log step does not prevent it.
                directory = new DirectoryInfo(SysConfigData.APP_FOLDER);
                try
                {
                     Nova.LCT.GlobalUnit.Utility.StreamUtil.DeleteOverdueLog(directory.FullName, 30);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(_errorTag + "timer_DeleteOverdueLog_Tick-" + ex.Message);
                }

                DeleteFolder(SysConfigData.TEMPORARY_PATH, 30);
                _lastLogDetectTime = DateTime.Now;
            }
        }
        /// <summary>
        /// Toggles between the normal layout and the compact one in which the main panel is
        /// collapsed. The form is treated as compact when the panel height is 0 or the border is
        /// FixedDialog.
        /// </summary>
        private void toolStripButton_Mini_Click(object sender, EventArgs e)
        {
            Image curImage=toolStripButton_Mini.Image;
            if (this.doubleBufferPanel_Main.Height == 0 || this.FormBorderStyle == FormBorderStyle.FixedDialog)
            {
                // Restores the height saved when the form was collapsed. For example, a 500-pixel
                // form with a 400-pixel panel goes down to 100 and back up to 500. Going back to
                // Sizable re-enables resizing and maximizing, and the mini-info timer stops.
                this.Height += _normalMainPanelHeight;
                toolStripStatusLabel_Info.Text = "";
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.MaximizeBox = true;
                timer_UpdateMiniPlayInfo.Enabled = false;
                SetCurrentUIFileInfo();

                toolStripButton_Mini.Image = global::GallaRex.Properties.Resources.Mini11;
            }
            else
            {
                // The panel height is saved before it is subtracted, because the restore branch
                // adds it back.
                this._normalMainPanelHeight = this.doubleBufferPanel_Main.Height;
                this.Height -= _normalMainPanelHeight;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                toolStripStatusLabel_Info.Text = (String)GetLangInfoText("MiniUI", "Mini界面模式");
                // The tick handler is called once directly so the status info appears at once,
                // without waiting for the first timer interval.
                timer_UpdateMiniPlayInfo.Enabled = true;
                timer_UpdateMiniPlayInfo_Tick(sender, e);

                toolStripButton_Mini.Image = global::GallaRex.Properties.Resources.Normal;
            }
            // The previous button image is disposed only after the new one has been assigned, so
            // the button never holds a disposed image.
            if (curImage != null)
            {
                curImage.Dispose();
                curImage = null;
            }
        }
        /// <summary>
        /// Rebuilds the double-operation menu items each time the Settings menu opens, so they
        /// reflect the current screen state.
        /// </summary>
        private void toolStripMenuItem_Set_DropDownOpened(object sender, EventArgs e)
        {
            InitDoubleOperMenuItem();
        }
        /// <summary>
        /// The lock starts only when the tip window is confirmed with OK. Cancelling leaves the
        /// form unlocked.
        /// </summary>
        private void ToolStripMenuItem_Lock_Click(object sender, EventArgs e)
        {
            TipLockWindow tipWindow = new TipLockWindow();
            UpdateFontInLangEnvir(tipWindow);
            if (tipWindow.ShowDialog() == DialogResult.OK)
            {
                EnterLock();
            }
        }
        /// <summary>
        /// Flips the backup-play flag and rebuilds the screens with the new value before saving it.
        /// </summary>
        private void toolStripMenuItem_BackPlay_Click(object sender, EventArgs e)
        {
            SysConfig.sysData.IsBackupPlay = !SysConfig.sysData.IsBackupPlay;
            InitScreen();
            SysConfig.SaveInfo();
        }
        /// <summary>
        /// Fills langMenu with one item per GallaRex*.resources file in LANG_PATH. Each item's text
        /// is "NativeName(culture)". The item for curLanguage is then applied through
        /// ChangeLanguageMenuItemMark.
        /// </summary>
        private void InitLanguageMenu(ToolStripMenuItem langMenu, string curLanguage)
        {
            ToolStripMenuItem resultMenuItem = null;
            bool hasFind = false;
            List<string> allLanguage = new List<string>();
            try
            {
                string[] allLanguageFile = Directory.GetFileSystemEntries(SysConfigData.LANG_PATH);
                foreach (string languageFilePath in allLanguageFile)
                {
                    // Only files with the .resources extension whose name contains "GallaRex" are
                    // counted, so other resource files in the folder are ignored.
                    if (Path.GetExtension(languageFilePath) == ".resources" && Path.GetFileName(languageFilePath).Contains("GallaRex") == true)
                    {
                        string languageString = Path.GetFileNameWithoutExtension(languageFilePath);
                        // The culture name is the text after the last dot of the file name without
                        // extension. For example, GallaRex.en-US gives en-US. An unknown name makes
                        // the CultureInfo constructor throw, and the catch then stops building the
                        // remaining items.
                        languageString = languageString.Remove(0, languageString.LastIndexOf('.') + 1);
                        CultureInfo newCulture = new CultureInfo(languageString);
                        string itemString = newCulture.NativeName + '(' + languageString + ')';
                        ToolStripMenuItem newMenuItem = new ToolStripMenuItem( itemString );
                        newMenuItem.Click += new EventHandler(this.ChangeLanguageMenuItemMark);
                        langMenu.DropDownItems.Add(newMenuItem);
                        // Korean and Simplified Chinese items get their own fonts. Every other
                        // language uses 8-point Arial.
                        if (languageString == "ko-KR")
                        {
                            newMenuItem.Font = new System.Drawing.Font("batang", 8.5F);
                        }
                        else if (languageString == "zh-CN")
                        {
                            newMenuItem.Font = new System.Drawing.Font("宋体", 9.0F);
                        }
                        else
                        {
                            newMenuItem.Font = new System.Drawing.Font("Arial", 8.0F);
                        }
                        if (languageString == curLanguage )
                        {
                            resultMenuItem = newMenuItem;
                            hasFind = true;
                        }
                        allLanguage.Add(languageString);
                    }
                }
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, ex.Message);
            }
            // When curLanguage has no file, the first listed language is applied. When no language
            // file is found at all, a single item named DEFAULT_lANGUAGE is added and applied.
            if (hasFind == false)
            {
                if (allLanguage.Count > 0)
                {
                    resultMenuItem = (ToolStripMenuItem)langMenu.DropDownItems[0];
                }
                else
                {
                    resultMenuItem = new ToolStripMenuItem( SysConfigData.DEFAULT_lANGUAGE );
                    resultMenuItem.CheckOnClick = false;
                    resultMenuItem.Click += new EventHandler(this.ChangeLanguageMenuItemMark);
                    langMenu.DropDownItems.Add(resultMenuItem);
                }
            }
            // Applying the chosen item checks it, stores the language and loads its resources, so
            // the menu and the UI stay in step from startup.
            ChangeLanguageMenuItemMark(resultMenuItem, new EventArgs());
        }
        /// <summary>
        /// Checks only the sender in the language menu, stores its culture in SysConfig, and
        /// reloads every language-dependent resource. The foreach cast requires every drop-down
        /// item of toolStripMenuItem_Language to be a ToolStripMenuItem.
        /// </summary>
        public void ChangeLanguageMenuItemMark(object sender, EventArgs e)
        {
            //改变语言菜单项的选中情况时，同步进行语言变化的操作.
            if (sender == null)    //防止动态删除语言资源文件，导致死机.
            {
                return;
            }

            foreach (ToolStripMenuItem item in toolStripMenuItem_Language.DropDownItems)
            {
                item.Checked = false;
            }
            ((ToolStripMenuItem)sender).Checked = true;
            string curLanguageString = ((ToolStripMenuItem)sender).Text;
            // The default-language item has no culture in parentheses. It only stores its text as
            // the language and returns, without saving or reloading resources.
            if (curLanguageString == SysConfigData.DEFAULT_lANGUAGE)
            {
                SysConfig.sysData.Lang = curLanguageString;
                return;
            }
            // Takes the text between the last '(' and the last ')'. For example, "English (United
            // States)(en-US)" gives "en-US", even when the native name contains its own
            // parentheses.
            curLanguageString = curLanguageString.Remove(0, curLanguageString.LastIndexOf('(') + 1);
            curLanguageString = curLanguageString.Remove(curLanguageString.LastIndexOf(')'));
            SysConfig.sysData.Lang = curLanguageString;
            SysConfig.SaveInfo();
            // The clock separator style follows the language: Chinese separators only for zh-CN,
            // English separators for every other culture.
            if (curLanguageString == "zh-CN")
            {
                Nova.Control.Clock.DigAngClock.GSeperateChar = Nova.Control.Clock.SeperateCharType.ChineseSeperate;
            }
            else
            {
                Nova.Control.Clock.DigAngClock.GSeperateChar = Nova.Control.Clock.SeperateCharType.English;
            }
            // The resource path is rebuilt from the culture, so it must match the
            // GallaRex.<culture>.resources names that InitLanguageMenu lists.
            LangFilePath = SysConfigData.LANG_PATH
                           + "\\GallaRex." + curLanguageString + ".resources";
            LoadLangResource();
        }
        /// <summary>
        /// Applies the first language item, in menu order, whose text contains the given string.
        /// This is a substring match, so a short code can match a longer item. If no item matches,
        /// nothing changes.
        /// </summary>
        public void ChangeLanguage(string language)
        {
            foreach (ToolStripMenuItem item in toolStripMenuItem_Language.DropDownItems)
            {
                if (item.Text.Contains(language))
                {
                    ChangeLanguageMenuItemMark(item, EventArgs.Empty);
                    return;
                }
            }
        }
        /// <summary>
        /// Applies the current LangFilePath and SysConfig.sysData.Lang to the whole UI. It updates
        /// fonts, the form and menus, the info texts, effect names, the screen default names,
        /// weather units and the tool windows, then saves the configuration.
        /// </summary>
        public void LoadLangResource()
        {
            // The form font is fetched first, because the message box settings and every font
            // update below use _formFont.
            GetFormFont();
            // Lunar dates on both clock controls are turned on only for zh-CN.
            if (SysConfig.sysData.Lang == "zh-CN")
            {
                UC_AngClockMedia.IsEnableLunar = true;
                UC_DigitalClock.IsEnableLunar = true;
            }
            else
            {
                UC_AngClockMedia.IsEnableLunar = false;
                UC_DigitalClock.IsEnableLunar = false;

            }

            CustomMessageBox.WindowFont = _formFont;
            CustomMessageBox.WindowAutoScaleMode = AutoScaleMode.None;
            UpdateFontInLangEnvir(this);

            //- 1,更新显示屏窗口中的所有控件的字体.
            for (int j = 0; j < _screenFormList.Count; j++)
            {
                FontAdjuster.UpdateCtrlFont((System.Windows.Forms.Control)_screenFormList[j], _formFont);
            }
            if (SysConfig.sysData.Lang == "zh-CN")
            {
                UC_AngClockMedia.IsEnableLunar = true;
                UC_DigitalClock.IsEnableLunar = true;
            }
            else
            {
                UC_AngClockMedia.IsEnableLunar = false;
                UC_DigitalClock.IsEnableLunar = false;
            }

            //- 2,更新异常窗口的字体.
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "Form_ErrorNotice", out _exceptFormLangHash);

            //- 3,更新菜单.（不更新排除的控件）
            MultiLanguageUtils.UpdateLanguage(LangFilePath, this.Name, this, this._notUpdateLangCtrlList);

            //- 4,更新反馈提示:注意参数是静态变量
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "FormMain_Info", out InfoTable);

            //- 5,更新特技名称
            Hashtable effectLangInfo;
            // UsedEffectName is rebuilt so that it has one entry for each UsedEffect, in the same
            // order. Each effect's text is looked up in lower case, and the effect's own text is
            // kept when the table is missing or has no entry for it.
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "PictureEffect", out effectLangInfo);
            UseEffectCollection.UsedEffectName.Clear();

            string tmpStr = "";
            for (int j = 0; j < UseEffectCollection.UsedEffect.Count; j++)
            {
                tmpStr = UseEffectCollection.UsedEffect[j].ToString();
                if (effectLangInfo != null && effectLangInfo.Contains(tmpStr.ToLower()) == true)
                {
                    UseEffectCollection.UsedEffectName.Add(effectLangInfo[tmpStr.ToLower()] as string);
                }
                else
                {
                    UseEffectCollection.UsedEffectName.Add(tmpStr);
                }
            }

            //-- 更新播放编辑窗上的语言
            for (int j = 0; j < _dspScreenInfList.Count; j++)
            {
                // Each play-program editor gets the new language, and its display screen is
                // invalidated so the next repaint uses the new texts.
                _dspScreenInfList[j].PlayProgramEditUC.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                _dspScreenInfList[j].DisplayScreen.Invalidate();
            }
            //更新弹窗的语言.
            CustomMessageBox.LangFileName = LangFilePath;

            //- 6,更新插件菜单.
            string curPulgLangFile = SysConfigData.PLUGTOOL_LANGPATH + "\\PlugTool." + SysConfig.sysData.Lang + ".resources";
            // Plugin menu texts come from a separate file named PlugTool.<culture>.resources in
            // PLUGTOOL_LANGPATH, read from the "PlutoToolName" table before the plugin menu items
            // are updated.
            MultiLanguageUtils.ReadLanguageResource(curPulgLangFile, "PlutoToolName", out _plugToolLangTable);
            UpdatePlugMenuItemLanguage();

            //- 7,更新颜色对话框语言
            ColorButton.ColorButton.MoreColors = GetLangInfoText("MoreColor", "更多...");

            //- 8,更新右键菜单语言
            ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Main);
            // The same InfoTable that was just reloaded is applied to all four context menus.
            ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Screen);
            ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_UIMode);
            ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Play);

            //- 9,更新显示屏默认名称
            if (_screenDefaultName != "")
            {
                // Only screens whose title still equals the old default name plus their 1-based
                // position are renamed. For example, with old default "D" the second window titled
                // "D2" becomes the new default name plus "2", while a custom title is left alone.
                // The window, the tab page and the ScreenList entry are renamed together.
                string tmpScreenName = GetLangInfoText("DispScreenDefaultName", "显示屏");

                try
                {
                    for (int j = 0; j < _screenFormList.Count; j++)
                    {
                        if (_screenFormList[j].Text == _screenDefaultName + (j + 1).ToString())
                        {
                            String newScreenName = tmpScreenName + (j + 1).ToString();
                            _screenFormList[j].Text = newScreenName;
                            _playProgramTab.TabPages[j].Text = newScreenName;
                            SysConfig.sysData.ScreenList[j].Name = newScreenName;
                        }
                    }
                }
                catch { }
                // The new default name is stored even if renaming threw part way, so the next
                // language change compares against it.
                _screenDefaultName = tmpScreenName;
            }

            // Screen titles may have changed above, so the current UI file info is set again
            // afterwards.
            SetCurrentUIFileInfo();

            MediaItemPlayer.WeatherLang = SysConfig.sysData.Lang;

            // Fahrenheit is used only when the language is exactly "en". Any other value,
            // including "en-US", uses Celsius.
            if (SysConfig.sysData.Lang == "en")
            {
                MediaItemPlayer.IsFahrenheitTemperature = true;
            }
            else
            {
                MediaItemPlayer.IsFahrenheitTemperature = false;
            }

            InitDoubleOperMenuItem();
            this._emergencyInsertCtrlFrm.UpdateLanguage(LangFilePath);

            // Screen names are pushed to the emergency control by index, which relies on the
            // emergency control listing screens in the same order as _screenFormList.
            for (int j = 0; j < _screenFormList.Count; j++)
            {
                this._emergencyInsertCtrlFrm.AllEmergencyControlUC.UpdateScreenName(j, _screenFormList[j].Text);
            }

            this._notifyCtrlFrm.UpdateLanguage(LangFilePath);

            SysConfig.SaveInfo();
        }
        /// <summary>
        /// Opens the help file for the current language, named "&lt;Lang&gt;-GallaRex User
        /// Manual.chm" in the Help folder. A help process started earlier that is still running is
        /// killed first, and the Process object is reused.
        /// </summary>
        private void toolStripMenuItem_HelpDoc_Click(object sender, EventArgs e)
        {
            if (_fileProcess != null && (_fileProcess.HasExited == false))
            {
                _fileProcess.Kill();
            }
            if (_fileProcess == null)
            {
                _fileProcess = new Process();
            }
            try
            {
                _fileProcess.StartInfo.FileName = Application.StartupPath + "\\Help\\" + SysConfig.sysData.Lang + "-GallaRex User Manual.chm";
                _fileProcess.Start();
            }
            catch (Exception ex)
            {
                // After a failed start the process object is dropped, so the next click creates a
                // new one.
                _fileProcess = null;
                Trace.WriteLine(_errorTag + ex.Message);
            }
        }
        private void toolStripMenuItem_RegisterCodec_Click(object sender, EventArgs e)
        {
            // Runs RegisterFile.bat from the startup folder through RaisePrivilege.RegisterFile.
            RaisePrivilege.RegisterFile(Application.StartupPath + "\\RegisterFile.bat");
        }
        /// <summary>
        /// Applies the form font to the screen context menu and allows adding or deleting screens
        /// only when the file can be edited.
        /// </summary>
        private void contextMenuStrip_Screen_Opening(object sender, CancelEventArgs e)
        {
            contextMenuStrip_Screen.Font = _formFont;
            toolStripMenuItem_AddScreen.Enabled = _bFileCanEdit;
            toolStripMenuItem_DeleteScreen.Enabled = _bFileCanEdit;
        }
        /// <summary>
        /// Creates a ScreenInfo named with the default screen name plus the next number (count +
        /// 1). The screen is added only if the settings dialog returns OK.
        /// </summary>
        private void toolStripMenuItem_AddScreen_Click(object sender, EventArgs e)
        {
            //新加一显示屏
            ScreenInfo newScreenInfo = new ScreenInfo();
            newScreenInfo.Name = GetLangInfoText("DispScreenDefaultName", "显示屏") + (_dspScreenInfList.Count + 1).ToString();
            using (Form_OneDisplaySetting frmOneDisplay = new Form_OneDisplaySetting(newScreenInfo))
            {
                UpdateFontInLangEnvir(frmOneDisplay);
                if (frmOneDisplay.ShowDialog() == DialogResult.OK)
                {
                    // The new screen goes just after the selected tab. With no tab selected,
                    // SelectedIndex is -1, so the position passed is 0. The config entry is
                    // inserted at the returned index to keep ScreenList aligned with the screen
                    // lists, and this must happen before UpdateScreenInfo reads it.
                    int newScreenIndex = AddScreen(_playProgramTab.SelectedIndex + 1);
                    SysConfig.sysData.ScreenList.Insert(newScreenIndex, newScreenInfo);
                    this.UpdateScreenInfo(newScreenIndex);
                    _dspScreenInfList[newScreenIndex].PlayProgramEditUC.CreateSimplyNewPlayProgram();

                    _playProgramTab.SelectedIndex = newScreenIndex;
                }
            }
        }
        /// <summary>
        /// Edits the selected screen's ScreenInfo in place through the dialog. The size can be
        /// changed only when the file is editable, and the screen is refreshed only on OK.
        /// </summary>
        private void toolStripMenuItem_SetScreenInfo_Click(object sender, EventArgs e)
        {
            if (_playProgramTab.SelectedTab == null)
            {
                return;
            }
            // Screen form info is reloaded into the config before the dialog opens, so the dialog
            // starts from the current window state.
            ReloadScreenFormInfo();

            ScreenInfo screenInfo = SysConfig.sysData.ScreenList[_playProgramTab.SelectedIndex];
            using (Form_OneDisplaySetting frmOneDisplay = new Form_OneDisplaySetting(screenInfo))
            {
                UpdateFontInLangEnvir(frmOneDisplay);
                frmOneDisplay.IsScreenCanChangeSize = _bFileCanEdit;
                if (frmOneDisplay.ShowDialog() == DialogResult.OK)
                {
                    this.UpdateScreenInfo(_playProgramTab.SelectedIndex);
                }
            }
        }
        /// <summary>
        /// Asks for confirmation, then removes the selected screen. The config entry at the same
        /// index is removed only if RemoveScreen reports success.
        /// </summary>
        private void toolStripMenuItem_DeleteScreen_Click(object sender, EventArgs e)
        {
            int curScreenIndex = _playProgramTab.SelectedIndex;
            if (CustomMessageBox.ShowCustomMessageBox(this, (String)GetLangInfoText("SureToDeleteScreen", "确定要删除该显示屏吗?"), "", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            if (this.RemoveScreen(curScreenIndex) == true)
            {
                SysConfig.sysData.ScreenList.RemoveAt(curScreenIndex);//文件删除.
                // If the last tab was removed, the old index is now past the end, so selection
                // moves to the first tab.
                if (curScreenIndex >= _playProgramTab.TabCount)
                {
                    _playProgramTab.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Sets the show/hide item's text according to whether any screen is visible, and enables
        /// the play-info item only while a program is playing.
        /// </summary>
        private void contextMenuStrip_Main_Opening(object sender, CancelEventArgs e)
        {
            //隐藏显示屏
            bool isHasVisibleScreen = false;
            for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
            {
                if (SysConfig.sysData.ScreenList[i].IsVisible == true)
                {
                    isHasVisibleScreen = true;
                    break;
                }
            }
            toolStripMenuItem_ShowHideDisplay.Text = isHasVisibleScreen ? GetLangInfoText("HideAllWindow", "隐藏全部窗口") : GetLangInfoText("ShowAllWindow", "显示全部窗口");
            //播放信息
            bool isHasPlayed = IsHasPlayProgramInPlay();
            toolStripMenuItem_ViewPlayInfo.Enabled = isHasPlayed;
        }
        private void toolStripMenuItem_ViewPlayInfo_Click(object sender, EventArgs e)
        {
        }
        private void toolStripMenuItem_ShowHideDisplay_Click(object sender, EventArgs e)
        {
            toolStripMenuItem_ShowDispWindow_Click(sender, e);
        }
        private void toolStripMenuItem_PlayParamSetting_Click(object sender, EventArgs e)
        {
            toolStripMenuItem_PlaySetting_Click(sender, e);
        }
        /// <summary>
        /// Copies only the restart flag and time into the dialog and writes them back and saves
        /// them only on OK. RestartDayUnit is not changed here.
        /// </summary>
        private void toolStripMenuItem_RestartSetting_Click(object sender, EventArgs e)
        {
            using (Form_RestartSetting frm_Restart = new Form_RestartSetting())
            {
                frm_Restart.IsRestartAtTime = SysConfig.sysData.IsRestartAtTime;
                frm_Restart.RestartTime = SysConfig.sysData.RestartTime;
                
                UpdateFontInLangEnvir(frm_Restart);
                
                if (frm_Restart.ShowDialog() == DialogResult.OK)
                {
                    SysConfig.sysData.IsRestartAtTime = frm_Restart.IsRestartAtTime;
                    SysConfig.sysData.RestartTime = frm_Restart.RestartTime;
                    SysConfig.SaveInfo();
                }
            }
        }
        /// <summary>
        /// _curPlayerIndexForCMenu is -1 when no player is targeted. Only the Play and Pause states
        /// of the emergency player change the items, and any other state leaves them as they were
        /// last set.
        /// </summary>
        private void contextMenuStrip_Play_Opening(object sender, CancelEventArgs e) //打开时设置菜单项目的状态与含义，控制播放用的.
        {
            //---------------点击菜单前重置，暂停等按钮的状态.
            if (_curPlayerIndexForCMenu != -1)
            {

                if (_dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.PlayState == EmergencyPlayState.Play)
                {
                    toolStripMenuItem_ResumeEmerInsertPlay.Enabled = false;
                    toolStripMenuItem_PauseEmerInsertPlay.Enabled = true;
                    toolStripMenuItem_StopEmerInsertStop.Enabled = true;
                }
                else if (_dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.PlayState == EmergencyPlayState.Pause)
                {
                    toolStripMenuItem_ResumeEmerInsertPlay.Enabled = true;
                    toolStripMenuItem_PauseEmerInsertPlay.Enabled = false;
                    toolStripMenuItem_StopEmerInsertStop.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Hides the targeted screen window, persists IsVisible = false, and refreshes the
        /// double-operation items so they show the hidden screen.
        /// </summary>
        private void toolStripMenuItem_CMS_Hide_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu >= 0)
            {
                _screenFormList[_curPlayerIndexForCMenu].Visible = false;
                SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsVisible = false;
                SysConfig.SaveInfo();
                this.InitDoubleOperMenuItem();
            }
        }
        private void toolStripMenuItem_StopEmerInsertStop_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)
            {
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.StopEmergencyInsertPlay();
            }
        }
        private void toolStripMenuItem_PauseEmerInsertPlay_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)
            {
                // The menu is hidden and the UI thread waits 200 ms before the pause call is made,
                // so the menu is gone before playback pauses.
                this.contextMenuStrip_Play.Hide();
                Thread.Sleep(200);
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.PauseEmergencyInsertPlay();
            }

        }
        private void toolStripMenuItem_ResumeEmerInsertPlay_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)
            {
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.StartEmergencyInsertPlay();
            }
        }

        /// <summary>
        /// In the compact layout (panel height 0 and FixedDialog border), the form height is
        /// adjusted so that the client area exactly fits the menu, tool and status strips. For
        /// example, strips of 24 + 25 + 22 = 71 pixels with a client height of 60 make the form 11
        /// pixels taller.
        /// </summary>
        private void menuStrip_Main_SizeChanged(object sender, EventArgs e)
        {
            if (this.doubleBufferPanel_Main.Height == 0 && this.FormBorderStyle == FormBorderStyle.FixedDialog)
            {
                int tmpChange = menuStrip_Main.Height + toolStrip_Main.Height + statusStrip_Main.Height;
                if (tmpChange > this.ClientSize.Height)
                {
                    this.Height = this.Height + (tmpChange - this.ClientSize.Height);
                }
                else if (tmpChange < this.ClientSize.Height)
                {
                    this.Height = this.Height - (this.ClientSize.Height - tmpChange);
                }
            }
        }
        //打开通知播放窗口.
        private void toolStripMenuItem_Notification_Click(object sender, EventArgs e)
        {
            // The saved location is reused only when it is flagged as valid and
            // IsFormLocationvalid accepts the rectangle built from it and the window's current
            // size. Otherwise the window keeps its own start position.
            if (SysConfig.sysData.IsNotificationFormLocationValid)
            {
                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(SysConfig.sysData.NotificationFormLocation, _notifyCtrlFrm.Size);
                if (this.IsFormLocationvalid(bounds) == true)
                {
                    this._notifyCtrlFrm.StartPosition = FormStartPosition.Manual;
                    this._notifyCtrlFrm.Location = SysConfig.sysData.NotificationFormLocation;
                }
            }

            if (this._notifyCtrlFrm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                this._notifyCtrlFrm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }

            UpdateFontInLangEnvir(this._notifyCtrlFrm);
            this._notifyCtrlFrm.Show();
            this._notifyCtrlFrm.BringToFront();//窗口置于显示窗口的前面.
        }
        //打开急插播放窗口.
        private void toolStripMenuItem_EmergencyInsertPlay_Click(object sender, EventArgs e)
        {
            // The emergency window restores its saved location under the same two checks as the
            // notification window.
            if (SysConfig.sysData.IsEmergencyFormLocationValid)
            {
                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(SysConfig.sysData.EmergencyFormLocation, _emergencyInsertCtrlFrm.Size);
                if (this.IsFormLocationvalid(bounds) == true)
                {
                    this._emergencyInsertCtrlFrm.StartPosition = FormStartPosition.Manual;
                    this._emergencyInsertCtrlFrm.Location = SysConfig.sysData.EmergencyFormLocation;
                }
            }

            if (this._emergencyInsertCtrlFrm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                this._emergencyInsertCtrlFrm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            //设置急插播放的 "Enabled"值.
            for (int j = 0; j < _dspScreenInfList.Count; j++)
            {
                this._emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(j, IsProgramFileInPlay(j));
            }
            UpdateFontInLangEnvir(this._emergencyInsertCtrlFrm);
            this._emergencyInsertCtrlFrm.Show();
            this._emergencyInsertCtrlFrm.BringToFront();//窗口置于显示窗口的前面.
        }
        //打开远程管理窗口.
        private void toolStripMenuItem_RemoteScreenManage_Click(object sender, EventArgs e)
        {
            // The remote management window restores its saved location under the same two checks
            // as the other tool windows.
            if (SysConfig.sysData.IsScreenManageFormLocValid)
            {
                System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(SysConfig.sysData.ScreenManageFormLocation, _remoteScrManageFrm.Size);
                if (this.IsFormLocationvalid(bounds) == true)
                {
                    this._remoteScrManageFrm.StartPosition = FormStartPosition.Manual;
                    this._remoteScrManageFrm.Location = SysConfig.sysData.ScreenManageFormLocation;
                }
            }
            if (this._remoteScrManageFrm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                this._remoteScrManageFrm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            // This window's language is updated on every open, before its font, and OpenBackForm
            // is called only after the window is shown and brought to the front.
            this._remoteScrManageFrm.UpdateLanguage(LangFilePath);
            UpdateFontInLangEnvir(this._remoteScrManageFrm);
            this._remoteScrManageFrm.Show();
            this._remoteScrManageFrm.BringToFront();//窗口置于显示窗口的前面.
            this._remoteScrManageFrm.OpenBackForm();
        }
    }
}
