using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public partial class GallaRexTests
    {
        /// <summary>Posts <paramref name="read"/> before <paramref name="show"/> opens a modal dialog: Mono runs it in the dialog's loop, before any timer, with the dialog shown; then the dialog is closed.</summary>
        private static void Modal(Form main, Action show, Action<Form> read)
        {
            main.BeginInvoke((MethodInvoker)delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().Last(f => f.Modal && f.Visible);
                read(dialog);
                dialog.Close();
            });
            show();
        }

        private static Control Named(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }

        private static string AllText(Control c)
        {
            return c.Text + " " + string.Join(" ", c.Controls.Cast<Control>().Select(AllText));
        }

        [Fact]
        public void EnglishStartShowsDialogsAndTheirMessagesInEnglish()
        {
            if (Directory.Exists(Path.GetDirectoryName(SysInfo))) Directory.Delete(Path.GetDirectoryName(SysInfo), true);
            // The test host is not GallaRex's folder: its Lang folder is the one the tests' build makes.
            string langPath = GallaRex.SysConfigData.LANG_PATH;
            GallaRex.SysConfigData.LANG_PATH = Path.Combine(ProgramFolder.Built, "Lang");
            try
            {
                RunMain(new[] { "en-US" }, main =>
                {
                    // Tool management (its texts and FormMain_Info's message): Delete with no tool selected.
                    string toolList = null, noSelection = null;
                    Modal(main, () => Field<ToolStripMenuItem>(main, "toolStripMenuItem_ToolManagement").PerformClick(), dialog =>
                    {
                        toolList = Named(dialog, "label_ToolList").Text;
                        Modal(main, () => ((Button)Named(dialog, "button_Delete")).PerformClick(), box => noSelection = AllText(box));
                    });
                    Assert.Equal("Tool list", toolList);
                    Assert.Contains("Please select the items to delete!", noSelection);

                    // Lock settings: a wrong old password.
                    GallaRex.SysConfig.sysData.UnLockPassword = "secret";
                    string oldPassword = null, caption = null, wrongOld = null;
                    Modal(main, () => Field<ToolStripMenuItem>(main, "toolStripMenuItem_LockSetting").PerformClick(), dialog =>
                    {
                        oldPassword = Named(dialog, "label_OldPassword").Text;
                        Named(dialog, "textBoxOld").Text = "wrong";
                        Modal(main, () => ((Button)Named(dialog, "buttonOK")).PerformClick(), box => { caption = box.Text; wrongOld = AllText(box); });
                    });
                    Assert.Equal("Old password", oldPassword);
                    Assert.Equal("Error", caption);
                    Assert.Contains("Wrong old password. The password was not set!", wrongOld);

                    // The emergency-insert window (not modal; its own message section): Insert while the screen is not playing.
                    Field<ToolStripMenuItem>(main, "toolStripMenuItem_EmergencyInsertPlay").PerformClick();
                    Button insert = (Button)Named(Field<Form>(main, "_emergencyInsertCtrlFrm"), "button_Insert");
                    string notPlaying = null;
                    Modal(main, () => insert.PerformClick(), box => notPlaying = AllText(box));
                    Assert.Equal("Insert", insert.Text);
                    Assert.Contains("The current screen is not playing, so nothing can be inserted!", notPlaying);
                });
            }
            finally
            {
                GallaRex.SysConfigData.LANG_PATH = langPath;
                GallaRex.FormMain.InfoTable = null;   // as with no language file: the messages' own texts
            }
        }
    }
}
