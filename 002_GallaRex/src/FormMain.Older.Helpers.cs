/*
 * Helper members of the main form that back its menus, file backup, logging, removable-drive
 * playback and licence checks. Menu handlers find the clicked item by its Name or Text in lists
 * held on the form (_plugToolList, _skinFileInfList, SysConfig.sysData.RecentPlaylistFile) and act
 * on the matching entry. BackupMedia and BackupPageBackFile copy the existing files a media item
 * or page refers to into a backup folder through BackupFile, then rewrite the stored paths to
 * point at the copies. Drive-arrival handling looks for a .plym program on the drive and checks
 * that one of this machine's MAC addresses is in the encrypted list beside it; only then does it
 * stop and reload screen 0, and UDiskRemoved later stops screens whose drive has gone. Logging
 * helpers write dated text files that DeleteOverdueLog and DeleteFolder prune by parsing dates
 * back out of the names, and SetInfoToForm and ShowErrorMessage marshal to the UI thread so other
 * threads can call them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using Nova.Algorithms.CheckCodes;
using Nova.Assistant;
using Nova.OS;
using Nova.Control.ToolBar;
using Nova.Controls.Docking;
using Nova.Xml;
using Nova.Xml.Serialization;
using Nova.Xml.Files;
using SelmeTro.UI;
using Nova.LCT;
using Nova.Net;
using Nova.Message;
using Nova.PlayLog;
using Nova.FontUpdate;
using Nova.Windows.Forms;
using Nova.MediaItem;
using SelmeTro;
using Nova.Dispatch;
using Nova.Drawing;
using SelmeTro.Player;
using Nova.System;
using Nova.Hook;
using Nova.Xml.HotKey;
using SelmeTro.Codec;
using Nova.Runtime.InteropServices;
using Nova.EncodeDog;
using Nova.Resource.Language;

namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        /// <summary>
        /// Launches the external tool whose PlugToolName equals the clicked item's Name. If the
        /// sender isn't a menu item or no name matches, index stays 0 and the first entry in
        /// _plugToolList is started.
        /// </summary>
        private void PlugToolMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            int index = 0;

            if (menuItem != null)
            {
                for (int i = 0; i < _plugToolList.Count; i++)
                {
                    if (_plugToolList[i].PlugToolName == menuItem.Name)
                    {
                        index = i;
                        break;
                    }
                }
            }

            try
            {
                // The tool gets one argument of three '#'-separated fields: the configured
                // language, the tool's tag and the form font name. Launch errors, including an
                // empty tool list, land in the catch and show a warning with the exception text.
                string strExePath = SysConfigData.PLUGTOOL_PATH + "\\" + _plugToolList[index].PlugToolExePath;
                Process prcssToolApp = System.Diagnostics.Process.Start(strExePath, SysConfig.sysData.Lang + "#" + _plugToolList[index].PlugToolTag + "#" + _formFont.Name);

                // UpdateProcessWindowFont runs through the delegate's BeginInvoke on a thread-pool
                // thread, so this click handler returns without waiting on the new process.
                FormMain.UpdateProcessWindowFontDelegate UpdateProcessWindowFontDelep = UpdateProcessWindowFont;
                UpdateProcessWindowFontDelep.BeginInvoke(prcssToolApp, _formFont, null, null);
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("StartPlugToolFailed", "启动插件失败!") + ex.Message,
                    "",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    Nova.Windows.Forms.MessageBoxIconType.Warn);
            }
        }

        /// <summary>
        /// skinList is set to an empty list first, so a missing file yields an empty, non-null list
        /// rather than an error.
        /// </summary>
        private void DeSerializeSkinList(string skinXml, out List<SkinFileInfo> skinList)
        {
            skinList = new List<SkinFileInfo>();

            if (!File.Exists(skinXml))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that the file
            // refers to.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(skinXml);
            // The loaded XML is handed as a string to an XmlSerializer for List<SkinFileInfo>, so
            // its root and item elements must match that type's serialized shape; parse or shape
            // errors propagate to the caller.
            string strXML = xmlDoc.InnerXml;

            Type type = skinList.GetType();
            XmlSerializer xmlSerializer = new XmlSerializer(type);
            TextReader txtReader = new StringReader(strXML);

            skinList = (List<SkinFileInfo>)xmlSerializer.Deserialize(txtReader);

            txtReader.Close();
            txtReader.Dispose();
            txtReader = null;
        }

        private void InitSkinMenuItem()
        {
            //先删除之前所有项
            this.toolStripMenuItem_Skin.DropDownItems.Clear();

            ToolStripMenuItem toolStripMenuItemSkin;
            // Each skin becomes a menu item whose Text and Name are both its NameTag.
            // SkinMenuItem_Click later matches on that Name, so when two skins share a tag the
            // first one wins.
            for (int i = 0; i < _skinFileInfList.Count; i++)
            {
                toolStripMenuItemSkin = new ToolStripMenuItem(_skinFileInfList[i].NameTag);
                toolStripMenuItemSkin.Name = _skinFileInfList[i].NameTag;
                toolStripMenuItemSkin.Click += new EventHandler(SkinMenuItem_Click);

                this.toolStripMenuItem_Skin.DropDownItems.Add(toolStripMenuItemSkin);
            }
        }

        /// <summary>
        /// Finds the skin entry by the clicked item's Name, falling back to index 0 when none
        /// matches, and warns when its file is not found under SKIN_PATH.
        /// </summary>
        private void SkinMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            int index = 0;

            if (menuItem != null)
            {
                for (int i = 0; i < _skinFileInfList.Count; i++)
                {
                    if (_skinFileInfList[i].NameTag == menuItem.Name)
                    {
                        index = i;
                        break;
                    }
                }
            }

            string strSkinFileName = SysConfigData.SKIN_PATH + "\\" + _skinFileInfList[index].FullName;
            if (!File.Exists(strSkinFileName))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SkinFileNoExist", "皮肤资源不存在!"),
                    "",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    Nova.Windows.Forms.MessageBoxIconType.Warn);
                return;
            }
        }

        /// <summary>
        /// Appends a playlist path to the recent list in SysConfig, creating the list on first use.
        /// A path already present keeps its old position and is not moved. When an addition pushes
        /// the count above MAX_RECENTFILE_COUNT, the oldest entries at the front are removed until
        /// it fits.
        /// </summary>
        private void RecordPlayProgram(string filePathName)
        {
            if (SysConfig.sysData.RecentPlaylistFile ==null)
            {
                SysConfig.sysData.RecentPlaylistFile = new List<string>();
            }

            if (!SysConfig.sysData.RecentPlaylistFile.Contains(filePathName))
            {
                SysConfig.sysData.RecentPlaylistFile.Add(filePathName);

                while (SysConfig.sysData.RecentPlaylistFile.Count > SysConfigData.MAX_RECENTFILE_COUNT)
                {
                    SysConfig.sysData.RecentPlaylistFile.RemoveAt(0);
                }
            }
        }

        private void RefreshRecentProgramMenu()
        {
            int i;
            // Handlers are detached before Clear so the discarded items keep no subscription to
            // this form's handler.
            for (i = 0; i < this.toolStripMenuItem_RencentPlyProgram.DropDownItems.Count; i++)
            {
                this.toolStripMenuItem_RencentPlyProgram.DropDownItems[i].Click -= RecentPlayProgramMenuItem_Click;
            }

            this.toolStripMenuItem_RencentPlyProgram.DropDownItems.Clear();

            if (SysConfig.sysData.RecentPlaylistFile == null)
            {
                return;
            }

            ToolStripMenuItem toolStripMenuItemRecentPlayProgram;
            int count = SysConfig.sysData.RecentPlaylistFile.Count;
            // Walking the list from the end shows the most recently added path first. Only entries
            // whose extension exactly equals PLAYFILE_EXTENSION (a case-sensitive comparison, dot
            // included) get a menu item; the others stay in the list but are not shown.
            for (i = count - 1; i >= 0; i--)
            {
                string strFileName = SysConfig.sysData.RecentPlaylistFile[i];

                if (Path.GetExtension(strFileName) == (PLAYFILE_EXTENSION))
                {
                    // The item's Text is the full path, which RecentPlayProgramMenuItem_Click
                    // reads back to load the file.
                    toolStripMenuItemRecentPlayProgram = new ToolStripMenuItem(strFileName);
                    toolStripMenuItemRecentPlayProgram.Click += new EventHandler(RecentPlayProgramMenuItem_Click);

                    this.toolStripMenuItem_RencentPlyProgram.DropDownItems.Add(toolStripMenuItemRecentPlayProgram);
                }
            }
        }

        /// <summary>
        /// Loads a recent playlist into the editor of the screen whose tab is selected; the tab
        /// index is used directly as the index into _dspScreenInfList.
        /// </summary>
        private void RecentPlayProgramMenuItem_Click(object sender, EventArgs e)
        {
            string strFileName = ((ToolStripMenuItem)sender).Text;

            // If either check returns false, the load is cancelled before the editor's current
            // program is replaced.
            if (!IsLeavePlayingAndContinue(_playProgramTab.SelectedIndex))
            {
                return;
            }

            if (!SavePlaylistAndContinue(_playProgramTab.SelectedIndex))
            {
                return;
            }

            UC_PlayProgram playProgramEditUC = _dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC;

            if (!playProgramEditUC.LoadPlayProgram(strFileName))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramLoadFailed", "播放方案加载失败!"));
            }
        }

        /// <summary>
        /// Copies the files a media item refers to into backupFolder and rewrites the item's paths
        /// to the copies. Returns false for null input, for items that aren't BasicMedia, for a
        /// FileMedia whose main file is missing, or when any copy fails. Paths rewritten before a
        /// failure keep their new values, so the item may end up partly redirected.
        /// </summary>
        private bool BackupMedia(IMedia media, string backupFolder, string prex)
        {
            if (media == null)
            {
                return false;
            }

            BasicMedia basicMedia = media as BasicMedia;
            if (basicMedia == null)
            {
                return false;
            }

            //先备份背景图
            string desFileFullName;

            // The background image is optional: a missing file is skipped without error.
            if (File.Exists(basicMedia.BackImagePath))
            {
                if (!BackupFile(basicMedia.BackImagePath, backupFolder, prex, out desFileFullName))
                {
                    return false;
                }

                basicMedia.BackImagePath = desFileFullName;
            }

            //再备份文件
            FileMedia fileMedia = media as FileMedia;
            if (fileMedia != null)
            {
                // Unlike the optional background and music files, the main file of a FileMedia
                // must exist, otherwise an error is shown and the backup stops.
                if (!File.Exists(fileMedia.Path))
                {
                    ShowErrorMessage(GetLangInfoText("CanNotFindMedia", "无法找到媒体文件:") + fileMedia.Path);
                    return false;
                }

                if (!BackupFile(fileMedia.Path, backupFolder, prex, out desFileFullName))
                {
                    return false;
                }

                fileMedia.Path = desFileFullName;

                //媒体项的伴音
                StaticFileMedia staticMedia = media as StaticFileMedia;
                if (staticMedia != null)
                {
                    if (File.Exists(staticMedia.MusicPath))
                    {
                        if (!BackupFile(staticMedia.MusicPath, backupFolder, prex, out desFileFullName))
                        {
                            return false;
                        }

                        staticMedia.MusicPath = desFileFullName;
                    }
                }
            }
            //当为静态图文字媒体或网络媒体时
            else
            {
                // For URL media the address is backed up only when it names an existing local
                // file; a web address fails File.Exists and is left as it is.
                if (media.Type == MediaType.URL)
                {
                    URLMedia urlMedia = media as URLMedia;

                    if (File.Exists(urlMedia.UrlAddress))
                    {
                        if (!BackupFile(urlMedia.UrlAddress, backupFolder, prex, out desFileFullName))
                        {
                            return false;
                        }

                        urlMedia.UrlAddress = desFileFullName;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies backupFile into backupFolder, reusing an identical copy if one exists, and
        /// returns the chosen target path in desFileFullName. A missing source file returns true
        /// with an empty target path, which is why callers check existence first. Any exception
        /// shows a message and returns false.
        /// </summary>
        private bool BackupFile(string backupFile, string backupFolder, string prex, out string desFileFullName)
        {
            desFileFullName = "";
            try
            {
                bool bReplaceFile = true;
                string desFileName = Path.GetFileName(backupFile);
                if (File.Exists(backupFile))
                {
                    string sourceFileMD5;
                    string desFileMD5;
                    // Each pass tests one candidate name. A free name ends the loop and the file
                    // is copied there; a file of equal size and equal MD5 ends it with no copy;
                    // otherwise prex is prepended and the next name is tried. Example with prex
                    // "p_" and source a.jpg: if backupFolder holds a different a.jpg and no
                    // p_a.jpg, the copy goes to p_a.jpg.
                    while (true)
                    {
                        //如果备份目录中文件存在，则继续看看文件大小是否一样
                        desFileFullName = backupFolder + "\\" + desFileName;
                        if (File.Exists(desFileFullName))
                        {
                            FileInfo fileInfoSource = new FileInfo(backupFile);
                            FileInfo fileInfoDes = new FileInfo(desFileFullName);

                            //如果文件大小相同，则比较文件的MD5，看看需不需要复制文件
                            if (fileInfoSource.Length == fileInfoDes.Length)
                            {
                                // Both files are hashed with the same mode and size argument so
                                // the two digests are comparable; a hashing error aborts the
                                // backup with false.
                                if (MD5Helper.CreateMD5(backupFile,
                                    MD5Helper.CaculateMode.BigFile,
                                    2097152L,
                                    out sourceFileMD5) != MD5Helper.FileMD5ErrorMode.NoError)
                                {
                                    return false;
                                }
                                if (MD5Helper.CreateMD5(desFileFullName,
                                    MD5Helper.CaculateMode.BigFile,
                                    2097152L,
                                    out desFileMD5) != MD5Helper.FileMD5ErrorMode.NoError)
                                {
                                    return false;
                                }

                                //如果MD5相同，则不需要考贝
                                if (sourceFileMD5 == desFileMD5)
                                {
                                    bReplaceFile = false;
                                    break;
                                }
                                else
                                {
                                    bReplaceFile = true;
                                    // Same size but different content: the name is prefixed and
                                    // the loop tries again, so repeated collisions stack prefixes.
                                    desFileName = prex + desFileName;
                                }
                            }
                            else
                            {
                                bReplaceFile = true;
                                desFileName = prex + desFileName;
                            }
                        }
                        //如果备份目录中文件不存在，则从当前目录拷贝
                        else
                        {
                            bReplaceFile = true;
                            break;
                        }
                    }

                    //如果需要复制文件，则进行拷贝
                    if (bReplaceFile)
                    {
                        // File.Copy is called without overwrite; it only runs for a name the loop
                        // found free.
                        File.Copy(backupFile, desFileFullName);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Backs up a page's background image and each existing background-music file, writing the
        /// copies' paths back into propInf. bPropInfChanged becomes true as soon as any path is
        /// rewritten and stays true even if a later copy fails and false is returned. BackMusicList
        /// must not be null.
        /// </summary>
        private bool BackupPageBackFile(ref PagePropertyInfo propInf, string backupFolder, string prex, out bool bPropInfChanged)
        {
            bPropInfChanged = false;
            string desFileFullName;

            if (File.Exists(propInf.BackgroundImagePath))
            {
                if (!BackupFile(propInf.BackgroundImagePath, backupFolder, prex, out desFileFullName))
                {
                    return false;
                }
                propInf.BackgroundImagePath = desFileFullName;
                bPropInfChanged = true;
            }

            if (propInf.BackMusicList.Count > 0)
            {
                for (int i = 0; i < propInf.BackMusicList.Count; i++)
                {
                    if (File.Exists(propInf.BackMusicList[i]))
                    {
                        if (!BackupFile(propInf.BackMusicList[i], backupFolder, prex, out desFileFullName))
                        {
                            return false;
                        }
                        // The list entry is replaced in place, so the music order is kept.
                        propInf.BackMusicList[i] = desFileFullName;
                        bPropInfChanged = true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the progress text from any thread: off the UI thread it calls itself again
        /// through Invoke, which blocks until the UI thread has applied the update.
        /// </summary>
        private void SetInfoToForm(Form_ShowProcess processInfFrm, string info)
        {
            if (processInfFrm.InvokeRequired)
            {
                SetInfoToFormDelegate delep = new SetInfoToFormDelegate(SetInfoToForm);
                processInfFrm.Invoke(delep, processInfFrm, info);
            }
            else
            {
                processInfFrm.ProcessInfo = info;
                // Refresh repaints at once, so the new text appears without waiting for a queued
                // paint message.
                processInfFrm.Refresh();
            }
        }

        /// <summary>
        /// Shows a top-most warning box owned by this form; calls from other threads are marshalled
        /// to the UI thread with a blocking Invoke.
        /// </summary>
        private void ShowErrorMessage(string info)
        {
            if (this.InvokeRequired)
            {
                ShowMessageDelegate delep = new ShowMessageDelegate(ShowErrorMessage);
                this.Invoke(delep, info);
            }
            else
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, info, "", System.Windows.Forms.MessageBoxButtons.OK, Nova.Windows.Forms.MessageBoxIconType.Warn);
            }
        }

        /// <summary>
        /// Deletes files in folderPath whose name without extension parses as yyyy-M-d and is
        /// logValidDays or more days before today, and returns how many were deleted. Files with
        /// other names are ignored, and a file that can't be deleted is skipped and not counted.
        /// Example: with logValidDays 7, a file from exactly seven days ago is deleted and one from
        /// six days ago is kept.
        /// </summary>
        private int DeleteOverdueLog(string folderPath, int logValidDays)
        {
            int iDeleteCount = 0;

            //对日志文件进行检查
            if (Directory.Exists(folderPath))
            {
                DirectoryInfo dir = new DirectoryInfo(folderPath);
                FileInfo[] files = dir.GetFiles();
                string strFileName;
                DateTime logTime;
                foreach (FileInfo file in files)
                {
                    strFileName = Path.GetFileNameWithoutExtension(file.FullName);
                    // The pattern accepts one- or two-digit months and days, matching the unpadded
                    // names SaveApplicationLog writes; the null provider means the current culture
                    // is used.
                    if (DateTime.TryParseExact(strFileName, "yyyy-M-d", null, System.Globalization.DateTimeStyles.None, out logTime))
                    {
                        // Both sides are reduced to dates, so the time of day plays no part in the
                        // age.
                        TimeSpan tsDiff = DateTime.Now.Date.Subtract(logTime.Date);

                        if (tsDiff.Days >= logValidDays)
                        {
                            try
                            {
                                //删除文件
                                File.Delete(file.FullName);
                                iDeleteCount++;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            return iDeleteCount;
        }

        private void InitDoubleOperMenuItem()
        {
            // The toolbar button and menu text depend on whether any configured screen window is
            // visible: with at least one visible they offer Hide, otherwise Show.
            bool bHasVisibleWindow = false;
            for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
            {
                if (SysConfig.sysData.ScreenList[i].IsVisible)
                {
                    bHasVisibleWindow = true;
                    break;
                }
            }

            if (bHasVisibleWindow)
            {
                // The previous image is disposed only after the new one is assigned, so the button
                // never holds a disposed image.
                Image imgTemp = this.toolStripButton_ShowScreen.Image;
                this.toolStripButton_ShowScreen.Image = global::GallaRex.Properties.Resources.Hide;

                if (imgTemp != null)
                {
                    imgTemp.Dispose();
                    imgTemp = null;
                }
            }
            else
            {
                Image imgTemp = this.toolStripButton_ShowScreen.Image;
                this.toolStripButton_ShowScreen.Image = global::GallaRex.Properties.Resources.display;
                
                if (imgTemp != null)
                {
                    imgTemp.Dispose();
                    imgTemp = null;
                }
            }

            // (&H) makes H the menu item's access key; the toolbar button gets the same text
            // without it.
            this.toolStripMenuItem_ShowDispWindow.Text = bHasVisibleWindow ? GetLangInfoText("HideAllWindow", "隐藏全部窗口") + "(&H)" : GetLangInfoText("ShowAllWindow", "显示全部窗口") + "(&H)";
            this.toolStripButton_ShowScreen.Text = bHasVisibleWindow ? GetLangInfoText("HideAllWindow", "隐藏全部窗口") : GetLangInfoText("ShowAllWindow", "显示全部窗口");

            // The label names the other mode: FrontPlay while IsBackupPlay is set, BackPlay
            // otherwise.
            this.toolStripMenuItem_BackPlay.Text = SysConfig.sysData.IsBackupPlay ? GetLangInfoText("FrontPlay", "前台播放") + "(&B)" : GetLangInfoText("BackPlay", "后台播放") + "(&B)";
        }

        private void LoadProductInfo()
        {
            try
            {
                if (File.Exists(SysConfigData.PRODUCT_INFOFILE))
                {
                    DataSet dsProductInfo = new DataSet();
                    dsProductInfo.ReadXml(SysConfigData.PRODUCT_INFOFILE);
                    FormTitle = (string)dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[0];
                    _productCompany = (string)dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[1];
                    _productCopyRight = (string)dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[2];
                    _companyURLAddress = (string)dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[3];
                    // A fifth column names a folder under the user's Personal folder, and all log
                    // and check file paths are then moved beneath it.
                    if (dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray.Length > 4)
                    {
                        string strAppDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\" + (string)dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[4];
                        SysConfigData.PLAYLOG_FOLDER = strAppDataFolder + "\\Log\\PlayLog";
                        SysConfigData.APP_FOLDER = strAppDataFolder + "\\Log\\Application";
                        SysConfigData.EXCEPTION_FILE = strAppDataFolder + "\\Log\\Error\\Exception.txt";
                        SysConfigData.MD5CHECK_FILE = strAppDataFolder + "\\Log\\Error\\CodecCheck.txt";
                        SysConfigData.HANDSHAKE_FILE = strAppDataFolder + "\\Log\\Detect\\HandShake.txt";
                    }

                    // Columns 5 and 6 are read only when the row has more than six columns, i.e.
                    // at least seven.
                    if (dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray.Length > 6)
                    {
                        UC_PlayProgram.DEFAULT_RSS_ADDR = (string)dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[5];
                        UC_PlayProgram.DEFAULT_STREAMING_ADDR = (string)dsProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[6];
                    }
                }

                // The icon is loaded at 16×16 even when no product file exists.
                this.Icon = new Icon(FormMain.LOGO_PATH, 16, 16);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves each screen's UI file info, flagging a screen as playing when its dispatcher is
        /// Playing or Pausing, so a paused screen counts as playing.
        /// </summary>
        private void SaveCurrentAllUIFileInfo()
        {
            bool bPlaying = false;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                DispatcherStatusType statusType = _dspScreenInfList[i].PlayProgramDispatcher.DispatchType;
                bPlaying = (statusType == DispatcherStatusType.Playing || statusType == DispatcherStatusType.Pausing) ? true : false;

                SavePlayProgramUIFileInfo(i, bPlaying);
            }
        }

        /// <summary>
        /// Sets the playing flag on the PlayProgramInfoOfScreen entry for screenIndex; the index
        /// must be within that list.
        /// </summary>
        private void UpdatePlayStatusOfPlayProgramUIInfo(int screenIndex, bool bPlaying)
        {
            PlayFileInfo curPlayFileInf = SysConfig.sysData.PlayProgramInfoOfScreen[screenIndex];
            curPlayFileInf.IsPlaying = bPlaying;
        }

        private void SetFileExistingStatusOfPlayProgramUI(int screenIndex, bool bHasFile)
        {
            PlayFileInfo curPlayFileInf = SysConfig.sysData.PlayProgramInfoOfScreen[screenIndex];
            curPlayFileInf.IsHasFile = bHasFile;
        }

        /// <summary>
        /// Detaches the dog-missing handler before unregistering from the monitor, and ignores any
        /// error from that step. Any process named SOFTWAREDOG is then terminated with exit code 0,
        /// whether or not the unregister succeeded.
        /// </summary>
        private void CloseSoftwareDog()
        {
            //释放软件狗对象
            try
            {
                if (_monitorBySoftDog != null)
                {
                    _monitorBySoftDog.DogNoExist -= OnCurSoftware_DogNoExist;
                    _monitorBySoftDog.UnRegisterFromDog();
                    _monitorBySoftDog = null;
                }
            }
            catch
            {
            }

            //如果软件狗尚在运行，则关闭它
            Process[] dogProcs = System.Diagnostics.Process.GetProcessesByName(SysConfigData.SOFTWAREDOG);
            if (dogProcs != null && dogProcs.Length > 0)
            {
                for (int i = 0; i < dogProcs.Length; i++)
                {
                    FunctionAPI.TerminateProcess(dogProcs[i].Handle.ToInt32(), 0);
                }
            }
        }

        /// <summary>
        /// Writes info as one line, appending or overwriting according to bAppend, and creates the
        /// parent directory first. Every error is swallowed after the writer is closed, so callers
        /// get no sign of failure.
        /// </summary>
        private void SaveInfoToTxtFile(string fileName, string info, bool bAppend)
        {
            StreamWriter sr = null;
            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                }

                sr = new StreamWriter(fileName, bAppend);
                sr.WriteLine(info);
                sr.Close();
                sr.Dispose();
            }
            catch
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
        }

        private void SaveMd5CheckInfoToFile(string info)
        {
            string fileName = SysConfigData.MD5CHECK_FILE;
            // Each entry is prefixed with the local time in the current culture's format and two
            // spaces.
            SaveInfoToTxtFile(fileName, DateTime.Now.ToString() + "  " + info, true);
        }

        private void SaveApplicationLog(string info)
        {
            // Names the daily file Year-Month-Day with no zero padding, the form DeleteOverdueLog
            // parses when pruning old logs.
            string fileName = SysConfigData.APP_FOLDER + "\\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt";
            SaveInfoToTxtFile(fileName, DateTime.Now.ToString() + "  " + info, true);
        }

        /// <summary>
        /// Closes and disposes a form; null or already-disposed forms are ignored.
        /// </summary>
        private void CloseForm(System.Windows.Forms.Form frm)
        {
            if (frm != null && !frm.IsDisposed)
            {
                frm.Close();
                frm.Dispose();
                frm = null;
            }
        }

        private void EnterInteractionMode()
        {
            _bEnableNotification = false;   //互动系统不能进行通知播出
            _bEnableIntoPlay = false;       //互动系统不能定时进入播放
            // The notification menu entry is hidden to match the disabled notification flag.
            this.toolStripMenuItem_Notification.Visible = false;
        }

        /// <summary>
        /// Returns the screen's play state to its starting point: schedule-file mode on and every
        /// has/OK flag cleared.
        /// </summary>
        private void ResetScreenPlayInfo(int screenIndex)
        {
            this._screenPlyInfList[screenIndex].IsPlaySchedualFile = true;
            this._screenPlyInfList[screenIndex].IsHasCurrentPlaylist = false;
            this._screenPlyInfList[screenIndex].IsCurPlaylistOK = false;
            this._screenPlyInfList[screenIndex].IsHasBasicPage = false;
            this._screenPlyInfList[screenIndex].IsHasNextPlaylist = false;
            this._screenPlyInfList[screenIndex].IsHasGlobalPage = false;
        }

        /// <summary>
        /// Searches top-level windows titled OPERATOR_MESSAGEFORM_TEXT and sends each the
        /// UPDATE_NOVADELTA_DLL command, with this form's message-window handle as the first
        /// parameter. The first window that answers SUCCESS is returned in operatorWnd with true;
        /// if none answers, the search ends with false and operatorWnd 0.
        /// </summary>
        private bool SendRestartMessageToOperator(out int operatorWnd)
        {
            operatorWnd = 0;

            //查找操作员的消息窗口，并向其发送消息
            operatorWnd = APISystem.FindWindowEx(0, 0, null, OPERATOR_MESSAGEFORM_TEXT);
            while (operatorWnd != 0)
            {
                int iResult = APIMessage.SendSimplyMessage(operatorWnd, (int)CmdIDType.UPDATE_NOVADELTA_DLL, ((Control)(_innerMessageForm)).Handle.ToInt32(), 0);
                if (iResult == (int)HandleResultType.SUCCESS)
                {
                    return true;
                }
                else
                {
                    // Passing the last window as the child-after argument resumes the search past
                    // it, so each matching window is tried once.
                    operatorWnd = APISystem.FindWindowEx(0, operatorWnd, null, OPERATOR_MESSAGEFORM_TEXT);
                }
            }

            return false;
        }

        /// <summary>
        /// Writes each MAC address as a line to a plain temporary file named tempSor beside the
        /// target, encrypts that file into filePathName, then deletes the plain file, ignoring a
        /// failed delete. GetMacListOfPlayProgram reads this format back.
        /// </summary>
        private void SaveMacListToFile(string filePathName, List<string> macList)
        {
            //先生成一个不加密的索引文件； 
            string unEncodeMacFile = Path.GetDirectoryName(filePathName) + "\\tempSor";
            for (int i = 0; i < macList.Count; i++)
            {
                SaveInfoToTxtFile(unEncodeMacFile, macList[i], true);
            }

            //然后对索引文件进行加密: 将Mac地址列表加密保存在目标文件中；
            Nova.Codec.KeyCodec.DataFileKeyCodec.EncryptFile(unEncodeMacFile, filePathName);

            //删除未加密的文件
            try
            {
                File.Delete(unEncodeMacFile);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decrypts filePathName into TEMPORARY_PATH\temp and returns its lines in upper case. A
        /// missing file or a failed decrypt gives an empty list; a read error returns whatever
        /// lines were read before it.
        /// </summary>
        private List<string> GetMacListOfPlayProgram(string filePathName)
        {
            List<string> macList = new List<string>();
            StreamReader sr = null;
            try
            {
                //获取存储在播放方案相对路径下的加密的Mac地址文件索引
                if (File.Exists(filePathName))
                {
                    string unEncodedResListFile = SysConfigData.TEMPORARY_PATH + "\\temp";
                    if (Nova.Codec.KeyCodec.DataFileKeyCodec.DecryptFile(filePathName, unEncodedResListFile))
                    {
                        sr = new StreamReader(unEncodedResListFile);
                        string macAddr = sr.ReadLine();
                        while (macAddr != null)
                        {
                            // Upper-casing matters because the List.Contains check in UDiskArrival
                            // compares strings case-sensitively.
                            macAddr = macAddr.ToUpper();
                            macList.Add(macAddr);
                            macAddr = sr.ReadLine();
                        }

                        sr.Close();
                        sr.Dispose();
                    }
                }
            }
            catch
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }

            return macList;
        }

        /// <summary>
        /// Looks exactly one level below the drive root: for each top-level folder it checks that
        /// folder's files and returns the first whose extension is exactly .plym, together with its
        /// folder. Files at the root or deeper down are not found. Errors are traced and give
        /// false.
        /// </summary>
        private bool DetectUDisk(string uDisk, out string playProgramFilePath, out string mediaSaveDir)
        {
            playProgramFilePath = "";
            mediaSaveDir = "";

            try
            {
                DirectoryInfo uDiskInfo = new DirectoryInfo(uDisk);
                if (uDiskInfo != null)
                {
                    DirectoryInfo[] thirdLayerDirecs = uDiskInfo.GetDirectories();
                    if (thirdLayerDirecs != null)
                    {
                        for (int i = 0; i < thirdLayerDirecs.Length; i++)
                        {
                            FileInfo[] thirdLayerFiles = thirdLayerDirecs[i].GetFiles();

                            for (int j = 0; j < thirdLayerFiles.Length; j++)
                            {
                                if (thirdLayerFiles[j].Extension == ".plym")
                                {
                                    playProgramFilePath = thirdLayerFiles[j].FullName;
                                    mediaSaveDir = thirdLayerDirecs[i].FullName;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + "DetectUDisk-" + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// U盘插入触发操作
        /// </summary>
        /// <param name="uDisk"></param>
        /// <returns></returns>
        private bool UDiskArrival(string uDisk)
        {
            // Playback starts only if the drive holds a .plym program, the encrypted authr.cng in
            // its folder lists at least one MAC, and one of the addresses in _curMacAddrList is
            // among them. Each failed step is traced and logged, and the method returns false.
            string strPlayFileName = "";
            string strMediaSaveDir = "";
            if (DetectUDisk(uDisk, out strPlayFileName, out strMediaSaveDir))
            {
                string recordMacAddrList = strMediaSaveDir + "\\authr.cng";
                List<string> macAddrList = GetMacListOfPlayProgram(recordMacAddrList);

                if (macAddrList.Count > 0)
                {
                    if (this._curMacAddrList != null)
                    {
                        bool bOK = false;
                        for (int i = 0; i < this._curMacAddrList.Count; i++)
                        {
                            if (macAddrList.Contains(_curMacAddrList[i]))
                            {
                                bOK = true;
                                break;
                            }
                        }

                        if (bOK)
                        {
                            Trace.WriteLine(_debugTag + "找到U盘待播放清单:" + strPlayFileName);

                            // Screen 0 is stopped before loading so the drive's program replaces
                            // the current one; a failed load or start leaves that screen stopped.
                            StopPlay(0); //更换播放方案时，先停止当前方案，加载U盘播放方案

                            if (!this._dspScreenInfList[0].PlayProgramEditUC.LoadPlayProgram(strPlayFileName, true, strMediaSaveDir))
                            {
                                Trace.WriteLine(_errorTag + "U盘播放方案加载失败！");
                                SaveApplicationLog("屏1-盘播放方案加载失败:" + strPlayFileName);
                            }
                            else
                            {
                                DispatchResultType result = this.StartPlay(0);
                                Trace.WriteLine(_debugTag + "启动U盘播放方案结果:" + result.ToString());
                                SaveApplicationLog("屏1-启动U盘播放方案结果:" + result);
                                if (result == DispatchResultType.Success)
                                {
                                    // Only a successful start sets _bStartPlayFromUDisk, which
                                    // UDiskRemoved checks before stopping anything.
                                    _bStartPlayFromUDisk = true; //将标志符置为真，标识通过U盘播出
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            Trace.WriteLine(_debugTag + "该计算机没有授权播放!");
                            SaveApplicationLog("屏1-该计算机没有授权播放!");
                        }
                    }
                    else
                    {
                        Trace.WriteLine(_debugTag + "无法获得本机Mac地址!");
                        SaveApplicationLog("屏1-无法获得本机Mac地址!");
                    }
                }
                else
                {
                    Trace.WriteLine(_debugTag + "无法得到播放方案对应的授权信息!");
                    SaveApplicationLog("屏1-无法得到播放方案对应的授权信息!");
                }
            }

            return false;
        }

        /// <summary>
        /// After a drive is removed, stops each screen whose program came from disk, whose program
        /// file is gone and whose drive root is no longer ready. Does nothing unless a drive start
        /// succeeded earlier.
        /// </summary>
        private void UDiskRemoved()
        {
            if (_bStartPlayFromUDisk)
            {
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    if (_dspScreenInfList[i].PlayProgramEditUC.IsPlayProgramOnDisk)
                    {
                        string strPlayPath = _dspScreenInfList[i].PlayProgramEditUC.PlayProgramName;

                        //判断U盘是否还在，以及播方案是否存在
                        if (!File.Exists(strPlayPath))
                        {
                            // Takes the path up to and including the first backslash; for a
                            // program at E:\shows\a.plym this gives E:\.
                            string strDriver = strPlayPath.Substring(0, strPlayPath.IndexOf('\\') + 1);
                            DriveInfo uDisk = new DriveInfo(strDriver);
                            if (uDisk == null||!uDisk.IsReady)
                            {
                                //停止播放
                                Trace.WriteLine(_debugTag + "屏" + (i + 1).ToString() + "播放的U盘文件不存在，将停止播放!");
                                SaveApplicationLog(_debugTag + "屏" + (i + 1).ToString() + "播放的U盘文件不存在，将停止播放!");
                                this.StopPlay(i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares two device-name snapshots and reports one added or removed name. Equal lengths
        /// return false even if the contents differ. When the old snapshot has more entries, the
        /// first name missing from cur is returned as removed; otherwise the first name new in cur
        /// is returned as added, so only one difference is ever reported.
        /// </summary>
        private bool GetAddedOrRemovedDisk(string[] lastDevices, string[] curDevices, out string device)
        {
            device = "";

            if (lastDevices.Length == curDevices.Length)
            {
                return false;
            }

            List<string> old = new List<string>();
            List<string> cur = new List<string>();
            int i;

            //获取旧的设备列表
            for (i = 0; i < lastDevices.Length; i++)
            {
                old.Add(lastDevices[i]);
            }

            //获取当前设备列表
            for (i = 0; i < curDevices.Length; i++)
            {
                cur.Add(curDevices[i]);
            }

            if (old.Count > cur.Count)
            {
                for (i = 0; i < old.Count; i++)
                {
                    if (!cur.Contains(old[i]))
                    {
                        device = old[i];
                        return true;
                    }
                }
            }
            else
            {
                for (i = 0; i < cur.Count; i++)
                {
                    if (!old.Contains(cur[i]))
                    {
                        device = cur[i];
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Logs into the HASP key with VENDORCODE_POS, reads AUTHOR_TAG.Length bytes from offset 0
        /// of its read-only memory, decodes them as ASCII, strips NUL padding and compares the
        /// result with AUTHOR_TAG. A failed login, a mismatch or any exception gives false; after a
        /// successful login the key is logged out on both the match and the mismatch path.
        /// </summary>
        private bool IsHasAuthorDog()
        {
            byte[] buffer;
            HaspAPI haspApi = null;
            try
            {
                haspApi = new HaspAPI();
                if (haspApi.Loginhasp(HaspAPI.VENDORCODE_POS))
                {
                    haspApi.ReadHaspFromReadOnlyMemory(0, AUTHOR_TAG.Length, out buffer);
                    string str = System.Text.Encoding.ASCII.GetString(buffer, 0, buffer.Length);
                    str = str.Trim(new char[] { '\0' });
                    if (str == AUTHOR_TAG)
                    {
                        haspApi.LogoutHasp();
                        return true;
                    }

                    haspApi.LogoutHasp();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Deletes, with their contents, the direct subfolders of dir that are named yyyy-MM-dd
        /// (zero-padded, unlike the log files) and are overDueDays or more days old; other names
        /// and deletion errors are ignored.
        /// </summary>
        private void DeleteFolder(string dir, int overDueDays)
        {
            if (Directory.Exists(dir))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(dir);
                DirectoryInfo[] dirArray = dirInfo.GetDirectories();
                if (dirArray != null)
                {
                    DateTime createTime; //目录的创建时间
                    for (int i = 0; i < dirArray.Length; i++)
                    {
                        if (DateTime.TryParseExact(dirArray[i].Name, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out createTime))
                        {
                            TimeSpan tsDiff = DateTime.Now.Date.Subtract(createTime.Date);

                            if (tsDiff.Days >= overDueDays)
                            {
                                try
                                {
                                    Directory.Delete(dirArray[i].FullName, true);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first line of SETUP_LANGFILE into lang and then deletes the file, so the setup
        /// language is picked up once. A missing file gives false and an empty lang; an empty file
        /// gives true with lang null, since ReadLine returns null at end of stream.
        /// </summary>
        private bool GetSetupLang(out string lang)
        {
            bool bSucc = false;
            lang = "";

            if (File.Exists(SysConfigData.SETUP_LANGFILE))
            {
                StreamReader sr = null;
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(SysConfigData.SETUP_LANGFILE)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(SysConfigData.SETUP_LANGFILE));
                    }

                    sr = new StreamReader(SysConfigData.SETUP_LANGFILE);
                    lang = sr.ReadLine();

                    bSucc = true;
                }
                catch
                {
                }

                // The reader is closed before the delete, since an open handle would block
                // File.Delete.
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }

                //删除安装语言文件
                File.Delete(SysConfigData.SETUP_LANGFILE);
            }

            return bSucc;
        }

    }
}
