/*
 * Drives FormMain's timer handlers directly by reflection instead of waiting for the timers, after
 * setting the settings and private fields each handler reads. The log test creates dated files
 * before the run and checks afterwards which of them remain. The exit test repeats the tick until
 * the form is disposed. The front test moves a private start tick back past thirty seconds. The
 * detection test raises the detector's event again and again and watches the first notify form's
 * Visible.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's timers, their Tick handlers driven at once: log deletion, timed exit, the window-front timer, the sender-detection notice.</summary>
    public partial class GallaRexTests
    {
        [Fact]
        public void OverduePlayAndApplicationLogsAreDeletedByAgeAndTheOthersKept()
        {
            FreshSettings();
            string logs = WorkFolder();
            string screenLogs = Directory.CreateDirectory(Path.Combine(logs, "PlayLog", "Screen1")).FullName, appLogs = Directory.CreateDirectory(Path.Combine(logs, "Application")).FullName;
            // Creates an empty log named after the calendar day the given number of days back,
            // written as year-month-day with no zero padding.
            Func<string, int, string> dated = (folder, days) =>
            {
                DateTime day = DateTime.Now.AddDays(-days);
                string file = Path.Combine(folder, day.Year + "-" + day.Month + "-" + day.Day + ".log");
                File.WriteAllText(file, "");
                return file;
            };
            // With ValidLogDays set to 3 below, the play logs 5 and 2 days old fall on either side
            // of it. The application logs are 30 and 29 days old, so the assertions need the
            // application logs' limit to lie between 29 and 30 days.
            string oldPlay = dated(screenLogs, 5), newPlay = dated(screenLogs, 2), oldApp = dated(appLogs, 30), newApp = dated(appLogs, 29);
            // A file not named as a date sits beside the old play log and must survive the tick.
            string other = Path.Combine(screenLogs, "notes.txt");
            File.WriteAllText(other, "");
            RunMain(main =>
            {
                GallaRex.SysConfig.sysData.ValidLogDays = 3;
                GallaRex.FormMain.PlayLogPath = Path.Combine(logs, "PlayLog");
                GallaRex.SysConfigData.APP_FOLDER = appLogs;
                // The private last-detect time is set eleven minutes back before the single tick
                // whose deletions are asserted below.
                typeof(GallaRex.FormMain).GetField("_lastLogDetectTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, DateTime.Now.AddMinutes(-11));
                Call(main, "timer_DeleteOverdueLog_Tick", null, EventArgs.Empty);
            });
            Assert.False(File.Exists(oldPlay) || File.Exists(oldApp));
            Assert.True(File.Exists(newPlay) && File.Exists(newApp) && File.Exists(other));
        }

        [Fact]
        public void TimedExitClosesTheProgramAtItsTime()
        {
            FreshSettings();
            RunMain(main =>
            {
                GallaRex.SysConfig.sysData.IsAutoExit = true;
                // Runs up to three ticks and stops as soon as the form is disposed. ExitTime is
                // reset to the current time before each tick, so if a second boundary falls
                // between setting and checking it costs only one retry.
                for (int i = 0; i < 3 && !main.IsDisposed; i++)
                {
                    // Its time is matched to the second: now.
                    GallaRex.SysConfig.sysData.ExitTime = DateTime.Now.TimeOfDay;
                    Call(main, "timer_DeleteOverdueLog_Tick", null, EventArgs.Empty);
                }
                Assert.True(main.IsDisposed);
            });
        }

        [Fact]
        public void WindowFrontTimerKeepsPlayingScreensInFrontForThirtySecondsThenStops()
        {
            FreshSettings();
            string file = ProgramFile(WorkFolder(), "Morning", "Evening");
            RunMain(new[] { file }, main =>
            {
                // Starts playback through the receiver's private command, so a display window
                // exists and plays before the front timer is ticked.
                Assert.True(Command(Field<object>(main, "_tcpReceiver"), "StartPlayEvent", 0));
                Timer front = Field<Timer>(main, "timer_WindowFront");
                // The timer is enabled by hand, so the later Enabled checks show whether the
                // handler itself turned it off.
                front.Enabled = true;
                SelmeTro.UI.DisplayForm display = (SelmeTro.UI.DisplayForm)DisplayWindows(main)[0];
                Assert.NotEqual(SelmeTro.UI.ScreenModeType.KeyboardPacked, display.ScreenMode);
                // A tick inside the thirty seconds switches the display to KeyboardPacked and
                // leaves the timer running.
                Call(main, "timer_WindowFront_Tick", null, EventArgs.Empty);
                Assert.Equal(SelmeTro.UI.ScreenModeType.KeyboardPacked, display.ScreenMode);
                Assert.True(front.Enabled);

                System.Reflection.FieldInfo begin = typeof(GallaRex.FormMain).GetField("_beginTick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                // Moves the recorded start 31000 ms back, one second past the thirty-second
                // window, so the next tick must disable the timer.
                begin.SetValue(main, (int)begin.GetValue(main) - 31000);
                Call(main, "timer_WindowFront_Tick", null, EventArgs.Empty);
                Assert.False(front.Enabled);
            });
        }

        [Fact]
        public void SenderDetectionNoticeShowsOnceDetectionFailedMoreThanTheAllowedTimes()
        {
            FreshSettings();
            RunMain(main =>
            {
                object detect = Field<object>(main, "_detectSender");
                // Reads Visible of the first notify form at each call rather than once.
                Func<bool> shown = () => Field<List<GallaRex.Form_Notify>>(main, "_noSenderNotifyFormList")[0].Visible;
                // The start detected once already (no sender card here, no dongle): nine more stay within the ten allowed.
                for (int i = 0; i < 9; i++)
                    Raise(detect, "SenderDetectEvent", Nova.Sender.DetectNovaSender.GetSenderResultType.NotFindSender);
                Assert.False(shown());
                // Allows up to two more failures and stops once the notice shows, so the test
                // holds whether the tenth or the eleventh failure crosses the limit.
                for (int i = 0; i < 2 && !shown(); i++)
                    Raise(detect, "SenderDetectEvent", Nova.Sender.DetectNovaSender.GetSenderResultType.NotFindSender);
                Assert.True(shown());
                // The expected text comes through GetLangInfoText, so the check follows whichever
                // language texts are loaded.
                Assert.Contains(GallaRex.FormMain.GetLangInfoText("sFindControllerFailed", "无法找到大屏控制器和授权锁!"), Texts(Field<List<GallaRex.Form_Notify>>(main, "_noSenderNotifyFormList")[0]));
            });
        }
    }
}
