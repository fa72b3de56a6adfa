/*
 * Collects every X window name by opening the default display and walking the window tree
 * depth-first from the root with an explicit stack. Each window's name is fetched when it has one,
 * and its children are pushed. Every buffer Xlib returns is released with XFree, and the display
 * is closed at the end.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Tests
{
    /// <summary>The names of all X windows on the display: Mono names each control's window by its text, so a program started as a process shows its texts here.</summary>
    public static class XWindows
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
        [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);

        public static List<string> Names()
        {
            List<string> names = new List<string>();
            // IntPtr.Zero makes Xlib use the display named by the DISPLAY environment variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            Stack<IntPtr> windows = new Stack<IntPtr>(new[] { XDefaultRootWindow(display) });
            while (windows.Count > 0)
            {
                IntPtr w = windows.Pop(), root, parent, children, name;
                int count;
                // A nonzero result with a non-null pointer means the window has a name; unnamed
                // windows add nothing.
                if (XFetchName(display, w, out name) != 0 && name != IntPtr.Zero)
                {
                    names.Add(Marshal.PtrToStringAnsi(name));
                    XFree(name);
                }
                if (XQueryTree(display, w, out root, out parent, out children, out count) != 0 && children != IntPtr.Zero)
                {
                    for (int i = 0; i < count; i++)
                        windows.Push(Marshal.ReadIntPtr(children, i * IntPtr.Size));
                    XFree(children);
                }
            }
            XCloseDisplay(display);
            return names;
        }
    }
}
