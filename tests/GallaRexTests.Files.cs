using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's program files: New, Save As and Save, Recent, the start with a program's path or a start tag.</summary>
    public partial class GallaRexTests
    {
        [Fact]
        public void NewMakesASignOrARegularProgram()
        {
            FreshSettings();
            RunMain(main =>
            {
                TabPage page = Field<TabControl>(main, "_playProgramTab").TabPages[0];
                Call(main, "toolStripButton_New_Click", Field<ToolStripMenuItem>(main, "toolStripMenuItem_Sign"), EventArgs.Empty);
                Assert.True(page.Controls.OfType<Nova.Sign.UI.UC_PlayList>().Single().Visible);
                Assert.False(page.Controls.OfType<SelmeTro.UI.UC_PlayProgram>().Single().Visible);
                Assert.True(Field<ToolStripButton>(main, "toolStripButton_EditSign").Visible);

                Call(main, "toolStripButton_New_Click", Field<ToolStripButton>(main, "toolStripButton_New"), EventArgs.Empty);
                Assert.False(page.Controls.OfType<Nova.Sign.UI.UC_PlayList>().Single().Visible);
                Assert.True(page.Controls.OfType<SelmeTro.UI.UC_PlayProgram>().Single().Visible);
                Assert.False(Field<ToolStripButton>(main, "toolStripButton_EditSign").Visible);
            });
        }

        [Fact]
        public void SaveAsNamesTheProgramAndSaveWritesItAgainWithoutAsking()
        {
            FreshSettings();
            string file = Path.Combine(WorkFolder(), "hall.plym");
            RunMain(main =>
            {
                AnswerInTurn(main, () => Call(main, "toolStripButton_SaveAs_Click", null, EventArgs.Empty), FileName(file));
                Assert.Contains("<PlayProgram", File.ReadAllText(file));
                Assert.Equal(file, Field<ToolStripStatusLabel>(main, "toolStripStatusLabel_CurFileName").Text);
                Assert.EndsWith(":hall.plym", main.Text);

                File.WriteAllText(file, "");
                AnswerInTurn(main, () => Call(main, "toolStripButton_Save_Click", null, EventArgs.Empty));
                Assert.Contains("<PlayProgram", File.ReadAllText(file));
            });
        }

        [Fact]
        public void RecentListsSavedProgramsNewestFirstOverARestartAndReopensOne()
        {
            FreshSettings();
            string first = Path.Combine(WorkFolder(), "first.plym"), second = Path.Combine(WorkFolder(), "second.plym");
            RunMain(main =>
            {
                AnswerInTurn(main, () => Call(main, "toolStripButton_SaveAs_Click", null, EventArgs.Empty), FileName(first));
                Call(main, "toolStripButton_New_Click", null, EventArgs.Empty);
                AnswerInTurn(main, () => Call(main, "toolStripButton_SaveAs_Click", null, EventArgs.Empty), FileName(second));
            });
            RunMain(main =>
            {
                ToolStripItemCollection recent = Field<ToolStripMenuItem>(main, "toolStripMenuItem_RencentPlyProgram").DropDownItems;
                Assert.Equal(new[] { second, first }, recent.Cast<ToolStripItem>().Select(i => i.Text));
                recent[1].PerformClick();
                Assert.Equal(first, Editor(main).PlayProgramName);
                Assert.Equal(first, Field<ToolStripStatusLabel>(main, "toolStripStatusLabel_CurFileName").Text);
            });
        }

        [Fact]
        public void StartWithAProgramsPathOpensIt()
        {
            FreshSettings();
            string file = ProgramFile(WorkFolder(), "Morning", "Evening");
            RunMain(new[] { file }, main =>
            {
                Assert.Equal(file, Editor(main).PlayProgramName);
                Assert.Equal(new[] { "Morning", "Evening" }, Editor(main).PlayProgramData.Select(p => p.Name));
                Assert.Equal(file, Field<ToolStripStatusLabel>(main, "toolStripStatusLabel_CurFileName").Text);
            });
        }

        [Fact]
        public void StartByTheLauncherWithALanguageShowsAndKeepsThatLanguage()
        {
            FreshSettings();
            WithLanguageFiles(() =>
            {
                RunMain(new[] { "psten-US" }, main => Assert.Equal("&Tools", Field<ToolStripMenuItem>(main, "toolStripMenuItem_Tools").Text));
                RunMain(main => Assert.Equal("en-US", GallaRex.SysConfig.sysData.Lang));
            });
        }

        // ---- What the jobs' tests share ----

        /// <summary>A new empty folder for the test's own files.</summary>
        private static string WorkFolder()
        {
            return Directory.CreateDirectory(Path.Combine(ConfigHome, "work", Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>A program file (the editor's XML) in <paramref name="folder"/>: one playlist per name, 08:00-12:00 for the first, the rest all day, each with one picture.</summary>
        private static string ProgramFile(string folder, params string[] playlists)
        {
            string picture = Path.Combine(folder, "picture.png");
            using (Bitmap bmp = new Bitmap(8, 8)) bmp.Save(picture);
            string xml = string.Concat(playlists.Select((name, i) => "<Playlist Name=\"" + name + "\"" + (i == 0 ? " Start=\"08:00:00\" Stop=\"12:00:00\"" : "") + "><Media Path=\"picture.png\"/></Playlist>"));
            string file = Path.Combine(folder, string.Join("-", playlists) + ".plym");
            File.WriteAllText(file, "<PlayProgram>" + xml + "</PlayProgram>");
            return file;
        }

        /// <summary>
        /// Runs <paramref name="act"/> on the UI thread; each modal box it opens over the top window is handed, in turn, to the next of
        /// <paramref name="answers"/> before RunMain's closer can see it (the top window turns disabled as the box opens). Fails when an answer fails or is not used;
        /// returns how many boxes opened (those past the answers are left to the closer).
        /// </summary>
        private static int AnswerInTurn(Form main, Action act, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            int opened = 0;
            Exception failure = null;
            Form owner = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal) ?? main;
            EventHandler opening = null;
            opening = (s, e) =>
            {
                if (((Form)s).Enabled) return;
                opened++;
                if (queue.Count == 0) return;
                Action<Form> answer = queue.Dequeue();
                main.BeginInvoke((MethodInvoker)delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().Last(f => f.Modal);
                    // Once the answer opens a box over it, the closer is kept off it until the answer is done (it is closed after).
                    bool shielded = false;
                    box.EnabledChanged += (b, c) => shielded |= !box.Enabled;
                    box.FormClosing += (b, c) => c.Cancel |= shielded;
                    try { answer(box); } catch (Exception ex) { failure = failure ?? ex; }
                    shielded = false;
                });
            };
            owner.EnabledChanged += opening;
            try { act(); } finally { owner.EnabledChanged -= opening; }
            if (failure != null) throw failure;
            Assert.Empty(queue);
            return opened;
        }

        /// <summary>An answer for the standard file dialog: types <paramref name="path"/> and accepts it.</summary>
        private static Action<Form> FileName(string path)
        {
            return box => Assert.True(AnswerFileDialog(box, path), "not a file dialog");
        }

        /// <summary>An answer that clicks the box's button <paramref name="name"/> (a button's name, or its text in a message box).</summary>
        private static Action<Form> Press(string name)
        {
            return box => AllControls(box).OfType<Button>().First(b => b.Name == name || b.Text == name).PerformClick();
        }

        /// <summary>Runs <paramref name="act"/> with GallaRex's language folder holding its English file and a Chinese one with the Tools menu's text; the language texts are reset afterwards.</summary>
        private static void WithLanguageFiles(Action act)
        {
            string langPath = GallaRex.SysConfigData.LANG_PATH, folder = WorkFolder();
            File.Copy(Path.Combine(ProgramFolder.Built, "Lang", "GallaRex.en-US.resources"), Path.Combine(folder, "GallaRex.en-US.resources"));
            using (System.Resources.ResourceWriter chinese = new System.Resources.ResourceWriter(Path.Combine(folder, "GallaRex.zh-CN.resources")))
                chinese.AddResource("FormMain.toolStripMenuItem_Tools", "工具(&T)");
            GallaRex.SysConfigData.LANG_PATH = folder;
            try { act(); }
            finally
            {
                GallaRex.SysConfigData.LANG_PATH = langPath;
                GallaRex.FormMain.InfoTable = null;
            }
        }
    }
}
