// Stand-in for Nova.Hook.KeyboardHook (system-wide keyboard and mouse hooks, which Mono has not): while started, a message filter raises its events for the keys and mouse buttons that reach this program's windows, and swallows them as a locking hook does.
using System;
using System.Windows.Forms;

namespace Nova.Hook
{
    using Control = global::System.Windows.Forms.Control; // namespace Nova.Control would hide the type

    public class KeyboardHook : IMessageFilter
    {
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public bool IsKeyboardHooked { get; private set; }
        public bool IsMouseHooked { get; private set; }

        public void KeyboardHookStart() { IsKeyboardHooked = true; Filter(); }
        public void KeyboardHookStop() { IsKeyboardHooked = false; Filter(); }
        public void MouseHookStart() { IsMouseHooked = true; Filter(); }
        public void MouseHookStop() { IsMouseHooked = false; Filter(); }

        private void Filter()
        {
            Application.RemoveMessageFilter(this);
            if (IsKeyboardHooked || IsMouseHooked)
                Application.AddMessageFilter(this);
        }

        /// <summary>Key messages (WM_KEYDOWN..WM_KEYLAST): KeyDown and KeyPress on a key down, KeyUp on a key up; mouse buttons (WM_LBUTTONDOWN..WM_MBUTTONDBLCLK): MouseDown, MouseUp at the cursor.</summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (IsKeyboardHooked && m.Msg >= 0x100 && m.Msg <= 0x109)
            {
                KeyEventArgs e = new KeyEventArgs((Keys)m.WParam.ToInt32() | Control.ModifierKeys);
                bool down = m.Msg == 0x100 || m.Msg == 0x104;
                if (down && KeyDown != null) KeyDown(this, e);
                if (down && KeyPress != null && KeyChar(e.KeyCode) != '\0') KeyPress(this, new KeyPressEventArgs(KeyChar(e.KeyCode)));
                if ((m.Msg == 0x101 || m.Msg == 0x105) && KeyUp != null) KeyUp(this, e);
                return true;
            }
            if (IsMouseHooked && m.Msg >= 0x201 && m.Msg <= 0x209)
            {
                MouseEventHandler handler = (m.Msg - 0x201) % 3 == 1 ? MouseUp : MouseDown;
                MouseButtons button = m.Msg <= 0x203 ? MouseButtons.Left : m.Msg <= 0x206 ? MouseButtons.Right : MouseButtons.Middle;
                if (handler != null) handler(this, new MouseEventArgs(button, 1, Control.MousePosition.X, Control.MousePosition.Y, 0));
                return true;
            }
            return false;
        }

        /// <summary>The character of a key as a hook reports it: without Shift (the receiver applies it), letters by Caps Lock, on a US layout.</summary>
        private static char KeyChar(Keys key)
        {
            if (key >= Keys.A && key <= Keys.Z) return (char)((Control.IsKeyLocked(Keys.CapsLock) ? 'A' : 'a') + (key - Keys.A));
            if (key >= Keys.D0 && key <= Keys.D9) return (char)('0' + (key - Keys.D0));
            if (key >= Keys.NumPad0 && key <= Keys.NumPad9) return (char)('0' + (key - Keys.NumPad0));
            int i = Array.IndexOf(new[] { Keys.Oemtilde, Keys.Oemcomma, Keys.OemPeriod, Keys.OemQuestion, Keys.OemSemicolon, Keys.OemQuotes,
                Keys.OemOpenBrackets, Keys.OemCloseBrackets, Keys.OemMinus, Keys.Oemplus, Keys.OemPipe, Keys.Space, Keys.Back }, key);
            return i < 0 ? '\0' : "`,./;'[]-=\\ \b"[i];
        }
    }
}
