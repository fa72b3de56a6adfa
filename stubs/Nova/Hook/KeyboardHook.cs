// Stand-in for Nova.Hook.KeyboardHook (system-wide keyboard and mouse hooks, which Mono has not): it keeps its handlers and start state and raises nothing it was not given.
using System.Windows.Forms;

namespace Nova.Hook
{
    public class KeyboardHook
    {
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public bool IsKeyboardHooked { get; private set; }
        public bool IsMouseHooked { get; private set; }

        public void KeyboardHookStart() { IsKeyboardHooked = true; }
        public void KeyboardHookStop() { IsKeyboardHooked = false; }
        public void MouseHookStart() { IsMouseHooked = true; }
        public void MouseHookStop() { IsMouseHooked = false; }
    }
}
