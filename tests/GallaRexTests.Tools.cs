/*
 * Exercises GallaRex's tool actions: opening Excel, locking and unlocking with keys typed into the
 * window, listing and starting a plug-in from the build folder, and the decoder check run at
 * start. TypeKeys posts raw key messages through the Windows Forms platform layer and pumps them
 * in a throwaway modal dialog until a condition holds. Tests that repoint static SysConfigData
 * paths or change settings restore them in finally blocks, because these statics and settings
 * outlive a single RunMain.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's tools: Excel, the lock, the Plug-ins menu (PPTToBitmap from PlugTool/), the decoder check at start (UninstallSoft from DecoderUnInstaller/).</summary>
    public partial class GallaRexTests
    {
        /// <summary>GallaRex's build folder, beside which its project copies the parts it starts.</summary>
        private static readonly string GallaRexBuilt = Path.GetFullPath(Path.Combine(ProgramFolder.Built, "../../../../002_GallaRex/bin/Debug/net48"));

        /// <summary>Posts key downs and ups of <paramref name="keys"/> to <paramref name="window"/>, then runs a modal message loop (which, unlike DoEvents,
        /// passes them through Application's message filters) until <paramref name="done"/> holds or 10 s pass.</summary>
        private static bool TypeKeys(Control window, Func<bool> done, params Keys[] keys)
        {
            // XplatUI and Msg are internal types of this Windows Forms implementation, so both are
            // looked up by name and PostMessage is matched by its exact parameter types before
            // being invoked.
            Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            // For each key, WM_KEYDOWN (0x100) and then WM_KEYUP (0x101) are posted with the key
            // code as wParam and zero as lParam. All of them are queued before the loop starts and
            // are handled in order once it runs.
            foreach (Keys key in keys)
                foreach (int m in new[] { 0x100, 0x101 })
                    post.Invoke(null, new object[] { window.Handle, Enum.ToObject(msg, m), new IntPtr((int)key), IntPtr.Zero });
            // A modal form that stays out of the taskbar provides the message loop. The 20 ms
            // timer closes it when done holds or when TickCount passes the 10 s deadline.
            using (Form loop = new Form { ShowInTaskbar = false })
            using (Timer timer = new Timer { Interval = 20 })
            {
                int end = Environment.TickCount + 10000;
                timer.Tick += delegate { if (done() || Environment.TickCount > end) loop.Close(); };
                loop.Shown += delegate { timer.Start(); };
                // Answer is replaced, while the loop runs, by a function that is true only for the
                // loop form, and the previous one is put back afterwards.
                Func<Form, bool> answer = Answer;
                Answer = f => f == loop;
                loop.ShowDialog();
                Answer = answer;
            }
            // Returns done() checked once more, so a timeout yields false rather than throwing.
            return done();
        }

        [Fact]
        public void ExcelOpensAWorkbookWithoutAnError()
        {
            RunMain(main =>
            {
                Call(main, "toolStripMenuItem_Excel_Click", null, EventArgs.Empty);
                Assert.True(main.Visible);
            });
            // ClosedBoxes is searched with a case-sensitive Contains for the lower-case word
            // excel.
            Assert.DoesNotContain(ClosedBoxes, box => box.Contains("excel"));
        }

        [Fact]
        public void LockedGallaRexUnlocksWithEscAndThePasswordTypedAsKeys_AWrongOneIsRefused()
        {
            FreshSettings();
            try
            {
                RunMain(main =>
                {
                    GallaRex.SysConfig.sysData.UnLockPassword = "ab1";
                    // Answer clicks the AcceptButton of the lock tip window and reports true only
                    // for that window type.
                    Answer = f => { if (f is GallaRex.TipLockWindow) f.AcceptButton.PerformClick(); return f is GallaRex.TipLockWindow; };
                    Call(main, "ToolStripMenuItem_Lock_Click", null, EventArgs.Empty);
                    Assert.True(GallaRex.SysConfig.sysData.IsComputerLock);
                    Form password = Field<Form>(main, "_keyPasswordWindow");
                    // The refused state is read from the Visible of the error label on the private
                    // password window.
                    Func<bool> refused = () => password.Controls.Find("label_PassWordError", true)[0].Visible;

                    // Esc comes first, then a, b, 2 and Return give a wrong password. TypeKeys
                    // returns true once the error label shows.
                    Assert.True(TypeKeys(main, refused, Keys.Escape, Keys.A, Keys.B, Keys.D2, Keys.Return));
                    Assert.True(GallaRex.SysConfig.sysData.IsComputerLock);
                    // D1 types the digit 1, so this second entry is the configured ab1 and the
                    // lock flag must clear.
                    Assert.True(TypeKeys(main, () => !GallaRex.SysConfig.sysData.IsComputerLock, Keys.A, Keys.B, Keys.D1, Keys.Return));
                    Assert.False(password.Visible);
                });
            }
            finally
            {
                FreshSettings();   // a failure would leave the lock in the settings of the next start
            }
        }

        [Fact]
        public void PlugInsMenuListsPPTToBitmapAndStartsItFromPlugToolWithLanguageTagAndFont()
        {
            // GallaRex as started from its build folder (its language files too, so that it passes en-US).
            string[] paths = { GallaRex.SysConfigData.LANG_PATH, GallaRex.SysConfigData.PLUGTOOL_PATH, GallaRex.SysConfigData.PLUGTOOL_DESPFILE };
            // The three static paths are saved in paths beforehand and restored in finally,
            // because every other test shares them.
            GallaRex.SysConfigData.LANG_PATH = GallaRexBuilt + "\\Lang";
            GallaRex.SysConfigData.PLUGTOOL_PATH = GallaRexBuilt + "\\PlugTool";
            GallaRex.SysConfigData.PLUGTOOL_DESPFILE = GallaRexBuilt + "\\PlugTool\\PlugTool.xml";
            string font = null;
            try
            {
                FreshSettings();
                // en-US is the start argument, and the plug-in's command line is expected to carry
                // it on.
                RunMain(new[] { "en-US" }, main =>
                {
                    ToolStripItemCollection items = Field<ToolStripMenuItem>(main, "toolStripMenuItem_PlugTool").DropDownItems;
                    Assert.Equal(new[] { "PPTToBitmap" }, items.Cast<ToolStripItem>().Select(item => item.Text));
                    items[0].PerformClick();
                    // The font name is captured inside the run because it is needed after the form
                    // is gone, to build the expected command line.
                    font = Field<System.Drawing.Font>(main, "_formFont").Name;
                });
            }
            finally
            {
                GallaRex.SysConfigData.LANG_PATH = paths[0];
                GallaRex.SysConfigData.PLUGTOOL_PATH = paths[1];
                GallaRex.SysConfigData.PLUGTOOL_DESPFILE = paths[2];
                FreshSettings();
            }
            // The expected command line is the program path followed by one argument joining the
            // language tag, PPT2BMP and the font name with #.
            string started = GallaRexBuilt + "/PlugTool/PPTToBitmap.exe en-US#PPT2BMP#" + font;
            string pid = null;
            // Polls up to 200 times at 100 ms, 20 s in all, until a matching process is found and
            // a window named PPT to Bitmap exists. Digit-only names under /proc are processes, and
            // their cmdline separates arguments with NUL, which is turned into spaces before the
            // search.
            for (int i = 0; i < 200 && (pid == null || !XWindows.Names().Contains("PPT to Bitmap")); i++, System.Threading.Thread.Sleep(100))
                pid = Directory.GetDirectories("/proc").Select(Path.GetFileName).FirstOrDefault(p => p.All(char.IsDigit) && File.Exists("/proc/" + p + "/cmdline")
                    && File.ReadAllText("/proc/" + p + "/cmdline").Replace('\0', ' ').Contains(started));
            Assert.NotNull(pid);
            Assert.Contains("PPT to Bitmap", XWindows.Names());
            // The started program is killed so that it does not outlive the test.
            System.Diagnostics.Process.GetProcessById(int.Parse(pid)).Kill();
        }

        [Fact]
        public void StartRunsTheDecoderCheckFromDecoderUnInstaller_ItRemovesARegisteredPackageBeforeTheWindowOpens()
        {
            string uninstaller = GallaRex.SysConfigData.DECODER_UNINSTALLER;
            // UninstallSoftTests registers a package and holds the temporary folder and uninstall
            // key used below, and the using block disposes it at the end.
            using (UninstallSoftTests decoder = new UninstallSoftTests())
            {
                decoder.RegisterPackage();
                string from = Path.Combine(GallaRexBuilt, "DecoderUnInstaller"), app = Path.Combine(decoder._dir, "GallaRex", "DecoderUnInstaller");
                // Copies the DecoderUnInstaller tree from the build into
                // GallaRex/DecoderUnInstaller under the test folder, creating each subfolder
                // before its files go in.
                foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file.Replace(from, app)));
                    File.Copy(file, file.Replace(from, app));
                }
                decoder.NameThePackageIn(app);
                // The static uninstaller path is pointed at the copy and restored in finally, so
                // later starts use the configured one again.
                GallaRex.SysConfigData.DECODER_UNINSTALLER = Path.Combine(decoder._dir, "GallaRex") + "\\DecoderUnInstaller\\UninstallSoft.exe";
                try
                {
                    RunMain(main =>
                    {
                        // By the time the RunMain action runs the window is up, so the package
                        // folder and its uninstall key being gone shows the check ran before it
                        // opened.
                        Assert.False(Directory.Exists(decoder._package));
                        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(decoder._uninstallKey))
                            Assert.Null(key);
                    });
                }
                finally
                {
                    GallaRex.SysConfigData.DECODER_UNINSTALLER = uninstaller;
                }
            }
        }
    }
}
