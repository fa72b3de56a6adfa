/*
 * Drives GallaRex's main window through its program-file commands and checks what each leaves
 * behind: the program in the first screen's editor, the recent-file list, copied files on disk,
 * the dispatcher's play state and the start-up window. Each test starts from FreshSettings, builds
 * a program on disk, runs the main window and calls its private click handlers by name. Modal
 * boxes those handlers open are met by the Answer callback, set before the call that shows the
 * box. The file-dialog helper fills the standard dialog; the other answers fill named fields of
 * GallaRex's own dialogs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nova.Runtime.InteropServices;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's program-file jobs: Open, Refresh, Backup, Export to a USB disk and play from it, restore after a restart, fixed-folder mode, start-up picture.</summary>
    public partial class GallaRexTests
    {
        /// <summary>Answers a standard file dialog (Mono's: an editable file-name box and an accept button) with <paramref name="path"/>.</summary>
        private static bool AnswerFileDialog(Form f, string path)
        {
            // The exact-type test skips controls derived from ComboBox, and DropDown style picks
            // the editable box; a dialog without such a box yields false, so the caller can see
            // the box was not answered.
            ComboBox name = AllControls(f).OfType<ComboBox>().FirstOrDefault(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null)
                return false;
            // Setting the text and pressing the form's AcceptButton submits the path as if typed;
            // a dialog with no AcceptButton would make this throw.
            name.Text = path;
            f.AcceptButton.PerformClick();
            return true;
        }

        /// <summary>The program editor of screen <paramref name="screen"/>'s tab.</summary>
        private static SelmeTro.UI.IPlayProgramEditor Editor(Form main, int screen = 0)
        {
            return ScreenMember<SelmeTro.UI.IPlayProgramEditor>(main, screen, "PlayProgramEditUC");
        }

        /// <summary>The media files of the first screen's program.</summary>
        private static IEnumerable<string> MediaPaths(Form main)
        {
            // Flattens every playlist's media into one sequence in program order and turns
            // backslashes into forward slashes, so a stored path compares equal to one built by
            // Path.Combine on this platform.
            return Editor(main).PlayProgramData.SelectMany(p => p.Media).Select(m => m.Path.Replace('\\', '/'));
        }

        [Fact]
        public void OpenRecordsInRecentOnlyAProgramThatLoaded()
        {
            FreshSettings();
            string good = MakeProgram(60000);
            // A plain-text file beside the good program, so loading it must fail.
            string broken = Path.Combine(Path.GetDirectoryName(good), "broken.plym");
            File.WriteAllText(broken, "not a program");
            RunMain(main =>
            {
                Answer = f => AnswerFileDialog(f, broken);
                Call(main, "toolStripButton_Open_Click", null, EventArgs.Empty);
                // A failed open must show a box whose text holds either given phrase and must keep
                // the broken path out of the recent list; a null list counts as empty.
                Assert.Contains(ClosedBoxes, t => t.Contains("加载失败") || t.Contains("load"));
                Assert.DoesNotContain(broken, GallaRex.SysConfig.sysData.RecentPlaylistFile ?? new List<string>());

                Answer = f => AnswerFileDialog(f, good);
                Call(main, "toolStripButton_Open_Click", null, EventArgs.Empty);
                Assert.Equal(good, Editor(main).PlayProgramName);
                // A successful open puts its path first in the recent list.
                Assert.Equal(good, GallaRex.SysConfig.sysData.RecentPlaylistFile[0]);
            });
        }

        [Fact]
        public void RefreshIsEnabledOnceTheTabHoldsAProgramOnDisk()
        {
            FreshSettings();
            string program = MakeProgram(60000);
            RunMain(main =>
            {
                // After New the tab holds an unsaved program with nothing on disk to reload, so
                // Refresh stays off; once a saved program is opened, both the toolbar button and
                // the menu item turn on.
                Call(main, "toolStripButton_New_Click", null, EventArgs.Empty);
                Assert.False(Enabled(main, "toolStripButton_Refresh"));
                Open(main, program);
                Assert.True(Enabled(main, "toolStripButton_Refresh") && Enabled(main, "toolStripMenuItem_Refresh"));
            });
        }

        /// <summary>A program of one playlist with two media of the same name from two folders.</summary>
        private static string MakeProgramWithSameNamedMedia()
        {
            string program = MakeProgram(60000);
            string dir = Path.GetDirectoryName(program);
            // A second folder with a 9x9 image of the same file name lets the tests tell the two
            // copies apart by size.
            Directory.CreateDirectory(Path.Combine(dir, "other"));
            using (Bitmap bmp = new Bitmap(9, 9)) bmp.Save(Path.Combine(dir, "other", "now1.png"));
            // The program is rewritten as one playlist naming both images, the first relative to
            // the program's folder and the second in the subfolder, so a flat copy of the media
            // clashes on the name now1.png.
            File.WriteAllText(program, "<PlayProgram><Playlist Name=\"Now\"><Media Path=\"now1.png\" /><Media Path=\"other/now1.png\" /></Playlist></PlayProgram>");
            return program;
        }

        [Fact]
        public void BackupCopiesTheProgramAndItsMediaAndTheCopyPointsAtThem()
        {
            FreshSettings();
            string program = MakeProgramWithSameNamedMedia();
            string target = Path.Combine(Path.GetDirectoryName(program), "backups");
            RunMain(new[] { program }, main =>
            {
                Answer = f =>
                {
                    // Only the backup-folder dialog is filled in; returning true for the progress
                    // window leaves it to close on its own, and any other box gets false.
                    if (!(f is GallaRex.Form_ChooseBackupFolder))
                        return f is SelmeTro.UI.Form_ShowProcess;   // the progress window closes itself when the copy is done
                    Ctl<TextBox>(f, "textBox_BackupPath").Text = target;
                    Ctl<TextBox>(f, "textBox_BackupFolder").Text = "B1";
                    Ctl<TextBox>(f, "textBox_Prex").Text = "bk_";
                    Ctl<Button>(f, "button_OK").PerformClick();
                    return true;
                };
                Call(main, "toolStripMenuItem_BackUp_Click", null, EventArgs.Empty);
                // The copy runs behind the progress window, so the test waits up to five seconds
                // for a closed message box before checking that none reported a failure.
                Assert.True(WaitFor(() => ClosedBoxes.Count > 0, 5000));
                Assert.DoesNotContain(ClosedBoxes, t => t.Contains("失败") || t.Contains("fail"));

                // The copy lands in target/B1 under the program's own file name.
                string copy = Path.Combine(target, "B1", "two.plym");
                Open(main, copy);
                // Worked case: the first media keeps the name now1.png, while the second, whose
                // name clashes, gets the prefix bk_ and becomes bk_now1.png; the reopened copy
                // must point at these files in that order, not at the originals.
                Assert.Equal(new[] { Path.Combine(target, "B1", "now1.png"), Path.Combine(target, "B1", "bk_now1.png") }, MediaPaths(main));
                // The 9x9 size shows that bk_now1.png is the image from the subfolder.
                Assert.Equal(new Size(9, 9), Image.FromFile(Path.Combine(target, "B1", "bk_now1.png")).Size);
            });
        }

        [Fact]
        public void ExportToAUsbDiskFolderThenPlayFromThatDisk()
        {
            FreshSettings();
            string program = MakeProgramWithSameNamedMedia();
            // A fresh folder under /media with a random eight-hex-digit suffix, removed in the
            // finally block whatever the outcome.
            string disk = "/media/gallarex-test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(disk);
            try
            {
                RunMain(new[] { program }, main =>
                {
                    Answer = f =>
                    {
                        if (!(f is GallaRex.Form_ExportToUDisk))
                            return f is SelmeTro.UI.Form_ShowProcess;   // the progress window closes itself when the copy is done
                        // The export dialog gets the disk folder, the target subfolder E1, the
                        // prefix ex_ for clashing names and the main window's first MAC address
                        // from its _curMacAddrList field.
                        Ctl<ComboBox>(f, "comboBox_UDiskList").SelectedItem = disk;
                        Ctl<TextBox>(f, "textBox_Folder").Text = "E1";
                        Ctl<TextBox>(f, "textBox_Prex").Text = "ex_";
                        Ctl<ListBox>(f, "listBox_MacList").Items.Add(Field<List<string>>(main, "_curMacAddrList")[0]);
                        Ctl<Button>(f, "button_OK").PerformClick();
                        return true;
                    };
                    Call(main, "toolStripMenuItem_Export_Click", null, EventArgs.Empty);
                    Assert.True(WaitFor(() => ClosedBoxes.Count > 0, 5000));
                    // As with the backup, the clashing second image is copied with the prefix,
                    // here as ex_now1.png.
                    Assert.True(File.Exists(Path.Combine(disk, "E1", "ex_now1.png")));
                });
                // The disk on a fresh start: its program plays on screen 1 with the disk's copies of the media.
                FreshSettings();
                // A second run with fresh settings has no program open; UDiskArrival with the
                // disk's path must return true, start screen 0 playing and load the exported
                // program, whose media point at the disk's copies, each of which must exist.
                RunMain(main =>
                {
                    Assert.True((bool)Call(main, "UDiskArrival", disk));
                    Assert.Equal(Nova.Dispatch.DispatcherStatusType.Play, Dispatcher(main, 0).DispatchType);
                    Assert.Equal(new[] { Path.Combine(disk, "E1", "now1.png"), Path.Combine(disk, "E1", "ex_now1.png") }, MediaPaths(main));
                    Assert.True(MediaPaths(main).All(File.Exists));
                });
            }
            finally
            {
                Directory.Delete(disk, true);
            }
        }

        [Fact]
        public void AStartAfterARestartReopensTheSavedProgramItself()
        {
            FreshSettings();
            string program = MakeProgram(60000);
            // SysInfo is the settings file; its state at the simulated restart is kept aside under
            // a .restart name.
            string atRestart = SysInfo + ".restart";
            RunMain(new[] { program }, main =>
            {
                // What a restart saves before it ends the process (the normal close below would clear it).
                Call(main, "toolStripMenuItem_Play_Click", null, EventArgs.Empty);
                // With play already started, the saved UI state records a playing screen, and
                // IsLoadUIInfo is set and saved with it so the next start reloads that state.
                Call(main, "SaveCurrentAllUIFileInfo");
                GallaRex.SysConfig.sysData.IsLoadUIInfo = true;
                GallaRex.SysConfig.SaveInfo();
                File.Copy(SysInfo, atRestart, true);
            });
            // Putting the kept copy back undoes what the normal close wrote, so the second start
            // sees exactly the restart's settings.
            File.Copy(atRestart, SysInfo, true);
            // Started with the argument rst, the window must reopen the same program, end its
            // title with the file name and resume playing on screen 0.
            RunMain(new[] { "rst" }, main =>
            {
                Assert.Equal(program, Editor(main).PlayProgramName);
                Assert.EndsWith(Path.GetFileName(program), main.Text);
                Assert.Equal(Nova.Dispatch.DispatcherStatusType.Play, Dispatcher(main, 0).DispatchType);
            });
        }

        [Fact]
        public void FixedFolderModeOpensAndSavesInThatFolder()
        {
            FreshSettings();
            string program = MakeProgram(60000);
            string dir = Path.GetDirectoryName(program);
            RunMain(main =>
            {
                // The inner-window message sets the file-operation info to True|True| followed by
                // the program's folder and must answer success; afterwards Open and Save use
                // GallaRex's fixed-folder dialogs instead of the file dialog.
                Assert.Equal(APIMessage.MESSAGE_SUCCESS, SendToInnerWindow(main, APIMessage.WPARAM_MESSAGE_SET_FILE_OPER_INFO, "True|True|" + dir));
                List<object> listed = null;
                Answer = f =>
                {
                    if (!(f is GallaRex.Form_OpenFileInSpecificDir))
                        return false;
                    ListBox files = Ctl<ListBox>(f, "listBox_FileList");
                    // The listed items are kept so the test can check that the folder offers
                    // exactly one program file, two.plym.
                    listed = files.Items.Cast<object>().ToList();
                    files.SelectedIndex = 0;
                    Ctl<Button>(f, "button_Open").PerformClick();
                    return true;
                };
                Call(main, "toolStripButton_Open_Click", null, EventArgs.Empty);
                Assert.Equal(new object[] { "two.plym" }, listed);
                // The editor's path is compared with forward slashes so either separator matches.
                Assert.Equal(program, Editor(main).PlayProgramName.Replace('\\', '/'));

                // After New, Save asks only for a name through the name dialog and must write
                // named.plym into the fixed folder.
                Call(main, "toolStripButton_New_Click", null, EventArgs.Empty);
                Answer = f =>
                {
                    if (!(f is GallaRex.Form_SetFileName))
                        return false;
                    Ctl<TextBox>(f, "textBox_FileName").Text = "named";
                    Ctl<Button>(f, "buttonOK").PerformClick();
                    return true;
                };
                Call(main, "toolStripButton_Save_Click", null, EventArgs.Empty);
                Assert.True(File.Exists(Path.Combine(dir, "named.plym")));
            });
        }

        [Fact]
        public void TheStartUpPictureShowsWhileLoadingAndCloses()
        {
            FreshSettings();
            // A uniquely named plain-text file in the temp folder, given as the start argument so
            // loading fails during start-up.
            string broken = Path.Combine(Path.GetTempPath(), "gallarex-broken-" + Guid.NewGuid().ToString("N") + ".plym");
            File.WriteAllText(broken, "not a program");
            Size? picture = null;
            // The broken program given at start shows its failure box while the window still loads.
            Answer = f =>
            {
                // When the failure box shows, the visible starting window, if any, is looked up
                // and its main panel's background size recorded, or null when there is no such
                // window or image; two visible starting windows would make SingleOrDefault throw.
                // Returning false leaves the failure box unanswered here.
                Panel panel = Application.OpenForms.OfType<GallaRex.StartingForm>().Where(s => s.Visible).Select(s => Ctl<Panel>(s, "panel_Main")).SingleOrDefault();
                picture = panel == null || panel.BackgroundImage == null ? (Size?)null : panel.BackgroundImage.Size;
                return false;
            };
            RunMain(new[] { broken }, main =>
            {
                // The expected picture is the static main property of GallaRex's generated
                // Resources class, read by reflection because it is not public; the recorded size
                // must match it, and once the window is up no starting window may remain.
                Image main_ = (Image)typeof(GallaRex.FormMain).Assembly.GetType("GallaRex.Properties.Resources")
                    .GetProperty("main", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
                Assert.Equal(main_.Size, picture);
                Assert.Empty(Application.OpenForms.OfType<GallaRex.StartingForm>());
            });
        }
    }
}
