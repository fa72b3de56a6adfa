/*
 * Handles events from the page players, the play-program dispatchers, the emergency-insert
 * players, the display-screen forms and a keyboard hook, and turns them into UI state, config
 * changes and log entries. Player events find their screen index by looking the sending player up
 * in _playlistFilePlayerList and then in _insertPlayerList. That index then reads
 * _playProgramCanMd5Check and _screenPlyInfList. Handlers that touch controls check InvokeRequired
 * and re-invoke themselves on the UI thread through a matching delegate. Screen geometry,
 * visibility, lock and border changes are written into SysConfig.sysData.ScreenList, which is
 * indexed the same way as _screenFormList and _dspScreenInfList.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO.Ports;
using Nova.Runtime;

using Nova.Players;
using SelmeTro.Codec;
using Nova.Hook;
using Nova.Xml;
using Nova.Codec;
using SelmeTro;
using Nova.Xml.Serialization;
using Nova.Resource.Language;
using Nova.Net;
using Nova.ProcessInteraction;
using Nova.Assistant;
using Nova.Xml.Common;
using Nova.Diagnostics;
using Nova.Dispatch;
using Nova.Message;
using Nova.Picture;
using SelmeTro.UI;
using Nova.System;
using Nova.Windows.Forms;
using Nova.Control;
using Nova.Drawing;
using Nova.Algorithms.CheckCodes;
using Nova.EncodeDog;

using Nova.Sender;
using Nova.MediaItem;
using SelmeTro.Player;
using SelmeTro.PlayProgramRemotePublisher;
using Nova.FilePlayers;
using Nova.LCT;
using Nova.Control.ToolBar.CustomPanel;
using Nova.ProcessInteraction.PlaySoftwareCommon;
using Nova.PlayLog;

namespace GallaRex
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Signature used to marshal LoadPageInfo onto the UI thread with Control.Invoke when a
        /// player raises its event from another thread.
        /// </summary>
        public delegate void LoadPageInfoDelegate(int screenIndex, bool bGlobalPage, PagePlayEventArgs e);
        /// <summary>
        /// Signature used to marshal LoadCurrentMediaInfoOfPage onto the UI thread in the same way
        /// as LoadPageInfoDelegate.
        /// </summary>
        public delegate void LoadCurrentMediaInfoOfPageDelegate(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e);

        /// <summary>
        /// Applies the language-dependent _formFont to a control. Office2007Form windows draw their
        /// caption with a separate font, so that font is set as well.
        /// </summary>
        private void UpdateFontInLangEnvir(Control ctrl)
        {
            FontAdjuster.UpdateCtrlFont(ctrl, _formFont);
            // A plain Control gives null here and only gets the body font.
            DevComponents.DotNetBar.Office2007Form form = ctrl as DevComponents.DotNetBar.Office2007Form;
            if (form != null)
            {                
                form.CaptionFont = _formFont;                             
            }                      
        }

        /// <summary>
        /// Picks _formFont from the configured language code: one face and size each for "zh-CN"
        /// and "ko-KR", and Arial 8 for every other value, including an unset language.
        /// </summary>
        private void GetFormFont()
        {
            if (SysConfig.sysData.Lang == "zh-CN")
            {
                _formFont = new Font("宋体", 9);
            }
            else if (SysConfig.sysData.Lang == "ko-KR")
            {
                _formFont = new Font("batang", 8.5F);
            }
            else
            {
                _formFont = new Font("Arial", 8);
            }
        }

        /// <summary>
        /// Returns false only when the current user's Winlogon "shell" value names a file that
        /// exists. It returns true when the key is missing, the value is missing or points nowhere,
        /// or reading the registry throws.
        /// </summary>
        private bool IsWindows8HasMetro()
        {
            try
            {
                RegistryKey loginWindowsKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Winlogon");
                if (loginWindowsKey != null)
                {
                    // GetValue gives null for an absent value, and File.Exists(null) is false, so
                    // an absent value leads to true.
                    string strShell = (string)loginWindowsKey.GetValue("shell");
                    if (File.Exists(strShell))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(_errorTag + ex.Message);             
            }
            return true; 
        }

        /// <summary>
        /// Switches the current user's Winlogon Shell value. Enabling removes the value. Disabling
        /// points it at explorer.exe in the Explorer folder under the application's startup
        /// directory. It returns true only when the registry write completed; any exception is
        /// traced and gives false.
        /// </summary>
        private bool EnableWindows8Metro(bool bEnable)
        {
            try
            {
                // CreateSubKey opens the key, or creates it if absent, with write access, which
                // the SetValue and DeleteValue calls below need.
                RegistryKey loginWindowsKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Winlogon");
                if (loginWindowsKey != null)
                {
                    if (bEnable)
                    {
                        // DeleteValue(string) throws if "Shell" is not present. The catch below
                        // then turns that case into a false result.
                        loginWindowsKey.DeleteValue("Shell");
                    }
                    else
                    {
                        loginWindowsKey.SetValue("Shell", Application.StartupPath + @"\Explorer\explorer.exe");
                    }
                    return true;
                }
            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(_errorTag + ex.Message);    
            }
            return false;
        }             

        /// <summary>
        /// Reads the language resource table and returns the localized text for the
        /// "DispScreenDefaultName" key. The given fallback string is used when the key is not in
        /// the table.
        /// </summary>
        private string GetDefaultScreenName(string lang)
        {
            string path; 
            path = SysConfigData.LANG_PATH + "\\" + "GallaRex." + lang + ".resources";
            Hashtable tb;
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "langFile", out tb);

            return GetLangInfoText(tb, "DispScreenDefaultName", "显示屏");
        }

        /// <summary>
        /// Checks a media item about to play against its stored MD5. On a mismatch it only appends
        /// a line naming the media to the MD5 check file; nothing here stops the media.
        /// </summary>
        private void DoMediaMd5Check(PreparePlayMediaOfPageEventArgs e)
        {
            if (!MediaMd5Caculator.IsMd5CodeMatch(e.Media, false))
            {
                string text = "媒体(" + ((BasicMedia)e.Media).Name + ")md5校验不匹配!取消其播放.";
                SaveMd5CheckInfoToFile(text);          
            }
        }

        /// <summary>
        /// Runs the page-background MD5 check for a page that is playing, audio-playing or
        /// prepared. Other page states are ignored.
        /// </summary>
        private void DoPageMd5Check(object sender, PagePlayEventArgs e)
        {
            if (e.PageStatus == PageStatus.ePlaying || e.PageStatus == PageStatus.eAudioPlaying
                || e.PageStatus == PageStatus.ePagePrepareFinish)
            {
                // The sender must be a PlayerForPagePlaylistFile, or the cast throws. A player
                // found in neither list is skipped.
                int index = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (index == -1)
                {
                    index = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                    if (index == -1)
                    {
                        return;
                    }
                }

                bool bCheck = false;
                // The index found in either list is the screen index, so _playProgramCanMd5Check
                // must have an entry for every screen.
                if (_playProgramCanMd5Check[index])
                {
                    bCheck = true;
                }

                if (bCheck)
                {
                    string md5Code;
                    // The MD5 is computed over the page's background image and background music
                    // list. The stored value to compare against travels in the page's
                    // CustomObjString.
                    PageMd5Caculator.GetPageMd5String(e.PagePropertyInf.BackgroundImagePath, e.PagePropertyInf.BackMusicList,false, out md5Code);
                    if (md5Code != e.PagePropertyInf.CustomObjString)
                    {
                        string text = "页面(" + e.PagePropertyInf.Name + ")背景文件md5校验不匹配，-将不允许播放该背景!";
                        SaveMd5CheckInfoToFile(text);
                    }
                }
            }
        }

        /// <summary>
        /// Writes an application log line with the next playlist's name and its start and stop
        /// times. A null NextPlaylistInfo writes a fixed "no next period" line. Info of another
        /// type, or with no PlaylistData, writes nothing.
        /// </summary>
        private void dispatcher_NextPlaylistEvent(object sender, NextPlaylistEventArgs e)
        {
            if (e.NextPlaylistInfo != null)
            {
                PlaylistDataDispatchInfo playlistInfo = e.NextPlaylistInfo as PlaylistDataDispatchInfo;
                if (playlistInfo != null)
                {
                    if (playlistInfo.PlaylistData != null)
                    {
                        string text = "下一时段:名称-" + playlistInfo.PlaylistData.Name +
                            ",时段:" + playlistInfo.StartTime.ToString() + " 到 " + playlistInfo.StopTime.ToString();
                        SaveApplicationLog(text);
                    }   
                }               
            }
            else
            {
                SaveApplicationLog("未获取到下一个时段");
            }
        }

        /// <summary>
        /// Logs each playlist operation with the screen index, playlist name, operation type and
        /// time window. Events without PlaylistDataDispatchInfo and PlaylistData are dropped
        /// silently.
        /// </summary>
        private void dispatcher_PlaylistOperEvent(object sender, PlaylistOperEventArgs e)
        {
            if (e.PlaylistInfo != null)
            {
                PlaylistDataDispatchInfo playlistInfo = e.PlaylistInfo as PlaylistDataDispatchInfo;
                if (playlistInfo != null)
                {
                    if (playlistInfo.PlaylistData != null)
                    {
                        string text = "显示屏" + e.ScreenIndex.ToString() + "," + playlistInfo.PlaylistData.Name + "-" +
                            e.OperType.ToString() + ",时段:" + playlistInfo.StartTime.ToString() + " 到 " + playlistInfo.StopTime.ToString();
                        SaveApplicationLog(text);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the play controls only for the screen whose tab is currently selected in
        /// _playProgramTab. Status changes from dispatchers of other screens have no visible
        /// effect.
        /// </summary>
        private void PlayProgramDispatcher_DispatchStatusChangedEvent(object sender, DispatchStatusEventArgs e)
        {
            if (InvokeRequired == false)
            {
                Nova.Dispatch.PlayProgramDispatcher playProgramDispatcher = sender as Nova.Dispatch.PlayProgramDispatcher;
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    // Each screen has its own dispatcher, so at most one i matches. The tab index
                    // must line up with the screen index for this test to work.
                    if (_dspScreenInfList[i].PlayProgramDispatcher == playProgramDispatcher && _playProgramTab.SelectedIndex == i)
                    {
                        InitPlayControl(e.DispatchType);
                    }
                }
            }
            else
            {
                DispatchStatusEventHandler EventHandler = new DispatchStatusEventHandler(PlayProgramDispatcher_DispatchStatusChangedEvent);
                Invoke(EventHandler, sender, e);
            }
        }

        /// <summary>
        /// Keeps the screen's ScreenPlayInfo in step with page status, using either the global page
        /// or the basic page slot, as bGlobalPage selects. A screenIndex of -1 means the player is
        /// not mapped to a screen and is ignored.
        /// </summary>
        private void LoadPageInfo(int screenIndex, bool bGlobalPage, PagePlayEventArgs e)
        {
            if (InvokeRequired == false)
            {
                if (screenIndex == -1)
                {
                    return;
                }
                ScreenPlayInfo screenInfo = _screenPlyInfList[screenIndex];
                // No page, finished, before play and the enabled state all count as "no page". The
                // slot's flag is cleared and the page is marked empty. PageName and the window
                // list are left as they were.
                if (e.PageStatus == PageStatus.eNoPage || e.PageStatus == PageStatus.ePageFinish
                    || e.PageStatus == PageStatus.eBeforePagePlay || e.PageStatus == PageStatus.eEnabledOfPage)
                {
                    PagePlayInfo pageInfo;
                    if(bGlobalPage)
                    {
                        screenInfo.IsHasGlobalPage = false;
                        pageInfo = screenInfo.GlobalPage;
                    }
                    else
                    {
                        screenInfo.IsHasBasicPage = false;
                        pageInfo = screenInfo.BasicPage;
                    }
                    pageInfo.IsPageEmpty = true;
                }
                else if (e.PageStatus == PageStatus.ePlaying || e.PageStatus == PageStatus.ePagePrepareFinish
                    || e.PageStatus == PageStatus.eAudioPlaying)
                {
                    PagePlayInfo pageInfo;
                    if (bGlobalPage)
                    {
                        screenInfo.IsHasGlobalPage = true;
                        pageInfo = screenInfo.GlobalPage;
                    }
                    else
                    {
                        screenInfo.IsHasBasicPage = true;
                        pageInfo = screenInfo.BasicPage;
                    }
                    pageInfo.PageName = e.PagePropertyInf.Name;
                    // The window list is rebuilt only when the count changes. For example, 2
                    // entries against a PlayWindowCount of 3 gives 3 fresh WindowPlayInfo objects.
                    // With an equal count the existing entries and their names are kept. Later
                    // media events index this list by WindowIndex.
                    if (pageInfo.PlayWindowList.Count != e.PlayWindowCount)
                    {
                        pageInfo.PlayWindowList.Clear();
                        for (int i = 0; i < e.PlayWindowCount; i++)
                        {
                            pageInfo.PlayWindowList.Add(new WindowPlayInfo());
                        }
                    }               
                }
            }
            else
            {
                LoadPageInfoDelegate EventHandler = new LoadPageInfoDelegate(LoadPageInfo);
                Invoke(EventHandler, screenIndex, bGlobalPage, e);
            }         
        }

        /// <summary>
        /// Basic and global page events share DoPageMd5Check. The global _bEnableMd5Check switch is
        /// tested first, so no lookup happens when checking is off.
        /// </summary>
        private void PlayerForList_BasicPagePlayEvent(object sender, PagePlayEventArgs e)
        {
            if (_bEnableMd5Check == false)
            {
                return;
            }
            DoPageMd5Check(sender, e);
        }

        private void PlayerForList_GlobalPagePlayEvent(object sender, PagePlayEventArgs e)
        {
            if (_bEnableMd5Check == false)
            {
                return;
            }
            DoPageMd5Check(sender, e);
        }      

        private void PlayerForList_PlayerStatusChanged(object sender, PlayerState plyState)
        {
            
        }

        /// <summary>
        /// Removes every "**" from the background image path of the media and from the music path
        /// of a StaticFileMedia, for example "a**.png" to "a.png". This is skipped while the item
        /// is before play, stopping a loop or has just finished preparing.
        /// </summary>
        private void RemoveMd5CheckErrorTagOfMedia(MediaInWindowOfPagePlayEventArgs e)
        {
            if (e.MediaPlayEventArgs.plyProcess != SingleMissionProcess.eBeforeSingleMissionPlay
                && e.MediaPlayEventArgs.plyProcess != SingleMissionProcess.eStopLoop
                && e.MediaPlayEventArgs.plyProcess != SingleMissionProcess.ePrepareMissionFinish)
            {
                BasicMedia media = e.MediaPlayEventArgs.plyItem as BasicMedia;
                if (media != null && media.BackImagePath != null && media.BackImagePath.Contains("**"))
                {
                    media.BackImagePath = media.BackImagePath.Replace("**", "");
                }
                // The as-cast gives null for non-file media, so only BasicMedia paths are touched
                // in that case.
                StaticFileMedia fileMedia = media as StaticFileMedia;
                if (fileMedia != null && fileMedia.MusicPath != null && fileMedia.MusicPath.Contains("**"))
                {
                    fileMedia.MusicPath = fileMedia.MusicPath.Replace("**", "");
                }
            }
        }

        /// <summary>
        /// Records the window name, region and current media name into the window slot of the
        /// chosen page. Runs on the UI thread through LoadCurrentMediaInfoOfPageDelegate.
        /// </summary>
        private void LoadCurrentMediaInfoOfPage(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e)
        {
            if (InvokeRequired == false)
            {
                if (screenIndex == -1)
                {
                    return;
                }
                ScreenPlayInfo screenInfo = _screenPlyInfList[screenIndex];

                WindowPlayInfo winInfo = null;
                if (bGlobalPage)
                {
                    if (screenInfo.GlobalPage != null)
                    {
                        // WindowIndex must be below the count set by LoadPageInfo, or the list
                        // indexer throws.
                        winInfo = screenInfo.GlobalPage.PlayWindowList[e.WindowIndex];
                    }
                }
                else if (screenInfo.BasicPage != null)
                {
                    winInfo = screenInfo.BasicPage.PlayWindowList[e.WindowIndex];   
                }

                if (winInfo != null)
                {
                    winInfo.WindowName = e.WindowName;
                    winInfo.WindowRect = e.WindowRegion;
                    // The play item is cast directly, so a non-BasicMedia item throws here.
                    winInfo.CurrentMediaName = ((BasicMedia)e.MediaPlayEventArgs.plyItem).Name;
                }
            }
            else
            {
                LoadCurrentMediaInfoOfPageDelegate EventHandler = new LoadCurrentMediaInfoOfPageDelegate(LoadCurrentMediaInfoOfPage);
                Invoke(EventHandler, screenIndex, bGlobalPage, e);
            }
        }

        /// <summary>
        /// Shared path for basic and global media-play events. Senders not found in either player
        /// list are ignored. The "**" tags are stripped before the play-log entry is written, so
        /// the log records the cleaned paths.
        /// </summary>
        private void DealCurrentMediaPlayEventOfPage(bool bGlobalPage, object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            int index = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
            if (index == -1)
            {
                index = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (index == -1)
                {
                    return;
                }
            }

            RemoveMd5CheckErrorTagOfMedia(e);
            SaveItemToPlayLogFile(index, bGlobalPage, e);
        }

        private void PlayerForList_BasicPageMediaPlayEvent(object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            DealCurrentMediaPlayEventOfPage(false, sender, e);
        }

        private void PlayerForList_GlobalPageMediaPlayEvent(object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            DealCurrentMediaPlayEventOfPage(true, sender, e);
        }

        /// <summary>
        /// Records the window's upcoming media name. Unlike the current-media version, it does no
        /// thread marshaling and must be called on the UI thread. With no next media the name is
        /// set to an empty string.
        /// </summary>
        private void LoadNextMediaInfoOfPage(int screenIndex, bool bGlobalPage, NextMediaInWindowOfPageEventArgs e)
        {
            if (screenIndex == -1)
            {
                return;
            }
            ScreenPlayInfo screenInfo = _screenPlyInfList[screenIndex];

            WindowPlayInfo winInfo = null;
            if (bGlobalPage)
            {
                if (screenInfo.GlobalPage != null)
                {
                    winInfo = screenInfo.GlobalPage.PlayWindowList[e.WindowIndex];
                }
            }
            else if (screenInfo.BasicPage != null)
            {
                winInfo = screenInfo.BasicPage.PlayWindowList[e.WindowIndex];
            }

            if (winInfo != null)
            {
                winInfo.WindowName = e.WindowName;
                winInfo.WindowRect = e.WindowRegion;
                if (e.NextMedia == null)
                {
                    winInfo.NextMediaName = "";
                    return;
                }
                winInfo.NextMediaName = ((BasicMedia)e.NextMedia).Name;
            }
        }

        private void PlayerForList_BasicPageNextMediaEvent(object sender, NextMediaInWindowOfPageEventArgs e)
        {
        }

        private void PlayerForList_GlobaPageNextMediaEvent(object sender, NextMediaInWindowOfPageEventArgs e)
        {
        }

        /// <summary>
        /// Copies the position and size of every display form back into the config and saves it.
        /// Nothing happens while _bInitScreenInfo is true, so the form placement done during
        /// initialization is not written back. ScreenList needs at least as many entries as
        /// _dspScreenInfList.
        /// </summary>
        private void DisplayScreen_ScreenRegionChanged(object sender, RegionChangedEventArgs e)
        {
            if (_bInitScreenInfo == false)
            {
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    SysConfig.sysData.ScreenList[i].X = _dspScreenInfList[i].DisplayScreen.Left;
                    SysConfig.sysData.ScreenList[i].Y = _dspScreenInfList[i].DisplayScreen.Top;
                    SysConfig.sysData.ScreenList[i].Width = _dspScreenInfList[i].DisplayScreen.Width;
                    SysConfig.sysData.ScreenList[i].Height = _dspScreenInfList[i].DisplayScreen.Height;
                }
                //保存修改信息
                SysConfig.SaveInfo();
            }
        }

        private void DisplayScreen_MouseClickEvent(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Keyboard shortcuts on a display form. _curPlayerIndexForCMenu is set to the form's
        /// screen index first, because the menu handlers called below act on that field.
        /// </summary>
        private void DisplayScreen_KeyDown(object sender, KeyEventArgs e)
        {
            _curPlayerIndexForCMenu = _screenFormList.IndexOf((DisplayForm)sender);

            if (_curPlayerIndexForCMenu < 0)
            {
                return;
            }

            // Shift+H hides the screen and saves it as invisible. Shift+L toggles and saves the
            // lock flag, then refreshes that screen.
            if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.H:
                        {
                            Form screenForm = _screenFormList[_curPlayerIndexForCMenu];
                            screenForm.Visible = false;
                            SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsVisible = false;
                            SysConfig.SaveInfo();
                            InitDoubleOperMenuItem();
                        }
                        break;
                    case Keys.L:
                        {
                            SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsLocked = !SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsLocked;
                            SysConfig.SaveInfo();
                            UpdateScreenInfo(_curPlayerIndexForCMenu);
                        }
                        break;
                }
            }

            // Ctrl+R, Ctrl+P and Ctrl+T reuse the context-menu handlers and work only while an
            // emergency insert is playing on this screen.
            if (IsEmergencyInsertInPlay(_curPlayerIndexForCMenu) && e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.R:
                        {
                            toolStripMenuItem_RestartSetting_Click(null, EventArgs.Empty);
                        }
                        break;
                    case Keys.P:
                        {
                            toolStripMenuItem_PauseEmerInsertPlay_Click(null, EventArgs.Empty);
                        }
                        break;
                    case Keys.T:
                        {
                            toolStripMenuItem_StopEmerInsertStop_Click(null, EventArgs.Empty);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors a display form's visibility into the in-memory config and refreshes the related
        /// menu items. Forms not in _screenFormList are ignored.
        /// </summary>
        private void DisplayScreen_VisibleChanged(object sender, EventArgs e)
        {
            Form form = sender as Form;
            int index = _screenFormList.IndexOf(form);  
            if (index != -1)
            {
                SysConfig.sysData.ScreenList[index].IsVisible = form.Visible;
                InitDoubleOperMenuItem();
            }
        }

        /// <summary>
        /// Stores the form's new border type for its screen and saves the config. The sender is
        /// assumed to be a DisplayForm once it is found in the list.
        /// </summary>
        private void DisplayScreen_WindowBorderStyleChangedEvent(object sender, EventArgs e)
        {
            Form form = sender as Form;         
            int index = _screenFormList.IndexOf(form);
            if (index != -1)
            {
                SysConfig.sysData.ScreenList[index].BorderType = ((DisplayForm)form).WndBorderType;
                SysConfig.SaveInfo();
            }
        }

        /// <summary>
        /// Media MD5 check before play. It runs only when checking is enabled globally and
        /// _playProgramCanMd5Check allows it for the sender's screen, and it skips senders found in
        /// neither player list.
        /// </summary>
        private void PlayerForList_PreparePlayMediaEvent(object sender, PreparePlayMediaOfPageEventArgs e)
        {
            if (_bEnableMd5Check == false)
            {
                return;
            }
            int index = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
            if (index == -1)
            {
                index = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
            }  
            
            if (index != -1)
            {
                if (_playProgramCanMd5Check[index])
                {
                    DoMediaMd5Check(e);
                }
            }       
        }

        private void PlayerForList_PreparePlayBackMusicEvent(object sender, PreparePlayBackMusicEventArgs e)
        {
            
        }

        /// <summary>
        /// Right-click on a player's screen outside professional mode shows the play context menu.
        /// It does so only for a known player whose screen has an emergency insert playing, with
        /// the index left in _curPlayerIndexForCMenu for the menu handlers.
        /// </summary>
        private void PlayerForList_MouseUpOnScreenEvent(object sender, MouseEventInPlayScreenArgs e)
        {
            if (e.baseMouseArgs.Button == MouseButtons.Right &&  _runModeType != RunModeType.eProfessional)
            {
                PlayerForPagePlaylistFile player = (PlayerForPagePlaylistFile)sender;

                _curPlayerIndexForCMenu = _playlistFilePlayerList.IndexOf(player);
                if (_curPlayerIndexForCMenu < 0)
                {
                    _curPlayerIndexForCMenu = _insertPlayerList.IndexOf(player);
                }

                if (_curPlayerIndexForCMenu >= 0 && IsEmergencyInsertInPlay(_curPlayerIndexForCMenu))
                {
                    contextMenuStrip_Play.Show(e.ScreenForm, e.baseMouseArgs.Location);            
                }
            }
        }

        private void PlayProgramEditUC_StartPlayEvent(object sender, EventArgs e)
        {
            toolStripMenuItem_Play_Click(this, e);
        }

        /// <summary>
        /// When an emergency insert stops, it resumes the normal program on that screen and
        /// restores the play windows, the editor and the in-screen play menu. It then reactivates
        /// the playing notification. Any exception from the notification step is ignored, so the UI
        /// restore above is kept either way.
        /// </summary>
        private void EmergencyPlayer_EmergencyInsertStoppedEvent(object sender, EventArgs e)
        {
            EmergencyInsertPlayer player = (EmergencyInsertPlayer)sender;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].EmergencyPlayer == player)
                {
                    ResumePlay(i);

                    _dspScreenInfList[i].PlayProgramDispatcher.SetPlayWindowVisible(true);
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Visible = false;
                    _dspScreenInfList[i].PlayProgramEditUC.Visible = true;                   
                    _dspScreenInfList[i].PlayProgramEditUC.IsShowPlayMenuInScreenFrm = true;
                    //发布通知
                    try
                    {              
                        _notifyCtrlFrm.NotificationControlUC.NotifyPlayerlist[i].ActivePlayingNotification();                  
                    }
                    catch
                    {    
                    }
                    // Each screen owns one emergency player, so the loop stops at the first match.
                    break;
                }
            }
        }

        /// <summary>
        /// Pausing changes only the note text and color; normal playback stays suspended.
        /// </summary>
        private void EmergencyPlayer_EmergencyInsertPausedEvent(object sender, EventArgs e)
        {
            EmergencyInsertPlayer player = (EmergencyInsertPlayer)sender;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].EmergencyPlayer == player)
                {
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Note = GetLangInfoText("EmergencyInsertPaused", "紧急插播被暂停!");
                    _dspScreenInfList[i].EmergencyPlayNoteUC.NoteColor = Color.BlueViolet;
                    break;
                }
            }
        }

        /// <summary>
        /// Starts mirror the stop handler. The normal program is paused and its windows hidden, the
        /// editor is replaced by the emergency note, and the Play button is disabled only if this
        /// screen's tab is the one shown.
        /// </summary>
        private void EmergencyPlayer_EmergencyInsertStartedEvent(object sender, EventArgs e)
        {
            EmergencyInsertPlayer player = (EmergencyInsertPlayer)sender;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].EmergencyPlayer == player)
                {
                    PausePlay(i);

                    _dspScreenInfList[i].PlayProgramDispatcher.SetPlayWindowVisible(false);
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Visible = true;
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Note = GetLangInfoText("EmergencyInsertPlaying", "正在播放紧急插播!");
                    _dspScreenInfList[i].EmergencyPlayNoteUC.NoteColor = Color.Green;
                    _dspScreenInfList[i].PlayProgramEditUC.Visible = false;                 
                    _dspScreenInfList[i].PlayProgramEditUC.IsShowPlayMenuInScreenFrm = false;

                    if (i == _playProgramTab.SelectedIndex)
                    {
                        toolStripButton_Play.Enabled = false;                     
                    }
                    break;
                }            
            }            
        }

        /// <summary>
        /// Right-click on an emergency player's own output. The menu index is reset to -1, and the
        /// menu is not shown when the player is locked or disposed. The loop has no break, so with
        /// several matches the last screen index wins.
        /// </summary>
        private void EmergencyRealPlayer_MouseUpOnScreenEvent(object sender, MouseEventInPlayScreenArgs e)
        {
            if (e.baseMouseArgs.Button == MouseButtons.Right && _runModeType != RunModeType.eProfessional)
            {
                _curPlayerIndexForCMenu = -1;
                PlayerForPagePlaylistFile realPlayer = (PlayerForPagePlaylistFile)sender;

                if (realPlayer != null && realPlayer.StateOfPlayer != PlayerState.Locked && realPlayer.StateOfPlayer != PlayerState.Dispose)
                {
                    for (int i = 0; i < _dspScreenInfList.Count; i++)
                    {
                        if (_dspScreenInfList[i].EmergencyPlayer.RealPlayer == realPlayer)
                        {
                            _curPlayerIndexForCMenu = i;
                            contextMenuStrip_Play.Show(e.ScreenForm, e.baseMouseArgs.Location);
                        }
                    }                               
                }
            }
        }

        /// <summary>
        /// While the form is still loading, DoEvents pumps pending messages before each message is
        /// handled here. The base WndProc is always called at the end, whatever branch ran.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (_formLoadOver == false)
            {
                Application.DoEvents();
            }
            // On a display change each stored screen X is raised by one and the screens are
            // rebuilt. The X values are then restored and the screens rebuilt again, so InitScreen
            // runs once with shifted and once with the original coordinates.
            if (m.Msg == WM_DISPLAYCHANGE)
            {
                Trace.WriteLine(_debugTag + "-WM_DISPLAYCHANGE");
                for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                {
                    SysConfig.sysData.ScreenList[i].X++;
                }
                Trace.WriteLine(_debugTag + "WndProc-增加1:" + SysConfig.sysData.ScreenList[0].X);
                InitScreen();
                for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                {
                    SysConfig.sysData.ScreenList[i].X--;
                }
                Trace.WriteLine(_debugTag + "WndProc-减少1:" + SysConfig.sysData.ScreenList[0].X);
                InitScreen();
            }
            if (m.Msg == WM_DEVICECHANGE)
            {
                try
                {
                    string driver;
                    // Only the two wParam codes below are acted on. Any exception in device
                    // handling is swallowed, so message processing continues.
                    switch (m.WParam.ToInt32())
                    {
                        case 0x8000:
                            Trace.WriteLine(_debugTag + "设备到达！当前U盘即插播放状态:" + SysConfig.sysData.IsUDiskPlay.ToString());
                            if (SysConfig.sysData.IsUDiskPlay)
                            {
                                // The inserted drive letter is found by comparing the last known
                                // drive list with the current one. The drive is only played when
                                // UDisk play is enabled, but the snapshot is always refreshed so
                                // the next comparison is against the current drives.
                                if (GetAddedOrRemovedDisk(_lastLogicalDevices, System.Environment.GetLogicalDrives(), out driver))
                                {
                                    Trace.WriteLine(_debugTag + "插入U盘名称:" + driver);
                                    UDiskArrival(driver);
                                }
                                else
                                {
                                    Trace.WriteLine(_errorTag + "无法获取插入的盘符!");
                                }                              
                            }
                            _lastLogicalDevices = System.Environment.GetLogicalDrives();
                            break;
                        case 0x8004:
                            Trace.WriteLine(_debugTag + "有U盘移除!");
                            UDiskRemoved();
                            _lastLogicalDevices = System.Environment.GetLogicalDrives();
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }                       
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Keyboard-hook key-up handler, marshaled to the UI thread. While the password window is
        /// open, every key goes to it. Otherwise Escape opens it.
        /// </summary>
        void Hook_KeyUp(object sender, KeyEventArgs e)
        {
            if (InvokeRequired == false)
            {
                if (_keyPasswordWindow.Visible)
                {
                    _keyPasswordWindow.Hook_KeyUp(e);
                    return;
                }
                if (e.KeyCode == Keys.Escape)
                {
                    // A password received by message is accepted as a second valid password next
                    // to the configured one.
                    if (_bSetPasswordFromMessage)
                    {
                        _keyPasswordWindow.Password = new string[] { SysConfig.sysData.UnLockPassword, _unLockPasswordFromMessage };
                    }
                    else
                    {
                        _keyPasswordWindow.Password = new string[] { SysConfig.sysData.UnLockPassword };
                    }
                    
                    _keyPasswordWindow.StartPosition = FormStartPosition.Manual;
                    int left;
                    int top;
                    // When minimized, the window is centered on the virtual screen. Otherwise it
                    // is centered on this form; for example, a form at (100,50) sized 800x600 with
                    // a 300x200 window gives left 100+400-150=350 and top 50+300-100=250.
                    if (WindowState == FormWindowState.Minimized)
                    {
                        Rectangle rect = SystemInformation.VirtualScreen;
                        left = (rect.Width - _keyPasswordWindow.Width) / 2;
                        top = (rect.Height - _keyPasswordWindow.Height) / 2;
                    }
                    else
                    {
                        left = Location.X + Width / 2 - _keyPasswordWindow.Width / 2;
                        top = Location.Y + Height / 2 - _keyPasswordWindow.Height / 2;
                    }
                    Rectangle pwFormRect = new Rectangle(left, top, _keyPasswordWindow.Width, _keyPasswordWindow.Height);                                
                    // If that rectangle is not fully inside the working area, it is re-centered
                    // using only the working area's width and height, measured from (0,0).
                    if (!Screen.GetWorkingArea(this).Contains(pwFormRect))
                    {
                        left = (Screen.GetWorkingArea(this).Width - _keyPasswordWindow.Width) / 2;
                        top = (Screen.GetWorkingArea(this).Height - _keyPasswordWindow.Height) / 2;
                    }
                    _keyPasswordWindow.Location = new Point(left, top);          
                    UpdateFontInLangEnvir(_keyPasswordWindow);
                    _keyPasswordWindow.ShowForm();
                    _toolTip_Mouse.Hide();
                }
            }
            else
            {
                KeyEventHandler EventHandler = new KeyEventHandler(Hook_KeyUp);
                Invoke(EventHandler, sender, e);
            }
        }

        /// <summary>
        /// Key-down is forwarded only while the password window is visible, so key-down alone never
        /// opens it.
        /// </summary>
        void Hook_KeyDown(object sender, KeyEventArgs e)
        {
            if (InvokeRequired == false)
            {
                if (_keyPasswordWindow.Visible)
                {
                    _keyPasswordWindow.Hook_KeyDown(e);
                    return;
                }
            }
            else
            {
                KeyEventHandler EventHandler = new KeyEventHandler(Hook_KeyDown);
                Invoke(EventHandler, sender, e);               
            }
        }

    }
}
