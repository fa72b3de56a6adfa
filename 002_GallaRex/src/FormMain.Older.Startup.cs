/*
 * Keeps the main form's status bar and saved window positions current, runs optional network time
 * adjustment on a timer, launches external tools and retries the server connection. The status
 * label cycles through each screen's current media while anything plays, and each moved form
 * writes its location to the configuration at once. The handshaker class connects to a local
 * server process through a message proxy. It keeps, restarts or starts that process depending on
 * whether registration succeeds and which version is reported, then sends a handshake write to
 * each matching equipment on a threading timer. Proxy events reschedule the handshake at once, and
 * a registration error tears everything down and reconnects.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.FileProtocol;
using Nova.FilePlayers;
using Nova.Log;
using Nova.Runtime.InteropServices;
using Nova.LCT.LEDSet;
using Nova.LCT.GigabitSystem;
using Nova.LCT.GigabitSystem.Common;
using Nova.LCT.GigabitSystem.UI;
using Nova.LCT.HumitureUpdate;
using Nova.LCT.MarsMonitor;
using Nova.Resource.Language;
using Nova.WindowsControls;
using Nova.Windows.Forms;
using Nova.Monitoring;
using System.Threading;
using System.IO;
using Nova.LCT.Message.Common;
using Nova.LCT.Message.Client;
using System.Xml.Serialization;
using Nova.Control.Assist;
using Nova.Xml.Serialization;
using Nova.Net;
using Nova.IO.Port;
using Nova.Message.Common;
using SelmeTro.UI;
using Nova.EncodeDog;
using SelmeTro.Codec;
using Nova.Xml;
using Nova.Diagnostics;
using Nova.FontUpdate;
namespace GallaRex
{
	/// <summary>
	///主窗体类。
	/// </summary>
	public partial class FormMain : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		///运行模式。
		/// </summary>
		public enum StartModeType
		{
			/// <summary>
			///正常。
			/// </summary>
			Normal,
			/// <summary>
			///操作员手动启动。
			/// </summary>
			StartByOper,
			/// <summary>
			///因节目出错而重启。
			/// </summary>
			Restart,
			/// <summary>
			///因定时而重启。
			/// </summary>
			RestartAtTime,
			/// <summary>
			///操作过程中重启。
			/// </summary>
			///  <remarks>
			///  例如编辑中系统崩溃导致重启。
			///  </remarks>
			RestartInOper,
			/// <summary>
			///  渲染软件因硬件加密锁问题而退出后自动启动。
			/// </summary>
			ReStartByDog,
			/// <summary>
			///  操作过程中因硬件加密锁问题而重启。
			/// </summary>
			///  <remarks>
			///  例如编辑中系统崩溃导致重启。
			///  </remarks>
			RestartByDogInOper
		}

		/// <summary>
		///用于平滑加载的AVCDecoder方法的CLSID。
		/// </summary>
		public static string[] CLSID_CoreAVCFilter =
			{
				"{09571A4B-F1FE-4C60-9760-DE6D310C7C31}",
				"{3FD76A83-DAA1-403B-B388-26EFFF652725}",
				"{BBA35D2A-A374-4CDF-9C5D-BF31DE970B54}",
				"{C9783F9D-7E56-4205-9CA1-225CD9349BD7}",
				"{F23B1F18-CB1A-47ED-A1FE-B60494A626D0}"
			};

		/// <summary>
		///有效播放文件格式扩展名(带有点)。
		/// </summary>
		public static string PLAYFILE_EXTENSION = ".plym";

		/// <summary>
		/// 表单标题。
		/// </summary>
		public static string FormTitle = "GallaRex";

		/// <summary>
		/// 语言配置文件全路径。
		/// </summary>
		public static string LangFilePath = "";

		/// <summary>
		/// Key为字符串形式的状态代码，值为媒体文件标题。
		/// </summary>
		/// <remarks>
		/// 标题含变量代表。
		/// </remarks>
		public static Hashtable InfoTable = null;

		/// <summary>
		/// 播放日志生成全路径。
		/// </summary>
		public static string PlayLogPath = "";

		/// <summary>
		/// 单个演播窗的相关对象存储结构。
		/// </summary>
		private class DisplayScreenInfo
		{
			/// <summary>
			/// 演播窗。
			/// </summary>
			public SelmeTro.UI.DisplayForm DisplayScreen;
			/// <summary>
			/// 节目单播放器。
			/// </summary>
			public Nova.FilePlayers.PlayerForPagePlaylistFile PlayerForList;
			/// <summary>
			/// 节目单编辑控件。
			/// </summary>
			public SelmeTro.UI.UC_PlayProgram PlayProgramEditUC;
			/// <summary>
			/// 节目单调度器。
			/// </summary>
			public Nova.Dispatch.PlayProgramDispatcher PlayProgramDispatcher;
			/// <summary>
			/// 插播节目单播放器。
			/// </summary>
			public Nova.FilePlayers.PlayerForPagePlaylistFile PlayerForInsertList;
			/// <summary>
			/// 应急插播节目单播放器。
			/// </summary>
			public SelmeTro.Player.EmergencyInsertPlayer EmergencyPlayer;
			/// <summary>
			/// 应急内容编辑控件。
			/// </summary>
			public SelmeTro.UI.UC_EmergencyIntoPlayNote EmergencyPlayNoteUC;
		}

		private void timer_UpdateMiniPlayInfo_Tick(object sender, EventArgs e)
		{
			// The label only cycles through screens while an emergency insert, a program or a
			// preview is running; otherwise it falls back to the UI file info.
			if (this.IsHasEmergencyInsertPlay() || this.IsHasPlayProgramInPlay() || this.IsHasPlayProgramInPreview())
			{
				// Wraps the index back to 0 when it reaches the tab count, so with 3 tabs
				// successive ticks show screens 0, 1, 2, 0, 1 and so on.
				if (_miniShowScreenIndex >= _playProgramTab.TabCount)
				{
					_miniShowScreenIndex = 0;
				}

				string playName = "";

				GetCurrentPlayMedia(_miniShowScreenIndex, out playName);
				toolStripStatusLabel_CurFileName.Text = playName;
				// Advanced after use, so the next tick shows the next screen.
				this._miniShowScreenIndex += 1;
			}
			else
			{
				SetCurrentUIFileInfo();
			}
		}

		private void emergencyInsertCtrlFrm_LocationChanged(object sender, EventArgs e)
		{
			// Moves that happen before the configuration is loaded are ignored; after that every
			// location change is saved to disk immediately, so dragging the form saves many times.
			if (SysConfig.sysData != null)
			{
				SysConfig.sysData.EmergencyFormLocation = this._emergencyInsertCtrlFrm.Location;
				// The valid flag lets the saved location be told apart from an unset default when
				// positions are restored.
				SysConfig.sysData.IsEmergencyFormLocationValid = true;
				SysConfig.SaveInfo();
			}
		}

		private void notifyCtrlFrm_LocationChanged(object sender, EventArgs e)
		{
			if (SysConfig.sysData != null)
			{
				SysConfig.sysData.NotificationFormLocation = this._notifyCtrlFrm.Location;
				SysConfig.sysData.IsNotificationFormLocationValid = true;
				SysConfig.SaveInfo();
			}
		}

		private void FormMain_LocationChanged(object sender, EventArgs e)
		{
			// Same pattern as the other location handlers: store the position, mark it valid, save
			// the configuration.
			if (SysConfig.sysData != null)
			{
				SysConfig.sysData.MainFormLocation = this.Location;
				SysConfig.sysData.IsMainFormLocationValid = true;
				SysConfig.SaveInfo();
			}
		}

		/// <summary>
		///  远程屏管理窗体位置变更事件处理。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnRemoteScrManageFrm_LocationChanged(object sender, EventArgs e)
		{
			if (SysConfig.sysData != null)
			{
				SysConfig.sysData.ScreenManageFormLocation = this._remoteScrManageFrm.Location;
				SysConfig.sysData.IsScreenManageFormLocValid = true;
				SysConfig.SaveInfo();
			}
		}

		private void toolStripMenuItem_GetTimeFromNet_Click(object sender, EventArgs e)
		{
			// The using block disposes the dialog whether it is confirmed or cancelled.
			using (Form_GetTimeFromNet getTimeForm = new Form_GetTimeFromNet())
			{
				getTimeForm.IsAutoSetTime = SysConfig.sysData.IsCycleAdjustTime;
				getTimeForm.SetTimePeriod = SysConfig.sysData.AdjustTimePeriod;
				UpdateFontInLangEnvir(getTimeForm);

				// Only an OK result writes the settings back; cancelling leaves both the
				// configuration and the adjust timer unchanged.
				if (getTimeForm.ShowDialog() == DialogResult.OK)
				{
					SysConfig.sysData.IsCycleAdjustTime = getTimeForm.IsAutoSetTime;
					SysConfig.sysData.AdjustTimePeriod = getTimeForm.SetTimePeriod;
					SysConfig.SaveInfo();

					// The periodic adjust timer follows the saved flag, so turning it off stops
					// future network queries.
					this.timer_AdjustTime.Enabled = SysConfig.sysData.IsCycleAdjustTime;
				}
			}
		}

		/// <summary>
		/// 对时 委托。
		/// </summary>
		private delegate void AdjustTimeDelegate();

		private void AdjustTime()
		{
			DateTime dtNet;
			// Short-circuit order: the local clock is only changed when the network time was
			// obtained, and either failure reports the same failed message.
			if (Form_GetTimeFromNet.GetNetStandardTime(out dtNet) && Form_GetTimeFromNet.AdjustLocalTime(dtNet))
			{
				SetAdjustTimeInfo(this.GetLangInfoText("SetTimeSucceed", "对时成功!"));
			}
			else
			{
				SetAdjustTimeInfo(this.GetLangInfoText("SetTimeFailed", "对时失败!"));
			}
		}

		private delegate void SetAdjustTimeInfoDelegate(string info);
		private void SetAdjustTimeInfo(string info)
		{
			// AdjustTime runs on a background thread, so the status update is marshalled back to
			// the UI thread through Invoke.
			if (this.InvokeRequired)
			{
				try
				{
					SetAdjustTimeInfoDelegate setInfotoFrm = new SetAdjustTimeInfoDelegate(this.SetAdjustTimeInfo);
					this.Invoke(setInfotoFrm, new object[] { info });
				}
				catch
				{
				}
			}
			else
			{
				// The label shows the current short time, a dash, then the message.
				this.toolStripStatusLabel_SetTime.Text = (DateTime.Now.ToShortTimeString() + "-" + info);
			}
		}

		private void timer_AdjustTime_Tick(object sender, EventArgs e)
		{
			// The period is configured in minutes and converted to milliseconds, e.g. 5 minutes
			// gives 5 * 60 * 1000 = 300000.
			int periodMiniSecond = SysConfig.sysData.AdjustTimePeriod * 60 * 1000;
			// The timer can tick more often than the period; only ticks where the elapsed
			// TickCount since the last launch exceeds the period start an adjustment.
			if (Environment.TickCount - _lastTickCount > periodMiniSecond)
			{
				SetAdjustTimeInfo(this.GetLangInfoText("SettingTime", "正在获取Internet时间......"));

				AdjustTimeDelegate adjust = new AdjustTimeDelegate(this.AdjustTime);

				// BeginInvoke runs AdjustTime on a thread pool thread so the network query does
				// not block the UI; its result comes back only through SetAdjustTimeInfo.
				adjust.BeginInvoke(null, null);

				// The timestamp is taken when the adjustment starts, not when it finishes, so the
				// next period counts from the launch.
				_lastTickCount = Environment.TickCount;
			}
		}

		private void toolStripMenuItem_LEDStretchZone_Click(object sender, EventArgs e)
		{
			// The stretch tool is given the path of the server executable under the configuration
			// data folder.
			Frm_DVIScale frm_DVIScale = new Frm_DVIScale(SysConfigData.CONFIGDATA_PATH + "\\Server\\MarsServerProvider.exe");
			frm_DVIScale.TopMost = true;
			// Shown fully transparent, then centred over the main form once its size is known, and
			// only then made opaque, so it does not appear first at its default position.
			frm_DVIScale.Opacity = 0;
			frm_DVIScale.UpdateLanguage(FormMain.LangFilePath);
			this.UpdateFontInLangEnvir(frm_DVIScale);
			frm_DVIScale.Show(this);
			frm_DVIScale.Left = this.Left + (this.Width - frm_DVIScale.Width) / 2;
			frm_DVIScale.Top = this.Top + (this.Height - frm_DVIScale.Height) / 2;
			frm_DVIScale.Opacity = 1;
		}

		private void ToolStripMenuItem_NovaTest_Click(object sender, EventArgs e)
		{
			ProcessStartInfo processStartInfo = new ProcessStartInfo();
			processStartInfo.FileName = SysConfigData.NOVATESTTOOL_EXE;
			// The "es-es" setting is passed to the test tool as "es"; every other language code is
			// passed through unchanged.
			if (SysConfig.sysData.Lang == "es-es")
			{
				processStartInfo.Arguments = "es";
			}
			else
			{
				processStartInfo.Arguments = SysConfig.sysData.Lang;
			}

			processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
			// Started and not tracked; the returned process is not kept.
			Process.Start(processStartInfo);
		}

		/// <summary>
		///更新进程窗口的字体委托。
		/// </summary>
		/// <param name="proc">进程对象。</param>
		/// <param name="font">字体。</param>
		private delegate void UpdateProcessWindowFontDelegate(Process proc, Font font);

		private delegate void LoadCurrentMediaInfoOfPageDelegate(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e);

		private delegate void SaveItemToPlayLogFileDelegate(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e);

		private delegate void LoadPageInfoDelegate(int screenIndex, bool bGlobalPage, PagePlayEventArgs e);

		private delegate void ShowMessageDelegate(string info);

		private delegate bool BackupPlayProgramFileDelegate(String playProgram, String backupFolder, String prex, Form_ShowProcess processInfFrm);

		private delegate void SetInfoToFormDelegate(Form_ShowProcess processInfFrm, string info);

		/// <summary>
		/// 设置握手结果委托。
		/// </summary>
		/// <param name="res">握手结果。</param>
		private delegate void SetHandShakeResult(bool res);

		private void timer_GCCollect_Tick(object sender, EventArgs e)
		{
			// Collects generations 0 and 1 on each tick.
			GC.Collect(1);
		}

		/// <summary>
		/// 重连服务的定时器回调。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void timer_ReconnectServer_Tick(object sender, EventArgs e)
		{
			// Each tick tries to connect with a two-minute handshake period; success stops the
			// retry timer.
			bool conResult = _virtualSenderHandshaker.ConnectServer(2);
			if (conResult)
			{
				this.timer_ReconnectServer.Enabled = false;
				return;
			}
			else
			{
				// Retrying also stops once the counter exceeds the maximum retry count.
				if (_reconnectTimes > MAX_RECONNECTSERVER_TIMES)
				{
					this.timer_ReconnectServer.Enabled = false;
				}
			}
		}
	}
	/// <summary>
	/// VirtualSender握手器。
	/// </summary>
	/// <remarks>
	/// 辅助亮度调节显示配置。
	/// </remarks>
	public class VirtualSenderHandshaker
	{
		/// <summary>
		/// 服务程序路径。
		/// </summary>
		public static string ServerPath = Application.StartupPath + @"\Server\MarsServerProvider.exe";

		/// <summary>
		/// 服务程序名称，不含.exe等后缀名。
		/// </summary>
		public static string ServerProcessName = "MarsServerProvider";

		/// <summary>
		///  亮度调节程序名称。
		/// </summary>
		/// <remarks>不含扩展名。</remarks>
		public static string BrightToolProcessName = "BrightAdjustTool";

		/// <summary>
		/// 日志文件路径。
		/// </summary>
		public static string LogFilePath = "VirtualSenderHandshake.txt";

		/// <summary>
		/// 服务进程对象。
		/// </summary>
		private Process _serverProcess;

		/// <summary>
		/// 握手Timer。
		/// </summary>
		private System.Threading.Timer _handshakeTimer;

		/// <summary>
		/// 服务消息代理对象。
		/// </summary>
		Nova.LCT.Message.Client.LCTServerMessageProxy _messageProxy;

		/// <summary>
		/// 上一次的握手结果。
		/// </summary>
		private bool _bLastOK = false;

		/// <summary>
		/// 连接Server并启动握手Timer。
		/// </summary>
		/// <param name="handshakeMinutePeriod">握手时间周期，单位为分钟。</param>
		/// <returns>连接是否成功,true为成功，false为不成功。</returns>
		/// <remarks>
		/// 已经启动了Server，那只需向Server注册，若已经存在，
		/// 则表格出错，需要显示错误对话框；
		/// 如果未启动Server，那启动Server并向Server注册。
		/// </remarks>
		public bool ConnectServer(int handshakeMinutePeriod)
		{
			// Stored so that a reconnect triggered by a registration error uses the same period.
			_period = handshakeMinutePeriod;

			// A non-null proxy means setup already happened; a repeated call skips it and only
			// reschedules the handshake timer below.
			if (this._messageProxy == null)
			{
				SaveInfoToTxtFile("------------------------------------------------------------");
				bool runAndCanUse = true;
				bool isReplace = false;
				string path = "";

				// The proxy is initialized and its events are hooked before any registration, so
				// server changes are seen from the first register call onward.
				this._messageProxy = new LCTServerMessageProxy();
				_messageProxy.Initalize();
				_messageProxy.NotifyRegisterErrEvent += new NotifyRegisterErrEventHandler(messageProxy_NotifyRegisterErrEvent);
				_messageProxy.ServerProcessChanged += new EventHandler(messageProxy_ServerProcessChanged);
				_messageProxy.CompleteConnectAllController += new EventHandler(messageProxy_CompleteConnectAllController);
				_messageProxy.CompleteConnectEquipment += new ConnectEquipmentEventHandler(messageProxy_CompleteConnectEquipment);
				_messageProxy.EquipmentChangeEvent += new EventHandler(messageProxy_EquipmentChangeEvent);


				string version;
				// If a server is already running, registering with it reveals its version, which
				// decides whether to keep it or replace it.
				if (this.IsProcessExist(ServerProcessName, out _serverProcess))
				{
					//判断能用的服务版本
					SaveInfoToTxtFile("检测到进程中有MarsServerProvider.exe");
					bool bneedrestartserver = true;
					if (_messageProxy.Register("A7F89E4D-04F4-46a6-9754-A334B3E8FEE5", out version))
					{
						SaveInfoToTxtFile("向服务注册返回的服务版本号:" + version);
						// Any version other than "1.0" or "2.0" keeps the running server; clearing
						// runAndCanUse skips starting a new server, and the kept process still
						// gets a handshake timer below.
						if (version != "1.0" && version != "2.0")//不支持直连无发送卡序列的接收卡的版本
						{
							SaveInfoToTxtFile("版本号支持无发送卡的接收卡序列!");
							runAndCanUse = false;//能运行但不能使用亮度调整
							bneedrestartserver = false;
						}
					}
					else
					{
						SaveInfoToTxtFile("向已有服务注册失败!");
					}

					// Reached when registration with the running server failed or it reported
					// version "1.0" or "2.0": the brightness tool and the server are both
					// terminated.
					if (bneedrestartserver)
					{
						SaveInfoToTxtFile("当前服务不支持网口直连的无法送卡的接收卡序列! 关闭服务......");
						//存在亮度管理工具，先关闭亮度管理工具
						Process pro_brightTool;
						// The brightness tool's executable path is read from its module before it
						// is killed; isReplace records that it must be relaunched once the new
						// server is registered.
						if (IsProcessExist(BrightToolProcessName, out pro_brightTool))
						{
							isReplace = true;
							// The buffer starts at 100 characters and may grow to 1024, matching
							// the size passed to GetModuleFileNameEx.
							StringBuilder temp = new StringBuilder(100, 1024);
							APISystem.GetModuleFileNameEx(pro_brightTool.Handle.ToInt32(), 0, temp, 1024);
							path = temp.ToString();
							APISystem.TerminateProcess(pro_brightTool.Handle.ToInt32(), 0);
							pro_brightTool.Dispose();
							pro_brightTool = null;
							SaveInfoToTxtFile("存在亮度调节小软件，关闭亮度调节小软件!");
						}

						//关闭服务
						APISystem.TerminateProcess(_serverProcess.Handle.ToInt32(), 0);
						_serverProcess.Dispose();
						_serverProcess = null;
						SaveInfoToTxtFile("存在亮度调节小软件，关闭服务!");
					}

				}
				if (runAndCanUse)//可以用
				{
					SaveInfoToTxtFile("准备启动新服务......");
					// Also reached when no server was running at all; a null result is only
					// logged, and registration is still attempted.
					this._serverProcess = Process.Start(ServerPath);
					if (this._serverProcess == null)
					{
						SaveInfoToTxtFile("启动失败!");
					}

					SaveInfoToTxtFile("向服务注册......");
					Thread.Sleep(1000); //延时一下， 不然注册报错。 
					// On registration failure everything is torn down and false is returned, so a
					// caller such as the reconnect timer can try again later.
					if (!_messageProxy.Register("A7F89E4D-04F4-46a6-9754-A334B3E8FEE5", out version))
					{
						SaveInfoToTxtFile("注册失败!");
						this.DisConnectServer();
						return false;
					}
					SaveInfoToTxtFile("注册成功!");
					if (isReplace)
					{
						// Relaunches the brightness tool from the captured path; disposing the
						// returned object only frees the handle, and the tool keeps running.
						Process pro_bright = Process.Start(path);
						if (pro_bright != null)
						{
							SaveInfoToTxtFile("重新启动亮度调节小软件成功!");
							pro_bright.Dispose();
							pro_bright = null;
						}
					}

				}

				// The timer is created with no schedule; the Change call below starts it.
				if (this._serverProcess != null)
				{
					SaveInfoToTxtFile("启动握手Timer，周期（分钟):" + handshakeMinutePeriod);
					_handshakeTimer = new System.Threading.Timer(new TimerCallback(HandShakeWithVirtualSender));
				}
			}

			// Due time 0 sends the first handshake immediately, then it repeats every period, e.g.
			// 2 minutes gives 120000 ms.
			_handshakeTimer.Change(0, handshakeMinutePeriod * 60 * 1000);

			return true;
		}

		/// <summary>
		///断开同Server的连接。
		/// </summary>
		public void DisConnectServer()
		{
			// Does nothing when there is no proxy, so a second call has no effect.
			if (_messageProxy != null)
			{
				SaveInfoToTxtFile("准备断开与服务的连接......");
				// The handshake timer is disposed before the proxy is released.
				if (this._handshakeTimer != null)
				{
					_handshakeTimer.Dispose();
					_handshakeTimer = null;
				}
				if (this._messageProxy != null)
				{
					// Unsubscribing with new delegate instances works because delegates compare
					// equal when their target and method match.
					_messageProxy.NotifyRegisterErrEvent -= new NotifyRegisterErrEventHandler(messageProxy_NotifyRegisterErrEvent);
					_messageProxy.ServerProcessChanged -= new EventHandler(messageProxy_ServerProcessChanged);
					_messageProxy.CompleteConnectAllController -= new EventHandler(messageProxy_CompleteConnectAllController);
					_messageProxy.CompleteConnectEquipment -= new ConnectEquipmentEventHandler(messageProxy_CompleteConnectEquipment);
					_messageProxy.EquipmentChangeEvent -= new EventHandler(messageProxy_EquipmentChangeEvent);
					// Unregisters from the server before terminating the proxy.
					_messageProxy.UnRegister();
					_messageProxy.Terminate();
					_messageProxy = null;
				}

				if (_serverProcess != null)
				{
					// Only the process handle is released here; the server process itself is left
					// running.
					_serverProcess.Dispose();
					_serverProcess = null;
				}

				SaveInfoToTxtFile("断开与服务的连接!");
				SaveInfoToTxtFile("------------------------------------------------------------");
			}
		}

		/// <summary>
		/// 是否存在指定名称的进程。
		/// </summary>
		/// <param name="processName">进程名称,不含扩展名.exe/dll等。</param>
		/// <param name="proc">进程对象引用。</param>
		/// <returns>若存在返回true，否则返回false。 </returns>
		private bool IsProcessExist(String processName, out Process proc)
		{
			bool bExist = false;
			proc = null;
			try
			{
				// The first process whose name matches exactly, with no extension, is returned.
				Process[] processes = Process.GetProcesses();
				for (int i = 0; i < processes.Length; i++)
				{
					if (processes[i].ProcessName == processName)
					{
						bExist = true;
						proc = processes[i];
						break;
					}
				}

				//释放进程资源。
				for (int i = 0; i < processes.Length; i++)
				{
					if (proc != processes[i])
					{
						processes[i].Dispose();
						processes[i] = null;
					}
				}
			}
			catch
			{
			}

			return bExist;
		}

		/// <summary>
		/// 保存信息到Txt文件供调试。
		/// </summary>
		/// <param name="info">保存信息。</param>
		private void SaveInfoToTxtFile(String info)
		{
			// Each message goes both to the trace output and to the text log.
			Trace.WriteLine(_normalTag + info);
			StreamWriter sw = null;
			try
			{
				// A bare file name has no directory part, so directory creation is skipped and the
				// file is resolved against the current working directory.
				string logDirectory = Path.GetDirectoryName(VirtualSenderHandshaker.LogFilePath);
				if (!string.IsNullOrEmpty(logDirectory) && !Directory.Exists(logDirectory))
				{
					Directory.CreateDirectory(logDirectory);
				}

				// Opened in append mode and closed after each line, so every message is a separate
				// open and write.
				sw = new StreamWriter(VirtualSenderHandshaker.LogFilePath, true);
				// The timestamp is written directly in front of the message with no separator.
				sw.WriteLine(DateTime.Now.ToString() + info);
				sw.Close();
				sw.Dispose();
			}
			catch
			{
				// Write failures are swallowed after closing the writer; logging never throws to
				// the caller.
				if (sw != null)
				{
					sw.Close();
					sw.Dispose();
				}
			}
		}

		private void CompleteHandshake(object sender, CompletePackageRequestEventArgs e)
		{
			bool bok = false;
			// A handshake counts as successful only when the communication result, the ack code 0
			// and the package result all indicate success.
			if (e.Request.CommResult == CommResults.Success && e.Request.AckCode == 0 && e.Request.PackResult == PackageResults.Success)
			{
				bok = true;
			}

			// Only changes are logged: results OK, OK, fail log "success" once and then "failed"
			// once. Because the start value is false, an initial failure is not logged.
			if (bok != _bLastOK)
			{
				if (bok)
				{
					this.SaveInfoToTxtFile("握手成功!");
				}
				else
				{
					this.SaveInfoToTxtFile("握手失败!");
				}
			}
			_bLastOK = bok;
		}

		/// <summary>
		/// 服务消息代理对象的注册错误事件，需要重新启动服务并注册。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void messageProxy_NotifyRegisterErrEvent(object sender, NotifyRegisterErrorEventArgs e)
		{
			// A registration error rebuilds the connection from scratch using the last stored
			// period.
			this.SaveInfoToTxtFile("服务退出!重新启动......");
			DisConnectServer();
			ConnectServer(_period);
		}

		/// <summary>
		/// 服务进程发生变化事件回调。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void messageProxy_ServerProcessChanged(object sender, EventArgs e)
		{
			// Restarts the handshake schedule with the stored period so a handshake goes out at
			// once; the other three proxy handlers below do the same.
			if (_handshakeTimer != null)
			{
				Trace.WriteLine(_normalTag + "服务重启，重新发送握手......");
				//立即进行握手，之后继续每隔2分钟进行握手。
				_handshakeTimer.Change(0, _period * 60 * 1000);
			}
		}

		void messageProxy_EquipmentChangeEvent(object sender, EventArgs e)
		{
			if (_handshakeTimer != null)
			{
				Trace.WriteLine(_normalTag + "设备变更，重新发送握手......");
				//立即进行握手，之后继续每隔2分钟进行握手。
				_handshakeTimer.Change(0, _period * 60 * 1000);
			}
		}

		void messageProxy_CompleteConnectEquipment(object sender, ConnectEquipmentEventArgs e)
		{
			if (_handshakeTimer != null)
			{
				Trace.WriteLine(_normalTag + ("完成连接，重新发送握手......"));
				//立即进行握手，之后继续每隔2分钟进行握手。
				_handshakeTimer.Change(0, _period * 60 * 1000);
			}
		}

		void messageProxy_CompleteConnectAllController(object sender, EventArgs e)
		{
			if (_handshakeTimer != null)
			{
				Trace.WriteLine(_normalTag + "完成全部连接，重新发送握手......");
				//立即进行握手，之后继续每隔2分钟进行握手。
				_handshakeTimer.Change(0, _period * 60 * 1000);
			}
		}

		/// <summary>
		///进行安全通讯的握手。
		/// </summary>
		/// <param name="obj">定时器对象。</param>
		private void HandShakeWithVirtualSender(object obj)
		{
			// Timer callbacks run on pool threads and can overlap, especially after Change(0,
			// ...), so the lock lets only one pass send handshakes at a time.
			lock (_timeObj)
			{
				try
				{
					foreach (string equipKey in _messageProxy.EquipmentTable.Keys)
					{
						// Re-checks the key before indexing into the table.
						if (_messageProxy.EquipmentTable.ContainsKey(equipKey))
						{
							int modelId = _messageProxy.EquipmentTable[equipKey].ModuleID;
							// Only equipment whose model id maps to this card type gets the
							// handshake write; all other equipment is skipped.
							if (NSCardType.TGS_2 == CustomTransform.ModelIdToNSCarType(modelId))
							{
								PackageRequestWriteData req = Nova.Equipment.Protocol.TGProtocol.TGProtocolParser.SetVirtualCaptureEnable(equipKey, 0,
															CommandTimeOut.SENDER_SAVEPARAMS_TIMEOUT,
															"SelmeTroHandshake", false, true, null, null);
								// A failed send is logged, and the loop continues with the
								// remaining equipment.
								if (!_messageProxy.SendRequestWriteData(req))
								{
									this.SaveInfoToTxtFile("无法发送握手命令包!");
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception ends the current pass and is only traced; the next timer tick
					// tries again.
					Trace.WriteLine(this._errorTag + ex.Message);
				}
			}
		}

		/// <summary>
		/// Lock object that serializes the handshake callbacks.
		/// </summary>
		private object _timeObj = new object();

		/// <summary>
		/// Handshake period in minutes, used before ConnectServer stores the caller's value.
		/// </summary>
		private int _period = 2;

		/// <summary>
		/// Trace prefix with the application domain name; normal and error messages use different
		/// markers so they can be told apart in the trace output.
		/// </summary>
		private string _normalTag = System.AppDomain.CurrentDomain.FriendlyName + "-VirtualSenderHandshaker:>>>>>>";

		private string _errorTag = System.AppDomain.CurrentDomain.FriendlyName + "-VirtualSenderHandshaker:@@@@@@";
	}
}
