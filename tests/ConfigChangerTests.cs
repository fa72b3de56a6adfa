/*
 * Runs the SelmeTroConfigChanger executable as a separate process against a throwaway folder and
 * checks the files and registry entries it leaves behind. xUnit creates a new instance for each
 * test, so every test copies the program into its own temp "app" folder, and Dispose deletes the
 * whole tree afterwards. Run points XDG_CONFIG_HOME at the temp "config" folder, so the program's
 * GallaRex settings land where GallaRexDir looks for them. The file association is read back from
 * the machine's HKEY_CLASSES_ROOT.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>SelmeTroConfigChanger (003), started as the installer starts it, from a copy of its folder.</summary>
    public class ConfigChangerTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cfgchanger-" + Guid.NewGuid().ToString("N"));
        private readonly string _appDir;
        private readonly string _exe;
        private readonly string _configHome;

        public ConfigChangerTests()
        {
            _appDir = Path.Combine(_dir, "app");
            _exe = ProgramFolder.Copy("SelmeTroConfigChanger.exe", _appDir);
            _configHome = Path.Combine(_dir, "config");
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private void Run(params string[] args)
        {
            ProcessStartInfo start = ProgramFolder.Start(_exe, string.Join(" ", args));
            start.RedirectStandardOutput = start.RedirectStandardError = true;
            // Without this override the program would write into the user's own configuration
            // folder, not the temp one the assertions read.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = _configHome;
            using (Process p = Process.Start(start))
            {
                // Standard error is read to its end before waiting, and that text becomes the
                // failure message when the exit code is not 0.
                string err = p.StandardError.ReadToEnd();
                Assert.True(p.WaitForExit(60000), "the program did not close");
                Assert.True(p.ExitCode == 0, err);
            }
        }

        private string GallaRexDir(string name)
        {
            return Path.Combine(_configHome, "GallaRex", name);
        }

        private static string ClassesRootValue(string key)
        {
            // Gives the key's default (unnamed) value, or null when the key does not exist.
            using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(key))
                return k == null ? null : (string)k.GetValue("");
        }

        [Fact]
        public void SavesLanguageReplacesIconAndRegistersPlym()
        {
            Directory.CreateDirectory(GallaRexDir("Icon"));
            File.WriteAllText(GallaRexDir(@"Icon/old.ico"), "old");

            // The test expects "zh*Player.exe" to be taken as a language and an executable name:
            // "zh" goes to SetupLang.txt, and Player.exe goes into the open command.
            Run("zh*Player.exe");

            Assert.Equal("zh", File.ReadAllText(GallaRexDir("SetupLang.txt")).Trim());
            string[] icons = Directory.GetFiles(GallaRexDir("Icon"));
            // The old.ico written above must be gone, leaving only the icon the program wrote.
            Assert.Single(icons);
            Assert.EndsWith(".ico", icons[0]);
            Assert.Equal("plymfile", ClassesRootValue(".plym"));
            // Backslashes are turned into slashes, so the comparison holds whichever separator the
            // program writes.
            Assert.Equal(icons[0], ClassesRootValue(@"plymfile\DefaultIcon").Replace('\\', '/'));
            Assert.Equal("\"" + _appDir + "/Player.exe\" \"%1\"", ClassesRootValue(@"plymfile\shell\open\command").Replace('\\', '/'));
        }

        [Fact]
        public void ArgumentsThatDoNotSplitInTwoKeepTheDefaults()
        {
            // With no '*' the argument is expected to change nothing: no language file is written,
            // and the open command keeps GallaRex.exe.
            Run("zh");
            Assert.False(File.Exists(GallaRexDir("SetupLang.txt")));
            Assert.Equal("\"" + _appDir + "/GallaRex.exe\" \"%1\"", ClassesRootValue(@"plymfile\shell\open\command").Replace('\\', '/'));

            Run();
            Assert.False(File.Exists(GallaRexDir("SetupLang.txt")));
            // Even with no arguments, exactly one icon is still left in the Icon folder.
            Assert.Single(Directory.GetFiles(GallaRexDir("Icon")));
        }

        [Fact]
        public void LockFileThatDoesNotDecryptGivesTheEmbeddedIcon()
        {
            Directory.CreateDirectory(Path.Combine(_appDir, "Resource"));
            File.WriteAllText(Path.Combine(_appDir, "Resource", "Plym.ico"), "shipped icon");
            // The test expects these lock-file bytes not to decrypt, so the icon the program
            // writes must differ from this shipped Plym.ico.
            File.WriteAllBytes(Path.Combine(_appDir, "Resource", "OemLock.oem"), new byte[] { 1, 2, 3, 4, 5, 0x0D, 0x0A, 1, 2, 3, 4, 5, 6, 7, 8, 9 });

            Run("en*GallaRex.exe");

            string icon = Directory.GetFiles(GallaRexDir("Icon"))[0];
            Assert.NotEqual("shipped icon", File.ReadAllText(icon));
            // Loading the file as an Icon shows a real icon was written, 16 pixels wide.
            using (System.Drawing.Icon read = new System.Drawing.Icon(icon))
                Assert.Equal(16, read.Width);
        }
    }
}
