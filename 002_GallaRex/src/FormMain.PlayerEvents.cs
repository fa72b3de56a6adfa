/*
 * Turns events from the page players, the display-screen forms, the emergency-insert players, the
 * global input hooks and the window messages into updates of shared form state and saved settings.
 * A play event is matched to a screen index by searching the regular, insert and sign player lists
 * in turn. That index picks the ScreenPlayInfo whose window entries get the current and next media
 * names, and a play-log write is then queued to run asynchronously. Screen-form events write
 * position, visibility, lock and border settings into SysConfig.sysData.ScreenList and mostly save
 * them with SysConfig.SaveInfo. Emergency-insert start and stop events pause or resume the
 * screen's regular play and swap which editor controls are visible. The exception handlers log to
 * a file and then restart the program, end the process or show a report.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using SelmeTro.UI;
using Nova.FilePlayers;
using Nova.Codec.KeyCodec;
using Nova.Windows.Forms;
using Nova.XmlProcessor;
using Nova.Net;
using Nova.Assistant;
using Nova.Playlist;
using SelmeTro;
using Nova.Xml;
using Nova.Xml.Serialization;
using Nova.ProcessInteraction;
using Nova.PlayLog;
using Nova.Resource.Language;
using Nova.Sender;


namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        // 删除带**的媒体路径标识
        private void RemoveMd5CheckErrorTagOfMedia(MediaInWindowOfPagePlayEventArgs e)
        {
            // Only events for media that is still in progress have the marker stripped; stopped,
            // completed and failed events leave the paths as they are. The marker is the "**" that
            // the call site says is added after an MD5 check error.
            if (e.MediaPlayEventArgs.plyProcess != Nova.Players.SingleMissionProcess.Stopped
                                        && e.MediaPlayEventArgs.plyProcess != Nova.Players.SingleMissionProcess.Completed
                                        && e.MediaPlayEventArgs.plyProcess != Nova.Players.SingleMissionProcess.Failed)
            {
                // The as-cast gives null for items that are not BasicMedia, so other item types
                // are skipped without an exception.
                var mediaItem = e.MediaPlayEventArgs.plyItem as Nova.MediaItem.BasicMedia;
                if (mediaItem != null)
                {
                    if (mediaItem.BackImagePath != null && mediaItem.BackImagePath.Contains("**"))
                    {
                        // Replace removes every occurrence, so "a**b**.jpg" becomes "ab.jpg".
                        mediaItem.BackImagePath = mediaItem.BackImagePath.Replace("**", "");
                    }
                    // Only the StaticFileMedia subtype has a MusicPath, so the second strip
                    // applies only to items of that type.
                    var staticMedia = mediaItem as Nova.MediaItem.StaticFileMedia;
                    if (staticMedia != null)
                    {
                        if (staticMedia.MusicPath != null && staticMedia.MusicPath.Contains("**"))
                        {
                            staticMedia.MusicPath = staticMedia.MusicPath.Replace("**", "");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores which media a window of a screen is showing, in the screen's basic or global page
        /// entry; a screenIndex of -1 is ignored.
        /// </summary>
        private void LoadCurrentMediaInfoOfPage(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e)
        {
            // Player events can arrive on a non-UI thread. The method calls itself again through
            // Invoke, which blocks until the UI thread has run it with the same arguments, so this
            // method changes _screenPlyInfList only on the UI thread.
            if (InvokeRequired)
            {
                LoadCurrentMediaInfoOfPageDelegate loadWindow = LoadCurrentMediaInfoOfPage;
                Invoke(loadWindow, screenIndex, bGlobalPage, e);
            }
            else
            {
                if (screenIndex != -1)
                {
                    // screenIndex can be a position in any of the three player lists searched by
                    // GetScreenIndexOfPlayer, and it is used directly as an index here, so it must
                    // also be valid for _screenPlyInfList.
                    ScreenPlayInfo scrnPlyInf = _screenPlyInfList[screenIndex];
                    WindowPlayInfo wndPlyInf = null;
                    // bGlobalPage picks the global page or the basic page; if the chosen page is
                    // null, wndPlyInf stays null and nothing is written.
                    if (bGlobalPage)
                    {
                        if (scrnPlyInf.GlobalPage != null)
                        {
                            wndPlyInf = scrnPlyInf.GlobalPage.PlayWindowList[e.WindowIndex];
                        }
                    }
                    else
                    {
                        if (scrnPlyInf.BasicPage != null)
                        {
                            wndPlyInf = scrnPlyInf.BasicPage.PlayWindowList[e.WindowIndex];
                        }
                    }
                    if (wndPlyInf != null)
                    {
                        wndPlyInf.WindowName = e.WindowName;
                        wndPlyInf.WindowRect = e.WindowRegion;
                        // This direct cast needs plyItem to be a BasicMedia; any other type throws
                        // InvalidCastException on the UI thread, and Invoke passes that exception
                        // back to the caller.
                        wndPlyInf.CurrentMediaName = ((Nova.MediaItem.BasicMedia)e.MediaPlayEventArgs.plyItem).Name;
                    }
                }
            }
        }

        //处理播放节目事件
        private void DealCurrentMediaPlayEventOfPage(bool bGlobalPage, object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            //获取当前场景是那个播放列表的，保存到数据文件中，供显控客户端监控
            // A sender found in none of the player lists is ignored.
            int nIndex = GetScreenIndexOfPlayer(sender);
            if (nIndex == -1)
            {
                return;
            }
            // Order matters: the window info is updated and the "**" marker removed before the log
            // write is queued, so the asynchronous write receives e with the paths already
            // stripped.
            LoadCurrentMediaInfoOfPage(nIndex, bGlobalPage, e);
            ///如果当前节目MD5校验出错--媒体名后带---添加**,删除它
            RemoveMd5CheckErrorTagOfMedia(e);
            var handle = new SaveItemToPlayLogFileDelegate(SaveItemToPlayLogFile);
            // BeginInvoke runs SaveItemToPlayLogFile on a thread-pool thread with no callback and
            // no EndInvoke, so the event returns without waiting for the write and any exception
            // from it is not seen here.
            handle.BeginInvoke(nIndex, bGlobalPage, e, null, null);
        }

        /// <summary>
        /// 播放器所在屏的索引：依次在节目单播放器、屏幕插播播放器、字幕播放器中查找，都没有时为-1
        /// </summary>
        private int GetScreenIndexOfPlayer(object sender)
        {
            // The direct cast throws if the sender is not a PlayerForPagePlaylistFile. The lists
            // are searched in a fixed order and the first hit wins; for example, a player at
            // position 2 of _insertPlayerList returns 2 only when it is absent from
            // _playlistFilePlayerList.
            PlayerForPagePlaylistFile player = (PlayerForPagePlaylistFile)sender;
            int index = _playlistFilePlayerList.IndexOf(player);
            if (index == -1)
            {
                index = _insertPlayerList.IndexOf(player);
            }
            if (index == -1)
            {
                index = _signPlaylistFilePlayerList.IndexOf(player);
            }
            return index;
        }

        /// <summary>
        /// 对回放记录需要的节目,更新播放状态
        /// </summary>
        /// <param name="e"></param>
        private void InvokeRecordPlayStatus(object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            // -1 means that no display screen's regular player matched the sender, and the method
            // then returns without reporting.
            int screenNo = -1;
            // The loop does not stop at a match, so if several entries hold the same player, the
            // last one with a non-null DisplayScreen sets screenNo.
            for (int i = 0; i < _dspScreenInfList.Count; i++ )
            {
                if (_dspScreenInfList[i] == null)
                {
                    continue;
                }
                if (_dspScreenInfList[i].RegularPlayerForList == null)
                {
                    continue;
                }
                if (_dspScreenInfList[i].RegularPlayerForList == sender)
                {
                    if(_dspScreenInfList[i].DisplayScreen != null)
                    screenNo = _dspScreenInfList[i].DisplayScreen.ScreenNo;
                }
            }
            if(screenNo < 0)
            {
                return;
            }

            // _playRecordPlayCompleted is a one-shot callback: it is called once for the recorded
            // screen and then cleared, so later events are ignored until it is assigned again.
            if (_playRecordPlayCompleted == null)
            {
                return;
            }
            // Only events from the screen whose number equals _curRecordScreen produce a result;
            // other screens' events fall through.
            if (screenNo == _curRecordScreen)
            {
                Nova.LCT.PlaySpeciResultArgs playResult = new Nova.LCT.PlaySpeciResultArgs();
                playResult.IsSetPlayFlag = false;
                playResult.PlayResult = "";
                playResult.Tag = _recordTag;
                // The process state maps to a result state as follows: Stopped gives Stop, Failed
                // gives Fail, Update gives Completed, and any other state gives Unable.
                if (e.MediaPlayEventArgs.plyProcess == Nova.Players.SingleMissionProcess.Stopped)
                {
                    playResult.State = Nova.LCT.PlayState.Stop;
                }
                else if (e.MediaPlayEventArgs.plyProcess == Nova.Players.SingleMissionProcess.Failed)
                {
                    playResult.State = Nova.LCT.PlayState.Fail;
                }
                else if (e.MediaPlayEventArgs.plyProcess == Nova.Players.SingleMissionProcess.Update)
                {
                    playResult.State = Nova.LCT.PlayState.Completed;
                }
                else
                {
                    playResult.State = Nova.LCT.PlayState.Unable;
                }
                if (_playRecordPlayCompleted != null)
                {
                    // The callback gets a null sender, and _recordTag is carried in Tag along with
                    // the result.
                    _playRecordPlayCompleted(null, playResult);
                    _playRecordPlayCompleted = null;
                }
            }
        }

        /// <summary>
        /// A basic-page play event first updates window info and the play log, then reports the
        /// recording status; the global-page handler below differs only in passing true.
        /// </summary>
        private void PlayerForList_BasicPageMediaPlayEvent(object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            DealCurrentMediaPlayEventOfPage(false, sender, e);
            InvokeRecordPlayStatus(sender, e);
        }

        private void PlayerForList_GlobalPageMediaPlayEvent(object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            DealCurrentMediaPlayEventOfPage(true, sender, e);
            InvokeRecordPlayStatus(sender, e);
        }

        /// <summary>
        /// Does the same lookup as LoadCurrentMediaInfoOfPage but without moving to the UI thread,
        /// and stores the name of the media that plays next. A null NextMedia stores an empty
        /// string rather than null.
        /// </summary>
        private void LoadNextMediaInfoOfPage(int screenIndex, bool bGlobalPage, NextMediaInWindowOfPageEventArgs e)
        {
            if (screenIndex != -1)
            {
                ScreenPlayInfo scrnPlyInf = _screenPlyInfList[screenIndex];
                WindowPlayInfo wndPlyInf = null;
                if (bGlobalPage)
                {
                    if (scrnPlyInf.GlobalPage != null)
                    {
                        wndPlyInf = scrnPlyInf.GlobalPage.PlayWindowList[e.WindowIndex];
                    }
                }
                else
                {
                    if (scrnPlyInf.BasicPage != null)
                    {
                        wndPlyInf = scrnPlyInf.BasicPage.PlayWindowList[e.WindowIndex];
                    }
                }
                if (wndPlyInf != null)
                {
                    wndPlyInf.WindowName = e.WindowName;
                    wndPlyInf.WindowRect = e.WindowRegion;
                    if (e.NextMedia == null)
                    {
                        wndPlyInf.NextMediaName = "";
                    }
                    else
                    {
                        wndPlyInf.NextMediaName = ((Nova.MediaItem.BasicMedia)e.NextMedia).Name;
                    }
                }
            }
        }

        /// <summary>
        /// A sender found in no player list gives -1, which LoadNextMediaInfoOfPage ignores.
        /// </summary>
        private void PlayerForList_BasicPageNextMediaEvent(object sender, NextMediaInWindowOfPageEventArgs e)
        {
            LoadNextMediaInfoOfPage(GetScreenIndexOfPlayer(sender), false, e);
        }

        private void PlayerForList_GlobaPageNextMediaEvent(object sender, NextMediaInWindowOfPageEventArgs e)
        {
            LoadNextMediaInfoOfPage(GetScreenIndexOfPlayer(sender), true, e);
        }

        private void DisplayScreen_ScreenRegionChanged(object sender, RegionChangedEventArgs e)
        {
            // While _bInitScreenInfo is true, region changes are not written back to the
            // configuration.
            if (_bInitScreenInfo == false)
            {
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    // A change on any one screen rewrites the bounds of every screen, pairing
                    // _dspScreenInfList[i] with ScreenList[i]. ScreenList therefore needs at least
                    // as many entries as _dspScreenInfList, and every DisplayScreen must be
                    // non-null.
                    SysConfig.sysData.ScreenList[i].X = _dspScreenInfList[i].DisplayScreen.Left;
                    SysConfig.sysData.ScreenList[i].Y = _dspScreenInfList[i].DisplayScreen.Top;
                    SysConfig.sysData.ScreenList[i].Width = _dspScreenInfList[i].DisplayScreen.Width;
                    SysConfig.sysData.ScreenList[i].Height = _dspScreenInfList[i].DisplayScreen.Height;
                }
                SysConfig.SaveInfo();
            }
        }

        /// <summary>
        /// Selects the program tab of the clicked screen. If the form is not in _dspScreenInfList,
        /// selectIndex stays 0 and the first tab is selected.
        /// </summary>
        private void DisplayScreen_MouseClickEvent(object sender, MouseEventArgs e)
        {
            DisplayForm screen = (DisplayForm)sender;
            int selectIndex = 0;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].DisplayScreen == screen)
                {
                    selectIndex = i;
                    break;
                }
            }
            _playProgramTab.SelectedIndex = selectIndex;
        }

        private void DisplayScreen_KeyDown(object sender, KeyEventArgs e)
        {
            // Stores the form's position in the shared _curPlayerIndexForCMenu, which the mouse-up
            // handlers below also set. A form that is not in _screenFormList gives -1 and the key
            // is ignored.
            _curPlayerIndexForCMenu = _screenFormList.IndexOf((Form)sender);
            if (_curPlayerIndexForCMenu < 0)
            {
                return;
            }
            // Shift+H hides the screen and saves it as hidden. Shift+L flips the lock flag, saves
            // it, and refreshes the screen through UpdateScreenInfo.
            if (e.Shift)
            {
                Form curScnForm;
                switch (e.KeyCode)
                {
                    case Keys.H:
                        curScnForm = _screenFormList[_curPlayerIndexForCMenu];
                        curScnForm.Visible = false;
                        SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsVisible = false;
                        SysConfig.SaveInfo();
                        InitDoubleOperMenuItem();
                        break;
                    case Keys.L: //锁屏
                        SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsLocked = !SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsLocked;
                        SysConfig.SaveInfo();
                        UpdateScreenInfo(_curPlayerIndexForCMenu);
                        break;
                    default:
                        break;
                }
            }
            // Ctrl+R, Ctrl+P and Ctrl+T call the resume, pause and stop menu handlers with a null
            // sender, but only when IsEmergencyInsertInPlay is true for this screen. This check
            // runs after the Shift switch, so both blocks can act on the same key press.
            if (IsEmergencyInsertInPlay(_curPlayerIndexForCMenu) && e.Control)
            {
                if (e.KeyCode == Keys.R)
                {
                    toolStripMenuItem_ResumeEmerInsertPlay_Click(null, EventArgs.Empty);
                }
                else if (e.KeyCode == Keys.P)
                {
                    toolStripMenuItem_PauseEmerInsertPlay_Click(null, EventArgs.Empty);
                }
                else if (e.KeyCode == Keys.T)
                {
                    toolStripMenuItem_StopEmerInsertStop_Click(null, EventArgs.Empty);
                }
            }
        }

        private void DisplayScreen_VisibleChanged(object sender, EventArgs e)
        {
            Form senderForm = sender as Form;
            int index = _screenFormList.IndexOf(senderForm);
            // Copies the form's visibility into the configuration without calling SaveInfo. The
            // count check skips forms that have no configured screen entry.
            if (index != -1 && index < SysConfig.sysData.ScreenList.Count)
            {
                SysConfig.sysData.ScreenList[index].IsVisible = senderForm.Visible;
                InitDoubleOperMenuItem();
            }
        }

        private void DisplayScreen_WindowBorderStyleChangedEvent(object sender, EventArgs e)
        {
            Form senderForm = sender as Form;
            int index = _screenFormList.IndexOf(senderForm);
            if (index != -1)
            {
                // The cast assumes that each form in _screenFormList is a DisplayForm; any other
                // form type throws here.
                SysConfig.sysData.ScreenList[index].BorderType = ((DisplayForm)senderForm).WndBorderType;
                SysConfig.SaveInfo();
            }
        }

        private void PlayerForList_PreparePlayMediaEvent(object sender, PreparePlayMediaOfPageEventArgs e)
        {
			//MD5校验，对给定的节目提示MD5校验出错，并且停止播放正常节目
            if (_bEnableMd5Check == false)
            {
                return;
            }
            int index = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
            if (index == -1)
            {
                //屏幕插播
                index = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (index == -1)
                {
                    //字幕播放
                    index = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                }
            }
            //判断MD5校验是否开启
            if (index != -1)
            {
                // _playProgramCanMd5Check uses the index from whichever list matched, so it needs
                // an entry for every index those lists can return.
                if (_playProgramCanMd5Check[index])
                {
                    DoMediaMd5Check(e);
                }
            }
        }

        private void PlayerForList_PreparePlayBackMusicEvent(object sender, PreparePlayBackMusicEventArgs e)
        {
        }

        private void PlayerForList_MouseUpOnScreenEvent(object sender, MouseEventInPlayScreenArgs e)
        {
            // Right-clicks are ignored in EmergencyInsert run mode. A regular or insert player
            // opens the context menu only while an emergency insert is in play on that screen; for
            // a sign player, the index is stored but no menu appears.
            if (e.baseMouseArgs.Button == MouseButtons.Right)
            {
                if (_runModeType == RunModeType.EmergencyInsert)
                {
                    return;
                }
                PlayerForPagePlaylistFile curPlyFile = (PlayerForPagePlaylistFile)sender;
                _curPlayerIndexForCMenu = _playlistFilePlayerList.IndexOf(curPlyFile);
                if (_curPlayerIndexForCMenu < 0)
                {
                    _curPlayerIndexForCMenu = _insertPlayerList.IndexOf(curPlyFile);
                }
                if (_curPlayerIndexForCMenu >= 0)
                {
                    if (IsEmergencyInsertInPlay(_curPlayerIndexForCMenu))
                    {
                        contextMenuStrip_Play.Show(e.ScreenForm, e.baseMouseArgs.Location);
                    }
                }
                else
                {
                    _curPlayerIndexForCMenu = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                }
            }
        }

        private void PlayProgramEditUC_StartPlayEvent(object sender, EventArgs e)
        {
            // Starting play from the editor control reuses the Play menu handler, with the form
            // passed as the sender.
            toolStripMenuItem_Play_Click(this, e);        
        }

        private void EmergencyPlayer_EmergencyInsertStoppedEvent(object sender, EventArgs e)
        {
            // Finds the screen whose emergency player stopped. It repaints the player that is in
            // Play state, resumes regular play, and shows again the play windows, editor and play
            // menu that EmergencyInsertStartedEvent hid. The break ends the search at the first
            // matching screen.
            SelmeTro.Player.EmergencyInsertPlayer player = (SelmeTro.Player.EmergencyInsertPlayer)sender;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].EmergencyPlayer == player)
                {
                    // If both the insert-list player and the main-list player are playing, only
                    // the insert-list player is repainted.
                    if (_dspScreenInfList[i].PlayerForInsertList.StateOfPlayer == Nova.Players.PlayerState.Play)            //是在紧急插播下播放
                    {
                        _dspScreenInfList[i].PlayerForInsertList.InvalidatePlayScreen();
                    }
                    else if (_dspScreenInfList[i].PlayerForList.StateOfPlayer == Nova.Players.PlayerState.Play)            //否则主列表是播出的
                    {
                        _dspScreenInfList[i].PlayerForList.InvalidatePlayScreen();  
                    }
                    ResumePlay(i);

                    if (_dspScreenInfList[i].PlayEditorType == PlayProgramEidtorType.General)
                    {
                        // Play windows are shown again only for General editors; Sign editors skip
                        // this dispatcher call.
                        _dspScreenInfList[i].PlayProgramDispatcher.SetPlayWindowVisible(true);
                    }
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Visible = false;

                    if (_dspScreenInfList[i].PlayEditorType == PlayProgramEidtorType.General)
                    {
                        UC_PlayProgram playProgramEdit = _dspScreenInfList[i].PlayProgramEditUC as UC_PlayProgram;
                        if (playProgramEdit != null)
                        {
                            playProgramEdit.Visible = true;
                        }
                    }
                    else if (_dspScreenInfList[i].PlayEditorType == PlayProgramEidtorType.Sign)
                    {
                        Nova.Sign.UI.UC_PlayList signPlayEdit = _dspScreenInfList[i].PlayProgramEditUC as Nova.Sign.UI.UC_PlayList;
                        if (signPlayEdit != null)
                        {
                            signPlayEdit.Visible = true;
                        }
                    }


                    _dspScreenInfList[i].PlayProgramEditUC.IsShowPlayMenuInScreenFrm = true;
                    // Any exception from the notification update is swallowed. Because it runs
                    // last, all the restore steps above are already done when it throws.
                    try
                    {
                        _notifyCtrlFrm.NotificationControlUC.NotifyPlayerlist[i].ActivePlayingNotification();
                    }
                    catch
                    {

                    }
                    break;
                }
            }
        }

        private void EmergencyPlayer_EmergencyInsertPausedEvent(object sender, EventArgs e)
        {
            SelmeTro.Player.EmergencyInsertPlayer player = (SelmeTro.Player.EmergencyInsertPlayer)sender;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].EmergencyPlayer == player)
                {
                    // Pausing changes only the note's text and colour; the note stays visible and
                    // regular play stays paused.
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Note = GetLangInfoText("EmergencyInsertPaused", "紧急插播被暂停!");
                    _dspScreenInfList[i].EmergencyPlayNoteUC.NoteColor = Color.BlueViolet;
                    break;
                }
            }
        }

        private void EmergencyPlayer_EmergencyInsertStartedEvent(object sender, EventArgs e)
        {
            // Does the reverse of the stopped handler for the matching screen: regular play is
            // paused, General play windows and the editor are hidden, and a green note is shown.
            SelmeTro.Player.EmergencyInsertPlayer player = (SelmeTro.Player.EmergencyInsertPlayer)sender;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].EmergencyPlayer == player)
                {
                    PausePlay(i);

                    if (_dspScreenInfList[i].PlayEditorType == PlayProgramEidtorType.General)
                    {
                        _dspScreenInfList[i].PlayProgramDispatcher.SetPlayWindowVisible(false);
                    }

                    _dspScreenInfList[i].EmergencyPlayNoteUC.Visible = true;
                    _dspScreenInfList[i].EmergencyPlayNoteUC.Note = GetLangInfoText("EmergencyInsertPlaying", "正在播放紧急插播!");
                    _dspScreenInfList[i].EmergencyPlayNoteUC.NoteColor = Color.Green;

                    if (_dspScreenInfList[i].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.General)
                    {
                        UC_PlayProgram playProgramEdit = _dspScreenInfList[i].PlayProgramEditUC as UC_PlayProgram;
                        if (playProgramEdit != null)
                        {
                            playProgramEdit.Visible = false;
                        }
                    }
                    else if (_dspScreenInfList[i].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.Sign)
                    {
                        Nova.Sign.UI.UC_PlayList signPlayEdit = _dspScreenInfList[i].PlayProgramEditUC as Nova.Sign.UI.UC_PlayList;
                        if (signPlayEdit != null)
                        {
                            signPlayEdit.Visible = false;
                        }
                    }

                    _dspScreenInfList[i].PlayProgramEditUC.IsShowPlayMenuInScreenFrm = false;
                    // The Play toolbar button is disabled only when this screen's tab is selected.
                    // Switching tabs later is not handled in this method.
                    if (i == _playProgramTab.SelectedIndex)
                    {
                        toolStripButton_Play.Enabled = false;
                    }
                    break;
                }
            }
        }

        private void EmergencyRealPlayer_MouseUpOnScreenEvent(object sender, MouseEventInPlayScreenArgs e)
        {
            if (e.baseMouseArgs.Button == MouseButtons.Right)
            {
                if (_runModeType == RunModeType.EmergencyInsert)
                {
                    return;
                }
                // The index is reset to -1 first, so a click that matches no screen leaves no old
                // index behind. The menu opens only for a player that is neither Invalid nor Stop
                // and that is the RealPlayer of some screen's emergency player.
                _curPlayerIndexForCMenu = -1;
                PlayerForPagePlaylistFile curPlyFile = (PlayerForPagePlaylistFile)sender;
                if (curPlyFile != null && curPlyFile.StateOfPlayer != Nova.Players.PlayerState.Invalid && curPlyFile.StateOfPlayer != Nova.Players.PlayerState.Stop)
                {
                    for (int i = 0; i < _dspScreenInfList.Count; i++)
                    {
                        // The loop does not break, so if several screens share the player, the
                        // last index remains and the menu is shown once per match.
                        if (_dspScreenInfList[i].EmergencyPlayer.RealPlayer == curPlyFile)
                        {
                            _curPlayerIndexForCMenu = i;
                            contextMenuStrip_Play.Show(e.ScreenForm, e.baseMouseArgs.Location);
                        }
                    }
                }
            }
        }
        protected override void WndProc(ref Message m)
        {
            // Until loading has finished, every message first runs Application.DoEvents, which can
            // dispatch further messages back into this WndProc.
            if (!_formLoadOver)
            {
                Application.DoEvents();
            }
            // When the display changes, every screen's X is moved by +1 and all screens are
            // updated, then X is restored and they are updated again. For example, X=1920 is
            // applied as 1921 and then as 1920, so the screens end at the stored coordinates.
            if (m.Msg == WM_DISPLAYCHANGE)
            {
                Trace.WriteLine(_debugTag + "-WM_DISPLAYCHANGE");
                for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                {
                    SysConfig.sysData.ScreenList[i].X += 1;
                }

                // Reading ScreenList[0] for the trace assumes that at least one screen is
                // configured.
                Trace.WriteLine(_debugTag+"WndProc-增加1:"+SysConfig.sysData.ScreenList[0].X);
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    UpdateScreenInfo(i);
                }
                for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                {
                    SysConfig.sysData.ScreenList[i].X -= 1;
                }
                Trace.WriteLine(_debugTag + "WndProc-减少1:" + SysConfig.sysData.ScreenList[0].X);
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    UpdateScreenInfo(i);
                }
            }
            else if (m.Msg == WM_DEVICECHANGE)							// 有设备到达或者被移除
            {
                // Any exception from device handling is swallowed, so the message still reaches
                // base.WndProc.
                try
                {
                    string curLogicalDevices;
                    #region 与U盘等逻辑盘符相关
                    // WParam carries the device event type; only arrival and remove-complete are
                    // handled, and other types fall to default.
                    switch ((int)m.WParam)
                    {
                        // 有设备到达
                        case DBT_DEVICEARRIVAL:
                            // The new drive is found by comparing the saved drive list with the
                            // current one, and UDiskArrival runs only when U-disk play is enabled.
                            // _lastLogicalDevices is refreshed in either case, so the next
                            // comparison starts from the current drives.
                            Trace.WriteLine(_debugTag + "设备到达！当前U盘即插播放状态:" + SysConfig.sysData.IsUDiskPlay);
                            //是否开启U盘即插播放
                            if (SysConfig.sysData.IsUDiskPlay)
                            {
                                ///需要查找是哪个盘符插入了
                                if (GetAddedOrRemovedDisk(_lastLogicalDevices,
                                    Environment.GetLogicalDrives(), out curLogicalDevices) == true)
                                {
                                    Trace.WriteLine(_debugTag + "插入U盘名称:" + curLogicalDevices);
                                    UDiskArrival(curLogicalDevices);
                                }
                                else
                                {
                                    Trace.WriteLine(_errorTag + "无法获取插入的盘符!");
                                }
                            }
                            _lastLogicalDevices = Environment.GetLogicalDrives();
                            break;
                        // 有设备被移除
                        case DBT_DEVICEREMOVECOMPLETE:
                            Trace.WriteLine(_debugTag + "有U盘移除!");
                            // UDiskRemoved runs on every removal, whatever the IsUDiskPlay setting
                            // is.
                            UDiskRemoved();
                            _lastLogicalDevices = Environment.GetLogicalDrives();
                            break;
                        default:
                            break;
                    }
                    #endregion
                }
                catch
                { }
            }
            else if (m.Msg == 0x0112)
            {
                if (m.WParam.ToInt32() == 0xF008)
                {
                    SetCursor();
                }
            }
            // Every message, including the ones handled above, is still passed to the base form.
            base.WndProc(ref m);
        }

        /// <summary>
        /// 处理键盘事件，进入密码解锁窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hook_KeyUp(object sender, KeyEventArgs e)
        {
            if (InvokeRequired)
            {
                // Hook callbacks can come from another thread; Invoke runs the same handler on the
                // UI thread and waits for it.
                Invoke(new KeyEventHandler(Hook_KeyUp), sender, e);
            }
            else
            {
                // While the password window is visible it receives every key-up. Otherwise only
                // Escape has an effect, and it opens that window.
                if (_keyPasswordWindow.Visible)
                {
                    _keyPasswordWindow.Hook_KeyUp(e);
                    return;
                }
                if (e.KeyCode == Keys.Escape)
                {
                    if (_bSetPasswordFromMessage)
                    {
                        // When a password has arrived by message, it is accepted in addition to
                        // the configured unlock password.
                        _keyPasswordWindow.Password = new string[] { SysConfig.sysData.UnLockPassword, _unLockPasswordFromMessage };
                    }
                    else
                    {
                        _keyPasswordWindow.Password = new string[] { SysConfig.sysData.UnLockPassword };
                    }

                    //解决有些用户调整显示模式，导致窗口调用不出来的问题,纠正窗口显示位置
                    _keyPasswordWindow.StartPosition = FormStartPosition.Manual;
                    int nLeft, nTop;
                    // A minimized form centres the window on the virtual screen; otherwise the
                    // window is centred on the main form. For example, a 1920×1080 form at (0,0)
                    // with a 400×200 window gives (760,440).
                    if (WindowState == FormWindowState.Minimized)
                    {
                        Rectangle monitorRect = SystemInformation.VirtualScreen;
                        nLeft = (monitorRect.Width - _keyPasswordWindow.Width) / 2;
                        nTop = (monitorRect.Height - _keyPasswordWindow.Height) / 2;
                    }
                    else
                    {
                        nLeft = this.Location.X + this.Width / 2 - _keyPasswordWindow.Width / 2;
                        nTop = this.Location.Y + this.Height / 2 - _keyPasswordWindow.Height / 2;
                    }
                    Rectangle rect = new Rectangle(nLeft, nTop, _keyPasswordWindow.Width, _keyPasswordWindow.Height);
                    // If that rectangle is not fully inside the working area of the form's screen,
                    // the window is centred using only the working area's width and height,
                    // without adding its origin.
                    if (!Screen.GetWorkingArea(this).Contains(rect))
                    {
                        nLeft = (Screen.GetWorkingArea(this).Width - _keyPasswordWindow.Width) / 2;
                        nTop = (Screen.GetWorkingArea(this).Height - _keyPasswordWindow.Height) / 2;
                    }
                    _keyPasswordWindow.Location = new Point(nLeft,nTop);

                    UpdateFontInLangEnvir(_keyPasswordWindow);

                    _keyPasswordWindow.ShowForm();
                    // The lock hint tooltip is hidden once the password window opens.
                    _toolTip_Mouse.Hide();
                }
            }
        }

        /// <summary>
        /// 处理键盘事件，进入密码解锁窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hook_KeyDown(object sender, KeyEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new KeyEventHandler(Hook_KeyDown), sender, e);
            }
            else
            {
                // Key-downs are forwarded only while the password window is visible; otherwise
                // they are ignored.
                if (_keyPasswordWindow.Visible)
                {
                    _keyPasswordWindow.Hook_KeyDown(e);
                    return;
                }
            }
        }

        private void Hook_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new KeyPressEventHandler(Hook_KeyPress), sender, e);
            }
            else
            {
                // Key presses follow the same rule as key-downs: they are forwarded only while the
                // password window is visible.
                if (_keyPasswordWindow.Visible)
                {
                    _keyPasswordWindow.Hook_KeyPress(e);
                    return;
                }
            }
        }

        /// <summary>
        /// 处理鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hook_MouseDown(object sender, MouseEventArgs e)
        {
            if (_keyPasswordWindow.Visible == false)//当解锁密码窗口显示时,不再弹出该ToolTip
            {
                // Hiding the tooltip before showing it restarts the hint on every click. The font
                // is reset to the form's font each time.
                string msg = GetLangInfoText("EscUnLock","键盘和鼠标都已经锁定,请按'ESC'键,进入密码解锁.");
                _toolTip_Mouse.Hide();
                _toolTip_Mouse.Font = this.Font;//避免用户修改过的字体大小被覆盖
                _toolTip_Mouse.Show(msg, e.X + 15, e.Y, 3000);
            }
            else
            {
                _toolTip_Mouse.Hide();
            }
        }

        /// <summary>
        /// 密码解锁鼠标，键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnLockEvent(object sender, EventArgs e)
        {
            //鼠标键盘解锁
            LeaveLock();
        }


        /// <summary>
        /// 非UI异常通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="sExceptionMsg"></param>
        public void NonUIException(object sender, Exception e, string sExceptionMsg)
        {
            //非UI异常发生，关闭软件狗
            CloseSoftwareDog();

            // The log is written before the restart-or-report choice, so both paths leave a record
            // in EXCEPTION_FILE.
            SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, DateTime.Now.ToString() + "---------------NonUI-----------------", true);
            SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, sExceptionMsg, true);
            // In restart mode, the UI state is saved, IsLoadUIInfo is set to true and saved, and a
            // new instance is started with a tag argument chosen by _bInOperMode. This process is
            // then killed without a normal shutdown.
            if (_bRestartWhenException)
            {
                ///将当前异常情况记录下，进程结束后，重启
                SaveCurrentAllUIFileInfo();
                SysConfig.sysData.IsLoadUIInfo = true;
                SysConfig.SaveInfo();
                if (_bInOperMode)
                {
                    Process.Start(Application.ExecutablePath, RESTART_INOPER_TAG);
                }
                else
                {
                    Process.Start(Application.ExecutablePath, RESTART_TAG);
                }

                Process.GetCurrentProcess().Kill();
            }
            else
            {
                // Otherwise a non-alert error notice is shown modally, and the process keeps
                // running after the notice closes.
                Nova.Diagnostics.Form_ErrorNotice frmErrorNotice = new Nova.Diagnostics.Form_ErrorNotice();
                frmErrorNotice.SoftwareName = "GallaRex";
                frmErrorNotice.SoftVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                frmErrorNotice.RecipientEmailList.Clear();
                frmErrorNotice.RecipientEmailList.Add("error-report@mail.example");
                frmErrorNotice.bAlert = false;
                frmErrorNotice.ExceptionMsg = sExceptionMsg;
                frmErrorNotice.LoadLanguageResource(_exceptFormLangHash);
                UpdateFontInLangEnvir(frmErrorNotice);
                frmErrorNotice.ShowDialog();
            }
        }

        /// <summary>
        /// UI异常通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="sExceptionMsg"></param>
        public void UIException(object sender, Exception e, string sExceptionMsg)
        {
            Nova.Diagnostics.Form_ErrorNotice frmErrorNotice = new Nova.Diagnostics.Form_ErrorNotice();
            frmErrorNotice.SoftwareName = "GallaRex";
            frmErrorNotice.SoftVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            frmErrorNotice.RecipientEmailList.Clear();
            frmErrorNotice.RecipientEmailList.Add("error-report@mail.example");
            frmErrorNotice.bAlert = true;
            frmErrorNotice.ExceptionMsg = sExceptionMsg;
            frmErrorNotice.LoadLanguageResource(_exceptFormLangHash);
            SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, DateTime.Now.ToString() + "---------------UI-----------------", true);
            SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, sExceptionMsg, true);
            UpdateFontInLangEnvir(frmErrorNotice);
            // Only an Abort result ends the process. In operation mode it restarts with
            // IsLoadUIInfo set to false; otherwise the software dog is closed and the process is
            // killed. Unlike NonUIException, the notice is an alert, and the log is written after
            // the notice is set up.
            if (frmErrorNotice.ShowDialog() == DialogResult.Abort)
            {
                //关闭系统
                if (_bInOperMode)
                {
                    SysConfig.sysData.IsLoadUIInfo = false;
                    SysConfig.SaveInfo();
                    Process.Start(Application.ExecutablePath, RESTART_INOPER_TAG);
                    Process.GetCurrentProcess().Kill();
                }
                else
                {
                    CloseSoftwareDog();

                    Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// 软件狗关闭所有功能--播出软件不会关闭，保证可以调试其他播出方式
        /// 现在合并--所以这里实际上是编辑端关闭软件狗
        /// </summary>
        /// <param name="sender"></param>
        private void OnCurSoftware_DogNoExist(object sender)
        {
            // The executable at SOFTWAREDOG_PATH is started only if the file exists; a missing
            // file is skipped without any message.
            if (File.Exists(SysConfigData.SOFTWAREDOG_PATH))
            {
                System.Diagnostics.Process.Start(SysConfigData.SOFTWAREDOG_PATH);
            }
        }

        /// <summary>
        /// 处理发送端检测事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="res"></param>
        private void OnDetectSender(object sender, DetectNovaSender.GetSenderResultType res)
        {
            // A found sender stops detection and logs once. Each failed round is logged, and it is
            // counted unless an authorized lock is present.
            if (res == DetectNovaSender.GetSenderResultType.FindSenderSuccess)
            {
                this.ShowSenderResult(true);

                this._detectSender.TerminateDetect();
                this.SaveInfoToTxtFile(SysConfigData.HANDSHAKE_FILE, DateTime.Now.ToString() + "-Has detect sender, Exit detecting!", false);
            }
            else
            {
                string saveInfo = DateTime.Now.ToString() + "-There is no sender!";
                //=========判断协批锁
                if (this.IsHasAuthorDog())
                {
                    // An authorized lock counts as success: the failure counter is reset and a
                    // positive result is shown.
                    saveInfo += "But there is authorized lock!";
                    this._curfailedTime = 0;
                    this.ShowSenderResult(true);
                }
                else
                {
                    saveInfo += "There is also no authorized lock!";
                    this._curfailedTime++;
                    //=========超过时间限制,则显示通知
                    if (this._curfailedTime > this.DETECT_MAXFAILTIMES)
                    {
                        this.ShowSenderResult(false);
                        this._curfailedTime = 0;
                    } 
                }

                this.SaveInfoToTxtFile(SysConfigData.HANDSHAKE_FILE, saveInfo, false);
            }
        }


    }

}
