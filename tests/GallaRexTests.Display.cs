/*
 * Checks that a user's changes to a display window survive a restart: moving it, locking it with
 * Shift+L and hiding it with Shift+H. Also checks that back play shifts the windows right by the
 * primary screen's width, that front play brings them back, and that the monitor keeps tracking
 * the playing screen throughout. Key presses go through the protected OnKeyDown, so the window's
 * own key handling runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's display windows: moved, locked and hidden by their user; back play.</summary>
    public partial class GallaRexTests
    {
        [Fact]
        public void DisplayWindowMovedLockedWithShiftLAndHiddenWithShiftHStaysSoAfterARestart()
        {
            FreshSettings();
            RunMain(main =>
            {
                SelmeTro.UI.DisplayForm display = (SelmeTro.UI.DisplayForm)DisplayWindows(main)[0];
                display.Location = new Point(40, 50);
                // The new bounds reach the main window through the window's ScreenRegionChanged
                // event, raised from its backing field.
                Raise(display, "ScreenRegionChanged", new SelmeTro.UI.RegionChangedEventArgs(display.Bounds));
                KeyOnDisplay(display, Keys.Shift | Keys.L);
                Assert.False(display.IsMouseCanChangeLoation);
                KeyOnDisplay(display, Keys.Shift | Keys.H);
                Assert.False(display.Visible);
            });
            RunMain(main =>
            {
                // A hidden window is no longer among DisplayWindows, so it is taken from the full
                // window list instead.
                SelmeTro.UI.DisplayForm display = (SelmeTro.UI.DisplayForm)Field<List<Form>>(main, "_screenFormList")[0];
                Assert.False(display.Visible);
                Assert.Equal(new Point(40, 50), display.Location);
                Assert.False(display.IsMouseCanChangeLoation);
                // Shift+L toggles, so a second press unlocks the window.
                KeyOnDisplay(display, Keys.Shift | Keys.L);
                Assert.True(display.IsMouseCanChangeLoation);
            });
        }

        [Fact]
        public void BackPlayMovesTheWindowsOffThePrimaryScreenAndFrontPlayBack_ThePlayingScreenStaysMonitored()
        {
            FreshSettings();
            RunMain(new[] { MakeProgram(60000) }, main =>
            {
                Form display = DisplayWindows(main)[0];
                int left = display.Left;
                // Counts the entries of the monitor controller's DisplayInfoList, reached through
                // two private fields.
                Func<int> monitored = () =>
                {
                    object controler = typeof(GallaRex.Form_MonitorDisplay).GetField("_monitorDisplay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .GetValue(Field<GallaRex.Form_MonitorDisplay>(main, "_monitorDisplay"));
                    return ((System.Collections.IList)controler.GetType().GetProperty("DisplayInfoList").GetValue(controler)).Count;
                };
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                Assert.Equal(1, monitored());
                Call(main, "toolStripMenuItem_BackPlay_Click", null, EventArgs.Empty);
                // A window at left 0 on a 1920-pixel-wide primary screen moves to 1920, and the
                // menu item then offers front play.
                Assert.Equal(Screen.PrimaryScreen.Bounds.Width + left, display.Left);
                Assert.Equal(GallaRex.FormMain.GetLangInfoText("FrontPlay", "前台播放") + "(&B)", Field<ToolStripMenuItem>(main, "toolStripMenuItem_BackPlay").Text);
                Assert.Equal(1, monitored());
                Call(main, "toolStripMenuItem_BackPlay_Click", null, EventArgs.Empty);
                Assert.Equal(left, display.Left);
                // Front play restores the old left edge and clears IsBackupPlay in the settings.
                Assert.False(GallaRex.SysConfig.sysData.IsBackupPlay);
                Assert.Equal(1, monitored());
                Call(main, "toolStripMenuItem_Stop_Click", null, EventArgs.Empty);
                // Back and front play left the count at 1; only stopping takes the screen out of
                // monitoring.
                Assert.Equal(0, monitored());
            });
        }

        /// <summary>A key pressed on a display window.</summary>
        private static void KeyOnDisplay(Form display, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(display, new object[] { new KeyEventArgs(keys) });
        }
    }
}
