using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex (002): FormMain driven in-process, its settings in a temporary ApplicationData. The jobs' tests stand in GallaRexTests.*.cs.</summary>
    public partial class GallaRexTests
    {
        private static readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "gallarex-" + Guid.NewGuid().ToString("N"));
        private static readonly object Serial = new object();

        static GallaRexTests()
        {
            // Set before GallaRex's settings class computes its paths from ApplicationData.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            // Mono's file dialogs start in the desktop folder (or the last one used) and refuse every file while that folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        }

        private static string SysInfo { get { return Path.Combine(ConfigHome, "GallaRex", "sysInfo.bin"); } }

        /// <summary>The texts (title and controls) of the modal boxes RunMain closed during its last run.</summary>
        private static readonly List<string> ClosedBoxes = new List<string>();

        /// <summary>Set by a test that fills in a modal dialog itself (before RunMain for one shown while the window loads): RunMain's closer
        /// hands each modal form to it first and leaves the ones it answers (true). RunMain clears it when it ends.</summary>
        private static Func<Form, bool> Answer;

        /// <summary>Opens FormMain on an STA thread, runs check once it is shown, then closes it; modal boxes are closed as they appear.</summary>
        private static void RunMain(Action<Form> check)
        {
            RunMain(new string[0], check);
        }

        /// <summary>As <see cref="RunMain(Action{Form})"/>, started with <paramref name="args"/>.</summary>
        private static void RunMain(string[] args, Action<Form> check)
        {
            ClosedBoxes.Clear();
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                GallaRex.SysConfig.sysData = null;   // as in a new process: the settings are read at Load
                Form main = new GallaRex.FormMain(args);
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
                closer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.Modal && f != main && (Answer == null || !Answer(f)))
                        {
                            // A question is answered No (e.g. save the new empty program?), a notice is closed.
                            ClosedBoxes.Add(f.Text + "\n" + Texts(f));
                            Button no = f.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.No);
                            if (no != null) no.PerformClick(); else f.Close();
                        }
                };
                closer.Start();
                main.Shown += delegate
                {
                    main.BeginInvoke((MethodInvoker)delegate
                    {
                        try { check(main); } catch (Exception ex) { failure = ex; }
                        main.Close();
                    });
                };
                Application.Run(main);
                closer.Dispose();
                // What the program leaves open ends with its process; here the test closes it.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray())
                    f.Dispose();
            });
            t.SetApartmentState(ApartmentState.STA);
            lock (Serial)
            {
                t.Start();
                Assert.True(t.Join(120000), "the main window did not close");
                Answer = null;
            }
            if (failure != null) throw failure;
        }

        private static T Field<T>(Form main, string name)
        {
            return (T)typeof(GallaRex.FormMain).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(main);
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control k in AllControls(c)) yield return k;
            }
        }

        /// <summary>The texts a box shows, one per line.</summary>
        private static string Texts(Control box)
        {
            return string.Join("\n", AllControls(box).Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t)));
        }

        /// <summary>Lets the program's timers and posted work run (on the UI thread) until <paramref name="done"/> holds or <paramref name="ms"/> pass.</summary>
        private static bool WaitFor(Func<bool> done, int ms)
        {
            int end = Environment.TickCount + ms;
            while (!done() && Environment.TickCount < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>Runs FormMain's own (private) handler or method <paramref name="name"/>, as its menu, button, timer or message would.</summary>
        private static object Call(Form main, string name, params object[] args)
        {
            System.Reflection.MethodInfo m = typeof(GallaRex.FormMain).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .Single(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(main, args);
        }

        private static Form[] DisplayWindows(Form main)
        {
            return Field<List<Form>>(main, "_screenFormList").Where(f => f.GetType().Name == "DisplayForm" && f.Visible).ToArray();
        }

        [Fact]
        public void StartOpensMainWindowWithMenusToolbarTabAndOneDisplayWindowPerScreen()
        {
            if (Directory.Exists(Path.GetDirectoryName(SysInfo))) Directory.Delete(Path.GetDirectoryName(SysInfo), true);
            RunMain(main =>
            {
                Assert.True(main.Visible);
                Assert.True(Field<MenuStrip>(main, "menuStrip_Main").Items.Count > 0);
                Assert.True(Field<ToolStrip>(main, "toolStrip_Main").Items.Count > 0);
                Assert.True(Field<StatusStrip>(main, "statusStrip_Main").Visible);
                Assert.Equal(1, Field<TabControl>(main, "_playProgramTab").TabCount);
                Assert.Single(DisplayWindows(main));
            });
        }

        [Fact]
        public void ClosingSavesSettingsAndNextStartRestoresScreens()
        {
            if (Directory.Exists(Path.GetDirectoryName(SysInfo))) Directory.Delete(Path.GetDirectoryName(SysInfo), true);
            RunMain(main =>
            {
                // A second screen in the settings, kept by closing.
                GallaRex.ScreenInfo second = new GallaRex.ScreenInfo();
                second.Name = "Second";
                GallaRex.SysConfig.sysData.ScreenList.Add(second);
            });
            Assert.True(File.Exists(SysInfo));
            RunMain(main =>
            {
                Assert.Equal(2, Field<TabControl>(main, "_playProgramTab").TabCount);
                Assert.Equal(2, DisplayWindows(main).Length);
                Assert.Equal("Second", Field<TabControl>(main, "_playProgramTab").TabPages[1].Text);
            });
        }
    }
}
