/*
 * Drives GallaRex's main form through its private menu items and handlers, each test starting from
 * fresh settings and running inside RunMain. The tests cover several behaviours. Show/hide in the
 * tray menu toggles the display windows, and the tray menu opens the play and restart settings.
 * Emergency-insert pause, resume and stop change their enabled state after each right-click. The
 * PPT and remote-screen windows keep their location from one run to the next. Remote notifications
 * land in set regions or are refused, and record control answers with a period or -1. Two helpers
 * reach non-public members by reflection: RightClickOn calls OnMouseUp, and Raise invokes an
 * event's delegate field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's right-click menus and control windows: the tray menu, the emergency-insert menu, PPT play, notifications, remote screen management, record control.</summary>
    public partial class GallaRexTests
    {
        [Fact]
        public void TrayMenuHidesAndShowsTheWindowsAndOpensPlayAndRestartSettings()
        {
            FreshSettings();
            RunMain(main =>
            {
                ContextMenuStrip menu = Field<ContextMenuStrip>(main, "contextMenuStrip_Main");
                ToolStripItem showHide = Field<ToolStripMenuItem>(main, "toolStripMenuItem_ShowHideDisplay");
                // The item's text is read only after the menu is shown, so it reflects visibility
                // when the menu opens: with every window visible it offers to hide them.
                menu.Show(main, Point.Empty);
                Assert.Equal(GallaRex.FormMain.GetLangInfoText("HideAllWindow", "隐藏全部窗口"), showHide.Text);
                showHide.PerformClick();
                // Hiding removes every display window and also clears IsVisible of the first
                // screen in the system data.
                Assert.Empty(DisplayWindows(main));
                Assert.False(GallaRex.SysConfig.sysData.ScreenList[0].IsVisible);
                menu.Show(main, Point.Empty);
                Assert.Equal(GallaRex.FormMain.GetLangInfoText("ShowAllWindow", "显示全部窗口"), showHide.Text);
                showHide.PerformClick();
                // Showing again restores exactly one window, matching the single screen these
                // settings hold.
                Assert.Single(DisplayWindows(main));

                List<string> opened = new List<string>();
                // Each dialog is recorded by its type name and closed at once, so the list's order
                // proves which menu item opened which dialog.
                Action<Form> note = box => { opened.Add(box.GetType().Name); box.Close(); };
                AnswerInTurn(main, () => Field<ToolStripMenuItem>(main, "toolStripMenuItem_PlayParamSetting").PerformClick(), note);
                AnswerInTurn(main, () => Field<ToolStripMenuItem>(main, "toolStripMenuItem_RestartSetting").PerformClick(), note);
                Assert.Equal(new[] { "Form_SettingOfPlay", "Form_RestartSetting" }, opened);
            });
        }

        [Fact]
        public void RightClickOnAnEmergencyInsertOffersPauseResumeAndStop()
        {
            FreshSettings();
            // The picture file is looked up beside the program file by swapping the file name in
            // its path.
            string picture = ProgramFile(WorkFolder(), "Alarm").Replace("Alarm.plym", "picture.png");
            RunMain(main =>
            {
                SelmeTro.UI.UC_EmergencyInsertPlayControl insert = Field<GallaRex.Form_EmergencyInsertPlayControl>(main, "_emergencyInsertCtrlFrm").AllEmergencyControlUC.EmPlayCtrlUCList[0];
                // Starting playback of the picture for one minute puts the insert into Play before
                // the menu is checked.
                Assert.True(insert.AddAndPlayEmergencyInsert(new Nova.MediaItem.FileMedia(Nova.MediaItem.MediaType.Picture, picture), TimeSpan.FromMinutes(1)));
                ToolStripItem pause = Field<ToolStripMenuItem>(main, "toolStripMenuItem_PauseEmerInsertPlay"),
                    resume = Field<ToolStripMenuItem>(main, "toolStripMenuItem_ResumeEmerInsertPlay"),
                    stop = Field<ToolStripMenuItem>(main, "toolStripMenuItem_StopEmerInsertStop");
                Form display = Field<List<Form>>(main, "_screenFormList")[0];

                // While the insert plays, pause and stop are enabled and resume is disabled.
                RightClickOn(display);
                Assert.True(Field<ContextMenuStrip>(main, "contextMenuStrip_Play").Visible);
                Assert.True(pause.Enabled && stop.Enabled && !resume.Enabled);
                pause.PerformClick();
                Assert.Equal(SelmeTro.Player.EmergencyPlayState.Pause, insert.ControlState);

                // After pausing, resume and pause swap their enabled state, and stop stays
                // enabled.
                RightClickOn(display);
                Assert.True(resume.Enabled && stop.Enabled && !pause.Enabled);
                resume.PerformClick();
                Assert.Equal(SelmeTro.Player.EmergencyPlayState.Play, insert.ControlState);

                RightClickOn(display);
                stop.PerformClick();
                Assert.Equal(SelmeTro.Player.EmergencyPlayState.Stop, insert.ControlState);
            });
        }

        [Fact]
        public void PptPlayAndRemoteScreenWindowsKeepTheirPlaceAndClosingRemoteScreensHidesIt()
        {
            FreshSettings();
            RunMain(main =>
            {
                Call(main, "toolStripMenuItem_PPT_Click", null, EventArgs.Empty);
                Field<Form>(main, "_pptLoadForm").Location = new Point(50, 60);
                Call(main, "toolStripMenuItem_RemoteScreenManage_Click", null, EventArgs.Empty);
                Form remote = Field<Form>(main, "_remoteScrManageFrm");
                remote.Location = new Point(70, 80);
                // Closing the remote-screen window hides it without disposing it, so the same form
                // can be shown again.
                remote.Close();
                Assert.False(remote.Visible || remote.IsDisposed);
            });
            // A second run of the main form reopens both windows at the locations set in the first
            // run, so the locations outlive the main form.
            RunMain(main =>
            {
                Call(main, "toolStripMenuItem_PPT_Click", null, EventArgs.Empty);
                Assert.True(Field<Form>(main, "_pptLoadForm").Visible);
                Assert.Equal(new Point(50, 60), Field<Form>(main, "_pptLoadForm").Location);
                Call(main, "toolStripMenuItem_RemoteScreenManage_Click", null, EventArgs.Empty);
                Assert.True(Field<Form>(main, "_remoteScrManageFrm").Visible);
                Assert.Equal(new Point(70, 80), Field<Form>(main, "_remoteScrManageFrm").Location);
            });
        }

        [Fact]
        public void RemoteNotificationPlaysOnItsScreenAndOneForAScreenThatDoesNotExistIsRefused()
        {
            FreshSettings();
            RunMain(main =>
            {
                SelmeTro.Net.NotificationProperty full = new SelmeTro.Net.NotificationProperty { PlayPosition = SelmeTro.Net.PlayPosition.FullScreen, PlayTimes = 1 };
                SelmeTro.Net.SendNotifyEventArgs onScreen = new SelmeTro.Net.SendNotifyEventArgs(0, new Nova.MediaItem.BasicMedia(Nova.MediaItem.MediaType.Text, "Fire drill at 3"), full);
                // With one screen there is no screen 3, so this request is refused and its IsSuc
                // is false.
                SelmeTro.Net.SendNotifyEventArgs nowhere = new SelmeTro.Net.SendNotifyEventArgs(3, new Nova.MediaItem.BasicMedia(Nova.MediaItem.MediaType.Text, "Lost"), full);
                Raise(Field<object>(main, "_tcpReceiver"), "SendNotifyEvent", onScreen);
                Raise(Field<object>(main, "_tcpReceiver"), "SendNotifyEvent", nowhere);
                // A band of 50 at the bottom of the screen.
                SelmeTro.Net.NotificationProperty bottom = new SelmeTro.Net.NotificationProperty { PlayPosition = SelmeTro.Net.PlayPosition.HorBottom, WidthOrHeight = 50, PlayTimes = 1 };
                Raise(Field<object>(main, "_tcpReceiver"), "SendNotifyEvent", new SelmeTro.Net.SendNotifyEventArgs(0, new Nova.MediaItem.BasicMedia(Nova.MediaItem.MediaType.Text, "Exit B closed"), bottom));

                Assert.True(onScreen.IsSuc);
                Assert.False(nowhere.IsSuc);
                IList<SelmeTro.Player.NotificationInfo> playing = Field<GallaRex.Form_NotificationControl>(main, "_notifyCtrlFrm").NotificationControlUC.NotifyPlayerlist[0].PlayingNotifications;
                // The two playing notifications are the full-screen one and the bottom band; the
                // refused request adds none.
                Assert.Equal(2, playing.Count);
                Assert.Equal("Fire drill at 3", ((Nova.MediaItem.BasicMedia)playing[0].Media).Name);
                Size screen = DisplayWindows(main)[0].ClientSize;
                Assert.Equal(screen, playing[0].Region.Size);
                // The band spans the full width at the bottom edge, for example on a client area
                // 800 high it is (0, 750, width, 50).
                Assert.Equal(new Rectangle(0, screen.Height - 50, screen.Width, 50), playing[1].Region);
            });
        }

        [Fact]
        public void RecordControlIsAnsweredAPlaylistsPeriodAndMinusOneForAMissingPlaylist()
        {
            FreshSettings();
            string file = ProgramFile(WorkFolder(), "Morning", "Evening");
            int morning = 0, missing = 0;
            string period = null, none;
            // The recorder dialog is queried while it is open and then closed; the answers are
            // checked after RunMain returns.
            RunMain(new[] { file }, main => AnswerInTurn(main, () => Call(main, "toolStripMenuItem_RecordControl_Click", null, EventArgs.Empty), box =>
            {
                SelmeTro.UI.Form_RecordVideo recorder = (SelmeTro.UI.Form_RecordVideo)box;
                morning = recorder.RequestSegmentTime(1, 0, out period);
                // The second index is beyond what the program file holds, so the answer is -1.
                missing = recorder.RequestSegmentTime(1, 2, out none);
                box.Close();
            }));
            Assert.Equal(0, morning);
            Assert.Equal("08:00:00-12:00:00", period);
            Assert.Equal(-1, missing);
        }

        /// <summary>A right-click on a display window, as its players hear it.</summary>
        private static void RightClickOn(Form display)
        {
            // OnMouseUp is protected on Control, so it is found with NonPublic binding and invoked
            // directly; a right-button release at (10, 10) then reaches the display window's
            // MouseUp handlers without real input.
            typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(display, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) });
        }

        /// <summary>Raises <paramref name="source"/>'s event <paramref name="name"/> as the stand-in itself raises it.</summary>
        private static void Raise(object source, string name, params object[] args)
        {
            // The event's delegate is read from a non-public instance field of the same name. It
            // is invoked with the source as sender, followed by the given arguments. The event
            // must have a subscriber; otherwise the field holds no delegate to invoke.
            Delegate handler = (Delegate)source.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(source);
            handler.DynamicInvoke(new[] { source }.Concat(args).ToArray());
        }
    }
}
