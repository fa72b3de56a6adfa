/*
 * Checks the playing jobs of GallaRex's main window: play, pause and stop for one screen and for
 * all screens, the daily play log, play info in the status bar and over TCP, emergency inserts
 * with their Ctrl keys, launcher notifications and TCP screenshots. Most tests build a program
 * with MakeProgram. Its 'Now' playlist covers the whole day, so Play always has something to
 * start. Each screen's dispatcher is read from the main window's private screen records. Settings
 * are deleted first, so every run starts with one screen. TwoScreens adds a second screen in a run
 * of its own, and the next main window must find it in the settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nova.Dispatch;
using Nova.Runtime.InteropServices;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's playing jobs: Play/Pause/Stop, Play all, play log, play info, emergency insert, notifications, screenshot, back play.</summary>
    public partial class GallaRexTests
    {
        private static void FreshSettings()
        {
            // Deletes the whole folder that holds SysInfo, so the next main window starts from
            // default settings; a missing folder is left alone.
            if (Directory.Exists(Path.GetDirectoryName(SysInfo))) Directory.Delete(Path.GetDirectoryName(SysInfo), true);
        }

        /// <summary>A program of two timed playlists of two pictures each: "Now" plays all day, "Later" never; each picture plays <paramref name="ms"/>.</summary>
        private static string MakeProgram(int ms)
        {
            // A new temporary folder for each call, so programs from different tests never share
            // media.
            string dir = Path.Combine(Path.GetTempPath(), "gallarex-play-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string media = "";
            foreach (string name in new[] { "now1.png", "now2.png", "later1.png", "later2.png" })
            {
                // Blank 8x8 pictures are enough for the player; the bitmap is disposed as soon as
                // it is saved.
                using (Bitmap bmp = new Bitmap(8, 8)) bmp.Save(Path.Combine(dir, name));
                // Durations are written in TimeSpan's text form, so 60000 ms becomes 00:01:00.
                // After now2.png the 'Now' playlist is closed and 'Later' opened, with start and
                // stop both at 23:59:59, so its items never play.
                media += "<Media Path=\"" + name + "\" Duration=\"" + TimeSpan.FromMilliseconds(ms) + "\" />" + (name == "now2.png" ? "</Playlist><Playlist Name=\"Later\" Start=\"23:59:59\" Stop=\"23:59:59\">" : "");
            }
            string file = Path.Combine(dir, "two.plym");
            // The 'Now' playlist opened here gets its closing tag inside the media text; the final
            // closing tag ends 'Later'.
            File.WriteAllText(file, "<PlayProgram><Playlist Name=\"Now\" Start=\"00:00:00\" Stop=\"23:59:59\">" + media + "</Playlist></PlayProgram>");
            return file;
        }

        private static void Open(Form main, string file)
        {
            // A recent-files item whose text is the file path is handed to the click handler,
            // which opens that program.
            Call(main, "RecentPlayProgramMenuItem_Click", new ToolStripMenuItem(file), EventArgs.Empty);
        }

        /// <summary>A member of screen <paramref name="screen"/>'s record (FormMain's private DisplayScreenInfo).</summary>
        private static T ScreenMember<T>(Form main, int screen, string name)
        {
            // The list is indexed by screen. The member is read as a public field if one exists,
            // otherwise as a public property.
            object record = Field<System.Collections.IList>(main, "_dspScreenInfList")[screen];
            System.Reflection.FieldInfo field = record.GetType().GetField(name);
            return (T)(field != null ? field.GetValue(record) : record.GetType().GetProperty(name).GetValue(record));
        }

        private static PlayProgramDispatcher Dispatcher(Form main, int screen)
        {
            return ScreenMember<PlayProgramDispatcher>(main, screen, "PlayProgramDispatcher");
        }

        private static SelmeTro.UI.ScreenPlayInfo PlayInfo(Form main, int screen)
        {
            return Field<List<SelmeTro.UI.ScreenPlayInfo>>(main, "_screenPlyInfList")[screen];
        }

        private static bool Enabled(Form main, string button)
        {
            return Field<ToolStripItem>(main, button).Enabled;
        }

        /// <summary>Starts with two screens in the settings.</summary>
        private static void TwoScreens()
        {
            FreshSettings();
            // The added screen reaches later runs only through the settings this run leaves
            // behind.
            RunMain(main => GallaRex.SysConfig.sysData.ScreenList.Add(new GallaRex.ScreenInfo { Name = "Second" }));
        }

        [Fact]
        public void PlayStartsThePlaylistOfThePeriod_PauseAndStopFollow_EmptyProgramIsRefused()
        {
            FreshSettings();
            string program = MakeProgram(60000);
            RunMain(new[] { program }, main =>
            {
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                // Play disables the Play button and enables Pause and Stop. The page playing is
                // 'Now', because 'Later' never falls in the current time.
                Assert.Equal(DispatcherStatusType.Play, Dispatcher(main, 0).DispatchType);
                Assert.False(Enabled(main, "toolStripButton_Play"));
                Assert.True(Enabled(main, "toolStripButton_Pause") && Enabled(main, "toolStripButton_Stop"));
                Assert.Equal("Now", PlayInfo(main, 0).BasicPage.PageName);

                Call(main, "toolStripMenuItem_Pause_Click", null, EventArgs.Empty);
                Assert.Equal(DispatcherStatusType.Pause, Dispatcher(main, 0).DispatchType);
                Assert.True(Enabled(main, "toolStripButton_Play"));
                Assert.False(Enabled(main, "toolStripButton_Pause"));
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                Assert.Equal(DispatcherStatusType.Play, Dispatcher(main, 0).DispatchType);

                Call(main, "toolStripMenuItem_Stop_Click", null, EventArgs.Empty);
                Assert.Equal(DispatcherStatusType.Stopped, Dispatcher(main, 0).DispatchType);
                Assert.False(Enabled(main, "toolStripButton_Stop"));

                // A new program has no media: Play says so and nothing starts.
                Call(main, "toolStripButton_New_Click", null, EventArgs.Empty);
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                // The refusal comes as a message box; the test waits up to 2 seconds for a closed
                // box that carries the expected text.
                Assert.True(WaitFor(() => ClosedBoxes.Any(t => t.Contains("播放方案为空")), 2000));
                Assert.Equal(DispatcherStatusType.Stopped, Dispatcher(main, 0).DispatchType);
            });
        }

        /// <summary>Sends a launcher message (WM_COPYDATA with <paramref name="wParam"/>) to GallaRex's inner message window; returns its answer.</summary>
        private static int SendToInnerWindow(Form main, int wParam, string data)
        {
            COPYDATASTRUCT copy = new COPYDATASTRUCT { lpData = data, cbData = data.Length + 1 };
            return APIMessage.SendMessage(Field<Form>(main, "_innerMessageForm").Handle.ToInt32(), APIMessage.WM_COPYDATA, wParam, ref copy);
        }

        [Fact]
        public void PlayAllPauseAllStopAllActOnEveryScreen()
        {
            TwoScreens();
            string program = MakeProgram(60000);
            RunMain(main =>
            {
                Open(main, program);
                // Switching to the second tab before the second Open loads the same program on
                // screen 1 as well.
                Field<TabControl>(main, "_playProgramTab").SelectedIndex = 1;
                Open(main, program);
                Call(main, "toolStripMenuItem_PlayAll_Click", null, EventArgs.Empty);
                Assert.Equal(DispatcherStatusType.Play, Dispatcher(main, 0).DispatchType);
                Assert.Equal(DispatcherStatusType.Play, Dispatcher(main, 1).DispatchType);
                Call(main, "toolStripMenuItem_PauseAll_Click", null, EventArgs.Empty);
                Assert.Equal(DispatcherStatusType.Pause, Dispatcher(main, 0).DispatchType);
                Assert.Equal(DispatcherStatusType.Pause, Dispatcher(main, 1).DispatchType);
                Call(main, "toolStripMenuItem_StopAll_Click", null, EventArgs.Empty);
                Assert.Equal(DispatcherStatusType.Stopped, Dispatcher(main, 0).DispatchType);
                Assert.Equal(DispatcherStatusType.Stopped, Dispatcher(main, 1).DispatchType);
            });
        }

        [Fact]
        public void PlayingWritesEachPlayedMediaToTheDaysPlayLog()
        {
            FreshSettings();
            // Today's log lives in Screen1 under PLAYLOG_FOLDER, with backslashes made into
            // slashes, and is named by year, month and day joined with dashes and no zero padding.
            // An old log is deleted first, so only this run's entries are checked.
            string log = Path.Combine(GallaRex.SysConfigData.PLAYLOG_FOLDER.Replace('\\', '/'), "Screen1", DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".plylog");
            if (File.Exists(log)) File.Delete(log);
            // Each picture plays for 600 ms, so both 'Now' pictures finish well within the
            // 5-second wait.
            string program = MakeProgram(600);
            RunMain(new[] { program }, main =>
            {
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                Assert.True(WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("now2.png"), 5000), "no play log of both media");
                Call(main, "toolStripMenuItem_Stop_Click", null, EventArgs.Empty);
            });
            string text = File.ReadAllText(log);
            Assert.Contains("MediaName=\"now1.png\"", text);
            Assert.Contains("PageName=\"Now\"", text);
            Assert.Contains("Result=\"PlaySuccess\"", text);
            // Nothing from the 'Later' playlist may appear, since it never plays.
            Assert.DoesNotContain("later", text);
        }

        [Fact]
        public void PlayInfoNamesThePlayingMediaToTheStatusBarAndTheTcpScreenInfo()
        {
            FreshSettings();
            string program = MakeProgram(60000);
            RunMain(new[] { program }, main =>
            {
                Assert.False(Field<Timer>(main, "timer_UpdateMiniPlayInfo").Enabled);   // only mini mode runs it
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                // The tick handler is called directly to refresh the status bar while its timer
                // stays off.
                Call(main, "timer_UpdateMiniPlayInfo_Tick", null, EventArgs.Empty);
                Assert.Equal("now1.png", Field<ToolStripStatusLabel>(main, "toolStripStatusLabel_CurFileName").Text);
                // now1.png plays for a full minute, so the play window must still name now2.png as
                // next.
                Assert.Equal("now2.png", PlayInfo(main, 0).BasicPage.PlayWindowList[0].NextMediaName);

                SelmeTro.Net.ScreenInfoEventArgs info = new SelmeTro.Net.ScreenInfoEventArgs(0);
                Raise(Field<object>(main, "_tcpReceiver"), "DoScreenInfoEvent", info);
                Assert.Equal("now1.png", info.NowPlayName);

                Call(main, "toolStripMenuItem_Stop_Click", null, EventArgs.Empty);
                info = new SelmeTro.Net.ScreenInfoEventArgs(0);
                Raise(Field<object>(main, "_tcpReceiver"), "DoScreenInfoEvent", info);
                // After stop the reported name is empty, not null.
                Assert.Equal("", info.NowPlayName);

                // A sign program: its own timer names the playing media.
                string sign = Path.ChangeExtension(program, ".splym");
                File.Copy(program, sign);
                Open(main, sign);
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                // The label is cleared first, so the text that follows can only come from the sign
                // timer's tick.
                Field<ToolStripStatusLabel>(main, "toolStripStatusLabel_CurFileName").Text = "";
                Call(main, "timer_UpdateSignMediaPlayInfo_Tick", null, EventArgs.Empty);
                Assert.Equal("now1.png", Field<ToolStripStatusLabel>(main, "toolStripStatusLabel_CurFileName").Text);
            });
        }

        [Fact]
        public void EmergencyInsertPlaysOnTheVisibleWindowAndCtrlKeysPauseResumeStopIt()
        {
            FreshSettings();
            string program = MakeProgram(60000);
            RunMain(new[] { program }, main =>
            {
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                SelmeTro.Net.EmergencyInsertEventArgs insert = new SelmeTro.Net.EmergencyInsertEventArgs(0,
                    new Nova.MediaItem.FileMedia(Nova.MediaItem.MediaType.File, Path.Combine(Path.GetDirectoryName(program), "later1.png")), TimeSpan.FromSeconds(30));
                Raise(Field<object>(main, "_tcpReceiver"), "EmerInsertEvent", insert);
                Assert.True(insert.IsSuc);
                SelmeTro.Player.EmergencyInsertPlayer player = ScreenMember<SelmeTro.Player.EmergencyInsertPlayer>(main, 0, "EmergencyPlayer");
                Assert.Equal(SelmeTro.Player.EmergencyPlayState.Play, player.PlayState);
                // While the insert plays, the program's dispatcher is paused; the program plays on
                // once the insert stops.
                Assert.Equal(DispatcherStatusType.Pause, Dispatcher(main, 0).DispatchType);
                Form screen = DisplayWindows(main).Single();
                Assert.True(GallaRex.SysConfig.sysData.ScreenList[0].IsVisible);

                Call(main, "DisplayScreen_KeyDown", screen, new KeyEventArgs(Keys.Control | Keys.P));
                Assert.Equal(SelmeTro.Player.EmergencyPlayState.Pause, player.PlayState);
                Call(main, "DisplayScreen_KeyDown", screen, new KeyEventArgs(Keys.Control | Keys.R));
                Assert.Equal(SelmeTro.Player.EmergencyPlayState.Play, player.PlayState);
                // Ctrl+R on an insert must resume it and must not open the restart settings
                // window.
                Assert.Empty(Application.OpenForms.OfType<GallaRex.Form_RestartSetting>());
                Call(main, "DisplayScreen_KeyDown", screen, new KeyEventArgs(Keys.Control | Keys.T));
                Assert.Equal(SelmeTro.Player.EmergencyPlayState.Stop, player.PlayState);
                Assert.Equal(DispatcherStatusType.Play, Dispatcher(main, 0).DispatchType);   // the program plays on
                Assert.True(screen.Visible);
            });
        }

        [Fact]
        public void ClickingADisplayWindowSelectsItsScreensTab()
        {
            TwoScreens();
            RunMain(main =>
            {
                Form second = Field<List<Form>>(main, "_screenFormList")[1];
                // A left mouse-down at 5,5 on the second window must select tab 1.
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(second, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.Equal(1, Field<TabControl>(main, "_playProgramTab").SelectedIndex);
            });
        }

        [Fact]
        public void LauncherNotificationMessagesPlayAndStopOnTheScreenAndATimedOneEnds()
        {
            FreshSettings();
            string text = Path.Combine(Path.GetTempPath(), "gallarex-notice-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(text, "Closing at five");
            RunMain(main =>
            {
                SelmeTro.Player.NotificationPlayer player = Field<List<SelmeTro.Player.NotificationPlayer>>(main, "_notificationPlayerList").Single();
                // Fields are separated by '|': screen index, file, ByCount or ByTime, a count and
                // a time. Here the notice is played on screen 0 by count, 2.
                Assert.Equal(APIMessage.MESSAGE_SUCCESS, SendToInnerWindow(main, APIMessage.WPARAM_MESSAGE_PLAY_NOTIFICATION, "0|" + text + "|ByCount|2|00:00:00"));
                Assert.Equal(text, ((Nova.MediaItem.FileMedia)player.PlayingNotifications.Single().Media).Path);
                // Screen 3 does not exist, and this message answers that with an inner error, not
                // an invalid parameter.
                Assert.Equal(APIMessage.MESSAGE_INNER_ERROR, SendToInnerWindow(main, APIMessage.WPARAM_MESSAGE_PLAY_NOTIFICATION, "3|" + text + "|ByCount|2|00:00:00"));
                Assert.Equal(APIMessage.MESSAGE_SUCCESS, SendToInnerWindow(main, APIMessage.WPARAM_MESSAGE_STOP_NOTIFICATION, "0"));
                Assert.Empty(player.PlayingNotifications);

                // One played for a time ends by itself once its time is played.
                Assert.Equal(APIMessage.MESSAGE_SUCCESS, SendToInnerWindow(main, APIMessage.WPARAM_MESSAGE_PLAY_NOTIFICATION, "0|" + text + "|ByTime|0|00:00:01"));
                Assert.Single(player.PlayingNotifications);
                // A ByTime notice of one second must leave the playing list within 3 seconds.
                Assert.True(WaitFor(() => player.PlayingNotifications.Count == 0, 3000));
            });
        }

        [Fact]
        public void TcpScreenshotLeavesAnImageAtTheReturnedPath()
        {
            FreshSettings();
            RunMain(main =>
            {
                SelmeTro.Net.ScreenShotEventArgs shot = new SelmeTro.Net.ScreenShotEventArgs();
                Raise(Field<object>(main, "_tcpReceiver"), "DoScreenShotEvent", shot);
                Assert.True(shot.IsSuc);
                // The returned path may contain backslashes, so it is converted before loading.
                // The image must have the size of the primary screen.
                using (Image image = Image.FromFile(shot.ScreenShotFile.Replace('\\', '/')))
                    Assert.Equal(Screen.PrimaryScreen.Bounds.Size, image.Size);
            });
        }
    }
}
