/*
 * Acts on command messages that another process sends to the player's inner message window, and
 * answers its queries. InnerMessageForm_ReceivedMessage switches on the message id. Plain messages
 * carry the sender's window handle in WParam. A WM_COPYDATA message (74) carries a sub-command id
 * in WParam and a text payload in its COPYDATASTRUCT, which PlayerDataParser or bool/int parsing
 * turns into typed values. Most commands that touch screens or playback are refused until
 * _formLoadOver is set. Queries are answered by sending a new WM_COPYDATA back to the asking
 * window, tagged with the query id. NotifyPlayer_NotificationPlayInfo removes a notification from
 * its player once its play count or play time has been reached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Nova.Dispatch;
using Nova.ProcessInteraction;
using Nova.Runtime.InteropServices;
using SelmeTro.Player;
using SelmeTro.UI;

namespace GallaRex
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        #region 进程交互消息处理

        /// <summary>
        /// 进程交互消息处理
        /// </summary>
        /// <param name="sender">消息发送者</param>
        /// <param name="m">消息内容</param>
        /// <param name="bHasDealed">消息是否已处理</param>
        private void InnerMessageForm_ReceivedMessage(object sender, ref Message m, out bool bHasDealed)
        {
            // Every branch starts out as handled, and only the two default branches clear
            // bHasDealed so the caller can pass unknown messages on. Across the cases, m.Result is
            // 1 on success and 3 when a payload cannot be parsed or fails a check. It is 255 when
            // a parsed command then fails to load, play or find its screen.
            bHasDealed = true;
            // The outer switch holds messages whose data fits in WParam/LParam, plus case 74
            // (WM_COPYDATA), which opens a second switch on the sub-command id.
            switch (m.Msg)
            {
                #region 握手消息

                // The handshake is accepted at any time; its WParam is the sending window's
                // handle.
                case 1120:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'握手'消息.");

                        // Replying 1 acknowledges the handshake even when the form is still
                        // loading and the mode switch below is skipped.
                        m.Result = (IntPtr)1;

                        // The handle is stored as an int, the same form the APIMessage calls in
                        // this file take for the target window.
                        this._hOutPorcessWnd = m.WParam.ToInt32();
                        // The mode switch, the 1280 reply, the soft-dog argument and SaveInvalid
                        // happen only after loading has finished; before that only _bInOperMode is
                        // recorded below.
                        if (this._formLoadOver)
                        {
                            this.EnterInteractionMode();
                            // Sends message 1280 with zero parameters back to the window that
                            // performed the handshake.
                            APIMessage.SendSimplyMessage(_hOutPorcessWnd, 1280, 0, 0);
                            // Gives _monitorBySoftDog the DOG_RESTART_INOPER_TAG as its start
                            // argument, while the player is in interaction mode.
                            this._monitorBySoftDog.SetStartArgument(this.DOG_RESTART_INOPER_TAG);
                            // SaveInvalid is set globally on SysConfig once the player is under
                            // external control.
                            SysConfig.SaveInvalid = true;
                        }
                        // Set whether or not loading has finished, so the flag reflects the
                        // handshake in both paths.
                        this._bInOperMode = true;
                        break;
                    }

                #endregion

                #region 退出消息

                // Exit takes one of two paths. After loading, the form is closed with
                // _bExitWithoutSave set, so the normal close path runs. Before loading, the
                // process is killed outright.
                case 1121:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'退出'消息.");

                        if (this._formLoadOver)
                        {
                            // The flag must be set before Close, because the close handlers run
                            // during the Close call.
                            this._bExitWithoutSave = true;
                            // The result is assigned before the call that ends the window, since
                            // nothing after Close in this case runs for the sender.
                            m.Result = (IntPtr)1;
                            this.Close();
                        }
                        else
                        {
                            m.Result = (IntPtr)1;
                            // Kill terminates the whole process at once, skipping form closing
                            // handlers and any saving.
                            Process.GetCurrentProcess().Kill();
                        }
                        break;
                    }

                #endregion

                #region 暂停消息

                // Pause calls the menu item's click handler, so it behaves the same as a user
                // click.
                case 1123:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'暂停播放'消息.");
                        // Before loading finishes this command is only logged; no result value is
                        // assigned in that branch.
                        if (this._formLoadOver)
                        {
                            m.Result = (IntPtr)1;
                            this.toolStripMenuItem_Pause_Click(this, EventArgs.Empty);
                        }
                        else
                        {
                            Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'暂停播放'命令.");
                        }
                        break;
                    }

                #endregion

                #region 停止消息

                // Stop closes the play-information viewer first and then calls the stop menu
                // handler with null sender and args, so that handler must not rely on either.
                case 1124:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'停止播放'消息.");
                        if (this._formLoadOver)
                        {
                            // 停止播放方案

                            this.CloseForm(_playInfViewFrm);
                            this.toolStripMenuItem_Stop_Click(null, null);
                            // The result is set after the stop has run; the other cases in this
                            // file usually set it before acting.
                            m.Result = (IntPtr)1;

                            Trace.WriteLine(_debugTag + "%ProcessInteraction%将播放信息查看窗口关闭!");
                        }
                        else
                        {
                            Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'停止播放'命令.");
                        }
                        break;
                    }

                #endregion

                #region 获取md5编码信息消息

                // The md5 query is answered even before loading finishes. It reports the
                // md5-in-program flag, the md5-check flag and the static
                // UC_PlayProgram.MD5_CACUSIZE.
                case 1126:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'获取md5编码信息'消息.");
                        m.Result = (IntPtr)1;
                        Md5CodecEventArgs md5Arg = new Md5CodecEventArgs(this._bMd5CodeInPlayProgram, this._bEnableMd5Check, UC_PlayProgram.MD5_CACUSIZE);
                        // Md5CodecEventArgs.ToString turns the three values into the text that is
                        // sent back.
                        string msgInfo = md5Arg.ToString();
                        // The byte count uses Encoding.Default, the system ANSI code page, so for
                        // non-ASCII text cbData can differ from msgInfo.Length.
                        byte[] btMsgInfo = System.Text.Encoding.Default.GetBytes(msgInfo);

                        // Reply structure: dwData carries this process's inner message window
                        // handle, so the receiver can tell which window answered.
                        Nova.Runtime.InteropServices.COPYDATASTRUCT cds;
                        cds.dwData = (IntPtr)this._innerMessageForm.Handle.ToInt32();
                        cds.lpData = msgInfo;
                        // One extra byte covers the terminating null of the marshalled string; for
                        // example "abc" gives 3 bytes and cbData 4.
                        cds.cbData = btMsgInfo.Length + 1;
                        // For query messages WParam is the window that asked, and the reply goes
                        // there.
                        int hSendWnd = m.WParam.ToInt32();

                        // 74 is WM_COPYDATA, and its WParam slot repeats the query id 1126 so the
                        // receiver can match the reply to its question. SendMessage is
                        // synchronous, so the reply is processed before this handler returns.
                        APIMessage.SendMessage(hSendWnd, 74, 1126, ref cds);
                        break;
                    }

                #endregion

                #region 屏体信息查询消息

                // The screen-information query copies each ScreenList entry's X, Y, Width and
                // Height into a Rectangle and sends the list back, tagged 1128.
                case 1128:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'获取显示屏信息'消息.");
                        if (this._formLoadOver)
                        {
                            m.Result = (IntPtr)1;
                            List<Rectangle> rectList = new List<Rectangle>();
                            // An empty ScreenList yields an empty list, which is still serialised
                            // and sent.
                            for (int index = 0; index < SysConfig.sysData.ScreenList.Count; index++)
                            {
                                rectList.Add(new Rectangle(SysConfig.sysData.ScreenList[index].X,
                                                           SysConfig.sysData.ScreenList[index].Y,
                                                           SysConfig.sysData.ScreenList[index].Width,
                                                           SysConfig.sysData.ScreenList[index].Height));
                            }
                            LEDScreenInfoEventArgs ledScreenArg = new LEDScreenInfoEventArgs(rectList);
                            string msgInfo = ledScreenArg.ToString();
                            byte[] btMsgInfo = System.Text.Encoding.Default.GetBytes(msgInfo);
                            Nova.Runtime.InteropServices.COPYDATASTRUCT cds;
                            cds.dwData = (IntPtr)this._innerMessageForm.Handle.ToInt32();
                            cds.lpData = msgInfo;
                            cds.cbData = btMsgInfo.Length + 1;
                            int hSendWnd = m.WParam.ToInt32();
                            // Same reply pattern as the md5 query, with the query id 1128 in the
                            // WParam slot.
                            APIMessage.SendMessage(hSendWnd, 74, 1128, ref cds);
                        }
                        else
                        {
                            Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'获取显示屏信息'命令.");
                        }
                        break;
                    }

                #endregion

                #region 文件操作信息查询消息

                // The file-operation query is answered even before loading. It reports whether
                // files may be edited, whether they must lie in a specific directory, and that
                // directory.
                case 1136:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'获取文件操作信息'消息.");
                        m.Result = (IntPtr)1;
                        FileOperInfoEventArgs fileOperArg = new FileOperInfoEventArgs(this._bFileCanEdit, this._bFileInSpecDir, this._specificDir);

                        string msgInfo = fileOperArg.ToString();
                        byte[] btMsgInfo = System.Text.Encoding.Default.GetBytes(msgInfo);
                        Nova.Runtime.InteropServices.COPYDATASTRUCT cds;
                        cds.dwData = (IntPtr)this._innerMessageForm.Handle.ToInt32();
                        cds.lpData = msgInfo;
                        cds.cbData = btMsgInfo.Length + 1;
                        int hSendWnd = m.WParam.ToInt32();
                        // Reply tagged 1136, built the same way as the other query replies.
                        APIMessage.SendMessage(hSendWnd, 74, 1136, ref cds);
                        break;
                    }

                #endregion

                #region 复制数据消息

                // WM_COPYDATA: the sender's COPYDATASTRUCT is read from LParam, and WParam selects
                // the command.
                case 74:
                    {
                        COPYDATASTRUCT cds = new COPYDATASTRUCT();
                        Type t = cds.GetType();
                        // GetLParam marshals the structure LParam points to into a managed copy,
                        // so lpData becomes an ordinary string. WM_COPYDATA data is only valid
                        // during the message, and this copy lets the cases below use the text
                        // freely.
                        cds = (COPYDATASTRUCT)m.GetLParam(t);
                        // Here WParam is the sub-command id, not a window handle as in the outer
                        // query cases.
                        int nMsg = m.WParam.ToInt32();

                        switch (nMsg)
                        {
                            #region 设置界面模式

                            // The interface-mode command is acknowledged with 1 and changes no
                            // state.
                            case 1140:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置界面模式'消息.");
                                    m.Result = (IntPtr)1;
                                    break;
                                }

                            #endregion

                            #region 设置运行模式

                            // The run-mode command is allowed before loading finishes; it changes
                            // window and tray visibility.
                            case 1141:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置运行模式'消息.");
                                    try
                                    {
                                        #region 检验运行模式

                                        // Enum.Parse accepts a member name or a numeric string. An
                                        // unknown name throws and ends in the catch with result 3.
                                        // A number such as "99" parses to an undefined value, and
                                        // the IsDefined check below rejects it.
                                        RunModeType mode = (RunModeType)(System.Enum.Parse(typeof(RunModeType), cds.lpData));

                                        if (!System.Enum.IsDefined(typeof(RunModeType), mode))
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%解析不出运行模式枚举参数!");
                                            m.Result = (IntPtr)3;
                                            // This break inside the try leaves the inner switch
                                            // case; the catch is not involved.
                                            break;
                                        }

                                        #endregion

                                        m.Result = (IntPtr)1;
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%将播放信息查看窗口关闭!");
                                        // The play-information viewer is closed before the mode
                                        // changes, for either target mode.
                                        this.CloseForm(_playInfViewFrm);

                                        this._runModeType = mode;
                                        // Setting mode shows the main form normally and hides the
                                        // tray icon. Every other mode shows the tray icon, with
                                        // FormTitle as its tooltip, and minimises and hides the
                                        // form.
                                        if (this._runModeType == RunModeType.Setting)
                                        {
                                            this.Visible = true;
                                            this.notifyIcon_Main.Visible = false;
                                            this.WindowState = FormWindowState.Normal;
                                        }
                                        else
                                        {
                                            this.notifyIcon_Main.Visible = true;
                                            notifyIcon_Main.Text = FormTitle;

                                            this.WindowState = FormWindowState.Minimized;
                                            // Hide removes the form from view, leaving the tray
                                            // icon made visible above.
                                            this.Hide();
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Trace.WriteLine(_errorTag + "%ProcessInteraction%解析不出运行模式枚举参数!出现异常:" + e.Message);
                                        m.Result = (IntPtr)3;
                                    }
                                    break;
                                }

                            #endregion

                            #region 设置md5编码信息

                            // The md5 settings are accepted before loading finishes. The fields
                            // change only when parsing succeeds, so a bad payload leaves the
                            // previous values intact.
                            case 1125:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置md5编码信息'消息.");
                                    bool bMd5InPlayProgram = false;
                                    bool bEnableMd5Check = false;
                                    int subLength = 0;

                                    if (PlayerDataParser.DeserializeMd5Info(cds.lpData, ref bMd5InPlayProgram, ref bEnableMd5Check, ref subLength))
                                    {
                                        this._bMd5CodeInPlayProgram = bMd5InPlayProgram;
                                        // MD5_CACUSIZE is static on UC_PlayProgram, so the new
                                        // length applies to every play-program control.
                                        UC_PlayProgram.MD5_CACUSIZE = subLength;

                                        this._bEnableMd5Check = bEnableMd5Check;
                                        m.Result = (IntPtr)1;
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_errorTag + "%ProcessInteraction%解析不出md5编码信息参数!");
                                        m.Result = (IntPtr)3;
                                    }
                                    break;
                                }

                            #endregion

                            #region 设置语言

                            // The language command passes the payload text unchanged to
                            // ChangeLanguage, but only after loading has finished.
                            case 1139:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置语言'消息.");
                                    if (this._formLoadOver)
                                    {
                                        m.Result = (IntPtr)1;
                                        this.ChangeLanguage(cds.lpData);
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'设置语言'命令.");
                                    }
                                    break;
                                }

                            #endregion

                            #region 设置屏体信息

                            // Setting screen information requires a loaded form. A null or empty
                            // rectangle list is rejected with 3.
                            case 1127:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置屏体信息'消息.");
                                    if (this._formLoadOver)
                                    {
                                        List<Rectangle> rectCfgList = PlayerDataParser.DeserializeRectList(cds.lpData);
                                        if (rectCfgList != null && rectCfgList.Count > 0)
                                        {
                                            m.Result = (IntPtr)1;
                                            // SetScreenCount receives the new count before
                                            // ScreenList itself is resized below.
                                            SetScreenCount(rectCfgList.Count);

                                            // ScreenList is resized to the received count. With 3
                                            // stored and 2 received, nSubNum is 1 and the last
                                            // entry is removed. With 2 stored and 5 received, 3
                                            // new ScreenInfo entries are appended. Because
                                            // trimming and appending happen at the end, the
                                            // leading entries keep their other settings.
                                            int nSubNum = Math.Abs(SysConfig.sysData.ScreenList.Count - rectCfgList.Count);
                                            if (SysConfig.sysData.ScreenList.Count > rectCfgList.Count)
                                            {
                                                for (int index = 0; index < nSubNum; index++)
                                                {
                                                    SysConfig.sysData.ScreenList.RemoveAt(SysConfig.sysData.ScreenList.Count - 1);
                                                }
                                            }
                                            else
                                            {
                                                for (int index = 0; index < nSubNum; index++)
                                                {
                                                    SysConfig.sysData.ScreenList.Add(new ScreenInfo());
                                                }
                                            }

                                            // After resizing, both lists have the same count, so
                                            // rectCfgList[index] is in range. X and Y are copied
                                            // as given, and a width or height below MINWINDOWSIZE
                                            // is raised to it.
                                            for (int index = 0; index < SysConfig.sysData.ScreenList.Count; index++)
                                            {
                                                SysConfig.sysData.ScreenList[index].X = rectCfgList[index].Left;
                                                SysConfig.sysData.ScreenList[index].Y = rectCfgList[index].Top;
                                                SysConfig.sysData.ScreenList[index].Width = Math.Max(SysConfigData.MINWINDOWSIZE, rectCfgList[index].Width);
                                                SysConfig.sysData.ScreenList[index].Height = Math.Max(SysConfigData.MINWINDOWSIZE, rectCfgList[index].Height);
                                            }
                                            // Backup play is switched off, and InitScreen then
                                            // rebuilds the screens from the updated list; this
                                            // order lets InitScreen see both changes.
                                            SysConfig.sysData.IsBackupPlay = false;
                                            this.InitScreen();
                                        }
                                        else
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%解析不出设置屏体信息参数!");
                                            m.Result = (IntPtr)3;
                                        }
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'设置屏体信息'命令.");
                                    }
                                    break;
                                }

                            #endregion

                            #region 文件操作信息设置消息

                            // Setting file-operation information requires a loaded form. The three
                            // values are stored only when the payload parses.
                            case 1129:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置文件操作信息'消息.");
                                    if (this._formLoadOver)
                                    {
                                        bool bCanEdit = false;
                                        bool bRightFileName = false;
                                        string dir = null;

                                        if (PlayerDataParser.DeserializeFileOperInfo(cds.lpData, ref bCanEdit, ref bRightFileName, ref dir))
                                        {
                                            m.Result = (IntPtr)1;

                                            this._bFileCanEdit = bCanEdit;
                                            this._bFileInSpecDir = bRightFileName;
                                            this._specificDir = dir;

                                            // The editability flag is pushed to every display
                                            // screen, so windows on all screens follow the new
                                            // setting.
                                            for (int index = 0; index < _dspScreenInfList.Count; index++)
                                            {
                                                _dspScreenInfList[index].DisplayScreen.IsWindowCanEditable = _bFileCanEdit;
                                            }

                                            // The play-program menu page and the New, Open, Save
                                            // and Save As buttons are shown only while editing is
                                            // allowed.
                                            toolStripMenuItem_PagePlayProgram.Visible = _bFileCanEdit;

                                            toolStripButton_New.Visible = _bFileCanEdit;
                                            toolStripButton_Open.Visible = _bFileCanEdit;
                                            toolStripButton_Save.Visible = _bFileCanEdit;
                                            toolStripButton_SaveAs.Visible = _bFileCanEdit;
                                        }
                                        else
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%解析不出文件操作信息参数!");
                                            m.Result = (IntPtr)3;
                                        }
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'设置文件操作信息'命令.");
                                    }
                                    break;
                                }

                            #endregion

                            #region 操作播放方案消息

                            // The play-program command parses a screen index, a file name, a flag
                            // and the file body. It then reloads and starts that screen's program,
                            // answering 3 for bad input and 255 for load or start failures.
                            case 1137:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'播放播放方案'消息.");
                                    if (this._formLoadOver)
                                    {
                                        #region 播放方案消息处理

                                        int nIndex = 0;
                                        bool bUseProPointer = false;
                                        string fileName = null;
                                        string fileBody = null;

                                        if (PlayerDataParser.DeserializePlaylistFile(cds.lpData, ref nIndex, ref fileName, ref bUseProPointer, ref fileBody))
                                        {
                                            // nIndex is bounded by the number of tab pages in
                                            // _playProgramTab. It is then used to index
                                            // _dspScreenInfList and _playProgramCanMd5Check.
                                            if (nIndex < 0 || nIndex >= this._playProgramTab.TabPages.Count)
                                            {
                                                Trace.WriteLine(_errorTag + "%ProcessInteraction%屏序号超出实际范围!");
                                                m.Result = (IntPtr)3;
                                                break;
                                            }

                                            PlayProgramDispatcher playProgramDispatcher = this._dspScreenInfList[nIndex].PlayProgramDispatcher;
                                            UC_PlayProgram playProgramEditUC = this._dspScreenInfList[nIndex].PlayProgramEditUC;

                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%关闭播放信息查看窗口!");
                                            // The viewer is closed before the screen's program is
                                            // replaced.
                                            this.CloseForm(_playInfViewFrm);

                                            // A program that is loaded or playing is unloaded
                                            // first, so the dispatcher is cleared before the
                                            // editor loads the new file.
                                            if (playProgramDispatcher.DispatchType == DispatcherStatusType.Loaded ||
                                                playProgramDispatcher.DispatchType == DispatcherStatusType.Played)
                                            {
                                                playProgramDispatcher.UnLoadPlayProgram();
                                            }

                                            // bUseProPointer and fileBody are passed through with
                                            // the file name; a load failure logs
                                            // UC_PlayProgram.LastError and answers 255.
                                            if (!playProgramEditUC.LoadPlayProgram(fileName, bUseProPointer, fileBody))
                                            {
                                                Trace.WriteLine(_errorTag + "%ProcessInteraction%加载失败:" + UC_PlayProgram.LastError);
                                                m.Result = (IntPtr)255;
                                                break;
                                            }

                                            // A program that loads but has no content is also
                                            // treated as a failure, with 255.
                                            if (playProgramEditUC.IsPlayProgramEmtpy())
                                            {
                                                Trace.WriteLine(_errorTag + "%ProcessInteraction%播放方案文件为空!");
                                                m.Result = (IntPtr)255;
                                                break;
                                            }

                                            // The md5 check flag for this screen is set before
                                            // starting and cleared again if StartPlay does not
                                            // return SUCCEED. It therefore stays true only for a
                                            // program that started.
                                            this._playProgramCanMd5Check[nIndex] = true;
                                            // The screen's play information is reset before
                                            // StartPlay, so what is recorded refers to the new
                                            // program.
                                            this.ResetScreenPlayInfo(nIndex);

                                            if (this.StartPlay(nIndex) != DispatchResultType.SUCCEED)
                                            {
                                                this._playProgramCanMd5Check[nIndex] = false;
                                                Trace.WriteLine(_errorTag + "%ProcessInteraction%启动播放失败!");
                                                m.Result = (IntPtr)255;
                                                break;
                                            }
                                            m.Result = (IntPtr)1;
                                        }
                                        else
                                        {
                                            // A payload that does not parse gets 3 and leaves the
                                            // current program untouched.
                                            m.Result = (IntPtr)3;
                                        }

                                        #endregion
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'播放播放方案'命令.");
                                    }
                                    break;
                                }

                            #endregion

                            #region 操作播放排期消息

                            // The schedule-file command is answered with 2 and nothing else
                            // happens.
                            case 1138:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'播放排期文件'消息.");
                                    m.Result = (IntPtr)2;
                                    break;
                                }

                            #endregion

                            #region 播放日志信息设置消息

                            // The play-log command parses a log path and a number of valid days.
                            // The path is created if missing and the days must be positive. Both
                            // values are applied only after every check has passed.
                            case 1142:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置播放日志信息'消息.");
                                    string logPath = null;
                                    int logVaildDays = 0;

                                    if (PlayerDataParser.DeserializePlaylogInfo(cds.lpData, ref logPath, ref logVaildDays))
                                    {
                                        try
                                        {
                                            // Directory.Exists and CreateDirectory throw for
                                            // malformed or inaccessible paths; the catch below
                                            // turns that into 3 without changing any setting.
                                            if (!System.IO.Directory.Exists(logPath))
                                            {
                                                System.IO.DirectoryInfo fInf = System.IO.Directory.CreateDirectory(logPath);
                                                if (fInf == null)
                                                {
                                                    Trace.WriteLine(_errorTag + "%ProcessInteraction%路径无法创建!");
                                                    m.Result = (IntPtr)3;
                                                    break;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%路径访问出现异常!" + ex.Message);
                                            m.Result = (IntPtr)3;
                                            break;
                                        }

                                        // A value such as 0 or -5 is rejected with 3, even though
                                        // the directory may already have been created above.
                                        if (logVaildDays <= 0)
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%日志有效天数不能为0或负值!");
                                            m.Result = (IntPtr)3;
                                            break;
                                        }
                                        m.Result = (IntPtr)1;
                                        // The path goes to the PlayLogPath property and the days
                                        // to SysConfig, both only on success.
                                        PlayLogPath = logPath;
                                        SysConfig.sysData.ValidLogDays = logVaildDays;
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_errorTag + "%ProcessInteraction%解析播放日志参数失败!");
                                        m.Result = (IntPtr)3;
                                    }
                                    break;
                                }

                            #endregion

                            #region 设置解锁密码消息

                            // The unlock password is stored as the raw payload with no parsing.
                            // _bSetPasswordFromMessage marks that it came from a message.
                            case 1145:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置解锁密码'消息.");
                                    this._bSetPasswordFromMessage = true;
                                    this._unLockPasswordFromMessage = cds.lpData;
                                    m.Result = (IntPtr)1;
                                    break;
                                }

                            #endregion

                            #region 设置是否检测控制系统消息

                            // The detect-control-system flag is parsed with bool.TryParse, which
                            // accepts "true" or "false" in any letter case. Anything else gives 3.
                            case 1155:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置是否检测控制系统'消息.");
                                    bool bValue = false;
                                    if (!bool.TryParse(cds.lpData, out bValue))
                                    {
                                        Trace.WriteLine(_errorTag + "%ProcessInteraction%解析是否检测控制系统参数失败!");
                                        m.Result = (IntPtr)3;
                                    }
                                    else
                                    {
                                        this._bDetectSender = bValue;
                                        // False stops detection and writes the termination time to
                                        // HANDSHAKE_FILE. True starts detection with DETECT_PERIOD
                                        // only if it is not already running, so a repeated true
                                        // does not restart it. When _detectSender is null, only
                                        // the flag is stored.
                                        if (!bValue)
                                        {
                                            if (this._detectSender != null)
                                            {
                                                this._detectSender.TerminateDetect();
                                                SaveInfoToTxtFile(SysConfigData.HANDSHAKE_FILE, DateTime.Now.ToString() + "-Detect is Terminated!", false);
                                            }
                                        }
                                        else if (this._detectSender != null && !this._detectSender.IsDetecting)
                                        {
                                            this._detectSender.StartDetect(DETECT_PERIOD);
                                        }
                                        m.Result = (IntPtr)1;
                                    }
                                    break;
                                }

                            #endregion

                            #region 设置重启时间信息消息

                            // The restart settings are written into SysConfig.sysData only when
                            // the payload parses; nothing else is rescheduled here.
                            case 1156:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置重启信息'消息.");
                                    bool isRestart = false;
                                    TimeSpan timeSpan = default(TimeSpan);
                                    if (PlayerDataParser.DeserializeRestartInfo(cds.lpData, ref isRestart, ref timeSpan))
                                    {
                                        SysConfig.sysData.IsRestartAtTime = isRestart;
                                        SysConfig.sysData.RestartTime = timeSpan;
                                        m.Result = (IntPtr)1;
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_errorTag + "%ProcessInteraction%解析重启信息参数失败!");
                                        m.Result = (IntPtr)3;
                                    }
                                    break;
                                }

                            #endregion

                            #region 播放通知消息

                            // The play-notification command parses a screen number, file path,
                            // play type, count and duration, then queues and plays the
                            // notification on that screen.
                            case 1157:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'播放通知'消息.");
                                    if (this._formLoadOver)
                                    {
                                        #region 播放通知处理

                                        int scrNum = 0;
                                        string notiPath = null;
                                        NotificationPlayType playMode = default(NotificationPlayType);
                                        int playTimes = 0;
                                        TimeSpan playDuration = default(TimeSpan);
                                        NotificationInfo notiInfo;
                                        if (PlayerDataParser.DeserializeNotification(cds.lpData, ref scrNum, ref notiPath, ref playMode, ref playTimes, ref playDuration))
                                        {
                                            // The screen number is checked against
                                            // _dspScreenInfList and then used to index
                                            // _notificationPlayerList, so the two lists are
                                            // treated as having one entry per screen.
                                            if (scrNum < 0 || scrNum >= this._dspScreenInfList.Count)
                                            {
                                                Trace.WriteLine(_errorTag + "%ProcessInteraction%指定播放的屏不存在!");
                                                m.Result = (IntPtr)255;
                                                break;
                                            }

                                            // ParseNotificationFile builds notiInfo from the file
                                            // and the parsed settings; if it fails, nothing is
                                            // added and the answer is 255.
                                            if (!ParseNotificationFile(notiPath, playMode, playTimes, playDuration, out notiInfo))
                                            {
                                                Trace.WriteLine(_errorTag + "%ProcessInteraction%解析通知文件失败!");
                                                m.Result = (IntPtr)255;
                                            }
                                            else
                                            {
                                                m.Result = (IntPtr)1;
                                                // The notification is added to the player's list
                                                // before playback starts, so
                                                // NotifyPlayer_NotificationPlayInfo can later find
                                                // it and remove it.
                                                this._notificationPlayerList[scrNum].AddOneNotificaton(notiInfo);
                                                this._notificationPlayerList[scrNum].PlayNotification(notiInfo);
                                            }
                                        }
                                        else
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%解析通知参数失败!");
                                            m.Result = (IntPtr)3;
                                        }

                                        #endregion
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'播放通知'命令.");
                                    }
                                    break;
                                }

                            #endregion

                            #region 停止播放通知消息

                            // The stop-notifications payload is a plain integer screen number. For
                            // example, "abc" gives 3, and "7" with two screens gives 255.
                            case 1158:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'停止通知播放'消息.");
                                    if (this._formLoadOver)
                                    {
                                        int nScrNum;
                                        if (!Int32.TryParse(cds.lpData, out nScrNum))
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%解析停止通知播放参数失败!");
                                            m.Result = (IntPtr)3;
                                            break;
                                        }

                                        if (nScrNum < 0 || nScrNum >= this._dspScreenInfList.Count)
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%指定的屏不存在!");
                                            m.Result = (IntPtr)255;
                                            break;
                                        }

                                        // Playback is stopped before the list is cleared, so no
                                        // notification is left playing without an entry.
                                        this._notificationPlayerList[nScrNum].StopAllNotification();
                                        this._notificationPlayerList[nScrNum].ClearAllNotification();
                                        m.Result = (IntPtr)1;
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'停止通知播放'命令.");
                                    }
                                    break;
                                }

                            #endregion

                            #region 是否锁定窗口消息

                            // The lock flag applies to every screen in ScreenList, and
                            // UpdateScreenInfo refreshes each screen as it is changed.
                            case 1159:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'是否锁定窗口'消息.");
                                    if (this._formLoadOver)
                                    {
                                        bool locked = false;
                                        if (!bool.TryParse(cds.lpData, out locked))
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%解析锁定窗口参数失败!");
                                            m.Result = (IntPtr)3;
                                            break;
                                        }

                                        for (int index = 0; index < SysConfig.sysData.ScreenList.Count; index++)
                                        {
                                            SysConfig.sysData.ScreenList[index].IsLocked = locked;
                                            this.UpdateScreenInfo(index);
                                        }
                                        m.Result = (IntPtr)1;
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'是否锁定窗口'命令.");
                                    }
                                    break;
                                }

                            #endregion

                            #region 显示或隐藏窗口消息
                            // Like the lock command, but sets IsVisible on every screen and
                            // refreshes each one.
                            case 1160:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'显示或隐藏窗口'消息.");
                                    if (this._formLoadOver)
                                    {
                                        bool Visable = false;
                                        if (!bool.TryParse(cds.lpData, out Visable))
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%解析显示或隐藏窗口参数失败!");
                                            m.Result = (IntPtr)3;
                                            break;
                                        }
                                        for (int index = 0; index < SysConfig.sysData.ScreenList.Count; index++)
                                        {
                                            SysConfig.sysData.ScreenList[index].IsVisible = Visable;
                                            this.UpdateScreenInfo(index);
                                        }
                                        m.Result = (IntPtr)1;
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'显示或隐藏窗口'命令.");
                                    }
                                    break;
                                }
                            #endregion

                            #region 设置播放属性消息

                            // The player-property payload is parsed by
                            // PlayerPropertyArgs.FromString, where null means failure and gives 3.
                            case 1161:
                                {
                                    Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'设置播放属性'消息.");
                                    if (this._formLoadOver)
                                    {
                                        PlayerPropertyArgs arg = PlayerPropertyArgs.FromString(cds.lpData);
                                        if (arg != null)
                                        {
                                            bool bNeedRestart = false;

                                            // A restart is needed only when the render mode
                                            // changes while a program is playing. The comparison
                                            // must run before IsNormalRender is overwritten on the
                                            // next line.
                                            if (arg.IsNormalRender != SysConfig.sysData.IsNormalRender && this.IsHasPlayProgramInPlay())
                                            {
                                                bNeedRestart = true;
                                            }

                                            SysConfig.sysData.IsNormalRender = arg.IsNormalRender;
                                            SysConfig.sysData.IsPreventVideoStuck = arg.IsPreventVideoStuck;
                                            // On 64-bit Windows 7, VSync drawing is always turned
                                            // off, whatever the message requests.
                                            if (OperateSystemType == Nova.system.OprationSystemType.Win7_64bit)
                                            {
                                                SysConfig.sysData.IsEffectVSyncDraw = false;
                                            }
                                            else
                                            {
                                                SysConfig.sysData.IsEffectVSyncDraw = arg.IsVsyncDrawEffect;
                                            }

                                            // The new properties are applied before any restart,
                                            // so restarted playback runs with them.
                                            this.UpdatePlayerProperty();

                                            if (bNeedRestart)
                                            {
                                                this.RestartCurrentPlay();
                                            }
                                            m.Result = (IntPtr)1;
                                        }
                                        else
                                        {
                                            Trace.WriteLine(_errorTag + "%ProcessInteraction%解析播放属性参数失败!");
                                            m.Result = (IntPtr)3;
                                        }
                                    }
                                    else
                                    {
                                        Trace.WriteLine(_debugTag + "%ProcessInteraction%当前应用程序未加载完成，无法执行'设置播放属性'命令.");
                                    }
                                    break;
                                }

                            #endregion

                            #region default

                            // An unknown sub-command is reported as unhandled, so the caller can
                            // process the WM_COPYDATA itself.
                            default:
                                bHasDealed = false;
                                break;

                            #endregion
                        }
                        // Leaves the outer WM_COPYDATA case after the inner switch has finished.
                        break;
                    }

                #endregion

                #region 激活播放器消息

                // Activate makes the main form topmost for a moment, brings every screen form that
                // is not already topmost to the front, and then clears TopMost again.
                case 1154:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'激活'消息.");
                        this.TopMost = true;
                        for (int index = 0; index < this._screenFormList.Count; index++)
                        {
                            if (!this._screenFormList[index].TopMost)
                            {
                                this._screenFormList[index].BringToFront();
                            }
                        }
                        this.TopMost = false;
                        m.Result = (IntPtr)1;
                        break;
                    }

                #endregion

                #region 获取播放日志信息消息

                // The play-log query sends the current log path, the fixed text "Screen" and the
                // valid-days setting, tagged 1143; it is answered before loading too.
                case 1143:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'获取播放日志信息'消息.");
                        m.Result = (IntPtr)1;
                        PlayLogInfoEventArgs playLogArg = new PlayLogInfoEventArgs(PlayLogPath, "Screen", SysConfig.sysData.ValidLogDays);
                        string msgInfo = playLogArg.ToString();
                        byte[] btMsgInfo = System.Text.Encoding.Default.GetBytes(msgInfo);

                        Nova.Runtime.InteropServices.COPYDATASTRUCT cds1;
                        cds1.dwData = (IntPtr)this._innerMessageForm.Handle.ToInt32();
                        cds1.lpData = msgInfo;
                        cds1.cbData = btMsgInfo.Length + 1;
                        int hSendWnd = m.WParam.ToInt32();

                        // Same WM_COPYDATA reply pattern as the other queries; cds1 is named apart
                        // from the cds declared in the copy-data case.
                        APIMessage.SendMessage(hSendWnd, 74, 1143, ref cds1);
                        break;
                    }

                #endregion

                #region 获取播放信息消息

                // The play-information query serialises _screenPlyInfList and sends it back,
                // tagged 1144.
                case 1144:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'获取播放信息'消息.");
                        m.Result = (IntPtr)1;
                        PlayInfoEventArgs playArg = new PlayInfoEventArgs(_screenPlyInfList);
                        string msgInfo = playArg.ToString();
                        byte[] btMsgInfo = System.Text.Encoding.Default.GetBytes(msgInfo);

                        Nova.Runtime.InteropServices.COPYDATASTRUCT cds1;
                        cds1.dwData = (IntPtr)this._innerMessageForm.Handle.ToInt32();
                        cds1.lpData = msgInfo;
                        cds1.cbData = btMsgInfo.Length + 1;
                        int hSendWnd = m.WParam.ToInt32();

                        APIMessage.SendMessage(hSendWnd, 74, 1144, ref cds1);
                        break;
                    }

                #endregion

                #region 锁定/解锁消息

                // Lock and unlock call EnterLock and LeaveLock directly and always answer 1, even
                // before loading.
                case 1152:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'锁定'消息.");
                        this.EnterLock();
                        m.Result = (IntPtr)1;
                        break;
                    }
                case 1153:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'解锁'消息.");
                        this.LeaveLock();
                        m.Result = (IntPtr)1;
                        break;
                    }
                #endregion

                #region 获取播放属性消息

                // The property query passes IsPreventVideoStuck, IsEffectVSyncDraw and
                // IsNormalRender, in that constructor order, and replies tagged 1162.
                case 1162:
                    {
                        Trace.WriteLine(_debugTag + "%ProcessInteraction%接收到'获取播放属性'消息.");
                        m.Result = (IntPtr)1;
                        PlayerPropertyArgs propertyArg = new PlayerPropertyArgs(SysConfig.sysData.IsPreventVideoStuck, SysConfig.sysData.IsEffectVSyncDraw, SysConfig.sysData.IsNormalRender);
                        string msgInfo = propertyArg.ToString();
                        byte[] btMsgInfo = System.Text.Encoding.Default.GetBytes(msgInfo);

                        Nova.Runtime.InteropServices.COPYDATASTRUCT cds1;
                        cds1.dwData = (IntPtr)this._innerMessageForm.Handle.ToInt32();
                        cds1.lpData = msgInfo;
                        cds1.cbData = btMsgInfo.Length + 1;
                        int hSendWnd = m.WParam.ToInt32();

                        APIMessage.SendMessage(hSendWnd, 74, 1162, ref cds1);
                        break;
                    }

                #endregion

                #region default
                // Messages not listed here are left for the caller.
                default:
                    {
                        bHasDealed = false;
                        break;
                    }
                #endregion
            }
        }
        #endregion

        #region 通知播放信息变化后移除已播放完成的通知

        /// <summary>
        /// 通知播放信息变化后移除已播放完成的通知
        /// </summary>
        /// <param name="sender">A <see cref="System.Object"/> that contains a reference to the notification player.</param>
        /// <param name="notifyInf">A <see cref="NotificationInfo"/> that contains the event notify information .</param>
        /// <param name="plyInf">A <see cref="NotificationPlayInfo"/> that contains the event notification info.</param>
        private void NotifyPlayer_NotificationPlayInfo(object sender, NotificationInfo notifyInf, NotificationPlayInfo plyInf)
        {
            // Only a NotificationPlayer sender is handled; any other sender is ignored.
            NotificationPlayer player = sender as NotificationPlayer;
            if (player != null)
            {
                bool bNeedRemove = false;

                // In count mode the notification is finished once LoopNumber reaches PlayTimes;
                // for example, with PlayTimes 3 it is removed when LoopNumber is 3.
                if (notifyInf.PlayMode == NotificationPlayModeType.ByCount &&
                    plyInf.LoopNumber >= notifyInf.PlayTimes)
                {
                    bNeedRemove = true;
                }

                // In time mode the notification is finished once PlayedTime is equal to or past
                // Duration, compared as TimeSpan values.
                if (notifyInf.PlayMode == NotificationPlayModeType.ByTime &&
                    plyInf.PlayedTime.CompareTo(notifyInf.Duration) >= 0)
                {
                    bNeedRemove = true;
                }

                // Either condition removes the notification from the player that raised the event;
                // unfinished notifications stay queued.
                if (bNeedRemove)
                {
                    player.RemoveOneNotification(notifyInf);
                }
            }
        }
        #endregion

        #region 停止定时器定时事件

        /// <summary>
        /// 停止定时器定时事件
        /// </summary>
        /// <param name="sender">A <see cref="System.Object"/> that contains a reference to the timer.</param>
        /// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
        private void timer_StopTimer_Tick(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
