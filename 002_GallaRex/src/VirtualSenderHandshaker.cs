/*
 * Keeps a connection to a local service process through an LCTServerMessageProxy and periodically
 * sends a handshake packet to every MARS-type sending card that the service reports. ConnectServer
 * creates the proxy and subscribes to its events. It then either keeps an already running service
 * or terminates it and starts a new one, registers, and starts a timer whose callback sends the
 * handshake. Proxy events either make the timer fire at once or, when the service dies, marshal a
 * DisConnectServer then ConnectServer pair onto MainForm's thread. DisConnectServer tears down the
 * timer, event subscriptions, proxy and process handle, and each step is written to Trace and to
 * an appended text log.
 */
using System;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;

using System.IO;
using Nova.LCT.Message.Client;
using Nova.Equipment.Protocol.TGProtocol;
using Nova.LCT.GigabitSystem.Common;
using Nova.Runtime.InteropServices;


namespace GallaRex
{
    /// <summary>
    /// Holds one proxy, one timer and one server Process at a time. A non-null _messageProxy marks
    /// the instance as connected, so repeated ConnectServer calls do nothing until DisConnectServer
    /// clears it.
    /// </summary>
    public class VirtualSenderHandshaker
    {
        /// <summary>
        /// Serializes handshake callbacks, since the timer can fire again, or be forced to fire
        /// with Change(0, ...), while an earlier callback is still sending.
        /// </summary>
        private object _timeObj = new object();

        /// <summary>
        /// ConnectServer stores this value so the event handlers and the reconnect path reuse the
        /// same period. It is converted to milliseconds as minutes * 60 * 1000, so 2 gives 120000.
        /// </summary>
        private int _period = 2;//握手周期(单位:分钟)

        /// <summary>
        /// Prefixes for Trace output, built from the AppDomain's friendly name so each line
        /// identifies the host application.
        /// </summary>
        private string _normalTag = AppDomain.CurrentDomain.FriendlyName + "-VirtualSenderHandshaker:>>>>>>";
        private string _errorTag = AppDomain.CurrentDomain.FriendlyName + "-VirtualSenderHandshaker:@@@@@@";

        /// <summary>
        /// Public static fields, so a caller may replace them before ConnectServer. ServerPath is
        /// resolved from the application start-up folder, while LogFilePath is relative and so
        /// resolves against the current working directory.
        /// </summary>
        public static string ServerPath = Application.StartupPath + "\\Server\\MarsServerProvider.exe";
        /// <summary>
        /// Compared with Process.ProcessName, which carries no .exe extension.
        /// </summary>
        public static string ServerProcessName = "MarsServerProvider";
        public static string BrightToolProcessName = "BrightAdjustTool";
        public static string LogFilePath = "VirtualSenderHandshake.txt";

        /// <summary>
        /// Delegate types used only to re-enter the connect and disconnect wrappers through
        /// MainForm.Invoke.
        /// </summary>
        private delegate void ConnectServerDele(int handShakeMinutePeriod);
        private delegate void DisConnectServerDele();

        /// <summary>
        /// Must be set before any proxy event arrives, because the Invoke wrappers dereference it
        /// without a null check.
        /// </summary>
        private Form _mainForm = null;
        public Form MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        #region ConnectServer
        /// <summary>
        /// Holds either the existing service when it is kept or the one started here. On disconnect
        /// only its Process handle is disposed, and the process itself is not ended there.
        /// </summary>
        private Process _serverProcess = null;

        private System.Threading.Timer _handshakeTimer = null;

        private LCTServerMessageProxy _messageProxy = null;
        public Nova.LCT.Message.Client.LCTServerMessageProxy MessageProxy
        {
            get { return _messageProxy; }
        }

        /// <summary>
        /// Last handshake outcome seen by CompleteHandshake. It starts false, so a first success
        /// produces a log line but a first failure does not.
        /// </summary>
        private bool _bLastOK = false;

