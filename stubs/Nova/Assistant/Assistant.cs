// Replacement for Nova.Assistant (RaisePrivilege, SystemAssistanter) and stand-in for its watchdog client MonitoredSoftware: processes, folders and registry work for real; the watchdog process is looked for by name and reported missing through DogNoExist.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace Nova.Assistant
{
    public delegate void DogNoExistEventHandler(object sender);

    /// <summary>
    /// Registers this program with the software watchdog process. The watchdog is looked for by
    /// process name every few seconds; while it is not running, DogNoExist is raised.
    /// </summary>
    public class MonitoredSoftware
    {
        private readonly string _dogProcessName;
        private Timer _timer;

        public event DogNoExistEventHandler DogNoExist;

        public MonitoredSoftware(string dogProcessName) : this(dogProcessName, 10000)
        {
        }

        public MonitoredSoftware(string dogProcessName, int checkPeriodMs)
        {
            _dogProcessName = dogProcessName;
            StartArgument = "";
            _timer = new Timer(delegate { CheckDog(); }, null, checkPeriodMs, checkPeriodMs);
        }

        /// <summary>The argument the watchdog passes when it restarts this program.</summary>
        public string StartArgument { get; private set; }

        public bool IsDogPresent
        {
            get { return !string.IsNullOrEmpty(_dogProcessName) && Process.GetProcessesByName(_dogProcessName).Length > 0; }
        }

        public void SetStartArgument(string argument)
        {
            StartArgument = argument ?? "";
        }

        public void UnRegisterFromDog()
        {
            Timer t = _timer;
            _timer = null;
            if (t != null)
                t.Dispose();
        }

        private void CheckDog()
        {
            DogNoExistEventHandler handler = DogNoExist;
            if (_timer != null && handler != null && !IsDogPresent)
                handler(this);
        }
    }

    public static class RaisePrivilege
    {
        /// <summary>Runs a program and waits up to <paramref name="timeoutMs"/> ms (-1: no limit); true when it ended in time.</summary>
        public static bool RunProcessAndWait(int timeoutMs, string fileName, string arguments, out int exitCode)
        {
            ProcessStartInfo info = new ProcessStartInfo(fileName, arguments ?? "");
            info.UseShellExecute = false;
            return RunProcessAndWait(timeoutMs, fileName, info, out exitCode);
        }

        public static bool RunProcessAndWait(int timeoutMs, string fileName, ProcessStartInfo info, out int exitCode)
        {
            exitCode = -1;
            info.FileName = fileName.Replace('\\', Path.DirectorySeparatorChar);   // a backslash path would give the program a wrong base folder under Mono
            using (Process p = Process.Start(info))
            {
                if (p == null)
                    return false;
                bool ended = timeoutMs < 0 ? WaitAll(p) : p.WaitForExit(timeoutMs);
                if (ended)
                    exitCode = p.ExitCode;
                return ended;
            }
        }

        /// <summary>Runs a registration script; false when it is missing or cannot be started.</summary>
        public static bool RegisterFile(string scriptFile)
        {
            return RegisterFileAndWait(0, scriptFile);
        }

        /// <summary>Runs a registration script and waits up to <paramref name="timeoutMs"/> ms (-1: no limit, 0: no wait).</summary>
        public static bool RegisterFileAndWait(int timeoutMs, string scriptFile)
        {
            if (!File.Exists(scriptFile))
                return false;
            try
            {
                ProcessStartInfo info = new ProcessStartInfo(scriptFile);
                info.UseShellExecute = true;
                info.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(scriptFile));
                using (Process p = Process.Start(info))
                {
                    if (p == null)
                        return false;
                    if (timeoutMs < 0)
                        return WaitAll(p);
                    return timeoutMs == 0 || p.WaitForExit(timeoutMs);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Adds (true) or removes (false) the program from the user's programs run at logon.</summary>
        public static bool ApplicateRegister(string exePath, bool autoRun)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
            {
                string name = Path.GetFileNameWithoutExtension(exePath);
                if (autoRun)
                    key.SetValue(name, "\"" + exePath + "\"");
                else
                    key.DeleteValue(name, false);
            }
            return true;
        }

        private static bool WaitAll(Process p)
        {
            p.WaitForExit();
            return true;
        }
    }

    public static class SystemAssistanter
    {
        // Class ids under which the media player and the device-capture filter register.
        public const string CLSID_MediaPlayer = "{5D3E4C2B-8A61-4F0E-9B7C-2E1A6D4F8C01}";
        public const string CLSID_DeviceCapture = "{5D3E4C2B-8A61-4F0E-9B7C-2E1A6D4F8C02}";

        /// <summary>Deletes every file and subfolder in <paramref name="folder"/>, keeping the folder.</summary>
        public static void ClearFolder(string folder)
        {
            if (!Directory.Exists(folder))
                return;
            foreach (string file in Directory.GetFiles(folder))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            foreach (string dir in Directory.GetDirectories(folder))
                Directory.Delete(dir, true);
        }

        /// <summary>True when every one of the class ids is registered.</summary>
        public static bool IsDecoderRegistered(string[] clsids)
        {
            foreach (string clsid in clsids)
            {
                string path = "";
                if (!IsDecoderRegistered(clsid, ref path))
                    return false;
            }
            return true;
        }

        /// <summary>True when the class id is registered with an existing server file, whose path is returned.</summary>
        public static bool IsDecoderRegistered(string clsid, ref string serverPath)
        {
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid + @"\InprocServer32"))
            {
                string path = key == null ? null : key.GetValue("") as string;
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    return false;
                serverPath = path;
                return true;
            }
        }
    }
}
