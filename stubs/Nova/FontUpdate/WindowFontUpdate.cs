// Replacement for Nova.FontUpdate.WindowFontUpdate: sends a font to a window as a WM_COPYDATA message
// and raises OnUpdateFontEvent when a window receives one.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nova.FontUpdate
{
    using Control = System.Windows.Forms.Control; // the namespace Nova.Control would hide the type here
    public delegate void UpdateFontEventHandler(object sender, UpdateFontEventArgs e);

    public class UpdateFontEventArgs : EventArgs
    {
        public UpdateFontEventArgs(Font font)
        {
            FontMsg = font;
        }

        public Font FontMsg { get; private set; }
    }

    public class WindowFontUpdate
    {
        private const int WM_COPYDATA = 0x004A;
        private static readonly IntPtr FontMark = new IntPtr(0x464E54);   // "FNT"

        [StructLayout(LayoutKind.Sequential)]
        private struct CopyData
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        public event UpdateFontEventHandler OnUpdateFontEvent;

        /// <summary>Sends <paramref name="font"/> to the window <paramref name="hWnd"/>.</summary>
        public bool SendFontMessage(int hWnd, Font font)
        {
            if (font == null)
                return false;
            string text = TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(font);
            IntPtr data = Marshal.StringToHGlobalUni(text);
            CopyData cds = new CopyData { dwData = FontMark, cbData = (text.Length + 1) * 2, lpData = data };
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyData)));
            try
            {
                Marshal.StructureToPtr(cds, lParam, false);
                return Deliver(new IntPtr(hWnd), lParam);
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
                Marshal.FreeHGlobal(data);
            }
        }

        /// <summary>Call from WndProc: raises OnUpdateFontEvent when the message carries a font.</summary>
        public void ReceiveFontMessage(Message msg)
        {
            if (msg.Msg != WM_COPYDATA || msg.LParam == IntPtr.Zero)
                return;
            CopyData cds = (CopyData)Marshal.PtrToStructure(msg.LParam, typeof(CopyData));
            if (cds.dwData != FontMark || cds.lpData == IntPtr.Zero)
                return;
            Font font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(Marshal.PtrToStringUni(cds.lpData));
            if (OnUpdateFontEvent != null)
                OnUpdateFontEvent(this, new UpdateFontEventArgs(font));
        }

        [DllImport("user32", EntryPoint = "SendMessageW")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private static bool Deliver(IntPtr hWnd, IntPtr lParam)
        {
            // Mono's Windows Forms keeps its own message queue: hand the message to it there.
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            if (xplat == null)
            {
                SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, lParam);
                return true;
            }
            Type msgEnum = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo send = xplat.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public,
                null, new[] { typeof(IntPtr), msgEnum, typeof(IntPtr), typeof(IntPtr) }, null);
            if (send == null)
                return false;
            send.Invoke(null, new object[] { hWnd, Enum.ToObject(msgEnum, WM_COPYDATA), IntPtr.Zero, lParam });
            return true;
        }
    }
}
