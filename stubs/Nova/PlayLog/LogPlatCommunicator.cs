// Stand-in for Nova.PlayLog.LogPlatCommunicator: the link to the outside LogPlat log program (keeps its settings; the program is not here, so it never starts).
using System.Collections.Generic;
using System.Drawing;

namespace Nova.PlayLog
{
    public class LogPlatCommunicator
    {
        private readonly List<string[]> _screens = new List<string[]>();

        public string PlaylogPath { get; set; }
        public string Lang { get; set; }
        public Font LogPlatFont { get; set; }
        public string ClientName { get; set; }
        public bool IsStarted { get; private set; }
        public int ScreenCount { get { return _screens.Count; } }

        public void SetScreenCount(int count)
        {
            while (_screens.Count < count)
                _screens.Add(new string[2]);
            if (_screens.Count > count)
                _screens.RemoveRange(count, _screens.Count - count);
        }

        public bool SetScreenNameAndLogPath(int screenIndex, string name, string logPath)
        {
            if (screenIndex < 0 || screenIndex >= _screens.Count)
                return false;
            _screens[screenIndex] = new[] { name, logPath };
            return true;
        }

        /// <summary>False: the LogPlat program is not found here.</summary>
        public bool StartLogPlat()
        {
            IsStarted = false;
            return false;
        }

        public void StopLogPlat()
        {
            IsStarted = false;
        }
    }
}
