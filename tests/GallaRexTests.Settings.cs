/*
 * Drives GallaRex's settings dialogs through FormMain's menus, checks that what they save survives
 * a restart, and checks the start's server reconnection. Drive is the core: it swaps the shared
 * Answer hook so RunMain's closer ignores boxes, while a 10 ms Windows Forms timer, which still
 * ticks inside a modal loop, finds the first visible modal form of the wanted type and runs the
 * test's action on it once. KeptOverRestart builds on it: one RunMain changes a dialog and presses
 * OK, then a second RunMain reopens the dialog and checks it. Ctl reaches controls by reflection
 * over paths of field names. Tests that change static paths, the registry, the proxy or the
 * environment put them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's Settings dialogs, opened from FormMain's menus, and the start's server connection.</summary>
    public partial class GallaRexTests
    {
        /// <summary>A click on FormMain's menu item <paramref name="name"/>.</summary>
        private static Action MenuClick(Form main, string name)
        {
            // Field is evaluated when the action runs, not when it is built, so the item is looked
            // up on each click.
            return () => Field<ToolStripItem>(main, name).PerformClick();
        }

        /// <summary>A field of a dialog or control, following a dotted path of field names.</summary>
        private static T Ctl<T>(object owner, string path)
        {
            // Each segment is read from the runtime type of the previous value, so
            // "uC_OneDispInf.numericUpDown_Width" reads the user control field and then its
            // NumericUpDown. A misspelled segment makes GetField return null, and the walk throws
            // NullReferenceException. Private fields declared only on a base class are not found
            // this way.
            foreach (string name in path.Split('.'))
                owner = owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
            // The cast throws InvalidCastException when the last field is not a T.
            return (T)owner;
        }

        /// <summary>
        /// Runs <paramref name="open"/> (a click that shows a modal box) and, once a box of type <typeparamref name="T"/> shows, <paramref name="drive"/> on it.
        /// RunMain's closer leaves every box alone meanwhile (<see cref="Answer"/>), as one the dialog shows on its way (a progress window);
        /// a timer of its own drives the box, also while another box's drive runs.
        /// </summary>
        private static void Drive<T>(Action open, Action<T> drive) where T : Form
        {
            // done is set before drive runs. Later ticks, including ticks inside a box that the
            // drive itself opens, therefore never start a second drive on this dialog; a nested
            // Drive uses its own timer.
            bool done = false;
            // ExceptionDispatchInfo keeps the original stack trace when the failure is thrown
            // again after open returns.
            System.Runtime.ExceptionServices.ExceptionDispatchInfo failure = null;
            // The shared Answer hook is swapped for one that accepts every box, and the finally
            // below restores it even if open throws.
            Func<Form, bool> outer = Answer;
            Answer = f => true;
            // A Windows Forms timer ticks on the UI thread through the message loop, so it keeps
            // firing while a modal dialog runs its own loop inside open.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 10 })
            {
                timer.Tick += delegate
                {
                    // The match is on the exact type: a subclass of T does not match, and
                    // Drive<Form> picks only plain Form instances.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.GetType() == typeof(T));
                    if (box == null || done) return;
                    done = true;
                    // On failure the box is closed so its modal loop ends and open can return; the
                    // exception is thrown after the timer is disposed.
                    try { drive((T)box); } catch (Exception ex) { failure = System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex); box.Close(); }
                };
                timer.Start();
                try { open(); } finally { Answer = outer; }
            }
            // A drive failure is reported first; otherwise a dialog that never appeared fails the
            // test.
            if (failure != null) failure.Throw();
            Assert.True(done, typeof(T).Name + " did not show");
        }

        /// <summary>Changes a setting in the dialog that FormMain's menu item opens and presses OK; after a restart the reopened dialog is checked.</summary>
        private static void KeptOverRestart<T>(string menuItem, string okButton, Action<T> change, Action<T> check) where T : Form
        {
            // Both runs start from the same fresh settings, so the second run sees only what the
            // first one saved.
            FreshSettings();
            // OK is pressed inside the drive so the dialog's own saving path runs. The second run
            // closes without OK, so nothing is saved again before the check.
            RunMain(main => Drive<T>(MenuClick(main, menuItem), dlg => { change(dlg); Ctl<Button>(dlg, okButton).PerformClick(); }));
            RunMain(main => Drive<T>(MenuClick(main, menuItem), dlg => { check(dlg); dlg.Close(); }));
        }

        [Fact]
        public void DisplayScreensSettingKeepsTheWindowSizeOverTwoRestarts()
        {
            FreshSettings();
            // There are three starts: the first sets 320x240, and the second and third read it
            // back. Each read-back also presses OK, so the third start shows that the size
            // survived being saved a second time.
            for (int start = 0; start < 3; start++)
                RunMain(main => Drive<GallaRex.Form_SettingOfDispScreen>(MenuClick(main, "toolStripMenuItem_DispWindowSetting"), dlg =>
                {
                    // Only the first screen's entry is changed and checked.
                    GallaRex.UC_OneDispScreenInfo screen = Ctl<List<GallaRex.UC_OneDispScreenInfo>>(dlg, "_screenInfoUCList")[0];
                    if (start == 0)
                    {
                        Ctl<NumericUpDown>(screen, "numericUpDown_Width").Value = 320;
                        Ctl<NumericUpDown>(screen, "numericUpDown_Height").Value = 240;
                    }
                    else
                    {
                        // The window was not rescaled by the language font, so the dialog reads back (and saves again) 320x240.
                        Assert.Equal(new Size(320, 240), DisplayWindows(main)[0].Size);
                        Assert.Equal(320, Ctl<NumericUpDown>(screen, "numericUpDown_Width").Value);
                        Assert.Equal(240, Ctl<NumericUpDown>(screen, "numericUpDown_Height").Value);
                    }
                    Ctl<Button>(dlg, "button_OK").PerformClick();
                }));
        }

        [Fact]
        public void ScreenTabMenuAddsSetsAndDeletesScreens()
        {
            FreshSettings();
            RunMain(main =>
            {
                TabControl tab = Field<TabControl>(main, "_playProgramTab");
                ContextMenuStrip menu = tab.ContextMenuStrip;   // what a right click on the tab opens
                Assert.Same(Field<ContextMenuStrip>(main, "contextMenuStrip_Screen"), menu);
                // The menu is shown at the tab's origin, as a right click would show it, before
                // the Enabled states of its items are read.
                menu.Show(tab, Point.Empty);
                Assert.True(menu.Items["toolStripMenuItem_AddScreen"].Enabled && menu.Items["toolStripMenuItem_DeleteScreen"].Enabled);
                // Adding a screen requires its settings dialog to be accepted. The new screen then
                // has its own tab and display window, and its tab is selected.
                Drive<GallaRex.Form_OneDisplaySetting>(() => menu.Items["toolStripMenuItem_AddScreen"].PerformClick(), dlg => Ctl<Button>(dlg, "button_OK").PerformClick());
                Assert.Equal(2, tab.TabCount);
                Assert.Equal(2, DisplayWindows(main).Length);
                Assert.Equal(1, tab.SelectedIndex);
                // Set-screen-info acts on the selected tab, index 1, so the width of 100 must
                // reach ScreenList[1] and the second display window.
                Drive<GallaRex.Form_OneDisplaySetting>(() => menu.Items["toolStripMenuItem_SetScreenInfo"].PerformClick(), dlg =>
                {
                    Ctl<NumericUpDown>(dlg, "uC_OneDispInf.numericUpDown_Width").Value = 100;
                    Ctl<Button>(dlg, "button_OK").PerformClick();
                });
                Assert.Equal(100, GallaRex.SysConfig.sysData.ScreenList[1].Width);
                Assert.Equal(100, DisplayWindows(main)[1].Width);
                // The confirmation is a plain Form, and its AcceptButton gives the yes answer.
                Drive<Form>(() => menu.Items["toolStripMenuItem_DeleteScreen"].PerformClick(), box => ((Button)box.AcceptButton).PerformClick());   // Yes
                Assert.Equal(1, tab.TabCount);
                Assert.Single(GallaRex.SysConfig.sysData.ScreenList);
            });
        }

        [Fact]
        public void StartSettingReadsRunAtLogonBackAndUntickingRemovesIt()
        {
            // The check program's path and the Run value are both restored in finally, so a
            // failing assertion leaves neither behind.
            string check = GallaRex.SysConfigData.CHECKAUTORUN_EXE;
            string name = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            // The autorun entry is read from HKCU's Run key under the executable's name without
            // its extension. A missing key or a missing value gives null.
            Func<object> runValue = () => { using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run")) return run == null ? null : run.GetValue(name); };
            // The check program beside the test host's exe is the one built beside GallaRex.
            GallaRex.SysConfigData.CHECKAUTORUN_EXE = Path.Combine(ProgramFolder.Built, "CheckAppAutoRun.exe");
            try
            {
                KeptOverRestart<GallaRex.Form_SettingOfRun>("toolStripMenuItem_StartSetting", "button_OK",
                    dlg => { Ctl<CheckBox>(dlg, "checkBox_AutoRun").Checked = true; Ctl<CheckBox>(dlg, "checkBox_UDiskPlay").Checked = true; },
                    dlg => { Assert.True(Ctl<CheckBox>(dlg, "checkBox_AutoRun").Checked); Assert.True(Ctl<CheckBox>(dlg, "checkBox_UDiskPlay").Checked); });
                // Ticking autorun and pressing OK in the first start wrote the Run value.
                Assert.NotNull(runValue());
                RunMain(main => Drive<GallaRex.Form_SettingOfRun>(MenuClick(main, "toolStripMenuItem_StartSetting"), dlg =>
                {
                    Ctl<CheckBox>(dlg, "checkBox_AutoRun").Checked = false;
                    Ctl<Button>(dlg, "button_OK").PerformClick();
                }));
                // Unticking autorun and pressing OK removed the Run value again.
                Assert.Null(runValue());
            }
            finally
            {
                GallaRex.SysConfigData.CHECKAUTORUN_EXE = check;
                // CreateSubKey opens the key or creates it, and DeleteValue with false does not
                // throw when the value is already gone.
                using (RegistryKey run = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run")) run.DeleteValue(name, false);
            }
        }

        [Fact]
        public void PlaySettingKeepsLogDaysAndVideoStuckPrevention()
        {
            KeptOverRestart<GallaRex.Form_SettingOfPlay>("toolStripMenuItem_PlaySetting", "button_OK",
                dlg => { Ctl<NumericUpDown>(dlg, "_logSettingUC.numericUpDown_ValidDays").Value = 9; Ctl<CheckBox>(dlg, "_playSettingUC.checkBox_VideoPreventStuck").Checked = false; },
                dlg => { Assert.Equal(9, Ctl<NumericUpDown>(dlg, "_logSettingUC.numericUpDown_ValidDays").Value); Assert.False(Ctl<CheckBox>(dlg, "_playSettingUC.checkBox_VideoPreventStuck").Checked); });
            // The render mode is saved when OK applies it, not only on closing: a process that ends now keeps it.
            RunMain(main =>
            {
                // The ^= toggle flips whatever render mode is current, so the check holds from
                // either starting value.
                Drive<GallaRex.Form_SettingOfPlay>(MenuClick(main, "toolStripMenuItem_PlaySetting"), dlg => { Ctl<CheckBox>(dlg, "_playSettingUC.checkBox_NormalRender").Checked ^= true; Ctl<Button>(dlg, "button_OK").PerformClick(); });
                bool chosen = GallaRex.SysConfig.sysData.IsNormalRender;
                // LoadInfo rereads the saved settings within this process. Matching the in-memory
                // choice shows that OK wrote the mode to disk before any closing.
                Assert.True(GallaRex.SysConfig.LoadInfo());
                Assert.Equal(chosen, GallaRex.SysConfig.sysData.IsNormalRender);
            });
        }

        [Fact]
        public void PreviewSettingKeepsCyclePreviewAndLastFrame()
        {
            KeptOverRestart<GallaRex.Form_SettingOfPreview>("toolStripMenuItem_MediaPreviewSetting", "button_OK",
                dlg => { Ctl<RadioButton>(dlg, "uC_PlaySetting_preview.radioButton_CyclePlay").Checked = true; Ctl<RadioButton>(dlg, "uC_PlaySetting_preview.radioButton_KeepLastShow").Checked = true; },
                dlg => { Assert.True(Ctl<RadioButton>(dlg, "uC_PlaySetting_preview.radioButton_CyclePlay").Checked); Assert.True(Ctl<RadioButton>(dlg, "uC_PlaySetting_preview.radioButton_KeepLastShow").Checked); });
        }

        [Fact]
        public void LockSettingKeepsTheNewPassword()
        {
            // The same text goes into both boxes. The reopened dialog exposes the stored password
            // through its Password property.
            KeptOverRestart<GallaRex.SetPasswordWindow>("toolStripMenuItem_LockSetting", "buttonOK",
                dlg => { Ctl<TextBox>(dlg, "textBoxNew").Text = "4711"; Ctl<TextBox>(dlg, "textBoxEnsure").Text = "4711"; },
                dlg => Assert.Equal("4711", dlg.Password));
        }

        [Fact]
        public void InternetSettingKeepsTcpReceivingAndItsPort()
        {
            KeptOverRestart<GallaRex.Form_SettingOfInternet>("toolStripMenuItem_InternetSetting", "button_OK",
                dlg => { Ctl<CheckBox>(dlg, "checkBox_EnableRealtimeManage").Checked = true; Ctl<TextBox>(dlg, "textBox_Port").Text = "13000"; },
                dlg => { Assert.True(Ctl<CheckBox>(dlg, "checkBox_EnableRealtimeManage").Checked); Assert.Equal("13000", Ctl<TextBox>(dlg, "textBox_Port").Text); });
        }

        [Fact]
        public void SensorSettingReopensWithTheSavedOptionsFieldsEnabled()
        {
            KeptOverRestart<GallaRex.Form_HumitureSensorSetting>("toolStripMenuItem_HumitureSensorSetting", "button_OK",
                dlg =>
                {
                    // PerformClick checks the radio button through the dialog's click handling, as
                    // a user's click would, rather than only setting Checked.
                    Ctl<RadioButton>(dlg, "radioButton_OnPortFunCard").PerformClick();
                    Ctl<NumericUpDown>(dlg, "numericUpDown_SendingCardIndex").Value = 3;
                    Ctl<NumericUpDown>(dlg, "numericUpDown_PortIndex").Value = 2;
                },
                dlg =>
                {
                    Assert.True(Ctl<RadioButton>(dlg, "radioButton_OnPortFunCard").Checked);
                    Assert.True(Ctl<Panel>(dlg, "panel_PortFunCard").Enabled);
                    Assert.False(Ctl<Panel>(dlg, "panel_ComFunCard").Enabled);
                    Assert.Equal(3, Ctl<NumericUpDown>(dlg, "numericUpDown_SendingCardIndex").Value);
                    Assert.Equal(2, Ctl<NumericUpDown>(dlg, "numericUpDown_PortIndex").Value);
                });
        }

        [Fact]
        public void RestartSettingKeepsItsSwitchAndTime()
        {
            // Only TimeOfDay is compared: 03:30 must come back whatever date the picker shows.
            KeptOverRestart<GallaRex.Form_RestartSetting>("toolStripMenuItem_RestartSetting", "button_OK",
                dlg => { Ctl<CheckBox>(dlg, "checkBox_RestartSomeTime").Checked = false; Ctl<DateTimePicker>(dlg, "dateTimePicker_RetartTime").Value = new DateTime(2011, 1, 1, 3, 30, 0); },
                dlg => { Assert.False(Ctl<CheckBox>(dlg, "checkBox_RestartSomeTime").Checked); Assert.Equal(new TimeSpan(3, 30, 0), Ctl<DateTimePicker>(dlg, "dateTimePicker_RetartTime").Value.TimeOfDay); });
        }

        [Fact]
        public void TimeFromTheNetKeepsAutoAdjustAndItsPeriodAndAdjustsThroughTheProxy()
        {
            // The time page is answered by a server of the test's own on 127.0.0.1, set as http_proxy: no outside address is reached.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to
            // build the proxy address.
            server.Start();
            List<string> requests = new List<string>();
            // The server answers one response per connection on a background thread, so the thread
            // never keeps the test process alive. Stopping the listener ends the thread through
            // the caught SocketException.
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (TcpClient client = server.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            StreamReader reader = new StreamReader(stream);
                            // Only the request line is recorded; through a proxy it carries the
                            // absolute URL. The list is locked because the test thread reads it
                            // too.
                            lock (requests) requests.Add(reader.ReadLine());
                            while (reader.ReadLine() != "") { }
                            // The page's values are Beijing time, UTC+8. For example, at 20:00 UTC
                            // it answers hour 4 of the next day, and nwday is DayOfWeek as a
                            // number, with Sunday as 0.
                            DateTime beijing = DateTime.UtcNow.AddHours(8);
                            byte[] body = Encoding.UTF8.GetBytes(string.Format("t0=new Date().getTime();nyear={0};nmonth={1};nday={2};nwday={3};nhrs={4};nmin={5};nsec={6};", beijing.Year, beijing.Month, beijing.Day, (int)beijing.DayOfWeek, beijing.Hour, beijing.Minute, beijing.Second));
                            // Content-Length and Connection: close let the client read exactly the
                            // body and then expect the socket to end.
                            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(body, 0, body.Length);
                        }
                }
                catch (SocketException) { }   // the listener stopped
            }) { IsBackground = true }.Start();
            string proxy = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
            string oldProxy = Environment.GetEnvironmentVariable("http_proxy");
            IWebProxy oldDefault = WebRequest.DefaultWebProxy;
            try
            {
                // Mono reads http_proxy into WebRequest.DefaultWebProxy once per process: it is read again here.
                Environment.SetEnvironmentVariable("http_proxy", proxy);
                WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
                // The assertion confirms that the reread proxy routes the time page's URL to the
                // local server before anything depends on it.
                Assert.Equal(new Uri(proxy), WebRequest.DefaultWebProxy.GetProxy(new Uri("http://www.beijing-time.org/time.asp")));
                // result is set by the nested drive in the check step and read after both runs
                // have finished.
                string result = null;
                KeptOverRestart<GallaRex.Form_GetTimeFromNet>("toolStripMenuItem_GetTimeFromNet", "button_OK",
                    dlg => { Ctl<CheckBox>(dlg, "checkBox_PeriodSetTime").Checked = true; Ctl<NumericUpDown>(dlg, "numericUpDown_TimePeriod").Value = 30; },
                    dlg =>
                    {
                        Assert.True(Ctl<CheckBox>(dlg, "checkBox_PeriodSetTime").Checked);
                        Assert.True(Ctl<NumericUpDown>(dlg, "numericUpDown_TimePeriod").Enabled);
                        Assert.Equal(30, Ctl<NumericUpDown>(dlg, "numericUpDown_TimePeriod").Value);
                        // 立即对时 (adjust now): the result is shown in a message box.
                        Drive<Form>(() => Ctl<Button>(dlg, "button_SetTime").PerformClick(), box => { result = box.Controls.Find("label_Text", true)[0].Text; box.Close(); });
                    });
                // The time was got, but the clock is not set here (APISystem.SetLocalTime answers false): no success is told.
                Assert.Equal(GallaRex.FormMain.GetLangInfoText("SetTimeFailed", "对时失败!"), result);
                // The request list is locked again because the server thread may still be adding
                // to it.
                lock (requests) Assert.Contains("GET http://www.beijing-time.org/time.asp HTTP/1.1", requests);
            }
            finally
            {
                Environment.SetEnvironmentVariable("http_proxy", oldProxy);
                WebRequest.DefaultWebProxy = oldDefault;
                server.Stop();
                // Fresh settings are restored so that later starts do not run the periodic
                // adjustment saved here.
                FreshSettings();   // auto adjust stays off for the next starts
            }
        }

        [Fact]
        public void ServerReconnectStopsAfterItsLimitAndHandshakerWritesItsLog()
        {
            FreshSettings();
            // The log path is relative to the current directory. The log is deleted first so the
            // count at the end covers only this run.
            string log = Path.Combine(Environment.CurrentDirectory, GallaRex.VirtualSenderHandshaker.LogFilePath);
            if (File.Exists(log)) File.Delete(log);
            string serverPath = GallaRex.VirtualSenderHandshaker.ServerPath;
            // A server program that starts; the LED server proxy (stand-in) never registers with it.
            GallaRex.VirtualSenderHandshaker.ServerPath = "/bin/true";
            try
            {
                RunMain(main =>
                {
                    System.Windows.Forms.Timer reconnect = Field<System.Windows.Forms.Timer>(main, "timer_ReconnectServer");
                    Assert.True(reconnect.Enabled);   // the start's registration failed
                    // From the limit's last try on: one more failed try stops the timer.
                    typeof(GallaRex.FormMain).GetField("_reconnectTimes", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, 5);
                    Call(main, "timer_ReconnectServer_Tick", reconnect, EventArgs.Empty);
                    Assert.True(reconnect.Enabled);
                    Call(main, "timer_ReconnectServer_Tick", reconnect, EventArgs.Empty);
                    Assert.False(reconnect.Enabled);
                });
            }
            finally { GallaRex.VirtualSenderHandshaker.ServerPath = serverPath; }
            // Three lines ending with the failure text must be in the fresh log after this run's
            // start and its two ticks.
            Assert.Equal(3, File.ReadAllLines(log).Count(l => l.EndsWith("注册失败!")));
        }
    }
}
