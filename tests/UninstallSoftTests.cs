/*
 * Tests the uninstall tool's FormMain against a fake decoder package made only for the test: a
 * folder under the temp path, an uninstall entry under HKEY_LOCAL_MACHINE and two in-process COM
 * server keys under HKEY_CLASSES_ROOT. The form runs either in this process on a thread from
 * ProgramFolder, or as a separate process started from a copied program folder. The constructor
 * redirects WINDIR and PATH and writes the package name into the shared ConfigValueRead singleton.
 * Dispose removes the keys and the folder. Results are read from private form fields via
 * reflection, the file system, the registry or X window names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Nova.UninstallSoft;
using Xunit;

namespace Tests
{
    /// <summary>UninstallSoft (005) with a fake package the test registers: run in this process from its form or Main, or as a process from a copy of its folder.</summary>
    public class UninstallSoftTests : IDisposable
    {
        /// <summary>
        /// New GUIDs give each test instance its own folder, package name and CLSIDs, so test
        /// instances never share keys or files.
        /// </summary>
        internal readonly string _dir = Path.Combine(Path.GetTempPath(), "uninstallsoft-" + Guid.NewGuid().ToString("N"));
        private readonly string _name = "UninstallSoftTest" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// On a 64-bit OS the COM keys go below Wow6432Node, otherwise directly below CLSID, both
        /// under HKEY_CLASSES_ROOT.
        /// </summary>
        private static readonly string ClsidRoot = OsOperator.Is64Bit ? @"Wow6432Node\CLSID\" : @"CLSID\";
        private readonly string _clsid = ClsidRoot + "{" + Guid.NewGuid() + "}";
        /// <summary>
        /// The second CLSID names a server outside the package folder, so the removal test can
        /// check that it is left alone.
        /// </summary>
        private readonly string _otherClsid = ClsidRoot + "{" + Guid.NewGuid() + "}";
        internal readonly string _uninstallKey;
        internal readonly string _package;

        public UninstallSoftTests()
        {
            _package = Path.Combine(_dir, "Decoder Pack");
            Directory.CreateDirectory(Path.Combine(_dir, "windows", "system32"));
            // WINDIR points into the temp folder, so only files this test created can be deleted
            // from system32.
            Environment.SetEnvironmentVariable("WINDIR", Path.Combine(_dir, "windows"));
            // The folder four levels above the test binaries goes first on PATH, joined with ":".
            // The StartsWith check stops repeated constructors from adding it again.
            string standIns = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/programs"));
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(standIns))
                Environment.SetEnvironmentVariable("PATH", standIns + ":" + Environment.GetEnvironmentVariable("PATH"));
            ConfigValueRead config = ConfigValueRead.InstansSingle;
            // The singleton is shared by every test in the process, so each constructor overwrites
            // it: an unregistered name, then this test's package name.
            config.DataConfig.SoftEnglishNames = "NoSuchPackage" + Guid.NewGuid().ToString("N") + "," + _name;
            // The root is chosen by the same Is64Bit test as ClsidRoot, so the uninstall entry and
            // the COM keys match in bitness.
            _uninstallKey = (OsOperator.Is64Bit ? config.Bit64 : config.Bit32) + @"\" + _name;
        }

        public void Dispose()
        {
            // With false, DeleteSubKeyTree does not throw for a missing key, so cleanup also works
            // after tests that never registered anything or whose run already removed the keys.
            Registry.LocalMachine.DeleteSubKeyTree(_uninstallKey, false);
            Registry.ClassesRoot.DeleteSubKeyTree(_clsid, false);
            Registry.ClassesRoot.DeleteSubKeyTree(_otherClsid, false);
            // Recursive delete also removes the copied program and the fake windows folder.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Only the first CLSID's server points into the package folder; UninstallString also
        /// points inside it.
        /// </summary>
        internal void RegisterPackage()
        {
            Directory.CreateDirectory(_package);
            File.WriteAllText(Path.Combine(_package, "decoder.ax"), "");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(_uninstallKey))
            {
                key.SetValue("UninstallString", Path.Combine(_package, "uninst.exe"));
                key.SetValue("DisplayName", "Test Decoder Pack");
            }
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(_clsid + @"\InprocServer32"))
                key.SetValue("", Path.Combine(_package, "decoder.ax"));
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(_otherClsid + @"\InprocServer32"))
                key.SetValue("", Path.Combine(_dir, "elsewhere.ax"));
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with a
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(FormMain form, string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Application.Run returns only when the form closes, so onShown must close the form or the
        /// test hangs.
        /// </summary>
        private static void Run(string arg, Action<FormMain> onShown)
        {
            ProgramFolder.OnOwnThread(() =>
            {
                FormMain form = new FormMain(arg);
                form.Shown += delegate { onShown(form); };
                Application.Run(form);
            });
        }

        [Fact]
        public void DetectListsThePackageAndStartsTheCountdown()
        {
            RegisterPackage();
            string[] row = null;
            bool countdown = false;
            Run("en#UninstallSoft", form =>
            {
                // The first column holds the display name and subitem 1 the package folder.
                ListViewItem item = Field<ListView>(form, "listViewSoft").Items[0];
                row = new[] { item.Text, item.SubItems[1].Text };
                countdown = Field<Timer>(form, "timer_Del").Enabled;
                form.Close();
            });
            Assert.Equal(new[] { "Test Decoder Pack", _package }, row);
            Assert.True(countdown);
            // Closing the form before the countdown ends must leave the package in place.
            Assert.True(Directory.Exists(_package));
        }

        [Fact]
        public void CountdownEndRemovesFolderUninstallKeyAndItsComServersThenCloses()
        {
            // As a process of its own: the removal worker reports back through Windows Forms'
            // synchronisation context, which Mono keeps for the first UI thread of a process.
            RegisterPackage();
            // Waits up to 30 000 ms; disposing the Process releases the handle and does not stop
            // the program.
            using (Process p = StartFromItsFolder())
                Assert.True(p.WaitForExit(30000), "the form did not close");
            Assert.False(Directory.Exists(_package));
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(_uninstallKey))
                Assert.Null(key);
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(_clsid))
                Assert.Empty(key.GetSubKeyNames());
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(_otherClsid + @"\InprocServer32"))
                Assert.NotNull(key);
        }

        [Fact]
        public void NothingFoundDeletesTheSystemDecodersAndCloses()
        {
            string system32 = Path.Combine(_dir, "windows", "system32");
            File.WriteAllText(Path.Combine(system32, "msmpeg2adec.dll"), "");
            File.WriteAllText(Path.Combine(system32, "msmpeg2vdec.dll"), "");
            // Main takes one string[], so the array is wrapped in an object[] for Invoke. Main
            // returns only once the program has finished.
            ProgramFolder.OnOwnThread(() => typeof(FormMain).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "en#UninstallSoft" } }));
            // With no package registered, both decoder files must be gone from the fake system32.
            Assert.Empty(Directory.GetFiles(system32));
        }

        [Fact]
        public void OtherHandshakeShowsNotAuthorisedAndCloses()
        {
            RegisterPackage();
            string shown = null;
            FormMain main = null;
            ProgramFolder.OnOwnThread(() =>
            {
                // Created on the form's thread before Application.Run, so it ticks inside that
                // message loop. Every 50 ms it looks for any open form other than FormMain,
                // records its caption and label, and closes it.
                Timer watch = new Timer { Interval = 50, Enabled = true };
                watch.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms)
                        if (!(box is FormMain))
                        {
                            shown = box.Text + ": " + box.Controls.Find("label_Text", true)[0].Text;
                            box.Close();
                            return;
                        }
                };
                main = new FormMain("en#Other");
                // Shortening the close timer to 100 ms keeps the test quick.
                Field<Timer>(main, "timer_Close").Interval = 100;
                Application.Run(main);
                watch.Dispose();
            });
            Assert.Equal("警告: 该软件未经授权打开,准备关闭!", shown);
            Assert.True(main.IsDisposed);
            Assert.True(Directory.Exists(_package));
        }

        [Fact]
        public void StartedFromItsFolderShowsTheEnglishTexts()
        {
            RegisterPackage();
            List<string> names = new List<string>();
            using (Process p = StartFromItsFolder())
            {
                // Polls at most 100 times with 200 ms sleeps, about 20 seconds. It stops early
                // once "Remove all" appears or the process exits; the sleep runs in the increment
                // step, after each poll.
                for (int i = 0; i < 100 && !names.Contains("Remove all") && !p.HasExited; i++, System.Threading.Thread.Sleep(200))
                    names = XWindows.Names();
                // Killed so the process does not outlive the test.
                if (!p.HasExited)
                    p.Kill();
            }
            Assert.Contains("Decoder Removal Tool", names);
            Assert.Contains("Remove all", names);
            Assert.Contains("Removal countdown:", names);
        }

        /// <summary>Starts the program as GallaRex does, from a copy of its folder whose settings name the test's package.</summary>
        private Process StartFromItsFolder()
        {
            string app = Path.Combine(_dir, "app");
            ProcessStartInfo start = ProgramFolder.Start(ProgramFolder.Copy("UninstallSoft.exe", app), "en-US#UninstallSoft");
            // The settings are rewritten after the copy and before the start, so the program reads
            // the edited file.
            NameThePackageIn(app);
            return Process.Start(start);
        }

        /// <summary>Names the test's package alone in the settings of the program copied to <paramref name="app"/>.</summary>
        internal void NameThePackageIn(string app)
        {
            // Without RegexOptions.Singleline, "." skips newlines, so the element must lie on one
            // line. The greedy .* runs to the last closing tag on that line.
            File.WriteAllText(Path.Combine(app, "DataConfig.xml"), Regex.Replace(File.ReadAllText(Path.Combine(ProgramFolder.Built, "DataConfig.xml")),
                "<SoftEnglishNames>.*</SoftEnglishNames>", "<SoftEnglishNames>" + _name + "</SoftEnglishNames>"));
        }
    }
}
