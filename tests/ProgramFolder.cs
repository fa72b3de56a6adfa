using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>A program started as its caller starts it, as a process from a copy of its build folder (the exe, the libraries, native stand-ins and Lang/), or in this process on a UI thread of its own.</summary>
    public static class ProgramFolder
    {
        public static readonly string Built = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Copies the program into <paramref name="appDir"/>; returns the copied exe's path.</summary>
        public static string Copy(string exeName, string appDir)
        {
            Directory.CreateDirectory(Path.Combine(appDir, "Lang"));
            foreach (string file in Directory.GetFiles(Built))
                if (file.EndsWith(".dll") || file.EndsWith(".so") || Path.GetFileName(file) == exeName)
                    File.Copy(file, Path.Combine(appDir, Path.GetFileName(file)));
            foreach (string file in Directory.GetFiles(Path.Combine(Built, "Lang")))
                File.Copy(file, Path.Combine(appDir, "Lang", Path.GetFileName(file)));
            return Path.Combine(appDir, exeName);
        }

        /// <summary>The start of <c>mono exe args</c>, with backslash paths mapped as in the README's start command.</summary>
        public static ProcessStartInfo Start(string exePath, string args)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exePath + "\" " + args) { UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            return start;
        }

        /// <summary>Runs <paramref name="act"/> on a new UI thread: Mono's message loop keeps per-thread state, which a reused pool thread
        /// carries over from an earlier test, and then now and then the loop does not end when its form closes.</summary>
        public static void OnOwnThread(Action act)
        {
            Exception error = null;
            System.Threading.Thread ui = new System.Threading.Thread(() =>
            {
                try { act(); } catch (Exception e) { error = e; }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(60000), "the form did not close");
            if (error != null)
                throw error;
        }
    }
}
