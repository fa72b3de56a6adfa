/*
 * Runs playback for the main window's display screens. Toolbar and tray handlers start, pause,
 * resume and stop each screen through its dispatcher and editor, while player and dispatcher
 * events update per-screen page state, display monitoring and the play-control buttons. Per-screen
 * data sits in lists indexed by screen position (_dspScreenInfList, _screenPlyInfList,
 * SysConfig.sysData.PlayProgramInfoOfScreen, _playProgramCanMd5Check), so an index found in one is
 * used directly in the others. Handlers raised off the UI thread re-invoke themselves through
 * Invoke before touching controls. Other helpers save recovery backups, write text logs, check
 * authorization, detect removable disks and set the Windows shell registry value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

using DevComponents.DotNetBar;

using Nova.Assistant;
using Nova.Codec.KeyCodec;
using Nova.Control;
using Nova.Control.Assist;
using Nova.Diagnostics;
using Nova.Dispatch;
using Nova.Drawing;
using Nova.EncodeDog;
using Nova.FilePlayers;
using Nova.FontUpdate;
using Nova.Hook;
using Nova.LCT;
using Nova.LCT.GlobalVariable;
using Nova.MediaItem;
using Nova.Monitoring.Code;
using Nova.Net;
using Nova.Players;
using Nova.ProcessInteraction;
using Nova.ProcessMonitoring.SoftwareDog;
using Nova.PublishToOtherDevice.ReceiveSystemData;
using Nova.PublishToOtherDevice.SendSystemData;
using Nova.PublishToScreen.StudioSendMessage;
using Nova.Runtime.InteropServices;
using Nova.PlayLog;
using Nova.Xml;
using Nova.Sign.UI;
using SelmeTro;
using SelmeTro.Codec;
using SelmeTro.PublishSchedule;
using SelmeTro.UI;
using Nova.Windows.Forms;
using Nova.Resource.Language;
using Nova.Sender.Studio;

using SelmeTro.Player;
using SelmeTro.StudioControl;
using SelmeTro.StudioRemote;
using SelmeTro.StudioRemote.Message;
using Nova.Net.NetworkDetect;

namespace GallaRex
{
    //主窗体
    public partial class FormMain : Office2007Form
    {
        #region NotifyIcon&菜单&工具条事件
        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_Play_Click(object sender, EventArgs e)
        {
            // Moving focus to a hidden button makes a control that is being edited commit its
            // value, so the play program read below includes the latest edits.
            this.ActiveControl = button_GetFocus;//让保存是保存正确
            int scrIndex = _playProgramTab.SelectedIndex;
            // The selected tab index is also the screen index into _dspScreenInfList.
            IPlayProgramEditor upp = this._dspScreenInfList[scrIndex].PlayProgramEditUC;
            if (upp.IsPreviewing)//如果正在预览的话，则先停止预览
            {
                // Answering No leaves the preview running and starts nothing.
                if (Nova.Windows.Forms.CustomMessageBox.ShowTopMostCustomMessageBox(this,
                    GetLangInfoText("SureToStopPreview", "确定要停止当前预览?"),
                    "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                {
                    return;
                }
                upp.StopPreview();
            }
            PlayProgramDispatcher ppd = this._dspScreenInfList[scrIndex].PlayProgramDispatcher;
            // Only Pause and Inoperable change the playback; a screen that is already playing or
            // frozen goes straight to enabling emergency insertion.
            if (ppd.DispatchType == DispatcherStatusType.Pause)//播放器暂停
            {
                ResumePlay(scrIndex);
            }
            else if (ppd.DispatchType == DispatcherStatusType.Inoperable)//播放器已经停止
            {
                // Both the empty result and any other failure return before emergency insertion is
                // enabled, so a failed start leaves that setting as it was.
                StartPlayResult result = StartPlay(scrIndex);
                if (result == StartPlayResult.Empty)
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramEmpty", "播放方案为空，请添加页面和媒体!"));
                    return;
                }
                if (result != StartPlayResult.OK)
                {
                    // The failure reason shown is the enum name appended to the localized text.
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramStartFailed", "播放启动失败!原因:") + result.ToString());
                    return;
                }
            }
            this._emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(scrIndex, true);//如果正在预览后点击播放时，需要对插播的点击可能进行播放判断
        }

        /// <summary>
        /// 暂停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_Pause_Click(object sender, EventArgs e)
        {
            int scrIndex = _playProgramTab.SelectedIndex;
            this.PausePlay(scrIndex);
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_Stop_Click(object sender, EventArgs e)
        {
            int scrIndex = _playProgramTab.SelectedIndex;
            this.StopPlay(scrIndex);
            this._emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(scrIndex, false);//将紧急插播控制在停止播放时设为不可以进行播放
        }

        /// <summary>
        /// 全部播放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_PlayAll_Click(object sender, EventArgs e)
        {
            // Unlike the single-screen handler, preview is stopped without asking and StartPlay
            // results are ignored, so a screen that fails to start is passed over silently.
            for (int scrIndex = 0; scrIndex < this._dspScreenInfList.Count; scrIndex++)
            {
                PlayProgramDispatcher ppd = this._dspScreenInfList[scrIndex].PlayProgramDispatcher;
                if (ppd.DispatchType == DispatcherStatusType.Pause)//播放器暂停
                {
                    ResumePlay(scrIndex);
                }
                else if (ppd.DispatchType == DispatcherStatusType.Inoperable)//播放器已经停止
                {
                    IPlayProgramEditor upp = this._dspScreenInfList[scrIndex].PlayProgramEditUC;
                    if (upp.IsPreviewing)//如果正在预览的话，则先停止预览
                    {
                        upp.StopPreview();
                    }
                    StartPlay(scrIndex);
                }
            }
        }

        /// <summary>
        /// 全部暂停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_PauseAll_Click(object sender, EventArgs e)
        {
            for (int scrIndex = 0; scrIndex < this._dspScreenInfList.Count; scrIndex++)
            {
                PlayProgramDispatcher ppd = this._dspScreenInfList[scrIndex].PlayProgramDispatcher;
                // Only screens in the Play state are paused; frozen screens are left as they are.
                if (ppd.DispatchType == DispatcherStatusType.Play)//播放器正在播放
                {
                    PausePlay(scrIndex);
                }
            }
        }

        /// <summary>
        /// 全部停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_StopAll_Click(object sender, EventArgs e)
        {
            for (int scrIndex = 0; scrIndex < this._dspScreenInfList.Count; scrIndex++)
            {
                PlayProgramDispatcher ppd = this._dspScreenInfList[scrIndex].PlayProgramDispatcher;
                // Paused and frozen screens are stopped too, which covers every dispatcher that is
                // not already Inoperable.
                if (ppd.DispatchType != DispatcherStatusType.Inoperable)
                {
                    StopPlay(scrIndex);
                }
            }
        }
        #endregion
        #region 私有方法

        /// <summary>
        /// 保存当前显示界面中播放方案的有关信息
        /// </summary>
        void SaveCurrentAllUIFileInfo()
        {
            // Saves every screen, each with its own idea of playing. A normal editor counts Frozen
            // and Play as playing but not Pause. A sign editor counts Play, Pause and Loaded.
            // Other editor types, and screens without a dispatcher or player, are saved as not
            // playing.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                bool bPlaying = false;
                if (_dspScreenInfList[i].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.NormalType)//普通播放
                {
                    if (_dspScreenInfList[i].PlayProgramDispatcher != null)
                    {
                        bPlaying = _dspScreenInfList[i].PlayProgramDispatcher.DispatchType == DispatcherStatusType.Frozen
                            || _dspScreenInfList[i].PlayProgramDispatcher.DispatchType == DispatcherStatusType.Play;
                    }
                }
                else if (_dspScreenInfList[i].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.SignType)//插播
                {
                    // A SignType editor is expected to be a UC_PlayList; the cast throws for any
                    // other type.
                    UC_PlayList ucSign = (UC_PlayList)_dspScreenInfList[i].PlayProgramEditUC;
                    if (ucSign.SignPlayListPlayer != null)
                    {
                        bPlaying = ucSign.SignPlayListPlayer.StateOfPlayer == PlayerState.Play
                            || ucSign.SignPlayListPlayer.StateOfPlayer == PlayerState.Pause
                            || ucSign.SignPlayListPlayer.StateOfPlayer == PlayerState.Loaded;
                    }
                }


                SavePlayProgramUIFileInfo(i, bPlaying);
            }
        }


        /// <summary>
        /// Writes one screen's entry in SysConfig.sysData.PlayProgramInfoOfScreen and, when the
        /// editor holds content, saves a timestamped backup copy of the program whose path goes
        /// into FileBackUpPath.
        /// </summary>
        private void SavePlayProgramUIFileInfo(int screenIndex, bool bPlaying)
        {
            string strBackupFileName = "";
            IPlayProgramEditor playProgramEditUC = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            PlayFileInfo curPlayFileInf = SysConfig.sysData.PlayProgramInfoOfScreen[screenIndex];
            
            // A screen whose program is under MD5 checking is recorded as having no file and gets
            // no backup, so nothing is restored from this entry.
            if (_playProgramCanMd5Check[screenIndex])
            {
                curPlayFileInf.IsHasFile = false;
                return;
            }

            // For an empty program only IsHasFile changes; IsPlaying, the name and the backup path
            // keep their earlier values.
            curPlayFileInf.IsHasFile = !playProgramEditUC.IsPlayProgramEmtpy();

            if (curPlayFileInf.IsHasFile)
            {
                curPlayFileInf.IsPlaying = bPlaying;

                curPlayFileInf.FilePathName = playProgramEditUC.PlayProgramName;
                curPlayFileInf.IsChanged = playProgramEditUC.IsPlayProgramChanged;
                curPlayFileInf.IsOnDisk = playProgramEditUC.IsPlayProgramOnDisk;
                string strDateFolder;
                string strTimeFileName;
                strDateFolder = DateTime.Now.ToString("yyyy-MM-dd");
                strTimeFileName = DateTime.Now.ToString("HH.mm.ss");
                // For screen 1 saved at 14.05.09 the path is
                // TEMPORARY_PATH\<yyyy-MM-dd>\14.05.09-Backup1 followed by PLAYFILE_EXTENSION, and
                // two saves of one screen in the same second share that name. The yyyy-MM-dd
                // folder name is the format DeleteFolder parses when it purges old folders.
                strBackupFileName = SysConfigData.TEMPORARY_PATH + "\\" + strDateFolder + "\\" + strTimeFileName + "-Backup" + screenIndex.ToString() + FormMain.PLAYFILE_EXTENSION;

                DisplayForm curDspFrm = _dspScreenInfList[screenIndex].DisplayScreen;
                // The display form's location and size are passed in, so the screen geometry is
                // saved with the backup.
                Rectangle rcClientDisp = new Rectangle(curDspFrm.Location, curDspFrm.Size);
                UC_PlayProgram.SavePlayProgramAsFile(playProgramEditUC.PlayProgramData, rcClientDisp, strBackupFileName, false);

                // The path is recorded only after SavePlayProgramAsFile has returned.
                curPlayFileInf.FileBackUpPath = strBackupFileName;
            }
        }

        /// <summary>
        /// 修改播放方案的状态
        /// </summary>
        /// <param name="screenIndex">显示屏索引</param>
        /// <param name="bPlaying">是否正在播放</param>
        void UpdatePlayStatusOfPlayProgramUIInfo(int screenIndex, bool bPlaying)
        {
            PlayFileInfo fileInfo = SysConfig.sysData.PlayProgramInfoOfScreen[screenIndex];
            fileInfo.IsPlaying = bPlaying;
        }

        /// <summary>
        /// 设置播放方案的文件是否有效
        /// </summary>
        /// <param name="screenIndex"></param>
        /// <param name="bHasFile"></param>
        void SetFileExistingStatusOfPlayProgramUI(int screenIndex, bool bHasFile)
        {
            PlayFileInfo fileInfo = SysConfig.sysData.PlayProgramInfoOfScreen[screenIndex];
            fileInfo.IsHasFile = bHasFile;
        }

        /// <summary>
        /// 关闭硬件狗的监测程序
        /// </summary>
        void CloseSoftwareDog()
        {
            try
            {
                // Unsubscribing before unregistering keeps DogNoExist from reaching this form
                // while the monitor is torn down, and clearing the field makes a second call skip
                // this block.
                if (_monitorBySoftDog != null)
                {
                    _monitorBySoftDog.DogNoExist -= OnCurSoftware_DogNoExist;
                    _monitorBySoftDog.UnRegisterFromDog();
                    _monitorBySoftDog = null;
                }

                // Every process with the SOFTWAREDOG name is terminated, not only one started
                // here; any exception, here or above, is swallowed.
                Process[] ps = Process.GetProcessesByName(SysConfigData.SOFTWAREDOG);
                if (ps != null && ps.Length > 0)
                {
                    for (int i = 0; i < ps.Length; i++)
                    {
                        FunctionAPI.TerminateProcess(ps[i].Handle.ToInt32(), 0);
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 保存字符串信息到文本文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="info">字符串信息</param>
        /// <param name="bAppend">是否追加到文件尾部</param>
        void SaveInfoToTxtFile(string fileName, string info, bool bAppend)
        {
            StreamWriter aWriter = null;
            try
            {
                // The directory is created when needed; with bAppend false an existing file is
                // overwritten.
                if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                }
                aWriter = new StreamWriter(fileName, bAppend);
                aWriter.WriteLine(info);
                aWriter.Close();
                aWriter.Dispose();
            }
            catch
            {
                // Any failure is swallowed after the writer is closed, so the caller gets no sign
                // that nothing was written.
                if (aWriter != null)
                {
                    aWriter.Close();
                    aWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// 保存字符串信息到Md5校验信息文本文件
        /// </summary>
        /// <param name="info">字符串信息</param>
        void SaveMd5CheckInfoToFile(string info)
        {
            // Each entry is prefixed with the local time and two spaces and is always appended.
            SaveInfoToTxtFile(SysConfigData.MD5CHECK_FILE, DateTime.Now.ToString() + "  " + info, true);
        }

        /// <summary>
        /// Appends a time-stamped line to a per-day file in APP_FOLDER.
        /// </summary>
        void SaveApplicationLog(string info)
        {
            // Month and day are not zero-padded: month 3 and day 5 give a name ending in -3-5.txt,
            // unlike the yyyy-MM-dd backup folders.
            string fileName = SysConfigData.APP_FOLDER + "\\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt";
            SaveInfoToTxtFile(fileName, DateTime.Now.ToString() + "  " + info, true);
        }

        /// <summary>
        /// 关闭对话框
        /// </summary>
        /// <param name="frm">要关闭的对话框</param>
        void CloseForm(Form frm)
        {
            // Null or already disposed forms are ignored; setting frm to null only clears the
            // parameter, and the caller's variable keeps its reference.
            if (frm != null && !frm.IsDisposed)
            {
                frm.Close();
                frm.Dispose();
                frm = null;
            }
        }

        /// <summary>
        /// 从文本文件读取信息
        /// </summary>
        /// <param name="fileName">文本文件名</param>
        /// <param name="recoveryNum">当前正常运行的数目</param>
        void ReadInfoFromTxtFile(string fileName, out int recoveryNum)
        {
            StreamReader aReader = null;
            string str = "";
            // Counts lines whose leading timestamp falls within the last 60 seconds, so
            // recoveryNum is the number of recent records in the file.
            recoveryNum = 0;
            try
            {
                aReader = new StreamReader(fileName);
                while ((str = aReader.ReadLine()) != null)
                {
                    string startTime = str;
                    // Only the text before the first '*' is used as the timestamp; the rest of the
                    // line is ignored.
                    string[] random = startTime.Split('*');
                    if (random[0] != null && random[0] != "")
                    {
                        DateTime datetime1 = Convert.ToDateTime(random[0].Trim());
                        DateTime datetime2 = DateTime.Now;
                        TimeSpan timeSpan = datetime2 - datetime1;
                        double mnun = timeSpan.TotalSeconds;
                        // The window is inclusive: an entry 30 seconds old counts, while one 61
                        // seconds old or one dated in the future does not.
                        if (mnun <= 60 && mnun >= 0)
                        {
                            recoveryNum++;
                        }
                    }
                }
                aReader.Close();
                aReader.Dispose();
            }
            catch
            {
                // A line that fails to parse ends the read here, and recoveryNum keeps the count
                // reached so far; a missing file leaves it at 0.
                if (aReader != null)
                {
                    aReader.Close();
                    aReader.Dispose();
                }
            }
        }

        /// <summary>
        /// 进入互动模式
        /// </summary>
        void EnterInteractionMode()
        {
            // Both flags are only cleared here, so the mode lasts until other code sets them
            // again.
            _bEnableNotification = false;
            _bEnableIntoPlay = false;
            toolStripMenuItem_Notification.Visible = false;
        }

        /// <summary>
        /// 重置显示屏的播放信息
        /// </summary>
        /// <param name="screenIndex">显示屏索引</param>
        void ResetScreenPlayInfo(int screenIndex)
        {
            // Assumes the next play comes from the schedule file and marks the current and next
            // playlists, the basic page and the global page as absent until player events set them
            // again.
            _screenPlyInfList[screenIndex].IsPlaySchedualFile = true;
            _screenPlyInfList[screenIndex].IsHasCurrentPlaylist = false;
            _screenPlyInfList[screenIndex].IsCurPlaylistOK = false;
            _screenPlyInfList[screenIndex].IsHasBasicPage = false;
            _screenPlyInfList[screenIndex].IsHasNextPlaylist = false;
            _screenPlyInfList[screenIndex].IsHasGlobalPage = false;
        }

        /// <summary>
        /// 发送重启消息到操控端
        /// </summary>
        /// <param name="operatorWnd"></param>
        /// <returns></returns>
        bool SendRestartMessageToOperator(out int operatorWnd)
        {
            // Finds top-level windows whose caption equals OPERATOR_MESSAGEFORM_TEXT; passing the
            // previous handle as the child-after argument moves the search to the next match.
            operatorWnd = APISystem.FindWindowEx(0, 0, null, OPERATOR_MESSAGEFORM_TEXT);
         
            while (operatorWnd != 0)
            {
                // The message carries the handle of this process's inner message form, so the
                // receiver can answer there. The first window that returns 1 ends the search, and
                // its handle stays in operatorWnd.
                int flag = APIMessage.SendSimplyMessage(operatorWnd, 1281, this._innerMessageForm.Handle.ToInt32(), 0);
                if (flag == 1)
                {
                    return true;
                }
                else
                {
                    operatorWnd = APISystem.FindWindowEx(0, operatorWnd, null, OPERATOR_MESSAGEFORM_TEXT);
                }
            }
            // Reached when no window answered 1; operatorWnd is then 0.
            return false;

        }

        /// <summary>
        /// Writes the MAC addresses one per line to a plain tempSor file beside the target,
        /// encrypts that file into filePathName with DataFileKeyCodec, and then deletes the
        /// temporary file.
        /// </summary>
        void SaveMacListToFile(string filePathName, List<string> macList)
        {
            try
            {
                string tempFileName=Path.GetDirectoryName(filePathName)+"\\tempSor";
                 
                for (int i = 0; i < macList.Count; i++)
                {
                    // Each call opens the file, appends one line and closes it again.
                    SaveInfoToTxtFile(tempFileName, macList[i], true);
                }
                DataFileKeyCodec.EncryptFile(tempFileName, filePathName);
                try
                {
                    // A failed delete is only traced, because the encrypted file is already
                    // written.
                    System.IO.File.Delete(tempFileName);
                }
                catch(Exception e)
                {
                    Trace.WriteLine(e.Message.ToString());
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message.ToString());
            }

        }

        /// <summary>
        /// Decrypts filePathName into TEMPORARY_PATH\temp and reads it back line by line,
        /// upper-casing each entry. A missing file, a failed decryption or a read error gives an
        /// empty or partial list.
        /// </summary>
        List<string> GetMacListOfPlayProgram(string filePathName)
        {
            List<string> macList = new List<string>();
            StreamReader aReader = null;
            try
            {
                if (File.Exists(filePathName))
                {
                    string tempFileName = SysConfigData.TEMPORARY_PATH + "\\temp";
                    if (DataFileKeyCodec.DecryptFile(filePathName, tempFileName))
                    {
                        aReader = new StreamReader(tempFileName);
                        string str = aReader.ReadLine();
                        while (str != null)
                        {
                            // Only the file side is upper-cased, so entries in _curMacAddrList
                            // must already be upper case to match.
                            str = str.ToUpper();
                            macList.Add(str);
                            str = aReader.ReadLine();
                        }
                        aReader.Close();
                        aReader.Dispose();
                    }
                }
            }
            catch
            {
                if (aReader != null)
                {
                    aReader.Close();
                    aReader.Dispose();
                }
            }
            return macList;
        }


        /// <summary>
        /// True only when the decrypted list is non-empty and contains at least one of this
        /// computer's MAC addresses; with no list or no local addresses the result is false.
        /// </summary>
        bool IsComputerAuthoredInMacFile(string cngFileName)
        {
            List<string> macList = GetMacListOfPlayProgram(cngFileName);
            if (macList.Count > 0)
            {
                if (_curMacAddrList != null)
                {
                    for (int i = 0; i < _curMacAddrList.Count; i++)
                    {
                        if (macList.Contains(_curMacAddrList[i]))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks in each first-level folder of the disk for .plym or .splym files in folders whose
        /// authr.cng authorizes this computer. It returns the file from the most recently created
        /// such folder, with that folder as the media directory.
        /// </summary>
        bool DetectUDisk(string uDisk, out string playProgramFilePath, out string mediaSaveDir)
        {
            playProgramFilePath = "";
            mediaSaveDir = "";
            try
            {
                DateTime newestTime = DateTime.MinValue;

                string cngFileName;
                DateTime temFileTime;
                bool bHasAuthored = false;
                DirectoryInfo diskInfo = new DirectoryInfo(uDisk);
                if (uDisk != null)
                {
                    DirectoryInfo[] dirs = diskInfo.GetDirectories();
                    if (dirs != null)
                    {
                        for (int i = 0; i < dirs.Length; i++)
                        {
                            FileInfo[] files = dirs[i].GetFiles();
                            for (int j = 0; j < files.Length; j++)
                            {
                                //找到播放文件
                                if (files[j].Extension == ".plym"
                                    || files[j].Extension == ".splym")
                                {
                                    // The extension test above is case-sensitive, so .PLYM is not
                                    // found, and the authorization file is read again for each
                                    // matching file in the same folder.
                                    cngFileName = dirs[i].FullName + "\\authr.cng";
                                    if (IsComputerAuthoredInMacFile(cngFileName))
                                    {
                                        temFileTime = dirs[i].CreationTimeUtc;
                                        // The comparison is strictly greater, so among several
                                        // play files in one folder only the first one listed is
                                        // kept, and when creation times tie the folder scanned
                                        // first wins.
                                        if (temFileTime.CompareTo(newestTime) > 0)
                                        {
                                            newestTime = temFileTime;
                                            playProgramFilePath = files[j].FullName;
                                            mediaSaveDir = dirs[i].FullName;
                                        }
                                        // Any authorized file makes the result true, even one that
                                        // did not replace the chosen path.
                                        bHasAuthored = true;
                                    }
                                }
                            }
                        }
                    }
                }
                return bHasAuthored;
            }
            catch (Exception e)
            {
                // After an exception the outputs may still hold a match found earlier, but false
                // is returned.
                Trace.WriteLine(_errorTag + "DetectUDisk-" + e.Message);
            }
            return false;
        }

        bool UDiskArrival(string uDisk)
        {
            string playProgramFilePath = "";//播放方案文件路径
            string mediaSaveDir = "";//媒体文件目录
            // Everything here acts on screen 0, and its current playback is stopped before
            // loading, so a failed load leaves screen 0 stopped.
            if (DetectUDisk(uDisk, out playProgramFilePath, out mediaSaveDir))
            {
                Trace.WriteLine(_debugTag + "找到U盘待播放清单:" + playProgramFilePath);
                StopPlay(0);
                // An extension that matches neither constant keeps the existing editor and type,
                // and the file is still loaded.
                if (System.IO.Path.GetExtension(playProgramFilePath).Equals(PLAYFILE_EXTENSION))
                {
                    CreateEditUI(0, PlayProgramEidtorType.NormalType);
                    SetScreenEditType(0, PlayProgramEidtorType.NormalType);
                    _dspScreenInfList[0].PlayEditorType = PlayProgramEidtorType.NormalType;
                    SignButtonEnable(false);
                    SupportMedia(true);
                }
                else if (System.IO.Path.GetExtension(playProgramFilePath).Equals(SIGNPLAYFILE_EXTENSION))
                {
                    CreateEditUI(0, PlayProgramEidtorType.SignType);
                    SetScreenEditType(0, PlayProgramEidtorType.SignType);
                    _dspScreenInfList[0].PlayEditorType = PlayProgramEidtorType.SignType;
                    SignButtonEnable(true);
                    SupportMedia(true);
                }
                _playProgramTab.SelectedIndex = 0;

                IPlayProgramEditor playProgramEditor = _dspScreenInfList[0].PlayProgramEditUC;
                // The media directory is passed so that the program's media are taken from the
                // disk folder.
                if (!playProgramEditor.LoadPlayProgram(playProgramFilePath, true, mediaSaveDir))
                {
                    Trace.WriteLine(_errorTag + "U盘播放方案加载失败！");
                    SaveApplicationLog("屏1-盘播放方案加载失败:"+playProgramFilePath);
                }
                else
                {
                    StartPlayResult res = StartPlay(0);
                    Trace.WriteLine(_debugTag + "启动U盘播放方案结果:" + res.ToString());
                    SaveApplicationLog("屏1-启动U盘播放方案结果:" + res.ToString());
                    if (res == StartPlayResult.OK)
                    {
                        // This flag is what UDiskRemoved checks before stopping disk-based
                        // programs; SetCurrentUIFileInfo then records the new state.
                        _bStartPlayFromUDisk = true;
                        SetCurrentUIFileInfo();
                        return true;
                    }
                }
            }
            else
            {
                //u盘未找到授权播放方案
                Trace.WriteLine(_debugTag + "无法找到授权的播放方案!");
                SaveApplicationLog("屏1-无法找到授权的播放方案!");
            }
            return false;
        }

        void UDiskRemoved()
        {
            // Only screens whose program is marked as on disk and whose file has vanished are
            // checked further.
            if (_bStartPlayFromUDisk)
            {
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    if (_dspScreenInfList[i].PlayProgramEditUC.IsPlayProgramOnDisk)
                    {
                        string filePath = _dspScreenInfList[i].PlayProgramEditUC.PlayProgramName;
                        if (!System.IO.File.Exists(filePath))
                        {
                            // Everything up to and including the first backslash is taken as the
                            // drive root; E:\Show\a.plym gives E:\.
                            string rootDir = filePath.Substring(0, filePath.IndexOf('\\') + 1);
                            DriveInfo drvInfo = new DriveInfo(rootDir);
                            // A drive that is still ready keeps its screen playing even though the
                            // file is gone.
                            if (drvInfo == null || !drvInfo.IsReady)
                            {
                                Trace.WriteLine(_debugTag + "屏" + (i + 1).ToString()+"播放的U盘文件不存在，将停止播放!");
                                SaveApplicationLog(_debugTag + "屏" + (i + 1).ToString() + "播放的U盘文件不存在，将停止播放!");
                                StopPlay(i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares two drive lists and reports one drive that appeared or vanished. Only a change
        /// in length counts as a change; equal lengths return false without comparing entries.
        /// </summary>
        bool GetAddedOrRemovedDisk(string[] lastDevices, string[] curDevices, out string device)
        {
            device = "";
            if (lastDevices.Length == curDevices.Length)
            {
                return false;
            }
            List<string> lastDrivers = new List<string>();
            List<string> curDrivers = new List<string>();
            for (int i = 0; i < lastDevices.Length; i++)
            { lastDrivers.Add(lastDevices[i]); }
            for (int i = 0; i < curDevices.Length; i++)
            { curDrivers.Add(curDevices[i]); }
            // More old entries than new ones means a removal, and the first old entry missing from
            // the new list is returned. Otherwise the first new entry missing from the old list is
            // returned, so when several drives change at once only one is reported.
            if (lastDrivers.Count > curDrivers.Count)
            {
                //拨出
                for (int i = 0; i < lastDrivers.Count; i++)
                {
                    if (!curDrivers.Contains(lastDrivers[i]))
                    {
                        device = lastDrivers[i];
                        return true;
                    }
                }
            }
            else
            {
                //插入
                for (int i = 0; i < curDrivers.Count; i++)
                {
                    if (!lastDrivers.Contains(curDrivers[i]))
                    {
                        device = curDrivers[i];
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 判断是否有授权锁
        /// </summary>
        /// <returns></returns>
        bool IsHasAuthorDog()
        {
            byte[] value = null;
            try
            {
                // Logs in with argument 0 and reads AUTHOR_TAG.Length bytes from offset 0 of
                // read-only memory. Those bytes, decoded as ASCII with NUL padding trimmed, must
                // equal AUTHOR_TAG.
                HaspAPI haspApi = new HaspAPI();
                if (haspApi.Loginhasp(0))
                {
                    haspApi.ReadHaspFromReadOnlyMemory(0, AUTHOR_TAG.Length, ref value);
                    string dogTag = Encoding.ASCII.GetString(value, 0, value.Length).Trim('\0');
                    if (dogTag == AUTHOR_TAG)
                    {
                        // The session is logged out on both a match and a mismatch; a failed login
                        // or any exception gives false.
                        haspApi.LogoutHasp();
                        return true;
                    }
                    else
                    {
                        haspApi.LogoutHasp();
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(_errorTag + e.Message);
            }
            return false;
        }

        void DeleteFolder(string dir, int overDueDays)
        {
            // Deletes subfolders of dir named yyyy-MM-dd whose date is at least overDueDays before
            // today; folders with other names and all files are left alone.
            if (Directory.Exists(dir))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                DirectoryInfo[] info = dirInfo.GetDirectories();
                if (info != null)
                {
                    for (int i = 0; i < info.Length; i++)
                    {
                        DateTime folderTime;
                        if (DateTime.TryParseExact(info[i].Name, "yyyy-MM-dd", null, DateTimeStyles.None, out folderTime))
                        {
                            TimeSpan ts1 = DateTime.Now.Date.Subtract(folderTime.Date);
                            // Calendar dates are compared, not times. With overDueDays 7, a folder
                            // dated seven days back is deleted and one dated six days back is
                            // kept; with 0, every dated folder, today's included, is deleted.
                            if (ts1.Days >= overDueDays)
                            {
                                try
                                {
                                    // A folder that cannot be deleted is skipped and the loop goes
                                    // on.
                                    Directory.Delete(info[i].FullName, true);
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获得安装软件设置文件中设置的软件语言；如果设置语言有错误或没有设置语言则返回false
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        bool GetSetupLang(out string lang)
        {
            // Reads the first line of SETUP_LANGFILE as the language and then deletes the file, so
            // a language chosen at setup is returned only once.
            bool bSetLang = false;
            lang = "";
            if (System.IO.File.Exists(SysConfigData.SETUP_LANGFILE))
            {
                StreamReader aReader = null;
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(SysConfigData.SETUP_LANGFILE)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(SysConfigData.SETUP_LANGFILE));
                    }


                    aReader = new StreamReader(SysConfigData.SETUP_LANGFILE);

                    // An empty file gives a null lang while the result is still true; the value is
                    // not validated here.
                    lang = aReader.ReadLine();
                    bSetLang = true;
                }
                catch
                {
                }
                if (aReader != null)
                {
                    aReader.Close();
                    aReader.Dispose();
                }
                // The file is deleted even when reading failed, and this call is outside the try,
                // so a failure to delete reaches the caller.
                System.IO.File.Delete(SysConfigData.SETUP_LANGFILE);
            }

            return bSetLang;
        }

        /// <summary>
        /// Needs _formFont, which GetFormFont sets, to be assigned first.
        /// </summary>
        void UpdateFontInLangEnvir(Control ctrl)
        {
            FontAdjuster.UpdateCtrlFont(ctrl, _formFont, AutoScaleMode.None);
            Office2007Form frm = ctrl as Office2007Form;
            if (frm != null)
            {
                // Forms of type Office2007Form also get the font on their caption.
                frm.CaptionFont = _formFont;
            }
        }

        void GetFormFont()
        {
            // Chinese and Korean get their own font and size; every other language falls back to
            // the 8-point default.
            if (SysConfig.sysData.Lang == "zh-CN")
            {
                _formFont = new Font("宋体", 9);
            }
            else if (SysConfig.sysData.Lang == "ko-KR")
            {
                _formFont = new Font("batang", 8.5f);
            }
            else
            {
                _formFont = new Font("Arial", 8);
            }
        }

        bool IsWindows8HasMetro()
        {
            try
            {
                // Returns true unless the per-user Winlogon shell value names an existing file; a
                // missing key or value, or an error, also gives true.
                RegistryKey aKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Winlogon");
                if (aKey != null)
                {
                    string shell = (string)aKey.GetValue("shell");
                    if (File.Exists(shell))
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(_errorTag + e.Message);
            }
            return true;
        }

        /// <summary>
        /// 禁用或使用win8的metro界面
        /// </summary>
        /// <param name="bEnable">true:使用metro；false:禁用metro</param>
        /// <returns></returns>
        bool EnableWindows8Metro(bool bEnable)
        {
            try
            {
                // CreateSubKey opens the key or creates it, so the disabling branch also works
                // when the key is absent.
                RegistryKey aKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Winlogon");
                if (aKey != null)
                {
                    if (bEnable)
                    {
                        // DeleteValue throws when shell is absent; that lands in the catch, and
                        // the method returns false.
                        aKey.DeleteValue("shell");
                    }
                    else
                    {
                        // Points the per-user shell at the explorer.exe under the application
                        // folder; IsWindows8HasMetro then returns false if that file exists.
                        aKey.SetValue("shell", Application.StartupPath + "\\Explorer\\explorer.exe");
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(_errorTag + e.Message);
            }
            return false;
        }

        string GetDefaultScreenName(string lang)
        {
            Hashtable langInfoTable = null;
            // Loads the language table from LangFilePath and returns its DispScreenDefaultName
            // entry, or the built-in text when the entry is missing.
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "langFile", ref langInfoTable);
            return GetLangInfoText(langInfoTable, "DispScreenDefaultName", "显示屏");
        }

        /// <summary>
        /// 拷贝类
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="RealObject">要拷贝的对象</param>
        /// <returns></returns>
        T Clone<T>(T RealObject)
        {
            // Makes a deep copy by serializing to memory and reading back, so T must be
            // serializable by DataContractSerializer, and the copy shares no references with the
            // original.
            using (Stream stream = new MemoryStream())
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                serializer.WriteObject(stream, RealObject);
                // Rewinding is needed because after writing, the stream position is at the end.
                stream.Seek(0, SeekOrigin.Begin);
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// 进行媒体MD5码校验，如果MD5码不匹配，则记录校验信息
        /// </summary>
        /// <param name="e"></param>
        void DoMediaMd5Check(PreparePlayMediaOfPageEventArgs e)
        {
            // The result is only recorded: a mismatch appends one line to the MD5 check file.
            bool isMd5CodeMatch = MediaMd5Caculator.IsMd5CodeMatch(e.Media, false,"");
            if (!isMd5CodeMatch)
            {
                string md5ErrInfo = "媒体(" + e.Media.Name + ")md5校验不匹配!取消其播放.";
                SaveMd5CheckInfoToFile(md5ErrInfo);
            }
        }

        void DoPageMd5Check(object sender, PagePlayEventArgs e)
        {
            // Only statuses that report a loaded page are checked. The sender's position in the
            // normal, insert or sign player list is used as the screen index into
            // _playProgramCanMd5Check, and an unknown sender is ignored.
            if (e.PageStatus == PageStatus.PageBackFileCorrect
                || e.PageStatus == PageStatus.BackgroundFileInvalid
                || e.PageStatus == PageStatus.BackMusicFileInvalid)
            {
                // The cast throws if sender is not a PlayerForPagePlaylistFile.
                int index = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (index == -1)
                {
                    index = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                    if (index == -1)
                    {
                        index = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                        if (index == -1)
                        {
                            return;
                        }
                    }
                }

                bool bCanMd5Check = false;
                if (_playProgramCanMd5Check[index])
                {
                    bCanMd5Check = true;
                }

                if (bCanMd5Check)
                {
                    string md5 = null;
                    // The digest covers the background image and the background music list, and it
                    // is compared with the page's CustomObjString, which carries the expected
                    // value.
                    PageMd5Caculator.GetPageMd5String(e.PagePropertyInf.BackgroundImagePath, e.PagePropertyInf.BackMusicList, false, "", ref md5);
                    if (md5 != e.PagePropertyInf.CustomObjString)
                    {
                        string md5ErrInfo = "页面(" + e.PagePropertyInf.Name + ")背景文件md5校验不匹配，" + "-将不允许播放该背景!";
                        SaveMd5CheckInfoToFile(md5ErrInfo);
                    }

                }
            }
        }

        void dispatcher_NextPlaylistEvent(object sender, NextPlaylistEventArgs e)
        {
            // Logs the name and time range of the next period, or a note that none was found.
            if (e.NextPlaylistInfo != null)
            {
                PlaylistDataDispatchInfo dataDispatchInfo = e.NextPlaylistInfo as PlaylistDataDispatchInfo;
                if (dataDispatchInfo != null && dataDispatchInfo.PlaylistData != null)
                {
                    string str = "下一时段:名称-" + dataDispatchInfo.PlaylistData.Name + ",时段:" + dataDispatchInfo.StartTime.ToString() + " 到 " + dataDispatchInfo.StopTime.ToString();
                    SaveApplicationLog(str);
                }
            }
            else
            {
                SaveApplicationLog("未获取到下一个时段");
            }
        }

        void dispatcher_PlaylistOperEvent(object sender, PlaylistOperEventArgs e)
        {
            // Nothing is logged when the playlist info or its data is missing.
            if (e.PlaylistInfo != null)
            {
                PlaylistDataDispatchInfo dataDispatchInfo = e.PlaylistInfo as PlaylistDataDispatchInfo;
                if (dataDispatchInfo != null && dataDispatchInfo.PlaylistData != null)
                {
                    string str = "显示屏" + e.ScreenIndex.ToString() + "," + dataDispatchInfo.PlaylistData.Name + "-" + e.OperType.ToString() + ",时段:" + dataDispatchInfo.StartTime.ToString() + " 到 " + dataDispatchInfo.StopTime.ToString();
                    SaveApplicationLog(str);
                }
            }
        }

        void PlayProgramDispatcher_DispatchStatusChangedEvent(object sender, DispatchStatusEventArgs e)
        {
            // Invoke re-enters this same handler on the UI thread and blocks the raising thread
            // until it finishes.
            if (this.InvokeRequired)
            {
                DispatchStatusEventHandler d = new DispatchStatusEventHandler(PlayProgramDispatcher_DispatchStatusChangedEvent);
                this.Invoke(d, new object[] { sender, e });
            }
            else
            {
                PlayProgramDispatcher dis = sender as PlayProgramDispatcher;
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    // The buttons are updated only for the dispatcher of the selected tab's
                    // normal-type screen; events from other screens change nothing visible.
                    if (_dspScreenInfList[i].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.NormalType
                        && _dspScreenInfList[i].PlayProgramDispatcher == dis
                        && _playProgramTab.SelectedIndex == i)//身份转换以及控制
                    {
                        InitPlayControl(e.DispatchType);
                    }
                }
            }
        }

        void LoadPageInfo(int screenIndex, bool bGlobalPage, PagePlayEventArgs e)
        {
            // Keeps _screenPlyInfList in step with page events. Ending statuses mark the basic or
            // global page as absent and empty; statuses for a loaded page mark it present and
            // record its name and window count.
            if (this.InvokeRequired)
            {
                LoadPageInfoDelegate d = new LoadPageInfoDelegate(LoadPageInfo);
                this.Invoke(d, new object[] { screenIndex, bGlobalPage, e });
            }
            else
            {
                // -1 comes from GetScreenIndexOfPlayer when the sender is not mapped to a screen.
                if (screenIndex == -1)
                {
                    return;
                }

                ScreenPlayInfo aScreenInfo = _screenPlyInfList[screenIndex];

                if (e.PageStatus == PageStatus.PageCountIsZero
                 || e.PageStatus == PageStatus.BeginPlayAndEnd
                 || e.PageStatus == PageStatus.EndPlayAndNext
                 || e.PageStatus == PageStatus.StopPlay)
                {
                    PagePlayInfo page;
                    if (bGlobalPage)
                    {
                        aScreenInfo.IsHasGlobalPage = false;
                        page = aScreenInfo.GlobalPage;
                    }
                    else
                    {
                        aScreenInfo.IsHasBasicPage = false;
                        page = aScreenInfo.BasicPage;
                    }
                    page.IsPageEmpty = true;
                }
                else if (e.PageStatus == PageStatus.PageBackFileCorrect
                         || e.PageStatus == PageStatus.BackgroundFileInvalid
                         || e.PageStatus == PageStatus.BackMusicFileInvalid)
                {
                    PagePlayInfo page;
                    if (bGlobalPage)
                    {
                        aScreenInfo.IsHasGlobalPage = true;
                        page = aScreenInfo.GlobalPage;
                    }
                    else
                    {
                        aScreenInfo.IsHasBasicPage = true;
                        page = aScreenInfo.BasicPage;
                    }

                    page.PageName = e.PagePropertyInf.Name;

                    // The window list is rebuilt only when the count changes. Going from 2 to 3
                    // windows clears the list and adds 3 fresh WindowPlayInfo entries, losing
                    // earlier per-window data; an equal count keeps the existing entries.
                    if (page.PlayWindowList.Count != e.PlayWindowCount)
                    {
                        page.PlayWindowList.Clear();
                        for (int i = 0; i < e.PlayWindowCount; i++)
                        {
                            page.PlayWindowList.Add(new WindowPlayInfo());
                        }
                    }
                }
            }
        }

        void PlayerForList_BasicPagePlayEvent(object sender, PagePlayEventArgs e)
        {
            // Page state is updated before the MD5 check, which only logs.
            LoadPageInfo(GetScreenIndexOfPlayer(sender), false, e);
            if (_bEnableMd5Check)
            {
                DoPageMd5Check(sender, e);
            }

        }

        void PlayerForList_GlobalPagePlayEvent(object sender, PagePlayEventArgs e)
        {
            LoadPageInfo(GetScreenIndexOfPlayer(sender), true, e);
            if (_bEnableMd5Check)
            {
                DoPageMd5Check(sender, e);
            }
        }

        void PlayerForList_PlayerStatusChanged(object sender, PlayerState plyState)
        {
            // The sign controls are refreshed first, whichever screen the sender belongs to.
            SignPlayControlChanged(sender, plyState);

            // Same lookup as in DoPageMd5Check: the position in the normal, insert or sign player
            // list is used as the screen index.
            int index = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
            if (index == -1)
            {
                index = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (index == -1)
                {
                    index = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                    if (index == -1)
                    {
                        return;
                    }
                }
            }

            // Monitoring of the screen stops only when none of its regular, sign or emergency
            // players is playing.
            if (index < _dspScreenInfList.Count && (_dspScreenInfList[index].RegularPlayerForList == null || (_dspScreenInfList[index].RegularPlayerForList!=null &&_dspScreenInfList[index].RegularPlayerForList.StateOfPlayer!=PlayerState.Play)))
            {
                if (_dspScreenInfList[index].SignPlayerForList == null || (_dspScreenInfList[index].SignPlayerForList!= null && _dspScreenInfList[index].SignPlayerForList.StateOfPlayer!=PlayerState.Play))
                {
                    if (_dspScreenInfList[index].EmergencyPlayer == null||( _dspScreenInfList[index].EmergencyPlayer!=null && _dspScreenInfList[index].EmergencyPlayer.PlayState!=EmergencyPlayState.Play))
                    {
                        if (_monitorDisplay != null && SysConfig.sysData.ScreenList[index] != null)
                        {
                            _monitorDisplay.StopMonitor(SysConfig.sysData.ScreenList[index]);
                        }
                    }
                }
            }

            // Monitoring starts when any one of them is playing; the two conditions exclude each
            // other, so at most one of these blocks runs.
            if (index < _dspScreenInfList.Count && ((_dspScreenInfList[index].RegularPlayerForList != null && _dspScreenInfList[index].RegularPlayerForList.StateOfPlayer == PlayerState.Play)
                || (_dspScreenInfList[index].SignPlayerForList != null && _dspScreenInfList[index].SignPlayerForList.StateOfPlayer == PlayerState.Play)
                || (_dspScreenInfList[index].EmergencyPlayer != null && _dspScreenInfList[index].EmergencyPlayer.PlayState == EmergencyPlayState.Play)))
            {
                if (_monitorDisplay != null && SysConfig.sysData.ScreenList[index] != null)
                {
                    _monitorDisplay.StartMonitor(SysConfig.sysData.ScreenList[index]);
                }
            }

            // The steps below apply only to the Play and Loaded states.
            if (plyState != PlayerState.Play && plyState != PlayerState.Loaded)
            {
                return;
            }

            if (_dspScreenInfList == null)
            {
                return;
            }

            // An index past the screen count is retried against the sign player list alone.
            if (index >= _dspScreenInfList.Count || index < 0)//非全屏播放方案
            {
                index = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (index == -1)//非插播
                {
                    return;
                }
            }

            Form frm = _dspScreenInfList[index].DisplayScreen;
            // Desktop mode is set on the screen form, and then DoSingleAvoidCover starts through
            // the delegate's BeginInvoke on a thread-pool thread without waiting for it.
            _dspScreenInfList[index].DisplayScreen.EnterScreenMode(ScreenModeType.Desktop);
            if (frm != null)
            {
                AvoidCoverDele obj = new AvoidCoverDele(DoSingleAvoidCover);
                obj.BeginInvoke(frm, null, null);
            }

        }

        void SignPlayControlChanged(object sender, PlayerState plyState)
        {
            // Marshals to the UI thread, then refreshes the sign play controls only when the
            // selected tab's editor is of sign type.
            if (this.InvokeRequired)
            {
                PlayStatusChangedEventHandle d = new PlayStatusChangedEventHandle(SignPlayControlChanged);
                this.Invoke(d, new object[] { sender, plyState });
            }
            else
            {
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    if (_dspScreenInfList[i].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.SignType
                        && _playProgramTab.SelectedIndex == i)
                    {
                        InitSignPlayControl(plyState);
                    }
                }
            }
        }
        #endregion
    }
}
