/*
 * Drives the filter panel and the notice dialog through their own child controls, found by name,
 * and checks what a calling program reads back. The panel test hosts UC_OperCondition in a shown
 * form, flips the media radio buttons and the all-day check box, then reads the panel's public
 * properties. The dialog test runs ShowDialog modally, so every check happens in a timer tick
 * fired inside the dialog's own message loop. Values are copied into locals there and asserted
 * only after ShowDialog has returned OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EltaDex;
using Xunit;

namespace Tests
{
    /// <summary>EltaDex (001): the filter panel and the notice dialog, used as a calling program uses them.</summary>
    public class EltaDexTests
    {
        /// <summary>
        /// Looks up a direct child by its Name through the Controls string indexer. A child nested
        /// deeper, or a wrong name, gives null, and the cast lets that null through, so the caller
        /// fails on first use.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls[name];
        }

        // A protected On... method is how the control raises the event a mouse click would raise.
        private static void Raise(Control c, string method, object args)
        {
            // GetMethod searches non-public instance methods of the runtime type, including
            // inherited ones, and Invoke passes args as the single parameter.
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new[] { args });
        }

        [Fact]
        public void PanelEnablesTheKeywordAndTimesForWhatIsChosenAndReportsIt()
        {
            // The form is shown so the panel and its children get handles. Disposing the form at
            // the end of the block also disposes the panel it holds.
            using (Form form = new Form())
            {
                UC_OperCondition panel = new UC_OperCondition();
                form.Controls.Add(panel);
                form.Show();
                TextBox key = Find<TextBox>(panel, "textBox_Key");
                CheckBox allDay = Find<CheckBox>(panel, "checkBox_AllDay");
                DateTimePicker start = Find<DateTimePicker>(panel, "dateTimePicker_StartTime");
                // Default state: all media and all day are chosen, so the keyword box and the time
                // pickers start disabled.
                Assert.True(panel.IsAllMedia && panel.IsAllDay && !key.Enabled && !start.Enabled);

                Find<RadioButton>(panel, "radioButton_SpecificMedia").PerformClick();
                // OnClick flips the check box as a mouse click would and runs the panel's click
                // handling; setting Checked alone would skip the click path.
                Raise(allDay, "OnClick", EventArgs.Empty);
                Assert.True(key.Enabled && Find<Label>(panel, "label_KeyWord").Enabled);
                Assert.True(start.Enabled && Find<DateTimePicker>(panel, "dateTimePicker_StopTime").Enabled && Find<Label>(panel, "label_To").Enabled);
                key.Text = "news";
                // Only the start time is set here, yet the stop time must read 10:00 against the
                // 9:30 start, so the panel supplies that stop value itself.
                start.Value = new DateTime(2012, 6, 9, 9, 30, 0);
                Assert.False(panel.IsAllMedia || panel.IsAllDay);
                Assert.Equal("news", panel.MediaKeyString);
                Assert.Equal(new TimeSpan(9, 30, 0), panel.StartTime.TimeOfDay);
                Assert.Equal(new TimeSpan(10, 0, 0), panel.StopTime.TimeOfDay);

                Find<RadioButton>(panel, "radioButton_AllMedia").PerformClick();
                Raise(allDay, "OnClick", EventArgs.Empty);
                // Choosing all media and clicking all-day again must restore the initial state,
                // including the label between the two pickers.
                Assert.True(panel.IsAllMedia && panel.IsAllDay && !key.Enabled && !start.Enabled && !Find<Label>(panel, "label_To").Enabled);
            }
        }

        [Fact]
        public void NoticeShowsTheGuideLinkOpensItAndClosesWithOk()
        {
            // Filled inside the timer tick and asserted after the dialog closes, because asserting
            // inside the modal loop would not end ShowDialog.
            string label = null, link = null, data = null;
            Font font = new Font(FontFamily.GenericSansSerif, 12f);
            bool fontsSet = false;
            // The guide sits under the test assembly's base folder. It is handed to the click and
            // must begin with the PDF signature.
            string guide = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Doc", "Office COM组件安装说明.pdf");
            string warned = null, title = null;
            using (Form_LinkExcelSetupFile dialog = new Form_LinkExcelSetupFile())
            using (Timer timer = new Timer { Interval = 200 })
            {
                // Stops itself first, so a second tick cannot re-enter while the nested warning
                // box is open.
                timer.Tick += delegate
                {
                    timer.Stop();
                    // The dialog is looked up in OpenForms by its form name, which must match
                    // exactly.
                    Form shown = Application.OpenForms["Form_LinkExcelSetupFile"];
                    LinkLabel linkLabel = Find<LinkLabel>(shown, "linkLabel_Net");
                    label = Find<Label>(shown, "label_NoExcelEnv").Text;
                    link = linkLabel.Text;
                    data = linkLabel.Links[0].LinkData as string;
                    // UpdateFont must reach the form, the link and the OK button; all three are
                    // compared by Equals against the same Font object.
                    dialog.UpdateFont(font);
                    fontsSet = shown.Font.Equals(font) && linkLabel.Font.Equals(font) && Find<Button>(shown, "crystalButton_OK").Font.Equals(font);
                    // The test host's own folder holds no guide, so the click is given the copy the build put beside the tests.
                    // A failed start is shown in a warning box, which the second timer reads and closes.
                    using (Timer box = new Timer { Interval = 200 })
                    {
                        box.Tick += delegate
                        {
                            // Any open form other than the dialog is taken to be the warning box.
                            // Its private message text is read by reflection before it is closed,
                            // and the timer stops at the first one found.
                            foreach (Form warning in Application.OpenForms)
                                if (warning != shown)
                                {
                                    box.Stop();
                                    warned = warning.Text + ": " + warning.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(warning);
                                    warning.Close();
                                    return;
                                }
                        };
                        box.Start();
                        // Raised with a new Link carrying the guide path, not with the dialog's
                        // own link. The inner timer closes the warning that the failed start
                        // brings up.
                        Raise(linkLabel, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(new LinkLabel.Link { LinkData = guide }));
                    }
                    title = shown.Text;
                    // Clicking OK ends ShowDialog, which the outer assertion expects to return
                    // DialogResult.OK.
                    Find<Button>(shown, "crystalButton_OK").PerformClick();
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
            Assert.Equal("抱歉!该操作系统环境没有安装.net环境下office操作组件，请点击如下链接查看安装说明:", label);
            Assert.Equal("安装.net环境下的office操作组件", link);
            // The link data may use backslashes, so these become slashes before it is compared
            // with the path under StartupPath.
            Assert.Equal(Path.Combine(Application.StartupPath, "Doc", "Office COM组件安装说明.pdf"), data.Replace('\\', '/'));
            Assert.StartsWith("%PDF-", File.ReadAllText(guide));
            Assert.True(fontsSet);
            // Mono hands Process.Start a file that exists but is not a program, and here no viewer takes it:
            // "access denied" (5), where a path that does not exist gives "file not found" (2).
            Assert.Equal(title + ": " + new Win32Exception(5).Message, warned);
        }
    }
}
