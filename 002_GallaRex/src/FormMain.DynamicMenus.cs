/*
 * Handles FormMain's file-backed side work: it appends play-log entries per screen and day, prunes
 * dated log files, loads and saves the tool, plug-in tool and skin lists as XML, and builds the
 * drop-down menus that launch them. Menu items are rebuilt from the shared lists _toolList,
 * _plugToolList and _skinFileInfList. The click handlers find their entry again by matching the
 * item's Text or Name, so those lists must be loaded before the menu builders run. Playlist backup
 * runs on a worker thread: it copies the program's media files into one folder, rewrites the
 * program's paths to the copies, and reports progress through a form that it marshals back to the
 * UI thread. The recent-program and product-info routines read and write SysConfig.sysData and
 * SysConfigData directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml.Serialization;
using DevComponents.DotNetBar;

namespace GallaRex
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        #region save play log file

        /// <summary>
        /// Appends one play-log entry for a media event on the screen whose zero-based index is
        /// screenIndex. The entry goes to
        /// PlayLogPath\Screen&lt;n&gt;\&lt;year&gt;-&lt;month&gt;-&lt;day&gt;.plylog, where n is
        /// screenIndex + 1 and the date comes from PlayTime without zero padding. So screen 0 with
        /// a PlayTime in month 3, day 7 writes into Screen1 to a name ending "-3-7.plylog".
        /// bGlobalPage picks FixedPage over NormalPage for the entry.
        /// </summary>
        private void SaveItemToPlayLogFile(int screenIndex, bool bGlobalPage, Nova.FilePlayers.MediaInWindowOfPagePlayEventArgs e)
        {
            // Opening, repairing, renaming and closing the log file all run under _logFileLockObj,
            // so concurrent calls of this method do not open or rename the same day file at the
            // same time.
            lock (_logFileLockObj)
            {
                #region Write play log

                // Events that have no media play data or no play item are dropped without writing
                // anything.
                if (e == null)
                {
                    return;
                }

                if (e.MediaPlayEventArgs == null)
                {
                    return;
                }

                if (e.MediaPlayEventArgs.plyItem == null)
                {
                    return;
                }

                // 关闭消息不记录
                if (e.MediaPlayEventArgs.plyProcess == Nova.Players.SingleMissionProcess.Close
                    || e.MediaPlayEventArgs.plyProcess == Nova.Players.SingleMissionProcess.ScreenInstantOver
                    || e.MediaPlayEventArgs.plyProcess == Nova.Players.SingleMissionProcess.NextAndStop
                    || e.MediaPlayEventArgs.plyProcess == Nova.Players.SingleMissionProcess.CurClose)
                {
                    // These four close-type process states end here and never produce an entry.
                    return;
                }
                //create write log sub folder
                string logFolderPath = FormMain.PlayLogPath + "\\Screen" + (screenIndex + 1).ToString();
                // The date part comes from PlayTime rather than the current clock, so an event
                // that finishes after midnight still lands in the file of the day it started.
                // DeleteOverdueLog parses this same unpadded yyyy-M-d name when pruning.
                string logName = e.MediaPlayEventArgs.PlayTime.Year.ToString() + "-" + e.MediaPlayEventArgs.PlayTime.Month.ToString() + "-" + e.MediaPlayEventArgs.PlayTime.Day.ToString();
                string logFilePath = logFolderPath + "\\" + logName + ".plylog";
                bool bRet;
                // The screen folder is created on the first write for each screen.
                if (!Directory.Exists(logFolderPath))
                {
                    Directory.CreateDirectory(logFolderPath);
                }

                // bRet reports whether the day file could be opened as a play-log file; the
                // branches below only try to get a usable file when it is false.
                Nova.Xml.Files.PagePlaylistLogFile logFile = new Nova.Xml.Files.PagePlaylistLogFile(logFilePath, Nova.Xml.XmlFile.XmlFileFlag.None, out bRet);

                if (!bRet)
                {
                    //Open Xml File Fail, Probably String Shema Missed, try to repair
                    bool bRepair = false;
                    // The repaired copy is first written under a fresh GUID name in the same
                    // folder, so the damaged file stays untouched until the repair has succeeded.
                    string filePathName = logFolderPath + "\\" + System.Guid.NewGuid().ToString() + ".plylog";
                    if (Nova.Xml.Files.PlaylistLogFileRepair.RepairPlaylistLogFile(logFilePath, filePathName))
                    {
                        try
                        {
                            // The damaged file is renamed aside with the current hour, minute and
                            // second appended, then the repaired copy takes the original name,
                            // with short sleeps between the file operations. Any failure in the
                            // renames is swallowed and leaves bRepair false, which sends control
                            // to the numbered fallback files.
                            Thread.Sleep(50);
                            string strBackupFileName = logFolderPath + "\\" + logName + "backup-" + System.DateTime.Now.Hour.ToString() + "-" + System.DateTime.Now.Minute.ToString() + "-" + System.DateTime.Now.Second.ToString() + ".plylog";
                            File.Move(logFilePath, strBackupFileName);
                            Thread.Sleep(50);
                            File.Move(filePathName, logFilePath);
                            bRepair = true;
                        }
                        catch
                        {
                        }
                    }

                    if (bRepair == false)
                    {
                        // Fallback: tries <date>-0.plylog through <date>-9.plylog in turn and
                        // keeps the first that opens. i advances only on failure, and after the
                        // tenth failure a trace line is written and the event is dropped. Example:
                        // if -0 and -1 fail and -2 opens, the entry goes into -2.
                        int iTestTime = 10;
                        int i = 0;
                        //Try 10 Times
                        for (; i < iTestTime; )
                        {
                            logFilePath = logFolderPath + "\\" + logName + "-" + i.ToString() + ".plylog";
                            logFile = new Nova.Xml.Files.PagePlaylistLogFile(logFilePath, Nova.Xml.XmlFile.XmlFileFlag.None, out bRet);
                            if (bRet)
                            {
                                break;
                            }
                            else
                            {
                                ++i;
                                if (i >= iTestTime)
                                {
                                    Trace.WriteLine(_errorTag + "无法写入日志!");
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // After a successful repair the original path is reopened; if this still
                        // fails, bRet stays false and nothing is written.
                        Thread.Sleep(50);
                        logFile = new Nova.Xml.Files.PagePlaylistLogFile(logFilePath, Nova.Xml.XmlFile.XmlFileFlag.None, out bRet);
                    }
                }

                if (bRet)
                {
                    // The play item is cast directly to BasicMedia, so the item must be of that
                    // type for an entry to be built.
                    Nova.MediaItem.BasicMedia media = (Nova.MediaItem.BasicMedia)e.MediaPlayEventArgs.plyItem;
                    Nova.Xml.Files.PlaylogItemInfo logInf = new Nova.Xml.Files.PlaylogItemInfo();
                    //CurPageType
                    logInf.CurPageType = (bGlobalPage ? Nova.Xml.Files.PageType.FixedPage : Nova.Xml.Files.PageType.NormalPage);
                    //MediaDuration
                    logInf.MediaDuration = media.PlayDuration.TimeSpan;
                    //MediaName
                    logInf.MediaName = media.Name;
                    //PageID
                    logInf.PageID = e.PageIndex;
                    //PageName
                    logInf.PageName = e.PageName;
                    //StartTime
                    logInf.StartTime = e.MediaPlayEventArgs.PlayTime;
                    //StopTime
                    logInf.StopTime = e.MediaPlayEventArgs.ProcessTime;
                    //WindowID
                    logInf.WindowID = e.WindowIndex;
                    //WindowName
                    logInf.WindowName = e.WindowName;
                    //WindowRect
                    logInf.WindowRect = e.WindowRegion;
                    //PlayResType
                    switch (e.MediaPlayEventArgs.plyProcess)
                    {
                        // Maps the process state to a result type. Both End and
                        // EndDelayWithNoNormal count as PlaySuccess, and any state not listed
                        // leaves PlayResType at the value a new PlaylogItemInfo holds.
                        case Nova.Players.SingleMissionProcess.Error:
                            {
                                logInf.PlayResType = Nova.Xml.Files.PlayResultType.PlayFail;
                                break;
                            }
                        case Nova.Players.SingleMissionProcess.ErrorDelayWithNoNormal:
                            {
                                logInf.PlayResType = Nova.Xml.Files.PlayResultType.PlayTimeOut;
                                break;
                            }
                        case Nova.Players.SingleMissionProcess.ErrorDelayWithNoNormalMatch:
                            {
                                logInf.PlayResType = Nova.Xml.Files.PlayResultType.Match;
                                break;
                            }
                        case Nova.Players.SingleMissionProcess.ErrorDelayWithNoNormalMismatch:
                            {
                                logInf.PlayResType = Nova.Xml.Files.PlayResultType.Mismatch;
                                break;
                            }
                        case Nova.Players.SingleMissionProcess.Schedual:
                            {
                                logInf.PlayResType = Nova.Xml.Files.PlayResultType.NoPlaySchedual;
                                break;
                            }
                        case Nova.Players.SingleMissionProcess.StopFrame:
                            {
                                logInf.PlayResType = Nova.Xml.Files.PlayResultType.StopFrame;
                                break;
                            }
                        case Nova.Players.SingleMissionProcess.End:
                            {
                                logInf.PlayResType = Nova.Xml.Files.PlayResultType.PlaySuccess;
                                break;
                            }
                        case Nova.Players.SingleMissionProcess.EndDelayWithNoNormal:
                            {
                                logInf.PlayResType = Nova.Xml.Files.PlayResultType.PlaySuccess;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }

                    //播放失败或者播放时间大于500毫秒才记录重播
                    TimeSpan ts = logInf.StopTime.Subtract(logInf.StartTime);
                    // Successful plays of 500 ms or less between PlayTime and ProcessTime are
                    // skipped, while any other result is kept whatever its length. For example, an
                    // End event 300 ms after start is dropped, but an Error event 300 ms after
                    // start is logged. The file is closed afterwards whether or not the entry was
                    // added.
                    if (ts.TotalMilliseconds > 500 || logInf.PlayResType != Nova.Xml.Files.PlayResultType.PlaySuccess)
                    {                        
                        logFile.AddPlaylogItem(logInf); 
                    }
                    //Write to log
                    logFile.CloseXmlFile();
                }
                #endregion
            }
        }
        private void SaveErrorToErrorLogFile()
        {

        }

        private void SavePlaylistSchedualLogFile()
        {
        }

        #endregion save play log file

        #region tool

        //serialize tool info to xml string
        private void SerializeToolList(List<ToolInfo> toolList, string filePathName)
        {
            // Serializes the list as its own List<ToolInfo> type to an in-memory string, parses
            // that into an XmlDocument with whitespace preserved, and saves it. The target
            // directory is created first if needed, and Save overwrites an existing file at
            // filePathName. Exceptions are not caught here.
            Type tInfo = toolList.GetType();
            // 创建XmlSerializer
            XmlSerializer xs = new XmlSerializer(tInfo);
            //序列化后写入字符串
            // 要写入的文件
            TextWriter xmlWriter = new StringWriter();
            // 开始序列化
            xs.Serialize(xmlWriter, toolList);
            xmlWriter.Flush();
            string strXml = xmlWriter.ToString();
            xmlWriter.Close();
            xmlWriter.Dispose();
            xmlWriter = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.LoadXml(strXml);
            //save xml file
            if (!Directory.Exists(Path.GetDirectoryName(filePathName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filePathName));
            }
            xmlDoc.Save(filePathName);
        }

        //deserialize tool xml to string
        private void DeSerializeToolList(string toolFileName, ref List<ToolInfo> toolList)
        {
            // Replaces the caller's list through ref with the list read from toolFileName. A
            // missing file, or any load or deserialize error (which is logged through
            // SaveApplicationLog), leaves the caller's list as it was. XmlResolver is null so the
            // loader does not fetch external resources while parsing.
            try
            {
                if (!File.Exists(toolFileName))
                {
                    return;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(toolFileName);
                string strXml = xmlDoc.InnerXml;
                Type t = toolList.GetType();
                XmlSerializer xs = new XmlSerializer(t);
                TextReader xmlReader = new StringReader(strXml);
                toolList = (List<ToolInfo>)xs.Deserialize(xmlReader);
                xmlReader.Close();
                xmlReader.Dispose();
                xmlReader = null;
            }
            catch (Exception e)
            {
                SaveApplicationLog("反序列化工具xml文件失败!" + e.Message);
            }
        }

        private void AddToolToMenu()
        {
            // Tool entries sit at drop-down index 5 onward; the first five and the last two items
            // are kept, and itemCount is how many entries a previous build left between them.
            // Example: 9 items now means 2 old entries are removed, each unhooked from
            // ToolMenuItem_Click first so handlers do not pile up. With fewer than seven items
            // itemCount is zero or negative and nothing is removed.
            int itemCount = toolStripMenuItem_Tools.DropDownItems.Count - 2 - 5;

            for (int i = 0; i < itemCount; i++)
            {
                toolStripMenuItem_Tools.DropDownItems[5].Click -= ToolMenuItem_Click;
                toolStripMenuItem_Tools.DropDownItems.RemoveAt(5);
            }
            for (int i = 0; i < _toolList.Count; i++)
            {
                ToolStripMenuItem toolItem = new ToolStripMenuItem(_toolList[i].ToolDespName);
                toolItem.Click += ToolMenuItem_Click;

                // New entries are inserted in list order starting at index 5, so they land before
                // the two trailing items.
                toolStripMenuItem_Tools.DropDownItems.Insert(5 + i, toolItem);
            }
            // The tool separator is shown only while at least one tool entry exists.
            if (_toolList.Count > 0)
            {
                toolStripSeparator_Tool.Visible = true;
            }
            else
            {
                toolStripSeparator_Tool.Visible = false;
            }
        }

        private void ToolMenuItem_Click(object sender, EventArgs e)
        {
            // The clicked item is matched to a tool by display text, so with duplicate
            // ToolDespName values the first match in _toolList is launched. With no match toolPath
            // stays empty, File.Exists returns false, and the click does nothing.
            string toolText = ((ToolStripMenuItem)sender).Text;
            string toolPath = "";
            for (int i = 0; i < _toolList.Count; i++)
            {
                if (_toolList[i].ToolDespName == toolText)
                {
                    toolPath = _toolList[i].ToolExePath;
                    break;
                }
            }
            if (File.Exists(toolPath))
            {
                try
                {
                    // A start failure is reported to the user, with the exception message appended
                    // to the localized text.
                    Process.Start(toolPath);
                }
                catch (Exception ex)
                {
                    Nova.Windows.Forms.CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("StartToolFailed", "启动工具失败!") + ex.Message, "", MessageBoxButtons.OK, Nova.Windows.Forms.MessageBoxIconType.Error);
                }
            }
        }

        #endregion tool

        #region  (Plug Tool)

        private void UpdateProcessWindowFont(Process proc, Font font)
        {
            // Runs on a thread-pool thread started by PlugToolMenuItem_Click through BeginInvoke.
            // It waits two seconds so the started process can create its main window, then sends
            // the font to that window's handle. Every exception is swallowed, including the one
            // from a null proc.
            try
            {
                {
                     //等待一段时间,等待插件窗口启动
                    Thread.Sleep(2000);

                    Nova.FontUpdate.WindowFontUpdate fontUpdate = new Nova.FontUpdate.WindowFontUpdate();
                    fontUpdate.SendFontMessage(proc.MainWindowHandle.ToInt32(), font);
                }
            }
            catch
            { 
                //do nothing
            }
        }

        /// <summary>
        /// Same loading path as DeSerializeToolList but for plug-in tools: a missing file or a
        /// failure leaves the caller's list unchanged, and failures are logged.
        /// </summary>
        private void DeSerializePlugToolList(string toolFileName, ref List<PlugToolInfo> toolList)
        {
            try
            {
                if (!File.Exists(toolFileName))
                {
                    return;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(toolFileName);
                string strXml = xmlDoc.InnerXml;
                Type t = toolList.GetType();
                XmlSerializer xs = new XmlSerializer(t);
                TextReader xmlReader = new StringReader(strXml);
                toolList = (List<PlugToolInfo>)xs.Deserialize(xmlReader);
                xmlReader.Close();
                xmlReader.Dispose();
                xmlReader = null;
            }
            catch (Exception e)
            {
                SaveApplicationLog("反序列化插件xml文件失败!" + e.Message);
            }
        }

        private void InitPlugMenuItem()
        {
            // Adds one item per plug-in tool without clearing existing items, so calling it again
            // would add a second set. Name keeps the untranslated PlugToolName, which the click
            // handler and UpdatePlugMenuItemLanguage use for lookups. Text is replaced by the
            // entry _plugToolLangTable holds under the lower-cased name, when there is one.
            for (int i = 0; i < _plugToolList.Count; i++)
            {
                string txt = _plugToolList[i].PlugToolName;
                if (_plugToolLangTable != null && _plugToolLangTable.Contains(txt.ToLower()))
                {
                    txt = (string)_plugToolLangTable[txt.ToLower()];
                }
                ToolStripMenuItem tsi = new ToolStripMenuItem(txt);
                tsi.Name = _plugToolList[i].PlugToolName;
                tsi.Click += PlugToolMenuItem_Click;
                toolStripMenuItem_PlugTool.DropDownItems.Add(tsi);
            }
        }

        private void UpdatePlugMenuItemLanguage()
        {
            // Re-translates the existing items from their Name using the same lower-cased key.
            // Items with no table entry keep their current text, and a null table changes nothing.
            foreach (ToolStripMenuItem tsi in toolStripMenuItem_PlugTool.DropDownItems)
            {
                if (_plugToolLangTable != null && _plugToolLangTable.Contains(tsi.Name.ToLower()))
                {
                    tsi.Text = (string)_plugToolLangTable[tsi.Name.ToLower()];
                }
            }
        }

        private void PlugToolMenuItem_Click(object sender, EventArgs e)
        {
            // index starts at 0 and stays there when sender is not a menu item or no tool name
            // matches, so such clicks launch the first plug-in tool. With an empty list the
            // indexer throws and the error box below is shown.
            int index = 0;
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            if (tsi != null)
            {
                for (int i = 0; i < _plugToolList.Count; i++)
                {
                    if (_plugToolList[i].PlugToolName == tsi.Name)
                    {
                        index = i;
                        break;
                    }
                }
            }

            try
            {
                // The executable path is PLUGTOOL_PATH joined with the tool's relative path, with
                // every backslash turned into the platform directory separator. The single
                // argument string is the UI language, the tool tag and the form font name joined
                // by '#'.
                string executeName = (SysConfigData.PLUGTOOL_PATH + "\\" + _plugToolList[index].PlugToolExePath).Replace('\\', Path.DirectorySeparatorChar);
                Process proc = Process.Start(executeName, SysConfig.sysData.Lang + "#" + _plugToolList[index].PlugToolTag + "#" + _formFont.Name);
                // The font message is sent asynchronously so the two-second wait in
                // UpdateProcessWindowFont does not block the UI thread; EndInvoke is not called.
                var dele = new UpdateProcessWindowFontDelegate(UpdateProcessWindowFont);
                dele.BeginInvoke(proc, _formFont, null, null);
            }
            catch (Exception ex)
            {
                Nova.Windows.Forms.CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("StartPlugToolFailed", "启动插件失败!") + ex.Message, "", MessageBoxButtons.OK, Nova.Windows.Forms.MessageBoxIconType.Error);
            }
        }

        #endregion  (Plug Tool)

        #region skin


        private void DeSerializeSkinList(string skinXml, out List<SkinFileInfo> skinList)
        {
            // skinList is set to an empty list first, so a missing file yields an empty list
            // rather than null. Unlike the tool loaders there is no catch here, so load or
            // deserialize errors propagate to the caller.
            skinList = new List<SkinFileInfo>();

            if (!File.Exists(skinXml))
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(skinXml);
            string strXml = xmlDoc.InnerXml;
            Type t = skinList.GetType();

            XmlSerializer xs = new XmlSerializer(t);
            TextReader xmlReader = new StringReader(strXml);
            skinList = (List<SkinFileInfo>)xs.Deserialize(xmlReader);
            xmlReader.Close();
            xmlReader.Dispose();
            xmlReader = null;
        }

        private void InitSkinMenuItem()
        {
            // Rebuilds the skin menu from scratch. Name and Text both hold NameTag, which
            // SkinMenuItem_Click matches against.
            toolStripMenuItem_Skin.DropDownItems.Clear();
            for (int i = 0; i < _skinFileInfList.Count; i++)
            {
                ToolStripMenuItem tsi = new ToolStripMenuItem(_skinFileInfList[i].NameTag);
                tsi.Name = _skinFileInfList[i].NameTag;
                tsi.Click += SkinMenuItem_Click;
                toolStripMenuItem_Skin.DropDownItems.Add(tsi);
            }
        }

        private void SkinMenuItem_Click(object sender, EventArgs e)
        {
            // Looks up the clicked skin by NameTag, falling back to index 0 as the plug-in handler
            // does, then builds the file path under SKIN_PATH. An error box is shown when that
            // file does not exist.
            int index = 0;
            ToolStripMenuItem tsi = sender as ToolStripMenuItem;
            if (tsi != null)
            {
                for (int i = 0; i < _skinFileInfList.Count; i++)
                {
                    if (_skinFileInfList[i].NameTag == tsi.Name)
                    {
                        index = i;
                        break;
                    }
                }
            }
            string skinFile = SysConfigData.SKIN_PATH + "\\" + _skinFileInfList[index].FullName;
            if (!File.Exists(skinFile))
            {
                Nova.Windows.Forms.CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SkinFileNoExist", "皮肤资源不存在!"), "", MessageBoxButtons.OK, Nova.Windows.Forms.MessageBoxIconType.Error);
            }
        }

        #endregion

        #region  RecentPlayProgram

        private void RecordPlayProgram(string filePathName)
        {
            // Keeps RecentPlaylistFile ordered oldest first: a new path is appended, and entries
            // are removed from index 0 until the count is at most MAX_RECENTFILE_COUNT. Example:
            // with a limit of 5 and five paths stored, adding a sixth drops the first. A path
            // already present is neither added again nor moved, and Contains compares exactly, so
            // paths differing only in letter case count as different.
            if (SysConfig.sysData.RecentPlaylistFile == null)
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

            //清空继续播放菜单
            for (int i = 0; i < toolStripMenuItem_RencentPlyProgram.DropDownItems.Count; ++i)
            {
                // Handlers are unhooked from every old item before Clear, so none stay attached to
                // the discarded items.
                toolStripMenuItem_RencentPlyProgram.DropDownItems[i].Click -= RecentPlayProgramMenuItem_Click;
            }
            toolStripMenuItem_RencentPlyProgram.DropDownItems.Clear();

            // With no recorded list the menu is left empty.
            if (SysConfig.sysData.RecentPlaylistFile == null)
            {
                return;
            }

            //刷新继续播放菜单
            int count = SysConfig.sysData.RecentPlaylistFile.Count;
            // Walks the list from the end so the most recently recorded program appears first.
            // Only paths whose extension equals PLAYFILE_EXTENSION or SIGNPLAYFILE_EXTENSION
            // exactly, including case, get an item.
            for (int i = count - 1; i >= 0; i--)
            {
                string filePathName = SysConfig.sysData.RecentPlaylistFile[i];
                if (System.IO.Path.GetExtension(filePathName) == PLAYFILE_EXTENSION || System.IO.Path.GetExtension(filePathName) == SIGNPLAYFILE_EXTENSION)
                {
                    ToolStripMenuItem tsi = new ToolStripMenuItem(filePathName);
                    tsi.Click += RecentPlayProgramMenuItem_Click;
                    toolStripMenuItem_RencentPlyProgram.DropDownItems.Add(tsi);
                }
            }
        }

        private void RecentPlayProgramMenuItem_Click(object sender, EventArgs e)
        {
            // The item Text is the full path added by RefreshRecentProgramMenu, so it is used
            // directly as the file to load.
            string filePathName = ((ToolStripMenuItem)sender).Text;
            //判断是新建或打开播放列表
            SelmeTro.UI.IPlayProgramEditor playProgramEditControl; string fileExtension = System.IO.Path.GetExtension(filePathName);
            // If either IsLeavePlayingAndContinue or SavePlaylistAndContinue returns false for the
            // selected tab, the click ends without loading anything.
            if (!IsLeavePlayingAndContinue(_playProgramTab.SelectedIndex, false, false))
            {
                return;
            }
            if (!SavePlaylistAndContinue(_playProgramTab.SelectedIndex))
            {
                return;
            }
            // The extension chooses the editor: Normal for PLAYFILE_EXTENSION with sign buttons
            // disabled, Sign for SIGNPLAYFILE_EXTENSION with them enabled. Any other extension
            // skips CreateEditUI and loads into the editor the screen entry already holds.
            if (fileExtension.Equals(PLAYFILE_EXTENSION))
            {
                CreateEditUI(_playProgramTab.SelectedIndex, SelmeTro.UI.PlayProgramEidtorType.Normal);
                //节目单方案编辑界面
                SetScreenEditType(_playProgramTab.SelectedIndex, SelmeTro.UI.PlayProgramEidtorType.Normal);
                _dspScreenInfList[_playProgramTab.SelectedIndex].PlayEditorType = SelmeTro.UI.PlayProgramEidtorType.Normal;
                SignButtonEnable(false);
                SupportMedia(true);
            }
            else if (fileExtension.Equals(SIGNPLAYFILE_EXTENSION))
            {
                CreateEditUI(_playProgramTab.SelectedIndex, SelmeTro.UI.PlayProgramEidtorType.Sign);
                SetScreenEditType(_playProgramTab.SelectedIndex, SelmeTro.UI.PlayProgramEidtorType.Sign);
                _dspScreenInfList[_playProgramTab.SelectedIndex].PlayEditorType = SelmeTro.UI.PlayProgramEidtorType.Sign;
                SignButtonEnable(true);
                SupportMedia(true);
            }
            playProgramEditControl = _dspScreenInfList[_playProgramTab.SelectedIndex].PlayProgramEditUC;

            //加载播放方案文件
            if (!playProgramEditControl.LoadPlayProgram(filePathName))
            {
                // A failed load only shows a message; SetCurrentUIFileInfo runs only after a
                // successful load.
                Nova.Windows.Forms.CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramLoadFailed", "播放方案加载失败!"));
            }
            else
            {
                SetCurrentUIFileInfo();
            }
        }
        #endregion

        #region backup and output the medias

        //将媒体文件备份到指定文件夹，路径指向目标文件夹指定的路径
        private bool BackupMedia(Nova.MediaItem.IMedia media, string backupFolder, string prex)
        {
            // Copies the files a media item depends on into backupFolder through BackupFile and
            // rewrites the item's paths to the copies. The order is background image, main file,
            // music of a static file media, then a URL address that names an existing local file.
            // Returns false for null or non-BasicMedia input and stops at the first failed copy;
            // paths already rewritten keep pointing at their copies.
            if (media == null)
            {
                return false;
            }

            Nova.MediaItem.BasicMedia bm = media as Nova.MediaItem.BasicMedia;
            if (bm == null)
            {
                return false;
            }
            else
            {
                string desName; //是否有重复
                // The background image is optional: a path that does not exist is left as it is.
                if (System.IO.File.Exists(bm.BackImagePath))
                {
                    if (!BackupFile(bm.BackImagePath, backupFolder, prex, out desName))
                    {
                        return false;
                    }
                    bm.BackImagePath = desName;
                }
            }

            //是文件媒体
            Nova.MediaItem.FileMedia fm = media as Nova.MediaItem.FileMedia;
            if (fm != null)
            {
                // For file media the main file is required; a missing file shows an error and
                // fails the whole item.
                if (!System.IO.File.Exists(fm.Path))
                {
                    ShowErrorMessage(GetLangInfoText("CanNotFindMedia", "无法找到媒体文件:") + fm.Path);
                    return false; 
                }
                string desName; //是否有重复
                if (!BackupFile(fm.Path, backupFolder, prex, out desName))
                {
                    return false;
                }
                fm.Path = desName;
                Nova.MediaItem.StaticFileMedia sfm = media as Nova.MediaItem.StaticFileMedia;
                if (sfm != null)
                {
                    if (System.IO.File.Exists(sfm.MusicPath))
                    {
                        if (!BackupFile(sfm.MusicPath, backupFolder, prex, out desName))
                        {
                            return false;
                        }
                        sfm.MusicPath = desName;
                    }       
                }
            }
                //不是文件媒体
            else
            {
                // Non-file media are copied only when they are URL media whose address exists as a
                // local file; other addresses stay unchanged.
                if (media.Type == Nova.MediaItem.MediaType.Url)
                {
                    Nova.MediaItem.URLMedia um = media as Nova.MediaItem.URLMedia;
                    if (System.IO.File.Exists(um.UrlAddress))
                    {
                        string desName; //是否有重复
                        if (!BackupFile(um.UrlAddress, backupFolder, prex, out desName))
                        {
                            return false;
                        }
                        um.UrlAddress = desName;
                    }
                }
            }
            return true;
        }

        //将媒体文件备份到指定文件夹，路径指向目标文件夹指定的路径
        private bool BackupFile(string backupFile, string backupFolder, string prex,out string desFileFullName)
        {
            // desFileFullName is set to the path the media should point to afterwards. The loop
            // tries backupFolder\name and, on a clash, prepends prex and tries again, unless the
            // existing file has the same length and checksum, in which case it is reused without
            // copying. Example with prex "a_": if clip.mp4 exists with different content and
            // a_clip.mp4 does not, the file is copied as a_clip.mp4.
            desFileFullName = "";
            try
            {
                //媒体文件重名
                bool bNewCopy = true;
                //提取文件名， 不携带路径
                string desName = System.IO.Path.GetFileName(backupFile);
                // Callers check that the source exists first. If it does not, desFileFullName
                // stays empty, the copy below throws, and the catch reports the failure and
                // returns false.
                if (System.IO.File.Exists(backupFile))
                {
                    //文件名加工直至不重复
                    while (true)
                    {
                        //desName
                        desFileFullName = backupFolder + "\\" + desName;
                        //文件重名，但客户端还是可能存在该文件，再拷贝会替换原文件，造成节目表无法播放
                        if (System.IO.File.Exists(desFileFullName))
                        {
                            System.IO.FileInfo backupFileInfo = new System.IO.FileInfo(backupFile);
                            System.IO.FileInfo desFileInfo = new System.IO.FileInfo(desFileFullName);
                            //如果文件大小相同，且文件md5相同则判断为同一媒体，不复制, 只修改路径；否则更换文件名，复制
                            if (backupFileInfo.Length == desFileInfo.Length)
                            {
                                Nova.Algorithms.CheckCodes.MD5Helper.FileMD5ErrorMode srcMd5Result, destMd5Result;
                                string srcMd5,destMd5;
                                srcMd5Result = Nova.Algorithms.CheckCodes.MD5Helper.CreateMD5(backupFile, Nova.Algorithms.CheckCodes.MD5Helper.CaculateMode.BackFront, 2 * 1024 * 1024, out srcMd5);
                                if (srcMd5Result != Nova.Algorithms.CheckCodes.MD5Helper.FileMD5ErrorMode.Success)
                                {
                                    return false;
                                }
                                destMd5Result = Nova.Algorithms.CheckCodes.MD5Helper.CreateMD5(desFileFullName, Nova.Algorithms.CheckCodes.MD5Helper.CaculateMode.BackFront, 2 * 1024 * 1024, out destMd5);
                                if (destMd5Result != Nova.Algorithms.CheckCodes.MD5Helper.FileMD5ErrorMode.Success)
                                {
                                    return false;
                                }
                                //MD5相同，不复制文件
                                if (srcMd5 == destMd5)
                                {
                                    // Same content: the existing copy is kept and only the path is
                                    // pointed at it.
                                    bNewCopy = false;
                                    break;
                                }
                                    //文件名加工直至不重复
                                else
                                {
                                    bNewCopy = true;
                                    // A differing file of the same name is not overwritten. The
                                    // prefix is added once more on each clash, so the name grows
                                    // by one prex per attempt until it is free.
                                    desName = prex + desName;                                    
                                }
                            }
                            else
                            {
                                bNewCopy = true;
                                desName = prex + desName;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                if (bNewCopy)
                {
                    // Copies without overwrite, to the name the loop found free when it checked.
                    System.IO.File.Copy(backupFile, desFileFullName);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Checksum, file-info and copy errors all end here: the user sees one generic
                // message, the caller gets false, and the exception text is not shown.
                ShowErrorMessage(GetLangInfoText("BackupFile", "媒体文件导出失败！"));
                return false;
            }
        }

        //备份节目单中媒体文件到指定文件夹
        private bool BackupPageBackFile(ref Nova.Xml.Files.PagePropertyInfo propInf, string backupFolder, string prex,out bool bPropInfChanged)
        {
            // Copies the page background image and each existing background music file, rewriting
            // propInf's paths in place to the copies; missing files are skipped. bPropInfChanged
            // becomes true as soon as any path is rewritten, telling the caller the page
            // properties changed. On a failed copy it returns false, and earlier rewrites are
            // kept.
            bPropInfChanged = false;
            string desName;
            if (System.IO.File.Exists(propInf.BackgroundImagePath))
            {
                if (!BackupFile(propInf.BackgroundImagePath, backupFolder, prex, out desName))
                {
                    return false;
                }
                propInf.BackgroundImagePath = desName;
                bPropInfChanged = true;
            }
            // Music entries are replaced by index in the same list object, so the caller's list
            // sees the new paths.
            if (propInf.BackMusicList.Count > 0)
            {
                for (int i = 0; i < propInf.BackMusicList.Count; i++)
                {
                    if (System.IO.File.Exists(propInf.BackMusicList[i]))
                    {
                        if (!BackupFile(propInf.BackMusicList[i], backupFolder, prex, out desName))
                        {
                            return false;
                        }
                        propInf.BackMusicList[i] = desName;
                        bPropInfChanged = true;
                    }
                }
            }
            return true;
        }


        //备份播放方案到指定文件夹：逐个备份媒体文件，方案指向备份后的媒体，完成后以DialogResult关闭进度窗口
        private bool BackupPlayProgramFile(string playProgram, string backupFolder, string prex, SelmeTro.UI.Form_ShowProcess processInfFrm)
        {
            // Runs off the UI thread while processInfFrm is shown modally. It reads the program
            // file, backs up each media item while showing its name, and saves a copy of the
            // program under the same file name in backupFolder, pointing at the copied files.
            bool bRet = false;
            // The progress window is shown modally after this thread starts, so wait for its handle.
            while (!processInfFrm.IsHandleCreated)
            {
                System.Threading.Thread.Sleep(50);
            }
            try
            {
                System.IO.Directory.CreateDirectory(backupFolder);
                List<Nova.Dispatch.TimedPlaylistData> program;
                Rectangle region;
                // bRet carries the read result, and each later step is chained with &&. After the
                // first failure the remaining media names are still shown, but BackupMedia and the
                // final save are skipped.
                bRet = SelmeTro.UI.UC_PlayProgram.ReadPlayProgramFile(playProgram, null, out program, out region);
                foreach (Nova.Dispatch.TimedPlaylistData playlist in program)
                {
                    foreach (Nova.MediaItem.FileMedia media in playlist.Media)
                    {
                        SetInfoToForm(processInfFrm, media.Name);
                        bRet = bRet && BackupMedia(media, backupFolder, prex);
                    }
                }
                bRet = bRet && SelmeTro.UI.UC_PlayProgram.SavePlayProgramAsFile(program, region, backupFolder + "\\" + System.IO.Path.GetFileName(playProgram), false);
            }
            catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
            }
            // DialogResult is set on the UI thread even after an exception, which closes the modal
            // progress window; it is OK only when every step succeeded.
            processInfFrm.Invoke((MethodInvoker)delegate { processInfFrm.DialogResult = bRet ? DialogResult.OK : DialogResult.Cancel; });
            return bRet;
        }
        #endregion


        #region  Form Messages

        //将信息显示到指定_processingForm
        private void SetInfoToForm(SelmeTro.UI.Form_ShowProcess processInfFrm,string info)
        {
            // Called from the backup worker. When off the UI thread it re-invokes itself
            // synchronously through processInfFrm, so the text update and Refresh run on the
            // thread that owns the form.
            if (processInfFrm.InvokeRequired)
            {
                SetInfoToFormDelegate dele = new SetInfoToFormDelegate(SetInfoToForm);
                processInfFrm.Invoke(dele, processInfFrm, info);
            }
            else
            {
                processInfFrm.ProcessInfo = info;
                processInfFrm.Refresh();
            }
        }

        //错误
        private void ShowErrorMessage(string info)
        {
            // Marshals to the UI thread with Invoke, which waits, so a worker calling this blocks
            // until the user dismisses the error box.
            if (this.InvokeRequired)
            {
                ShowMessageDelegate dele = new ShowMessageDelegate(ShowErrorMessage);
                this.Invoke(dele, info);
            }
            else
            {
                Nova.Windows.Forms.CustomMessageBox.ShowTopMostCustomMessageBox(this, info, "", MessageBoxButtons.OK, Nova.Windows.Forms.MessageBoxIconType.Error);
            }
        }
        #endregion

        #region delete overdue log

        //日志路径：folderPath，保存天数：logValidDays
        private int DeleteOverdueLog(string folderPath, int logValidDays)
        {
            // Deletes files directly in folderPath (not in subfolders) whose name without
            // extension parses exactly as yyyy-M-d and whose date is at least logValidDays days
            // before today; returns the count deleted, or 0 for a missing folder. Suffixed names,
            // such as numbered or backup play logs, do not parse and are kept. Example: with
            // logValidDays 7, a file seven days old is deleted and a six-day-old one kept; with 0,
            // today's goes too.
            int deleteCount = 0;
            if (Directory.Exists(folderPath))
            {
                //获取目录下所有文件
                DirectoryInfo di = new DirectoryInfo(folderPath);
                FileInfo[] fis = di.GetFiles();
                foreach (FileInfo fi in fis)
                {
                    string str = System.IO.Path.GetFileNameWithoutExtension(fi.FullName);
                    DateTime dt;
                    if (DateTime.TryParseExact(str, "yyyy-M-d", null, DateTimeStyles.None, out dt))
                    {
                        DateTime dtNow = DateTime.Now;
                        TimeSpan ts = dtNow.Date.Subtract(dt.Date);
                        if (ts.Days >= logValidDays)
                        {
                            // A file that cannot be deleted is skipped silently and is not
                            // counted.
                            try
                            {
                                //删除文件 
                                File.Delete(fi.FullName);
                                deleteCount++;
                                continue;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            return deleteCount;
        }
        #endregion


        private void InitDoubleOperMenuItem()
        {
            // bRet is true when at least one configured screen is visible. The show-screen button
            // and menu then switch to the hide text and image, otherwise to the show ones, and the
            // button's previous image is disposed after it is replaced.
            bool bRet = false;
            for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
            {
                if (SysConfig.sysData.ScreenList[i].IsVisible)
                {
                    bRet = true;
                    break;
                }
            }
            if (bRet)
            {
                Image oldImage = this.toolStripButton_ShowScreen.Image;
                this.toolStripButton_ShowScreen.Image = global::GallaRex.Properties.Resources.Hide;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                    oldImage = null;
                }
            }
            else
            {
                Image oldImage = this.toolStripButton_ShowScreen.Image;
                this.toolStripButton_ShowScreen.Image = global::GallaRex.Properties.Resources.display;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                    oldImage = null;
                }
            }
            // (&H) and (&B) set the menu keyboard mnemonics, and the toolbar button gets the same
            // text without one. The back-play item shows FrontPlay while IsBackupPlay is set and
            // BackPlay otherwise.
            this.toolStripMenuItem_ShowDispWindow.Text = bRet ? GetLangInfoText("HideAllWindow","隐藏全部窗口") + "(&H)" : GetLangInfoText("ShowAllWindow","显示全部窗口") + "(&H)";
            this.toolStripButton_ShowScreen.Text = bRet ? GetLangInfoText("HideAllWindow","隐藏全部窗口") : GetLangInfoText("ShowAllWindow","显示全部窗口");
            toolStripMenuItem_BackPlay.Text = SysConfig.sysData.IsBackupPlay ? GetLangInfoText("FrontPlay", "前台播放") + "(&B)" : GetLangInfoText("BackPlay", "后台播放") + "(&B)";
        }



        //load product information
        private void LoadProductInfo()
        {
            try
            {
                if (!_bOemLockLegal)
                {
                    // Only the exact culture name "zh-CN" picks the Chinese default title; every
                    // other language gets the English one.
                    if (SysConfig.sysData.Lang == "zh-CN")
                    {
                        FormTitle = DEFAULTTITLE_ZH;
                    }
                    else
                    {
                        FormTitle = DEFAULTTITLE_EN;
                    }
                    //OEM authority locked, use default information
                    _productCompany = "Example Display Tech";
                    _productCopyRight = "CopyRight (C) Example Display 2015";
                    _companyURLAddress = "www.example-display.example";

                    //RecvFile Path
                    string netRecvPath =Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\GallaRex";
                    SysConfig.sysData.NetRecvPath = netRecvPath + "\\Recv";

                    SysConfigData.PLAYLOG_FOLDER = netRecvPath + "\\Log\\PlayLog";
                    SysConfigData.APP_FOLDER = netRecvPath + "\\Log\\Application";
                    SysConfigData.RECOVERY_FOLDER = netRecvPath + "\\Log\\RecoveryInfo.txt";
                    SysConfigData.EXCEPTION_FILE = netRecvPath + "\\Log\\Error\\Exception.txt";
                    SysConfigData.MD5CHECK_FILE = netRecvPath + "\\Log\\Error\\CodecCheck.txt";
                    SysConfigData.HANDSHAKE_FILE = netRecvPath + "\\Log\\Detect\\HandShake.txt";
                    SelmeTro.UI.UC_PlayProgram.DEFAULT_RSS_ADDR = "http://tech.qq.com/web/it/telerss.xml";
                    SelmeTro.UI.UC_PlayProgram.DEFAULT_STREAMING_ADDR = "mms://officetv.bupt.edu.cn/CCTV-5";
                }
                else
                {
                    //OEM authority legal, read from file
                    if (File.Exists(SysConfigData.PRODUCT_INFOFILE))
                    {
                        DataSet ds = new DataSet();
                        ds.ReadXml(SysConfigData.PRODUCT_INFOFILE);
                        
                        FormTitle = (string)ds.Tables["CopyRightInfo"].Rows[0].ItemArray[0];
                        _productCompany = (string)ds.Tables["CopyRightInfo"].Rows[0].ItemArray[1];
                        _productCopyRight = (string)ds.Tables["CopyRightInfo"].Rows[0].ItemArray[2];
                        _companyURLAddress = (string)ds.Tables["CopyRightInfo"].Rows[0].ItemArray[3];

                        // A fifth column names the data folder under the Personal folder. Unlike
                        // the default branch, this one also sets UC_SelectFiles.NetRecvPath.
                        if (ds.Tables["CopyRightInfo"].Rows[0].ItemArray.Length > 4)
                        {
                            string netRecvPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" +
                                                 (string)
                                                 ds.Tables["CopyRightInfo"].Rows[0].ItemArray[4];
                            SysConfig.sysData.NetRecvPath = netRecvPath + "\\Recv";
                            SelmeTro.UI.UC_SelectFiles.NetRecvPath = netRecvPath + "\\Recv";

                            SysConfigData.PLAYLOG_FOLDER = netRecvPath + "\\Log\\PlayLog";
                            SysConfigData.APP_FOLDER = netRecvPath + "\\Log\\Application";
                            SysConfigData.RECOVERY_FOLDER = netRecvPath + "\\Log\\RecoveryInfo.txt";
                            SysConfigData.EXCEPTION_FILE = netRecvPath + "\\Log\\Error\\Exception.txt";
                            SysConfigData.MD5CHECK_FILE = netRecvPath + "\\Log\\Error\\CodecCheck.txt";
                            SysConfigData.HANDSHAKE_FILE = netRecvPath + "\\Log\\Detect\\HandShake.txt";
                        }

                        // The RSS and streaming defaults are read only when the row has at least
                        // seven columns; with fewer, they are left unchanged.
                        if (ds.Tables["CopyRightInfo"].Rows[0].ItemArray.Length > 6)
                        {
                            SelmeTro.UI.UC_PlayProgram.DEFAULT_RSS_ADDR = (string)ds.Tables["CopyRightInfo"].Rows[0].ItemArray[5];
                            SelmeTro.UI.UC_PlayProgram.DEFAULT_STREAMING_ADDR = (string)ds.Tables["CopyRightInfo"].Rows[0].ItemArray[6];
                        }
                    }
                }

                if (_bOemLockLegal)
                {
                    // When _bOemLockLegal is set, the icon is loaded from LOGO_PATH at 16 by 16. A
                    // failure there is swallowed by the catch and leaves the previous icon.
                    this.Icon = new Icon(LOGO_PATH, 16, 16);
                }
                else
                {
                    this.Icon = global::GallaRex.Properties.Resources.logo;
                }
            }
            catch (Exception)
            { 
            }
        
        }


    }
}