        /// <summary>
        /// Returns false only when registration with a freshly started service fails, after rolling
        /// back through DisConnectServer. Every other path returns true, including a call made
        /// while already connected and an exception, which is only traced.
        /// </summary>
        public bool ConnectServer(int handshakeMinutePeriod)
        {
            _period = handshakeMinutePeriod;

            try
            {
                if (_messageProxy == null)
                {
                    SaveInfoToTxtFile("------------------------------------------------------------");

                    //正常启动标志位
                    bool isNormalStart = true;

                    //是否关闭亮度调节小工具
                    bool isCloseBrightTool = false;

                    //备份的亮度调节小工具路径
                    string brightToolPath = "";

                    // The proxy is initialized and its events hooked before any registration, so a
                    // service failure during start-up already reaches the handlers.
                    _messageProxy = new LCTServerMessageProxy();
                    _messageProxy.Initalize();
                    _messageProxy.NotifyRegisterErrEvent += new NotifyRegisterErrEventHandler(messageProxy_NotifyRegisterErrEvent);//注册NotifyRegisterErrEvent事件在服务死掉的时候触发 
                    _messageProxy.ServerProcessChanged += new EventHandler(messageProxy_ServerProcessChanged);
                    _messageProxy.CompleteConnectAllController += new EventHandler(messageProxy_CompleteConnectAllController);
                    _messageProxy.CompleteConnectEquipment += new ConnectEquipmentEventHandler(messageProxy_CompleteConnectEquipment);
                    _messageProxy.EquipmentChangeEvent += new EventHandler(messageProxy_EquipmentChangeEvent);

                    // An already running service decides the path. If registration with it reports
                    // a version other than "1.0" or "2.0", it is kept and no new process is
                    // started. If it reports 1.0 or 2.0, or registration fails, it is terminated
                    // and replaced.
                    if (IsProcessExist(ServerProcessName, out _serverProcess))
                    {
                        SaveInfoToTxtFile("检测到进程中有MarsServerProvider.exe");
                        bool isNameRight = true;

                        string serverProviderVersion;
                        if (_messageProxy.Register("A7F89E4D-04F4-46a6-9754-A334B3E8FEE5", out serverProviderVersion))
                        {
                            SaveInfoToTxtFile("向服务注册返回的服务版本号:" + serverProviderVersion);
                            if(serverProviderVersion != "1.0" && serverProviderVersion != "2.0")
                            {
                                SaveInfoToTxtFile("版本号支持无发送卡的接收卡序列!");
                                isNormalStart = false;
                                isNameRight = false;
                            }
                        }
                        else
                        {
                            SaveInfoToTxtFile("向已有服务注册失败!");
                        }

                        if (isNameRight)
                        {
                            SaveInfoToTxtFile("当前服务不支持网口直连的无法送卡的接收卡序列! 关闭服务......");

                            Process brightToolProc;
                            // If the brightness tool is running, its executable path is read with
                            // GetModuleFileNameEx into a buffer of up to 1024 characters before it
                            // is terminated. That path is used to relaunch the tool after the new
                            // service registers.
                            if (IsProcessExist(VirtualSenderHandshaker.BrightToolProcessName, out brightToolProc))
                            {
                                isCloseBrightTool = true;
                                StringBuilder procPath = new StringBuilder(100, 1024);
                                APISystem.GetModuleFileNameEx(brightToolProc.Handle.ToInt32(), 0, procPath, 1024);
                                brightToolPath = procPath.ToString();
                                APISystem.TerminateProcess(brightToolProc.Handle.ToInt32(), 0);
                                brightToolProc.Dispose();
                                brightToolProc = null;
                                SaveInfoToTxtFile("存在亮度调节小软件，关闭亮度调节小软件!");
                            }

                            // TerminateProcess ends the old service outright. The Process object
                            // is then disposed and cleared, so _serverProcess becomes non-null
                            // again only if the start below succeeds.
                            APISystem.TerminateProcess(_serverProcess.Handle.ToInt32(), 0);
                            _serverProcess.Dispose();
                            _serverProcess = null;

                            SaveInfoToTxtFile("存在亮度调节小软件，关闭服务!");
                        }
                    }

                    if (isNormalStart)
                    {
                        SaveInfoToTxtFile("准备启动新服务......");
                        // Process.Start may return null. Registration is still attempted, but
                        // _serverProcess then stays null and the handshake timer below is not
                        // started.
                        _serverProcess = System.Diagnostics.Process.Start(ServerPath);
                        if (_serverProcess == null)
                        {
                            SaveInfoToTxtFile("启动失败!");
                        }

                        SaveInfoToTxtFile("向服务注册......");
                        // One-second pause before registering with the new process. If the service
                        // is not ready by then, Register fails and the whole connection is rolled
                        // back.
                        System.Threading.Thread.Sleep(1000);
                        string serverProviderVersion;
                        if (!_messageProxy.Register("A7F89E4D-04F4-46a6-9754-A334B3E8FEE5", out serverProviderVersion))
                        {
                            SaveInfoToTxtFile("注册失败!");
                            DisConnectServer();
                            return false;
                        }
                        SaveInfoToTxtFile("注册成功!");

                        if (isCloseBrightTool)
                        {
                            // Relaunches the tool from the path captured before it was terminated,
                            // then releases only the Process handle.
                            Process brightProc = Process.Start(brightToolPath);
                            if (brightProc != null)
                            {
                                SaveInfoToTxtFile("重新启动亮度调节小软件成功!");
                                brightProc.Dispose();
                                brightProc = null;
                            }
                        }
                    }

                    // The handshake runs while a registered service is known: the one started
                    // here, or a newer one that was kept.
                    if (_serverProcess != null)
                    {
                        SaveInfoToTxtFile("启动握手Timer，周期（分钟):" + handshakeMinutePeriod);
                        _handshakeTimer = new System.Threading.Timer(new TimerCallback(HandShakeWithVirtualSender));
                        // A due time of 0 sends the first handshake at once on a thread-pool
                        // thread, then repeats every period; for example, 2 minutes gives 120000
                        // ms.
                        _handshakeTimer.Change(0, handshakeMinutePeriod * 60 * 1000);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Proxy events may arrive on other threads. The method re-enters itself through
        /// MainForm.Invoke so that ConnectServer runs on the form's thread, and Invoke blocks the
        /// calling thread until it finishes.
        /// </summary>
        private void InvokeConnectServer(int handShakeMinutePeriod)
        {
            if (_mainForm.InvokeRequired)
            {
                System.Windows.Forms.Form frmLog = _mainForm;
                ConnectServerDele connectServerDele = new ConnectServerDele(InvokeConnectServer);
                frmLog.Invoke(connectServerDele, new object[] { handShakeMinutePeriod });
            }
            else
            {
                ConnectServer(handShakeMinutePeriod);
            }
        }

        /// <summary>
        /// Does nothing when not connected. The timer is disposed first so that no new handshake is
        /// scheduled against a proxy that is about to be terminated.
        /// </summary>
        public void DisConnectServer()
        {
            try
            {
                if (_messageProxy != null)
                {
                    SaveInfoToTxtFile("准备断开与服务的连接......");

                    if (_handshakeTimer != null)
                    {
                        _handshakeTimer.Dispose();
                        _handshakeTimer = null;
                    }

                    // Removing a newly constructed delegate works because delegates compare equal
                    // by target and method, so each handler added in ConnectServer is removed
                    // here.
                    _messageProxy.NotifyRegisterErrEvent -= new NotifyRegisterErrEventHandler(messageProxy_NotifyRegisterErrEvent);//注册NotifyRegisterErrEvent事件在服务死掉的时候触发 
                    _messageProxy.ServerProcessChanged -= new EventHandler(messageProxy_ServerProcessChanged);
                    _messageProxy.CompleteConnectAllController -= new EventHandler(messageProxy_CompleteConnectAllController);
                    _messageProxy.CompleteConnectEquipment -= new ConnectEquipmentEventHandler(messageProxy_CompleteConnectEquipment);
                    _messageProxy.EquipmentChangeEvent -= new EventHandler(messageProxy_EquipmentChangeEvent);
                    // Unregisters before calling Terminate. Clearing the field afterwards lets the
                    // next ConnectServer call build a new proxy.
                    _messageProxy.UnRegister();
                    _messageProxy.Terminate();
                    _messageProxy = null;

                    if (_serverProcess != null)
                    {
                        _serverProcess.Dispose();
                        _serverProcess = null;
                    }

                    SaveInfoToTxtFile("断开与服务的连接!");

                    SaveInfoToTxtFile("------------------------------------------------------------");
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
            }
        }

        private void InvokeDisConnectServer()
        {
            if (_mainForm.InvokeRequired)
            {
                DisConnectServerDele disConnectServerDele = new DisConnectServerDele(InvokeDisConnectServer);
                _mainForm.Invoke(disConnectServerDele, new object[] { });
            }
            else
            {
                DisConnectServer();
            }
        }

        /// <summary>
        /// 判断给定的进程是否存在，并返回进程
        /// </summary>
        /// <param name="processName">要判断的进程名字</param>
        /// <param name="proc">返回进程对象</param>
        /// <returns>该进程是否正在运行true表示正在运行</returns>
        private bool IsProcessExist(string processName, out Process proc)
        {
            // Returns the first process whose name matches exactly, case-sensitive and without
            // extension, and the caller disposes it. Exceptions are swallowed, so the result
            // reflects whatever was found before the failure.
            bool isProcessExist = false;
            proc = null;

            try
            {
                Process[] procs = Process.GetProcesses();
                for (int i = 0; i < procs.Length; i++)
                {
                    if (procs[i].ProcessName == processName)
                    {
                        isProcessExist = true;
                        proc = procs[i];
                        break;
                    }
                }

                // Disposes every Process object in the snapshot except the match, so only the
                // returned one keeps its handle.
                for (int i = 0; i < procs.Length; i++)
                {
                    if (proc != procs[i])
                    {
                        procs[i].Dispose();
                        procs[i] = null;
                    }
                }
            }
            catch
            {

            }

            return isProcessExist;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Writes each message to Trace and appends it to LogFilePath, opening and closing the file
        /// for every line. The timestamp is prepended with no separator, and any I/O failure is
        /// ignored so logging never interrupts connecting.
        /// </summary>
        private void SaveInfoToTxtFile(string info)
        {
            Trace.WriteLine(_normalTag + info);
            StreamWriter sr = null;
            try
            {
                // GetDirectoryName returns an empty string for a bare file name such as the
                // default, and then no directory is created.
                string logDirectory = Path.GetDirectoryName(LogFilePath);
                if (!string.IsNullOrEmpty(logDirectory) && !Directory.Exists(logDirectory))
                {
                    Directory.CreateDirectory(logDirectory);
                }

                sr = new StreamWriter(LogFilePath, true);
                sr.WriteLine(DateTime.Now.ToString() + info);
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

        /// <summary>
        /// Counts a handshake as successful only when the port result is S_OK, the ack code is 0
        /// and the package result is success. It logs only when the outcome changes, so the
        /// sequence fail, fail, success, success, fail writes two lines.
        /// </summary>
        private void CompleteHandshake(object sender, CompletePackageRequestEventArgs e)
        {
            bool isOK = false;
            if (e.Request.CommResult == Nova.IO.Port.CommResults.S_OK
                     && e.Request.AckCode == 0
                     && e.Request.PackResult == PackageResults.PACKAGERESULT_SUCCESS)
            {
                isOK = true;
            }

            if (isOK != _bLastOK)
            {
                if (isOK)
                {
                    SaveInfoToTxtFile("握手成功!");
                }
                else
                {
                    SaveInfoToTxtFile("握手失败!");
                }

                _bLastOK = isOK;
            }
        }

        #endregion

        #region Handle event

        /// <summary>
        /// Called when the service dies. The connection is torn down and rebuilt on the UI thread
        /// with the remembered period, and disconnecting first clears _messageProxy so that
        /// ConnectServer starts over.
        /// </summary>
        private void messageProxy_NotifyRegisterErrEvent(object sender, NotifyRegisterErrorEventArgs e)
        {
            SaveInfoToTxtFile("服务退出!重新启动......");
            InvokeDisConnectServer();
            InvokeConnectServer(_period);
        }

        /// <summary>
        /// This handler and the three below force an immediate handshake and restart the period
        /// count from now, but only while a timer exists, that is, while connected.
        /// </summary>
        private void messageProxy_ServerProcessChanged(object sender, EventArgs e)
        {
            if (_handshakeTimer != null)
            {
                Trace.WriteLine(_normalTag + "服务重启，重新发送握手......");
                _handshakeTimer.Change(0, _period * 60 * 1000);
            }
        }

        private void messageProxy_EquipmentChangeEvent(object sender, EventArgs e)
        {
            if (_handshakeTimer != null)
            {
                Trace.WriteLine(_normalTag + "设备变更，重新发送握手......");
                _handshakeTimer.Change(0, _period * 60 * 1000);
            }
        }

        private void messageProxy_CompleteConnectEquipment(object sender, ConnectEquipmentEventArgs e)
        {
            if (_handshakeTimer != null)
            {
                Trace.WriteLine(_normalTag + "完成连接，重新发送握手......");
                _handshakeTimer.Change(0, _period * 60 * 1000);
            }
        }

        private void messageProxy_CompleteConnectAllController(object sender, EventArgs e)
        {
            if (_handshakeTimer != null)
            {
                Trace.WriteLine(_normalTag + "完成全部连接，重新发送握手......");
                _handshakeTimer.Change(0, _period * 60 * 1000);
            }
        }

        /// <summary>
        /// Timer callback. For each sending card in the proxy's equipment table whose module ID
        /// maps to NSCARD_MARS, it builds a virtual-capture-enable write request and sends it,
        /// skipping other card types. A failed send is logged per card, and any exception is traced
        /// and ends only the current round.
        /// </summary>
        private void HandShakeWithVirtualSender(object obj)
        {
            lock (_timeObj)
            {
                try
                {
                    foreach (string sendCardID in _messageProxy.EquipmentTable.Keys)
                    {
                        if (_messageProxy.EquipmentTable.ContainsKey(sendCardID))
                        {
                            int modelID = _messageProxy.EquipmentTable[sendCardID].ModuleID;
                            if (NSCardType.NSCARD_MARS != CustomTransform.ModelIdToNSCarType(modelID))
                            {
                                continue;
                            }
                            PackageRequestWriteData iRequest = TGProtocolParser.SetVirtualCaptureEnable(
                                sendCardID,
                                0,
                                CommandTimeOut.SENDER_SAVEPARAMS_TIMEOUT,
                                "SelmeTroHandshake",
                                false,
                                true,
                                null,
                                null);
                            if (!_messageProxy.SendRequestWriteData(iRequest))
                            {
                                SaveInfoToTxtFile("无法发送握手命令包!");
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Trace.WriteLine(_errorTag + ex.Message);
                }
            }
        }
        #endregion
    }
}
