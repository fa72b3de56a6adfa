// Replacement for Nova.FontUpdate.WindowFontUpdate: sends a font to a window of this process as a WM_COPYDATA message (through APIMessage)
// and raises OnUpdateFontEvent when a window receives one.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Nova.Runtime.InteropServices;

namespace Nova.FontUpdate
{
    using Control = global::System.Windows.Forms.Control; // namespace Nova.Control would hide the type
    using Message = global::System.Windows.Forms.Message;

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
            IntPtr handle = new IntPtr(hWnd);
            if (font == null || Control.FromHandle(handle) == null)
                return false;   // only windows of this process can be reached here
            string text = TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(font);
            IntPtr data = Marshal.StringToHGlobalUni(text);
            CopyData cds = new CopyData { dwData = FontMark, cbData = (text.Length + 1) * 2, lpData = data };
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CopyData)));
            try
            {
                Marshal.StructureToPtr(cds, lParam, false);
                APIMessage.Deliver(handle, APIMessage.WM_COPYDATA, IntPtr.Zero, lParam);
                return true;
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
            if (msg.Msg != APIMessage.WM_COPYDATA || msg.LParam == IntPtr.Zero)
                return;
            CopyData cds = (CopyData)Marshal.PtrToStructure(msg.LParam, typeof(CopyData));
            if (cds.dwData != FontMark || cds.lpData == IntPtr.Zero)
                return;
            Font font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(Marshal.PtrToStringUni(cds.lpData));
            if (OnUpdateFontEvent != null)
                OnUpdateFontEvent(this, new UpdateFontEventArgs(font));
        }
    }
}
