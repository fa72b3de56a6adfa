/*
 * Tests the PPTToBitmap form. Each test gets its own temp folder, removed on Dispose. Run hosts
 * the form on a separate UI thread, runs the test's action once the form is shown, and collects
 * the texts of message boxes the form owns. MakePptx writes a minimal pptx holding only
 * presentation.xml, with the slide list and slide size. The start argument is #-separated with a
 * language tag first: PPT2BMP alone makes the close timer run, PPT2BM makes the form show the
 * unauthorised notice and close, and no argument makes neither happen.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nova.FontUpdate;
using PPTToBitmap;
using Xunit;

namespace Tests
{
    /// <summary>PPTToBitmap (004): its main form, started as Program.Main starts it, driven like a user on its own UI thread.</summary>
    public class PPTToBitmapTests : IDisposable
    {
        /// <summary>
        /// A fresh Guid per instance, and xUnit creates one instance per test, so tests never share
        /// files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "ppt2bmp-" + Guid.NewGuid().ToString("N"));

        public PPTToBitmapTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>Runs FormMain(args) (no argument: FormMain()); once shown, runs <paramref name="user"/> and closes it
        /// (with no user the form has to close itself). Message boxes it owns are read and closed; their texts are returned.</summary>
        private static List<string> Run(string args, Action<FormMain> user)
        {
            List<string> shown = new List<string>();
            ProgramFolder.OnOwnThread(() =>
            {
                FormMain form = args == null ? new FormMain() : new FormMain(args);
                // The 100 ms timer runs on the form's own thread, so it can read and close the
                // modal boxes the form's handlers open and wait on. Each box's label_Text texts
                // are joined with |.
                System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer { Interval = 100 };
                boxes.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Owner == form).ToArray())
                    {
                        shown.Add(string.Join("|", box.Controls.Find("label_Text", true).Select(c => c.Text)));
                        box.Close();
                    }
                };
                boxes.Start();
                // BeginInvoke defers the action until Shown has returned. Closing the form
                // afterwards ends Application.Run.
                if (user != null)
                    form.Shown += delegate { form.BeginInvoke(new Action(() => { user(form); form.Close(); })); };
                Application.Run(form);
                boxes.Dispose();
            });
            return shown;
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        private static void Convert(FormMain form, string file, string folder)
        {
            Find(form, "textBox_PPTFilePath").Text = file;
            Find(form, "textBox_SaveFolder").Text = folder;
            ((Button)Find(form, "button_Convert")).PerformClick();
        }

        private string MakePptx(int slides, long cx, long cy)
        {
            // The file is always show.pptx in the test folder, so a second call in one test
            // overwrites it.
            string file = Path.Combine(_dir, "show.pptx");
            StringBuilder ids = new StringBuilder();
            for (int i = 0; i < slides; i++)
                ids.Append("<p:sldId id=\"" + (256 + i) + "\" r:id=\"rId" + (i + 2) + "\"/>");
            using (ZipArchive zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("ppt/presentation.xml").Open()))
                w.Write("<p:presentation xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" " +
                    "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><p:sldIdLst>" + ids +
                    "</p:sldIdLst><p:sldSz cx=\"" + cx + "\" cy=\"" + cy + "\"/></p:presentation>");
            return file;
        }

        [Fact]
        public void ConvertWritesOneBitmapPerSlideThenSaysDone()
        {
            // 1905000 by 952500 EMUs at 9525 per pixel gives 200 by 100 pixels, the size checked
            // on Slide2.BMP.
            string pptx = MakePptx(2, 1905000, 952500);
            string folder = Path.Combine(_dir, "out");
            Directory.CreateDirectory(folder);

            List<string> shown = Run("zh-CN#PPT2BMP", form => Convert(form, pptx, folder));

            Assert.Equal(new[] { "转换完成!" }, shown);
            Assert.Equal(new[] { "Slide1.BMP", "Slide2.BMP" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
            using (Bitmap slide = new Bitmap(Path.Combine(folder, "Slide2.BMP")))
                Assert.Equal(new Size(200, 100), slide.Size);
        }

        [Fact]
        public void InputChecksShowTheirMessageAndConvertNothing()
        {
            string pptx = MakePptx(1, 914400, 914400);
            string folder = Path.Combine(_dir, "out");
            Directory.CreateDirectory(folder);

            List<string> shown = Run("zh-CN#PPT2BMP", form =>
            {
                // Four bad inputs in turn: an empty path, a missing file, an empty folder and a
                // missing folder. Each must give its own message, in this order, and write
                // nothing.
                Convert(form, "", folder);
                Convert(form, Path.Combine(_dir, "gone.pptx"), folder);
                Convert(form, pptx, "");
                Convert(form, pptx, Path.Combine(_dir, "gone"));
            });

            Assert.Equal(new[] { "请选择待转换的PPT路径!", "所选择的PPT文件不存在!", "请选择图片存储路径!", "转换后的图片存储路径不存在!" }, shown);
            Assert.Empty(Directory.GetFileSystemEntries(folder));
            // The conversion attempt must not create the missing output folder.
            Assert.False(Directory.Exists(Path.Combine(_dir, "gone")));
        }

        [Fact]
        public void LanguageFileGivesTheTextsMessagesAndFont()
        {
            // The program reads Lang/ beside its exe: start it as a process from a copy of its folder; Mono names each control's window by its text.
            ProcessStartInfo start = ProgramFolder.Start(ProgramFolder.Copy("PPTToBitmap.exe", Path.Combine(_dir, "app")), "en-US#PPT2BM");
            List<string> names = new List<string>();
            using (Process p = Process.Start(start))
            {
                for (int i = 0; i < 300 && !names.Contains("This software was opened without authorisation and will close!"); i++, Thread.Sleep(100))
                    names = XWindows.Names();
                p.Kill();
            }
            // Subset only requires these English names to be among all the window names.
            Assert.Subset(new HashSet<string>(names), new HashSet<string> { "PPT to Bitmap", "File path:", "Convert", "Exit", "This software was opened without authorisation and will close!" });

            Font font = null;
            // A second, in-process run with the correct handshake reads the button font, expected
            // at size 8.
            Run("en-US#PPT2BMP", form => font = Find(form, "button_Convert").Font);
            Assert.Equal(8f, font.Size);
        }

        [Fact]
        public void StartWithoutTheHandshakeShowsTheNoticeAndCloses()
        {
            // timer_Close is private. Its Enabled right after construction shows whether the form
            // has already set itself to close.
            FieldInfo timer = typeof(FormMain).GetField("timer_Close", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<FormMain, bool> closes = form => ((System.Windows.Forms.Timer)timer.GetValue(form)).Enabled;
            Assert.False(closes(new FormMain()));
            Assert.False(closes(new FormMain("en-US#PPT2BMP")));
            Assert.True(closes(new FormMain("PPT2BMP")));

            // With no user action, Run depends on the form closing itself, and the notice is the
            // only box collected.
            Assert.Equal(new[] { "该软件未经授权打开,准备关闭!" }, Run("zh-CN#PPT2BM", null));
        }

        [Fact]
        public void FontMessageChangesTheFontsOfTheControls()
        {
            Font sent = new Font(FontFamily.GenericMonospace, 14f), font = null;
            Run(null, form =>
            {
                // SendFontMessage targets the form's window handle, and the button font read
                // afterwards must equal the font sent.
                new WindowFontUpdate().SendFontMessage(form.Handle.ToInt32(), sent);
                font = Find(form, "button_Convert").Font;
            });
            Assert.Equal(sent, font);
        }
    }
}
