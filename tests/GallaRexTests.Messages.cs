/*
 * Checks how GallaRex answers callers outside it: remote commands raised on its TCP receiver,
 * launcher messages sent to its inner message window, a report that the watchdog is missing, and
 * the player monitor reporting a hung display. Replies to the launcher come back to a separate
 * message window, which keeps the WM_COPYDATA text it is sent. The restart test compiles a
 * separate executable around GallaRex's main window, because the restart ends its process. It then
 * waits for a marker file from the restarted copy, and opens a main window with the restart
 * argument to see the saved program return.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.CSharp;
using Nova.Dispatch;
using Nova.Runtime.InteropServices;
using Xunit;

namespace Tests
{
    /// <summary>What GallaRex is told from outside: the remote commands of its TCP receiver, the launcher's messages, the watchdog and the player monitor.</summary>
    public partial class GallaRexTests
    {
        [Fact]
        public void RemoteCommandsStartAProgramThenPauseResumeAndStopIt()
        {
            FreshSettings();
            string folder = WorkFolder();
            string file = ProgramFile(folder, "Morning", "Evening");
            RunMain(main =>
            {
                object receiver = Field<object>(main, "_tcpReceiver");
                // Starts the program on screen 0 with the file and its folder. It must load into
                // the editor, start, and be kept as the screen's last program received over the
                // network.
                Raise(receiver, "StartPlayProgarmEvent", new SelmeTro.Net.PlayPlayProgramEventArgs(0, file, folder));
                SelmeTro.UI.UC_PlayProgram editor = (SelmeTro.UI.UC_PlayProgram)Editor(main);
                Assert.Equal(file, editor.PlayProgramName);
                Assert.Equal(DispatcherStatusType.Started, editor.PlayProgramDpter.DispatchType);
                Assert.Equal(file, GallaRex.SysConfig.sysData.ScreenList[0].LastNetRecvPlayProgram);

                // Each command reports success through the args' IsSuc. Screen 4 does not exist,
                // so stopping there fails.
                Assert.True(Command(receiver, "PausePlayEvent", 0));
                Assert.Equal(DispatcherStatusType.Paused, editor.PlayProgramDpter.DispatchType);
                Assert.True(Command(receiver, "StartPlayEvent", 0));
                Assert.Equal(DispatcherStatusType.Started, editor.PlayProgramDpter.DispatchType);
                Assert.True(Command(receiver, "StopPlayEvent", 0));
                Assert.Equal(DispatcherStatusType.Stopped, editor.PlayProgramDpter.DispatchType);
                Assert.False(Command(receiver, "StopPlayEvent", 4));
            });
        }

        [Fact]
        public void LauncherIsToldTheScreensAndPlaysAProgramOnAScreenButNotOnOneThatDoesNotExist()
        {
            FreshSettings();
            string file = ProgramFile(WorkFolder(), "Morning", "Evening");
            RunMain(main =>
            {
                using (Launcher launcher = new Launcher())
                {
                    // The launcher's window handle travels with the request, and the reply text
                    // must be the first screen's X, Y, Width and Height joined by commas, for
                    // example 0,0,1024,768.
                    Assert.Equal(APIMessage.MESSAGE_SUCCESS, Tell(main, APIMessage.WPARAM_MESSAGE_GET_SCREEN_INFO, launcher));
                    GallaRex.ScreenInfo screen = GallaRex.SysConfig.sysData.ScreenList[0];
                    Assert.Equal(screen.X + "," + screen.Y + "," + screen.Width + "," + screen.Height, launcher.Received);
                }
                // Fields are separated by '|' with the screen index first: index 3 is answered as
                // an invalid parameter, while index 0 opens and starts the file.
                Assert.Equal(APIMessage.MESSAGE_PARAM_INVALID, SendToInnerWindow(main, APIMessage.WPARAM_MESSAGE_PLAY_PPFILE, "3|" + file + "|false|"));
                Assert.Equal(APIMessage.MESSAGE_SUCCESS, SendToInnerWindow(main, APIMessage.WPARAM_MESSAGE_PLAY_PPFILE, "0|" + file + "|false|"));
                Assert.Equal(file, Editor(main).PlayProgramName);
                Assert.Equal(DispatcherStatusType.Started, ((SelmeTro.UI.UC_PlayProgram)Editor(main)).PlayProgramDpter.DispatchType);
            });
        }

        [Fact]
        public void LauncherLocksUnlocksAndEndsTheProgram()
        {
            FreshSettings();
            RunMain(main =>
            {
                using (Launcher launcher = new Launcher())
                {
                    ToolStripMenuItem lockItem = Field<ToolStripMenuItem>(main, "ToolStripMenuItem_Lock");
                    // After 1152 the lock flag must be set and the menu item must read as locked;
                    // after 1153 both are cleared again.
                    Assert.Equal(APIMessage.MESSAGE_SUCCESS, Tell(main, 1152, launcher));
                    Assert.True(GallaRex.SysConfig.sysData.IsComputerLock);
                    Assert.Equal(GallaRex.FormMain.GetLangInfoText("Locked", "已锁定"), lockItem.Text);
                    Assert.Equal(APIMessage.MESSAGE_SUCCESS, Tell(main, 1153, launcher));
                    Assert.False(GallaRex.SysConfig.sysData.IsComputerLock);
                    Assert.Equal(GallaRex.FormMain.GetLangInfoText("Lock", "锁定"), lockItem.Text);

                    // The send is synchronous, so the main window must already be disposed when
                    // the answer comes back.
                    Assert.Equal(APIMessage.MESSAGE_SUCCESS, Tell(main, APIMessage.WPARAM_MESSAGE_EXIT, launcher));
                    Assert.True(main.IsDisposed);
                }
            });
        }

        [Fact]
        public void MissingWatchdogIsStartedAgain()
        {
            FreshSettings();
            string folder = WorkFolder();
            // The static watchdog path is replaced by a script and restored in finally, so later
            // tests see the real path even if this one fails.
            string dogPath = GallaRex.SysConfigData.SOFTWAREDOG_PATH;
            GallaRex.SysConfigData.SOFTWAREDOG_PATH = Script(folder, "GalveVia.exe", "echo started > dog-started");
            try
            {
                // DogNoExist is raised on the soft-dog monitor, which must start whatever program
                // SOFTWAREDOG_PATH names.
                RunMain(main => Raise(Field<object>(main, "_monitorBySoftDog"), "DogNoExist"));
            }
            finally
            {
                GallaRex.SysConfigData.SOFTWAREDOG_PATH = dogPath;
            }
            // The script writes its marker in its own folder; the wait runs after the main window
            // has ended.
            Assert.True(WaitForProcess(() => File.Exists(Path.Combine(folder, "dog-started"))), "the watchdog was not started");
        }

        [Fact]
        public void PlayerNoResponseSavesTheProgramAndRestartsWithRstWhichReopensIt()
        {
            // The job ends its process, so it runs in a program of its own: GallaRex's main window, whose player monitor reports
            // the first display window as not responding; started again (with the restart's argument) it only notes that argument.
            FreshSettings();
            string folder = WorkFolder(), app = Path.Combine(folder, "app");
            string file = ProgramFile(folder, "Morning", "Evening");
            ProgramFolder.Copy("GallaRex.exe", app);
            string player = Path.Combine(app, "Player.exe");
            // Built against GallaRex.exe and Stubs.dll in the app folder, and written there, so
            // Player.exe loads them from beside itself.
            CompilerParameters build = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", Path.Combine(app, "GallaRex.exe"), Path.Combine(app, "Stubs.dll") }, player) { GenerateExecutable = true };
            // Only compile errors fail this check; warnings are allowed.
            Assert.DoesNotContain(new CSharpCodeProvider().CompileAssemblyFromSource(build, @"
                using System; using System.IO; using System.Reflection; using System.Windows.Forms;
                static class Player
                {
                    [STAThread]
                    static void Main(string[] args)
                    {
                        if (!args[0].EndsWith("".plym"")) { File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ""restarted""), args[0]); return; }
                        GallaRex.FormMain main = new GallaRex.FormMain(args);
                        main.Shown += delegate { main.BeginInvoke((MethodInvoker)delegate {
                            BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
                            Form display = ((System.Collections.Generic.List<Form>)typeof(GallaRex.FormMain).GetField(""_screenFormList"", own).GetValue(main))[0];
                            ((Nova.Players.MediaItemPlayerMonitor)typeof(GallaRex.FormMain).GetField(""_playerMonitor"", own).GetValue(main)).ReportNoResponse(display);
                        }); };
                        Application.Run(main);
                    }
                }").Errors.Cast<CompilerError>(), e => !e.IsWarning);
            // The program path is quoted because it may contain spaces. The restarted copy gets
            // only rst, fails the .plym check and writes that argument to the marker file.
            ProcessStartInfo start = ProgramFolder.Start(player, "\"" + file + "\"");
            // The child uses the same config home as this test, so the program it saves is the one
            // the last RunMain reads.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = ConfigHome;
            using (Process p = Process.Start(start))
            {
                // Allows up to a minute for the monitor to end the process, and kills it on
                // timeout so it does not outlive the test.
                bool ended = p.WaitForExit(60000);
                if (!ended) p.Kill();
                Assert.True(ended, "GallaRex did not end");
            }
            Assert.True(WaitForProcess(() => File.Exists(Path.Combine(app, "restarted"))), "no restart");
            Assert.Equal("rst", File.ReadAllText(Path.Combine(app, "restarted")));

            // Started with rst, the main window must reopen the saved program with its two
            // playlists in order.
            RunMain(new[] { "rst" }, main => Assert.Equal(new[] { "Morning", "Evening" }, Editor(main).PlayProgramData.Select(p => p.Name)));
        }

        /// <summary>A remote command for screen <paramref name="screen"/>; true when it succeeded.</summary>
        private static bool Command(object receiver, string name, int screen)
        {
            // The args object is shared with the handler, which reports the outcome in IsSuc.
            SelmeTro.Net.ScreenIndexEventArgs args = new SelmeTro.Net.ScreenIndexEventArgs(screen, false);
            Raise(receiver, name, args);
            return args.IsSuc;
        }

        /// <summary>The launcher's plain message <paramref name="message"/> from its window, sent to GallaRex's inner message window; its answer.</summary>
        private static int Tell(Form main, int message, Launcher launcher)
        {
            // Both window handles are narrowed to int for the call, and the launcher's handle goes
            // along so GallaRex knows where to reply.
            return APIMessage.SendSimplyMessage(Field<Form>(main, "_innerMessageForm").Handle.ToInt32(), message, launcher.Window.Handle.ToInt32(), 0);
        }

        /// <summary>The launcher's message window (one as GallaRex's own): keeps the text of the data message it is sent.</summary>
        private class Launcher : IDisposable
        {
            public string Received;
            public readonly Nova.ProcessInteraction.InnerMessageReceiveForm Window = new Nova.ProcessInteraction.InnerMessageReceiveForm();

            public Launcher()
            {
                // Marks only WM_COPYDATA as handled and keeps the text from its COPYDATASTRUCT;
                // other messages are left unhandled.
                Window.ReceivedMessage += (object sender, ref Message m, out bool dealt) =>
                {
                    dealt = m.Msg == APIMessage.WM_COPYDATA;
                    if (dealt) Received = ((COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT))).lpData;
                };
            }

            public void Dispose()
            {
                Window.Dispose();
            }
        }

        /// <summary>A shell script <paramref name="name"/> in <paramref name="folder"/> that runs <paramref name="body"/> there.</summary>
        private static string Script(string folder, string name, string body)
        {
            string path = Path.Combine(folder, name);
            // The script first changes to the folder, so files it writes with relative names land
            // there.
            File.WriteAllText(path, "#!/bin/sh\ncd \"" + folder + "\"\n" + body + "\n");
            // Waits for chmod so the file is executable before its path is handed out.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        /// <summary>Off the UI thread: waits up to 10 s for what another process leaves.</summary>
        private static bool WaitForProcess(Func<bool> done)
        {
            // Polls every 100 ms up to 100 times, then checks once more, so a condition met during
            // the last sleep still counts.
            for (int i = 0; i < 100 && !done(); i++) System.Threading.Thread.Sleep(100);
            return done();
        }
    }
}
