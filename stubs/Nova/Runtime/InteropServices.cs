// Replacement for Nova.Runtime.InteropServices (APISystem, APIMessage, APIMenu, FunctionAPI, COPYDATASTRUCT): window messages go through Mono's own message queue; system-wide calls Mono can't make answer 'failed'.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Nova.Runtime.InteropServices
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }

    public static class APIMessage
    {
        public const int WM_COPYDATA = 0x004A;

        public const int MESSAGE_SUCCESS = 1;
        public const int MESSAGE_PARAM_INVALID = 2;
        public const int MESSAGE_INNER_ERROR = 3;
        public const int MESSAGE_IS_UNSUPPORT = 4;

        // Message / wParam codes of the process interaction protocol (WM_USER based, distinct values).
        public const int WPARAM_MESSAGE_HANDSHAKE = 0x0600;
        public const int WPARAM_MESSAGE_EXIT = 0x0601;
        public const int WPARAM_MESSAGE_PAUSE = 0x0602;
        public const int WPARAM_MESSAGE_STOP = 0x0603;
        public const int WPARAM_MESSAGE_GET_PLAYLOG_INF = 0x0604;
        public const int WPARAM_MESSAGE_GET_PLAY_INF = 0x0605;
        public const int WPARAM_MESSAGE_GET_SCREEN_INFO = 0x0606;
        public const int WPARAM_MESSAGE_GET_MD5_CODEC_INFO = 0x0607;
        public const int WPARAM_MESSAGE_GET_FILE_OPER_INFO = 0x0608;
        public const int WPARAM_MESSAGE_SET_UI_MODE = 0x0610;
        public const int WPARAM_MESSAGE_SET_RUNMODE = 0x0611;
        public const int WPARAM_MESSAGE_SET_MD5_CODEC_INFO = 0x0612;
        public const int WPARAM_MESSAGE_SET_LANGUAGE = 0x0613;
        public const int WPARAM_MESSAGE_SET_SCREEN_INFO = 0x0614;
        public const int WPARAM_MESSAGE_SET_FILE_OPER_INFO = 0x0615;
        public const int WPARAM_MESSAGE_PLAY_PPFILE = 0x0616;
        public const int WPARAM_MESSAGE_PLAY_PLAYLIST = 0x0617;
        public const int WPARAM_MESSAGE_SET_PLAYLOG_INF = 0x0618;
        public const int WPARAM_MESSAGE_SET_UNLOCK_PASSWORD = 0x0619;
        public const int WPARAM_MESSAGE_SET_IS_DETECT_SENDER = 0x061A;
        public const int WPARAM_MESSAGE_SET_RESTART_INFO = 0x061B;
        public const int WPARAM_MESSAGE_PLAY_NOTIFICATION = 0x061C;
        public const int WPARAM_MESSAGE_STOP_NOTIFICATION = 0x061D;
        public const int WPARAM_MESSAGE_SET_WINDOWS_LOCK = 0x061E;
        public const int WPARAM_MESSAGE_SET_WINDOWS_VISIBLE = 0x061F;
        public const int WPARAM_MESSAGE_SET_PLAYER_PROPERTY = 0x0620;

        /// <summary>Sends a message with plain integer parameters; returns the window's answer (0 when there is no such window).</summary>
        public static int SendSimplyMessage(int hWnd, int msg, int wParam, int lParam)
        {
            return Deliver(new IntPtr(hWnd), msg, new IntPtr(wParam), new IntPtr(lParam)).ToInt32();
        }

        /// <summary>Sends a WM_COPYDATA-style message carrying <paramref name="data"/>.</summary>
        public static int SendMessage(int hWnd, int msg, int wParam, ref COPYDATASTRUCT data)
        {
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COPYDATASTRUCT)));
            try
            {
                Marshal.StructureToPtr(data, lParam, false);
                IntPtr res = Deliver(new IntPtr(hWnd), msg, new IntPtr(wParam), lParam);
                Marshal.DestroyStructure(lParam, typeof(COPYDATASTRUCT));
                return res.ToInt32();
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }
        }

        /// <summary>
        /// Win32 SendMessage can also reach windows of other processes and copies WM_COPYDATA data
        /// into the receiver; this stub can only hand messages to forms of this process, and it
        /// answers 0 for a zero handle or when the receiver throws.
        /// </summary>
        internal static IntPtr Deliver(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            if (hWnd == IntPtr.Zero)
                return IntPtr.Zero;
            // Mono's Windows Forms keeps its own message queue: hand the message to it there.
            Assembly swf = typeof(Form).Assembly;
            Type xplat = swf.GetType("System.Windows.Forms.XplatUI");
            Type msgEnum = swf.GetType("System.Windows.Forms.Msg");
            MethodInfo send = xplat == null ? null : xplat.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { typeof(IntPtr), msgEnum, typeof(IntPtr), typeof(IntPtr) }, null);
            if (send == null || Form.FromHandle(hWnd) == null)
                return IntPtr.Zero;   // only windows of this process can be reached here
            try
            {
                return (IntPtr)send.Invoke(null, new object[] { hWnd, Enum.ToObject(msgEnum, msg), wParam, lParam });
            }
            catch (TargetInvocationException)
            {
                return IntPtr.Zero;
            }
        }
    }

    public static class APIMenu
    {
        private class MenuItemInfo { public int Flags; public int Id; public string Text; }
        private static readonly Dictionary<IntPtr, List<MenuItemInfo>> _menus = new Dictionary<IntPtr, List<MenuItemInfo>>();

        /// <summary>The window's system menu, kept here as a list of items (Mono draws no system menu).</summary>
        public static IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert)
        {
            // Win32 GetSystemMenu returns its own menu handle, and NULL when bRevert is true; this
            // stub always returns the window handle as the menu handle, clearing its item list
            // when bRevert is set.
            lock (_menus)
            {
                if (bRevert || !_menus.ContainsKey(hWnd))
                    _menus[hWnd] = new List<MenuItemInfo>();
                return hWnd;
            }
        }

        public static bool AppendMenu(IntPtr hMenu, int uFlags, int uIDNewItem, string lpNewItem)
        {
            lock (_menus)
            {
                List<MenuItemInfo> items;
                if (!_menus.TryGetValue(hMenu, out items))
                    return false;
                items.Add(new MenuItemInfo { Flags = uFlags, Id = uIDNewItem, Text = lpNewItem });
                return true;
            }
        }

        /// <summary>
        /// Win32 ModifyMenu reads uPosition as a zero-based position when MF_BYPOSITION is in
        /// uFlags; this stub always matches it against item ids.
        /// </summary>
        public static bool ModifyMenu(IntPtr hMenu, int uPosition, int uFlags, int uIDNewItem, string lpNewItem)
        {
            lock (_menus)
            {
                List<MenuItemInfo> items;
                if (!_menus.TryGetValue(hMenu, out items))
                    return false;
                MenuItemInfo item = items.Find(i => i.Id == uPosition);
                if (item == null)
                    return false;
                item.Flags = uFlags;
                item.Id = uIDNewItem;
                item.Text = lpNewItem;
                return true;
            }
        }
    }

    public static class FunctionAPI
    {
        /// <summary>Ends the process whose handle is given (this process, or one found among the running ones).</summary>
        public static bool TerminateProcess(int hProcess, int uExitCode)
        {
            return APISystem.TerminateProcess(hProcess, uExitCode);
        }
    }

    public static class APISystem
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        private static IntPtr _systemCursor = IntPtr.Zero;

        /// <summary>Next top-level window of this process after <paramref name="hWndChildAfter"/> whose title is <paramref name="lpszWindow"/>; 0 when none.</summary>
        public static int FindWindowEx(int hWndParent, int hWndChildAfter, string lpszClass, string lpszWindow)
        {
            // Win32 FindWindowEx also matches lpszClass, looks among the children of hWndParent
            // and sees every process's windows; this stub ignores hWndParent and lpszClass.
            bool passed = hWndChildAfter == 0;
            List<Form> windows = new List<Form>();
            foreach (Form f in Application.OpenForms)
                windows.Add(f);
            lock (Nova.ProcessInteraction.InnerMessageReceiveForm.Instances)
                windows.AddRange(Nova.ProcessInteraction.InnerMessageReceiveForm.Instances.FindAll(w => !windows.Contains(w)));
            foreach (Form f in windows)
            {
                int h = f.Handle.ToInt32();
                if (!passed)
                {
                    passed = h == hWndChildAfter;
                    continue;
                }
                if (lpszWindow == null || f.Text == lpszWindow)
                    return h;
            }
            return 0;
        }

        public static IntPtr GetCursor()
        {
            return _systemCursor != IntPtr.Zero ? _systemCursor : Cursors.Default.Handle;
        }

        /// <summary>
        /// Win32 CopyIcon creates a new icon that the caller must destroy; this stub returns the
        /// same handle.
        /// </summary>
        public static IntPtr CopyIcon(IntPtr hIcon)
        {
            return hIcon;
        }

        public static IntPtr LoadCursorFromFile(string fileName)
        {
            try
            {
                return new Cursor(fileName).Handle;
            }
            catch (Exception)
            {
                return Cursors.Default.Handle;
            }
        }

        /// <summary>Keeps the cursor as this process's normal cursor (Mono can't replace the desktop's).</summary>
        public static bool SetSystemCursor(IntPtr hCursor, int id)
        {
            _systemCursor = hCursor;
            return true;
        }

        /// <summary>
        /// hModule is ignored and the main module's path is always given, which Win32 does only
        /// when hModule is null.
        /// </summary>
        public static int GetModuleFileNameEx(int hProcess, int hModule, StringBuilder lpFilename, int nSize)
        {
            Process p = FindProcess(hProcess);
            string path = "";
            try
            {
                if (p != null)
                    path = p.MainModule.FileName;
            }
            catch (Exception)
            {
            }
            if (path.Length > nSize - 1)
                path = path.Substring(0, nSize - 1);
            lpFilename.Length = 0;
            lpFilename.Append(path);
            return path.Length;
        }

        /// <summary>
        /// For this process the stub calls Environment.Exit, which runs the normal shutdown, while
        /// Win32 TerminateProcess ends the process at once.
        /// </summary>
        public static bool TerminateProcess(int hProcess, int uExitCode)
        {
            Process p = FindProcess(hProcess);
            if (p == null)
                return false;
            if (p.Id == Process.GetCurrentProcess().Id)
                Environment.Exit(uExitCode);
            try
            {
                p.Kill();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Setting the machine clock needs rights this program does not have here: answers 'failed'.</summary>
        public static bool SetLocalTime(ref SystemTime st)
        {
            return false;
        }

        private static Process FindProcess(int handle)
        {
            Process current = Process.GetCurrentProcess();
            if (current.Handle.ToInt32() == handle)
                return current;
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    if (p.Handle.ToInt32() == handle)
                        return p;
                }
                catch (Exception)
                {
                }
            }
            return null;
        }
    }
}
