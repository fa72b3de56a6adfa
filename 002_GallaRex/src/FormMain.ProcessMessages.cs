/*
 * Dispatches commands that another process sends to the player's inner message form, and answers
 * them. Messages arrive in two forms. WM_COPYDATA carries a command code in wParam and a string
 * payload; PlayerDataParser, FromString or TryParse turns the payload into typed values, which are
 * then written into form fields, SysConfig.sysData or UI controls. Any other message number is
 * itself the command, and query commands reply by sending a WM_COPYDATA message back to the window
 * handle passed in wParam. Most commands that touch screens or playback require _formLoadOver and
 * otherwise only log. Notifications started here are later removed by the NotificationPlayInfo
 * handler once their count or duration is used up.
 */
#region INCLUDES

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Nova.ProcessInteraction;
using Nova.Dispatch;
using Nova.Runtime.InteropServices;
using SelmeTro.UI;
using SelmeTro.Player;

#endregion

namespace GallaRex
{
    /// <summary>
    /// 应用程序的主窗口
    /// </summary>
    public partial class FormMain : Office2007Form
    {
        #region 功能函数

        /// <summary>    
        /// 处理窗口消息的函数
        /// </summary>
        /// <param name="sender">发送着对象</param>
        /// <param name="m">消息</param>
        private void InnerMessageForm_ReceivedMessage(object sender, ref Message m, out bool bHasDealed)
        {
            // bHasDealed starts true and only the two default branches set it false, so the caller
            // can tell whether the message belonged to this protocol. The early returns inside
            // cases leave it true, with m.Result already set.
            bHasDealed = true;

            string strlog;
            // For WM_COPYDATA the lParam points at a COPYDATASTRUCT. It is marshalled into the
            // managed struct so lpData can be read as the command's string argument, while wParam
            // selects the command.
            if (m.Msg == APIMessage.WM_COPYDATA)
            {
                COPYDATASTRUCT copyData = new COPYDATASTRUCT();
                Type type = copyData.GetType();
                copyData = (COPYDATASTRUCT)m.GetLParam(type);
                // Every handled case writes its status into m.Result. Cases guarded by
                // _formLoadOver leave m.Result untouched when the form has not finished loading,
                // so the message then keeps whatever result it held before this handler ran.
                switch ((int)m.WParam)
                {
                    // The UI-mode command is only acknowledged and logged; its payload is not
                    // read.
                    case APIMessage.WPARAM_MESSAGE_SET_UI_MODE:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置界面模式'消息.";
                        Trace.WriteLine(strlog);
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_RUNMODE:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置运行模式'消息.";
                        Trace.WriteLine(strlog);
                        try
                        {
                            // Enum.Parse accepts member names and also numeric strings, and a
                            // number with no matching member parses without error, so the
                            // IsDefined check below is what rejects such values. A null, empty or
                            // unknown name throws instead and ends in the catch block. For
                            // example, a valid member name passes both steps, while a number that
                            // matches no member passes Parse but fails IsDefined.
                            RunModeType runModeType = (RunModeType)Enum.Parse(typeof(RunModeType), copyData.lpData);
                            if (!Enum.IsDefined(typeof(RunModeType), runModeType))
                            {
                                strlog = _errorTag + "%ProcessInteraction%解析不出运行模式枚举参数!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                            }
                            else
                            {
                                // The success code is set before the mode is applied, so the
                                // sender is answered with success even though the window changes
                                // below happen afterwards in this same call.
                                m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                                strlog = _debugTag + "%ProcessInteraction%将播放信息查看窗口关闭!";
                                Trace.WriteLine(strlog);
                                CloseForm(_playInfViewFrm);

                                // The new mode is stored before the window is changed. Normal mode
                                // shows the main window, restores its state and hides the tray
                                // icon. Every other mode shows the tray icon, titled with
                                // FormTitle, and minimizes and hides the main window.
                                _runModeType = runModeType;
                                if (_runModeType == RunModeType.Normal)
                                {
                                    this.Visible = true;
                                    notifyIcon_Main.Visible = false;
                                    this.WindowState = FormWindowState.Normal;
                                }
                                else
                                {
                                    notifyIcon_Main.Visible = true;
                                    notifyIcon_Main.Text = FormTitle;
                                    this.WindowState = FormWindowState.Minimized;
                                    this.Hide();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from Enum.Parse are reported as an invalid parameter, and
                            // so are any thrown while closing the view or switching visibility.
                            // m.Result may already hold the success code at that point and is
                            // overwritten here.
                            strlog = _errorTag + "%ProcessInteraction%解析不出运行模式枚举参数!出现异常:" + ex.Message;
                            Trace.WriteLine(strlog);
                            m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_MD5_CODEC_INFO:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置md5编码信息'消息.";
                        Trace.WriteLine(strlog);
                        bool bMd5Code;
                        bool bEnableMd5Check;
                        int md5CacuSize;
                        // The md5 command is not gated on _formLoadOver, so it takes effect even
                        // during start-up. MD5_CACUSIZE is reached through the type
                        // UC_PlayProgram, so the size applies to every screen's editor at once
                        // rather than to one screen. When parsing fails, none of the three values
                        // change.
                        if (PlayerDataParser.DeserializeMd5Info(copyData.lpData, out bMd5Code, out bEnableMd5Check, out md5CacuSize))
                        {
                            _bMd5CodeInPlayProgram = bMd5Code;
                            UC_PlayProgram.MD5_CACUSIZE = md5CacuSize;
                            _bEnableMd5Check = bEnableMd5Check;
                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        }
                        else
                        {
                            strlog = _errorTag + "%ProcessInteraction%解析不出md5编码信息参数!";
                            Trace.WriteLine(strlog);
                            m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_LANGUAGE:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置语言'消息.";
                        Trace.WriteLine(strlog);
                        // Language changes are applied only after loading completes; before that
                        // the command is dropped with a log line and is not kept for later.
                        if (_formLoadOver)
                        {
                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            // Success is written before ChangeLanguage runs, so the reply code is
                            // already set whatever ChangeLanguage does.
                            ChangeLanguage(copyData.lpData);
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'设置语言'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_SCREEN_INFO:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置屏体信息'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            // The payload is a list of rectangles, one per screen. A null or empty
                            // list is treated as invalid, so this command can never reduce the
                            // configuration to zero screens.
                            List<Rectangle> recLists = PlayerDataParser.DeserializeRectList(copyData.lpData);
                            if (recLists != null && recLists.Count > 0)
                            {
                                m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;

                                // SetScreenCount receives the new count before
                                // SysConfig.sysData.ScreenList is resized, and InitScreen runs
                                // only after the list holds the new rectangles.
                                SetScreenCount(recLists.Count);
                                // The stored list is trimmed from its end, or padded with new
                                // ScreenInfo entries, until its count equals the received count.
                                // For example, 3 stored and 2 received gives tmpCounts 1 and
                                // removes the last entry; 1 stored and 3 received gives tmpCounts
                                // 2 and appends two new entries. Entries that stay keep their
                                // other fields and only get new bounds below.
                                int tmpCounts = Math.Abs(SysConfig.sysData.ScreenList.Count - recLists.Count);
                                if (SysConfig.sysData.ScreenList.Count > recLists.Count)
                                {
                                    for (int i = 0; i < tmpCounts; i++)
                                    {
                                        SysConfig.sysData.ScreenList.RemoveAt(SysConfig.sysData.ScreenList.Count - 1);
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < tmpCounts; i++)
                                    {
                                        SysConfig.sysData.ScreenList.Add(new ScreenInfo());
                                    }
                                }
                                // After resizing, both lists have the same count, so recLists[i]
                                // is always in range. Width and height are raised to at least
                                // SysConfigData.MINWINDOWSIZE, so a smaller received size is
                                // replaced by that minimum. X and Y are copied unchanged.
                                for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                                {
                                    SysConfig.sysData.ScreenList[i].X = recLists[i].Left;
                                    SysConfig.sysData.ScreenList[i].Y = recLists[i].Top;
                                    SysConfig.sysData.ScreenList[i].Width = Math.Max(SysConfigData.MINWINDOWSIZE, recLists[i].Width);
                                    SysConfig.sysData.ScreenList[i].Height = Math.Max(SysConfigData.MINWINDOWSIZE, recLists[i].Height);
                                }
                                // Backup play is switched off whenever screen geometry comes from
                                // the external process, and InitScreen is then called with the
                                // list already updated.
                                SysConfig.sysData.IsBackupPlay = false;

                                InitScreen();
                            }
                            else
                            {
                                strlog = _errorTag + "%ProcessInteraction%解析不出设置屏体信息参数!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                            }
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'设置屏体信息'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_FILE_OPER_INFO:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置文件操作信息'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            bool bFileCanEdit;
                            bool bFileInSpecDir;
                            string specificDir;
                            // The three parsed values are stored in fields that
                            // WPARAM_MESSAGE_GET_FILE_OPER_INFO reports back, so a set followed by
                            // a get returns the same values.
                            if (PlayerDataParser.DeserializeFileOperInfo(copyData.lpData, out bFileCanEdit, out bFileInSpecDir, out specificDir))
                            {
                                m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                                _bFileCanEdit = bFileCanEdit;
                                _bFileInSpecDir = bFileInSpecDir;
                                _specificDir = specificDir;
                                // 更改界面
                                for (int i = 0; i < _dspScreenInfList.Count; i++)
                                {
                                    // Editability is pushed only to screens whose editor type is
                                    // Normal; screens with any other editor type keep their
                                    // current setting. The five toolbar and menu items below are
                                    // shown or hidden together by the same flag.
                                    if (_dspScreenInfList[i].PlayEditorType == PlayProgramEidtorType.Normal)
                                    {
                                        _dspScreenInfList[i].DisplayScreen.IsWindowCanEditable = _bFileCanEdit;
                                    }

                                }
                                this.toolStripMenuItem_PagePlayProgram.Visible = _bFileCanEdit;
                                this.toolStripSplitButton_New.Visible = _bFileCanEdit;
                                this.toolStripButton_Open.Visible = _bFileCanEdit;
                                this.toolStripButton_Save.Visible = _bFileCanEdit;
                                this.toolStripButton_SaveAs.Visible = _bFileCanEdit;
                            }
                            else
                            {
                                strlog = _errorTag + "%ProcessInteraction%解析不出文件操作信息参数!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                            }
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'设置文件操作信息'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_PLAY_PPFILE:
                        strlog = _debugTag + "%ProcessInteraction%接收到'播放播放方案'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            int screenIndex;
                            string fileName;
                            bool bIsPermanence;
                            string playlistFilePath;
                            // The payload gives the screen index, the play-program file name, a
                            // permanence flag and a playlist file path; the last three are handed
                            // to LoadPlayProgram unchanged.
                            if (PlayerDataParser.DeserializePlaylistFile(copyData.lpData, out screenIndex, out fileName, out bIsPermanence, out playlistFilePath))
                            {
                                // The index is checked against the tab page count and then used on
                                // _dspScreenInfList and _playProgramCanMd5Check, so these are
                                // expected to hold one entry per tab page. The return exits the
                                // whole handler and leaves bHasDealed true.
                                if (screenIndex < 0 || screenIndex >= _playProgramTab.TabPages.Count)
                                {
                                    strlog = _errorTag + "%ProcessInteraction%屏序号超出实际范围!";
                                    Trace.WriteLine(strlog);
                                    m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                                    return;
                                }
                                // 加载播放方案					
                                IPlayProgramEditor tmpUC = _dspScreenInfList[screenIndex].PlayProgramEditUC;
                                PlayProgramDispatcher tmpDispatcher = _dspScreenInfList[screenIndex].PlayProgramDispatcher;
                                strlog = _errorTag + "%ProcessInteraction%关闭播放信息查看窗口!";
                                Trace.WriteLine(strlog);
                                CloseForm(_playInfViewFrm);
                                // For a Normal editor, a dispatcher in the remote-dispatch or
                                // arrange-play state is unloaded before the new file is loaded.
                                // Dispatchers in other states, and screens with other editor
                                // types, are not unloaded here.
                                if (_dspScreenInfList[screenIndex].PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.Normal)
                                {
                                    if (tmpDispatcher.DispatchType == DispatcherStatusType.RemoteDispatch ||
                                        tmpDispatcher.DispatchType == DispatcherStatusType.ArrangePlay)
                                    {
                                        tmpDispatcher.UnLoadPlayProgram();
                                    }
                                }
                                // A failed load and an empty program both answer
                                // MESSAGE_INNER_ERROR rather than an invalid-parameter code,
                                // because the payload itself parsed. The logged reason comes from
                                // UC_PlayProgram.LastError.
                                if (!tmpUC.LoadPlayProgram(fileName, bIsPermanence, playlistFilePath))
                                {
                                    strlog = _errorTag + "%ProcessInteraction%加载失败:" + UC_PlayProgram.LastError;
                                    Trace.WriteLine(strlog);
                                    m.Result = (IntPtr)APIMessage.MESSAGE_INNER_ERROR;
                                    return;
                                }

                                if (tmpUC.IsPlayProgramEmtpy())
                                {
                                    strlog = _errorTag + "%ProcessInteraction%播放方案文件为空!";
                                    Trace.WriteLine(strlog);
                                    m.Result = (IntPtr)APIMessage.MESSAGE_INNER_ERROR;
                                    return;
                                }

                                // The md5-check flag for this screen is raised before
                                // ResetScreenPlayInfo and StartPlay, and lowered again if
                                // StartPlay returns anything other than OK. It therefore stays
                                // true only for a screen whose play started.
                                _playProgramCanMd5Check[screenIndex] = true;
                                ResetScreenPlayInfo(screenIndex);
                                if (StartPlay(screenIndex) != StartPlayResult.OK)
                                {
                                    _playProgramCanMd5Check[screenIndex] = false;
                                    strlog = _errorTag + "%ProcessInteraction%启动播放失败!";
                                    Trace.WriteLine(strlog);
                                    m.Result = (IntPtr)APIMessage.MESSAGE_INNER_ERROR;
                                    return;
                                }
                                m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            }
                            else
                            {
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                            }
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'播放播放方案'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_PLAY_PLAYLIST:
                        strlog = _debugTag + "%ProcessInteraction%接收到'播放排期文件'消息.";
                        Trace.WriteLine(strlog);
                        // Playing a schedule file is answered with MESSAGE_IS_UNSUPPORT and its
                        // payload is not read, which keeps this reply distinct from a bad-argument
                        // reply.
                        m.Result = (IntPtr)APIMessage.MESSAGE_IS_UNSUPPORT;
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_PLAYLOG_INF:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置播放日志信息'消息.";
                        Trace.WriteLine(strlog);
                        string tmppath;
                        int tmpValidDays;
                        // The log directory is created first if it is missing, and only then is
                        // the day count checked. The directory may therefore already exist when a
                        // day count of 0 or less is rejected. PlayLogPath and ValidLogDays are
                        // assigned only after both checks pass, so a rejected command leaves the
                        // old values in place.
                        if (PlayerDataParser.DeserializePlaylogInfo(copyData.lpData, out tmppath, out tmpValidDays))
                        {
                            try
                            {
                                if (!Directory.Exists(tmppath))
                                {
                                    DirectoryInfo dirinf = Directory.CreateDirectory(tmppath);
                                    if (dirinf == null)
                                    {
                                        strlog = _errorTag + "%ProcessInteraction%路径无法创建!";
                                        Trace.WriteLine(strlog);
                                        m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                                        return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception from Directory.CreateDirectory, for example for a
                                // malformed path or denied access, becomes MESSAGE_PARAM_INVALID.
                                strlog = _errorTag + "%ProcessInteraction%路径访问出现异常!" + ex.Message;
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                                return;
                            }
                            if (tmpValidDays <= 0)
                            {
                                strlog = _errorTag + "%ProcessInteraction%日志有效天数不能为0或负值!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                                return;
                            }

                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            PlayLogPath = tmppath;
                            SysConfig.sysData.ValidLogDays = tmpValidDays;
                        }
                        else
                        {
                            strlog = _errorTag + "%ProcessInteraction%解析播放日志参数失败!";
                            Trace.WriteLine(strlog);
                            m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_UNLOCK_PASSWORD:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置解锁密码'消息.";
                        Trace.WriteLine(strlog);
                        // The password string is stored exactly as received, with no parsing or
                        // check, and the command always reports success, even for an empty
                        // payload.
                        _bSetPasswordFromMessage = true;		// 是从消息中设置解锁密码
                        _unLockPasswordFromMessage = copyData.lpData;
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_IS_DETECT_SENDER:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置是否检测控制系统'消息.";
                        Trace.WriteLine(strlog);
                        bool bDetectSender = false;
                        // bool.TryParse accepts only "True" or "False", ignoring case and
                        // surrounding white space. Anything else, including "1" or "0", is
                        // rejected before any state changes.
                        if (!bool.TryParse(copyData.lpData, out bDetectSender))
                        {
                            strlog = _errorTag + "%ProcessInteraction%解析是否检测控制系统参数失败!";
                            Trace.WriteLine(strlog);
                            m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                            return;
                        }
                        // The requested setting is stored even when _detectSender is null, in
                        // which case nothing is started or stopped. Turning detection off
                        // terminates it and writes a timestamped line to
                        // SysConfigData.HANDSHAKE_FILE. Turning it on starts detection with
                        // DETECT_PERIOD only if it is not already running, so repeated "true"
                        // commands do not restart it.
                        _bDetectSender = bDetectSender;
                        if (!bDetectSender)					// 暂停探测
                        {
                            if (_detectSender != null)
                            {
                                _detectSender.TerminateDetect();
                                SaveInfoToTxtFile(SysConfigData.HANDSHAKE_FILE, DateTime.Now.ToString() + "-Detect is Terminated!", false);
                            }
                        }
                        else									// 开始探测
                        {
                            if (_detectSender != null)
                            {
                                if (!_detectSender.IsDetecting)
                                {
                                    _detectSender.StartDetect(DETECT_PERIOD);
                                }
                            }

                        }
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_RESTART_INFO:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置重启信息'消息.";
                        Trace.WriteLine(strlog);
                        bool isRestart = false;
                        TimeSpan restartTime;
                        // Both restart fields are written together, and only when the payload
                        // parses, so a failed parse keeps the previous restart setting. Like the
                        // md5 command, this one is not gated on _formLoadOver.
                        if (PlayerDataParser.DeserializeRestartInfo(copyData.lpData, out isRestart, out restartTime))
                        {
                            SysConfig.sysData.IsRestartAtTime = isRestart;
                            SysConfig.sysData.RestartTime = restartTime;
                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        }
                        else
                        {
                            strlog = _errorTag + "%ProcessInteraction%解析重启信息参数失败!";
                            Trace.WriteLine(strlog);
                            m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_PLAY_NOTIFICATION:
                        strlog = _debugTag + "%ProcessInteraction%接收到'播放通知'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            int screenIndex;
                            string playFilePath;
                            NotificationPlayType playType;
                            int factor;
                            TimeSpan duration;
                            if (PlayerDataParser.DeserializeNotification(copyData.lpData, out screenIndex, out playFilePath, out playType, out factor, out duration))
                            {
                                // The index is checked against _dspScreenInfList and then used on
                                // _notificationPlayerList, so both lists are expected to hold one
                                // entry per screen. An out-of-range index answers
                                // MESSAGE_INNER_ERROR, not the invalid-parameter code used for a
                                // payload that fails to parse.
                                if (screenIndex < 0 || screenIndex >= _dspScreenInfList.Count)
                                {
                                    strlog = _errorTag + "%ProcessInteraction%指定播放的屏不存在!";
                                    Trace.WriteLine(strlog);
                                    m.Result = (IntPtr)APIMessage.MESSAGE_INNER_ERROR;
                                    return;
                                }
                                else
                                {
                                    NotificationInfo notifyInf;
                                    // ParseNotificationFile fails when the path is empty or the
                                    // file does not exist. On success the notification is added to
                                    // the screen's player before that player is asked to play it.
                                    if (ParseNotificationFile(playFilePath, playType, factor, duration, out notifyInf))
                                    {
                                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                                        _notificationPlayerList[screenIndex].AddOneNotificaton(notifyInf);
                                        _notificationPlayerList[screenIndex].PlayNotification(notifyInf);
                                    }
                                    else
                                    {
                                        strlog = _errorTag + "%ProcessInteraction%解析通知文件失败!";
                                        Trace.WriteLine(strlog);
                                        m.Result = (IntPtr)APIMessage.MESSAGE_INNER_ERROR;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                strlog = _errorTag + "%ProcessInteraction%解析通知参数失败!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                            }
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'播放通知'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_STOP_NOTIFICATION:
                        strlog = _debugTag + "%ProcessInteraction%接收到'停止通知播放'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            int screenIndex;
                            // The stop payload is only the screen index, written as a decimal
                            // integer string. Stopping comes before clearing, so playing
                            // notifications are halted and then the player's notification list is
                            // emptied; other screens are not affected.
                            if (!int.TryParse(copyData.lpData, out screenIndex))
                            {
                                strlog = _errorTag + "%ProcessInteraction%解析停止通知播放参数失败!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                            }
                            else
                            {
                                if (screenIndex < 0 || screenIndex >= _dspScreenInfList.Count)
                                {
                                    strlog = _errorTag + "%ProcessInteraction%指定的屏不存在!";
                                    Trace.WriteLine(strlog);
                                    m.Result = (IntPtr)APIMessage.MESSAGE_INNER_ERROR;
                                    return;
                                }
                                _notificationPlayerList[screenIndex].StopAllNotification();
                                _notificationPlayerList[screenIndex].ClearAllNotification();
                                m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            }
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'停止通知播放'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_WINDOWS_LOCK:
                        strlog = _debugTag + "%ProcessInteraction%接收到'是否锁定窗口'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            bool bLock = false;
                            if (!bool.TryParse(copyData.lpData, out bLock))
                            {
                                strlog = _errorTag + "%ProcessInteraction%解析锁定窗口参数失败!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                                return;
                            }
                            else
                            {
                                // The lock flag is applied to every configured screen rather than
                                // to one chosen screen, and UpdateScreenInfo is called for each
                                // index as its flag is written.
                                for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                                {
                                    SysConfig.sysData.ScreenList[i].IsLocked = bLock;
                                    UpdateScreenInfo(i);
                                }
                                m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            }
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'是否锁定窗口'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_WINDOWS_VISIBLE:
                        strlog = _debugTag + "%ProcessInteraction%接收到'显示或隐藏窗口'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            bool bVisible = false;
                            if (!bool.TryParse(copyData.lpData, out bVisible))
                            {
                                strlog = _errorTag + "%ProcessInteraction%解析显示或隐藏窗口参数失败!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                                return;
                            }
                            else
                            {
                                // Visibility follows the same pattern as locking: every screen
                                // gets the same flag, and UpdateScreenInfo is called for each
                                // index in turn.
                                for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                                {
                                    SysConfig.sysData.ScreenList[i].IsVisible = bVisible;
                                    UpdateScreenInfo(i);
                                }
                                m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            }
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'显示或隐藏窗口'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_SET_PLAYER_PROPERTY:
                        strlog = _debugTag + "%ProcessInteraction%接收到'设置播放属性'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            // A null result from FromString is treated as an unreadable payload.
                            PlayerPropertyArgs ppArgs = PlayerPropertyArgs.FromString(copyData.lpData);
                            if (ppArgs != null)
                            {
                                bool bNeedRestartPlay = false;
                                // The restart decision is made before IsNormalRender is
                                // overwritten, because afterwards the old and new values would be
                                // equal. A restart is needed only when the render mode actually
                                // changes and IsHasPlayProgramInPlay returns true. Changing only
                                // the other two properties never triggers it.
                                if (ppArgs.IsNormalRender != SysConfig.sysData.IsNormalRender && IsHasPlayProgramInPlay())
                                {
                                    bNeedRestartPlay = true;
                                }
                                SysConfig.sysData.IsNormalRender = ppArgs.IsNormalRender;
                                SysConfig.sysData.IsPreventVideoStuck = ppArgs.IsPreventVideoStuck;
                                // On the Windows7E system type the VSync draw effect is always
                                // forced off, whatever the sender asked for; on other systems the
                                // requested value is taken.
                                if (OperateSystemType == Nova.system.OprationSystemType.Windows7E)
                                {
                                    SysConfig.sysData.IsEffectVSyncDraw = false;
                                }
                                else
                                {
                                    SysConfig.sysData.IsEffectVSyncDraw = ppArgs.IsVsyncDrawEffect;
                                }

                                // UpdatePlayerProperty runs before RestartCurrentPlay, so the
                                // settings are updated before any restart begins.
                                UpdatePlayerProperty();

                                if (bNeedRestartPlay)
                                {
                                    RestartCurrentPlay();
                                }

                                m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            }
                            else
                            {
                                strlog = _errorTag + "%ProcessInteraction%解析播放属性参数失败!";
                                Trace.WriteLine(strlog);
                                m.Result = (IntPtr)APIMessage.MESSAGE_PARAM_INVALID;
                            }
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'设置播放属性'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    default:
                        {
                            // Unknown wParam codes set bHasDealed false and leave m.Result
                            // unchanged.
                            bHasDealed = false;
                            break;
                        }
                }
            }
            else
            {
                // Outside WM_COPYDATA the message number itself is the command. Where it is used,
                // wParam carries the sender's window handle, read with ToInt32. Query replies go
                // to that handle as a new WM_COPYDATA message whose dwData is the handle of
                // _innerMessageForm.
                COPYDATASTRUCT copyData = new COPYDATASTRUCT();
                string strSend = "";
                int outProcessWnd = 0;
                switch (m.Msg)
                {
                    case APIMessage.WPARAM_MESSAGE_HANDSHAKE:
                        strlog = _debugTag + "%ProcessInteraction%接收到'握手'消息.";
                        Trace.WriteLine(strlog);
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        // The sender's handle is stored, and _bInOperMode is set, even before
                        // loading finishes. Entering interaction mode, sending the message back to
                        // that handle, setting the soft dog start argument and setting
                        // SysConfig.SaveInvalid happen only once the form has loaded.
                        _hOutPorcessWnd = m.WParam.ToInt32();
                        if (_formLoadOver)
                        {
                            EnterInteractionMode();
                            APIMessage.SendSimplyMessage(_hOutPorcessWnd, 1280, 0, 0);
                            _monitorBySoftDog.SetStartArgument(DOG_RESTART_INOPER_TAG);
                            SysConfig.SaveInvalid = true;
                        }
                        _bInOperMode = true;
                        break;
                    case APIMessage.WPARAM_MESSAGE_EXIT:
                        strlog = _debugTag + "%ProcessInteraction%接收到'退出'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            // When loaded, the form is closed through Close with _bExitWithoutSave
                            // set. Before loading finishes, the current process is killed at once
                            // instead, after the success code has been written.
                            _bExitWithoutSave = true;
                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            this.Close();
                        }
                        else
                        {
                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            Process.GetCurrentProcess().Kill();
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_PAUSE:
                        strlog = _debugTag + "%ProcessInteraction%接收到'暂停播放'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            // Pause calls the menu item's click handler directly, so it follows
                            // the same path as choosing Pause from the menu.
                            toolStripMenuItem_Pause_Click(this, EventArgs.Empty);
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'暂停播放'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_STOP:
                        strlog = _debugTag + "%ProcessInteraction%接收到'停止播放'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            CloseForm(_playInfViewFrm);
                            // Stop closes the playback-information view first and then calls the
                            // Stop menu handler with a null sender and null arguments, so that
                            // handler must not depend on either.
                            toolStripMenuItem_Stop_Click(null, null);
                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            strlog = _debugTag + "%ProcessInteraction%将播放信息查看窗口关闭!";
                            Trace.WriteLine(strlog);
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'停止播放'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_GET_PLAYLOG_INF:
                        strlog = _debugTag + "%ProcessInteraction%接收到'获取播放日志信息'消息.";
                        Trace.WriteLine(strlog);
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        // Each query reply turns an event-args object into a string with ToString
                        // and sends it back with SendMessage. m.Result is set to success before
                        // the reply goes out. This query, and the md5, file-operation and property
                        // queries, answer even before the form has loaded.
                        PlayLogInfoEventArgs playLogInfoArgs = new PlayLogInfoEventArgs(PlayLogPath, "Screen", SysConfig.sysData.ValidLogDays);
                        strSend = playLogInfoArgs.ToString();
                        byte[] tmpData = System.Text.Encoding.Default.GetBytes(strSend);
                        copyData.dwData = new IntPtr(_innerMessageForm.Handle.ToInt32());
                        copyData.lpData = strSend;
                        // cbData is the string's byte count in Encoding.Default plus one for the
                        // terminating null. For example, "abc" is 3 bytes, so cbData is 4; a
                        // character that takes two bytes in the default code page counts twice.
                        copyData.cbData = tmpData.Length + 1;			// 包含结束符
                        outProcessWnd = m.WParam.ToInt32();
                        APIMessage.SendMessage(outProcessWnd, APIMessage.WM_COPYDATA, APIMessage.WPARAM_MESSAGE_GET_PLAYLOG_INF, ref copyData);
                        break;
                    case APIMessage.WPARAM_MESSAGE_GET_PLAY_INF:
                        strlog = _debugTag + "%ProcessInteraction%接收到'获取播放信息'消息.";
                        Trace.WriteLine(strlog);
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        // Play information is serialized from _screenPlyInfList as it stands at
                        // the moment of the query. tmpData, declared in the previous case, is
                        // reused here because all switch sections share one scope; buffer is
                        // shared the same way below.
                        PlayInfoEventArgs playInfArgs = new PlayInfoEventArgs(_screenPlyInfList);
                        strSend = playInfArgs.ToString();
                        tmpData = System.Text.Encoding.Default.GetBytes(strSend);
                        copyData.dwData = new IntPtr(_innerMessageForm.Handle.ToInt32());
                        copyData.lpData = strSend;
                        copyData.cbData = tmpData.Length + 1;			// 包含结束符
                        outProcessWnd = m.WParam.ToInt32();
                        APIMessage.SendMessage(outProcessWnd, APIMessage.WM_COPYDATA, APIMessage.WPARAM_MESSAGE_GET_PLAY_INF, ref copyData);
                        break;
                    case APIMessage.WPARAM_MESSAGE_GET_SCREEN_INFO:
                        strlog = _debugTag + "%ProcessInteraction%接收到'获取显示屏信息'消息.";
                        Trace.WriteLine(strlog);
                        if (_formLoadOver)
                        {
                            m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                            // Among the queries, only this one checks _formLoadOver. The
                            // rectangles are rebuilt from SysConfig.sysData.ScreenList in list
                            // order, so index i here matches index i in the set-screen-info
                            // command.
                            List<Rectangle> tmpList = new List<Rectangle>();
                            for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                            {
                                tmpList.Add(new Rectangle(SysConfig.sysData.ScreenList[i].X, SysConfig.sysData.ScreenList[i].Y, SysConfig.sysData.ScreenList[i].Width, SysConfig.sysData.ScreenList[i].Height));
                            }
                            LEDScreenInfoEventArgs lsInfoArgs = new LEDScreenInfoEventArgs(tmpList);
                            strSend = lsInfoArgs.ToString();
                            tmpData = System.Text.Encoding.Default.GetBytes(strSend);
                            copyData.dwData = new IntPtr(_innerMessageForm.Handle.ToInt32());
                            copyData.lpData = strSend;
                            copyData.cbData = tmpData.Length + 1;			// 包含结束符
                            outProcessWnd = m.WParam.ToInt32();
                            APIMessage.SendMessage(outProcessWnd, APIMessage.WM_COPYDATA, APIMessage.WPARAM_MESSAGE_GET_SCREEN_INFO, ref copyData);
                        }
                        else
                        {
                            strlog = _debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'获取显示屏信息'命令.";
                            Trace.WriteLine(strlog);
                        }
                        break;
                    case APIMessage.WPARAM_MESSAGE_GET_MD5_CODEC_INFO:
                        strlog = _debugTag + "%ProcessInteraction%接收到'获取md5编码信息'消息.";
                        Trace.WriteLine(strlog);
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        // Reports the md5 flags and the shared block size last set by
                        // WPARAM_MESSAGE_SET_MD5_CODEC_INFO, or their starting values if that
                        // command never arrived.
                        Md5CodecEventArgs md5Args = new Md5CodecEventArgs(_bMd5CodeInPlayProgram, _bEnableMd5Check, UC_PlayProgram.MD5_CACUSIZE);
                        strSend = md5Args.ToString();
                        byte[] buffer = System.Text.Encoding.Default.GetBytes(strSend);
                        copyData.dwData = new IntPtr(_innerMessageForm.Handle.ToInt32());
                        copyData.lpData = strSend;
                        copyData.cbData = buffer.Length + 1;			// 包含结束符
                        outProcessWnd = m.WParam.ToInt32();
                        APIMessage.SendMessage(outProcessWnd, APIMessage.WM_COPYDATA, APIMessage.WPARAM_MESSAGE_GET_MD5_CODEC_INFO, ref copyData);
                        break;
                    case APIMessage.WPARAM_MESSAGE_GET_FILE_OPER_INFO:
                        strlog = _debugTag + "%ProcessInteraction%接收到'获取文件操作信息'消息.";
                        Trace.WriteLine(strlog);
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        // Reports the three fields stored by WPARAM_MESSAGE_SET_FILE_OPER_INFO,
                        // with no check that the form has loaded.
                        FileOperInfoEventArgs fileOperInfoArgs = new FileOperInfoEventArgs(_bFileCanEdit, _bFileInSpecDir, _specificDir);
                        strSend = fileOperInfoArgs.ToString();
                        buffer = System.Text.Encoding.Default.GetBytes(strSend);
                        copyData.dwData = new IntPtr(_innerMessageForm.Handle.ToInt32());
                        copyData.lpData = strSend;
                        copyData.cbData = buffer.Length + 1;			// 包含结束符
                        outProcessWnd = m.WParam.ToInt32();
                        APIMessage.SendMessage(outProcessWnd, APIMessage.WM_COPYDATA, APIMessage.WPARAM_MESSAGE_GET_FILE_OPER_INFO, ref copyData);
                        break;
                    case 1152:
                        strlog = _debugTag + "%ProcessInteraction%接收到'锁定'消息.";
                        Trace.WriteLine(strlog);
                        // Message 1152 calls EnterLock without reading wParam or lParam, and
                        // always reports success.
                        EnterLock();
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        break;
                    case 1153:
                        strlog = _debugTag + "%ProcessInteraction%接收到'解锁'消息.";
                        Trace.WriteLine(strlog);
                        // Message 1153 mirrors 1152 by calling LeaveLock, again without reading
                        // any parameter.
                        LeaveLock();
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        break;
                    case 1154:
                        strlog = _debugTag + "%ProcessInteraction%接收到'激活'消息.";
                        Trace.WriteLine(strlog);
                        // Setting TopMost and then clearing it raises the main window above other
                        // windows without leaving it permanently on top. In between, screen forms
                        // that are not already topmost are brought to the front.
                        this.TopMost = true;
                        for (int i = 0; i < _screenFormList.Count; i++)
                        {
                            if (!_screenFormList[i].TopMost)
                            {
                                _screenFormList[i].BringToFront();
                            }
                        }
                        this.TopMost = false;
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        break;
                    case 1162:
                        strlog = _debugTag + "%ProcessInteraction%接收到'获取播放属性'消息.";
                        Trace.WriteLine(strlog);
                        m.Result = (IntPtr)APIMessage.MESSAGE_SUCCESS;
                        // The VSync value reported here is the stored one, so on Windows7E it is
                        // always false, whatever the sender last requested.
                        PlayerPropertyArgs playerPropertyArgs = new PlayerPropertyArgs(SysConfig.sysData.IsPreventVideoStuck, SysConfig.sysData.IsEffectVSyncDraw, SysConfig.sysData.IsNormalRender);
                        strSend = playerPropertyArgs.ToString();
                        buffer = System.Text.Encoding.Default.GetBytes(strSend);
                        copyData.dwData = new IntPtr(_innerMessageForm.Handle.ToInt32());
                        copyData.lpData = strSend;
                        copyData.cbData = buffer.Length + 1;			// 包含结束符
                        outProcessWnd = m.WParam.ToInt32();
                        APIMessage.SendMessage(outProcessWnd, APIMessage.WM_COPYDATA, 1162, ref copyData);
                        break;
                    default:
                        {
                            bHasDealed = false;
                            break;
                        }
                }
            }
        }

        #endregion

        #region 辅助功能

        /// <summary>
        /// 解析通知文件：文件中的文字作为文字媒体，按次数(factor)或按时长(duration)播放
        /// </summary>
        private bool ParseNotificationFile(string playFilePath, NotificationPlayType playType, int factor, TimeSpan duration, out NotificationInfo notifyInf)
        {
            // notifyInf is null on every false return, and the file is only checked for existence
            // before the media object is built. ByCount maps to the Cycle play mode with factor as
            // the play count; every other type maps to Duration with a play count of 0. For
            // example, ByCount with factor 3 gives Cycle with 3 plays. The duration is passed in
            // both cases, and the display area is Rectangle.Empty.
            notifyInf = null;
            if (string.IsNullOrEmpty(playFilePath) || !File.Exists(playFilePath))
                return false;
            Nova.MediaItem.FileMedia txtMedia = new Nova.MediaItem.FileMedia(Nova.MediaItem.MediaType.Text, playFilePath);
            int playTimes = playType == NotificationPlayType.ByCount ? factor : 0;
            notifyInf = new NotificationInfo(txtMedia, Rectangle.Empty, playType == NotificationPlayType.ByCount ? NotificationPlayModeType.Cycle : NotificationPlayModeType.Duration, playTimes, duration);
            return true;
        }

        /// <summary>
        /// 通知播放器通知信息事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="notifyInf"></param>
        /// <param name="plyInf"></param>
        void NotifyPlayer_NotificationPlayInfo(object sender, NotificationInfo notifyInf, NotificationPlayInfo plyInf)
        {
            // Receives a player's progress for one notification and removes that notification from
            // the player once its limit is reached. A sender that is not a NotificationPlayer is
            // ignored.
            NotificationPlayer sndr = sender as NotificationPlayer;
            if (sndr != null)
            {
                bool bNeedRemove = false;
                if (notifyInf.PlayMode == NotificationPlayModeType.Cycle)
                {
                    // In Cycle mode the notification is removed when LoopNumber reaches PlayTimes.
                    // With PlayTimes 3, the report carrying LoopNumber 3 removes it; when
                    // PlayTimes is 0 or less, any non-negative LoopNumber removes it.
                    if (plyInf.LoopNumber >= notifyInf.PlayTimes)
                    {
                        bNeedRemove = true;
                    }
                }
                // In Duration mode removal happens once PlayedTime is equal to or greater than
                // Duration. A notification whose mode is neither Cycle nor Duration is never
                // removed by this handler.
                if (notifyInf.PlayMode == NotificationPlayModeType.Duration && plyInf.PlayedTime.CompareTo(notifyInf.Duration) >= 0)
                {
                    bNeedRemove = true;
                }
                if (bNeedRemove)
                {
                    sndr.RemoveOneNotification(notifyInf);
                }
            }
        }
        #endregion

        #region 定时器事件处理
        /// <summary>
        /// 停止定时器事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_StopTimer_Tick(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
