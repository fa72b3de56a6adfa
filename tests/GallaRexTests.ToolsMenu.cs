/*
 * Drives GallaRex's Tools and Help menu items through their click handlers. The dialogs they open
 * are answered with AnswerInTurn callbacks that fill fields and press buttons by control name.
 * Several tests start GallaRex twice, and the second run checks what the first one saved, such as
 * the tool list or the chosen language. Results come from private fields, menu items and dialog
 * texts, compared with values worked out separately, like the machine's first MAC address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>GallaRex's tools and help: tool management, Word and PPT, local MAC, About, the Language menu, mini mode, the play log.</summary>
    public partial class GallaRexTests
    {
        [Fact]
        public void ToolManagementAddsRenamesAndDeletesToolsAndTheToolsMenuStartsThemAfterARestart()
        {
            FreshSettings();
            string folder = WorkFolder();
            // Two shell scripts serve as tool targets. clock.sh leaves a clock-started file in the
            // folder, which is how the last assertion sees that the tool was started.
            string clock = Script(folder, "clock.sh", "echo started > clock-started"), notes = Script(folder, "notes.sh", "true");
            // AnswerInTurn calls the menu handler and hands the tool management dialog to the
            // callback. Nested calls answer the add, modify and delete dialogs opened from it.
            RunMain(main => AnswerInTurn(main, () => Call(main, "toolStripMenuItem_AddTools_Click", null, EventArgs.Empty), box =>
            {
                ListView tools = (ListView)box.Controls.Find("listView_ToolList", true)[0];
                // Adds Clock and then Notes, so Clock is list item 0 and Notes is item 1.
                foreach (string[] tool in new[] { new[] { "Clock", clock }, new[] { "Notes", notes } })
                    AnswerInTurn(main, () => Press("button_Add")(box), one =>
                    {
                        one.Controls.Find("textBox_ToolName", true)[0].Text = tool[0];
                        one.Controls.Find("textBox_ToolExePathName", true)[0].Text = tool[1];
                        Press("button_Add")(one);
                    });
                // Renames item 0, Clock, to Timer; its path stays the clock script.
                tools.Items[0].Selected = true;
                AnswerInTurn(main, () => Press("button_Modify")(box), one =>
                {
                    one.Controls.Find("textBox_ToolName", true)[0].Text = "Timer";
                    Press("button_Modify")(one);
                });
                // The selection moves from item 0 to item 1 so that the delete acts on Notes
                // alone, and its confirmation is answered with Yes.
                tools.Items[0].Selected = false;
                tools.Items[1].Selected = true;
                AnswerInTurn(main, () => Press("button_Delete")(box), Press("Yes"));
                box.Close();
            }));
            // A second start reads the saved tools back, with the added tool expected at index 5
            // of the Tools menu, after the menu's other entries.
            RunMain(main =>
            {
                ToolStripItemCollection items = Field<ToolStripMenuItem>(main, "toolStripMenuItem_Tools").DropDownItems;
                Assert.Equal("Timer", items[5].Text);
                Assert.DoesNotContain("Notes", items.Cast<ToolStripItem>().Select(i => i.Text));
                items[5].PerformClick();
            });
            // WaitForProcess waits for the marker file the script writes, and the message is
            // reported if it never appears.
            Assert.True(WaitForProcess(() => File.Exists(Path.Combine(folder, "clock-started"))), "the tool was not started");
        }

        [Fact]
        public void WordAndPptTakeThePageSizeChosenWithoutAFailureNotice()
        {
            FreshSettings();
            RunMain(main =>
            {
                // Picks a custom size of 640 by 480 on the size dialog and confirms with
                // button_OK.
                Action<Form> custom = box =>
                {
                    ((RadioButton)box.Controls.Find("radioButton_CustomSize", true)[0]).PerformClick();
                    ((NumericUpDown)box.Controls.Find("numericUpDown_Width", true)[0]).Value = 640;
                    ((NumericUpDown)box.Controls.Find("numericUpDown_Height", true)[0]).Value = 480;
                    Press("button_OK")(box);
                };
                // The count of 1 means only the size dialog came up for each command; a failure
                // notice would raise it.
                Assert.Equal(1, AnswerInTurn(main, () => Call(main, "toolStripMenuItem_Word_Click", null, EventArgs.Empty), custom));
                Assert.Equal(1, AnswerInTurn(main, () => Call(main, "toolStripMenuItem_NewPPT_Click", null, EventArgs.Empty), custom));
            });
        }

        [Fact]
        public void LocalMacShowsThisMachinesFirstMacAddress()
        {
            FreshSettings();
            string shown = null;
            RunMain(main => AnswerInTurn(main, () => Call(main, "toolStripMenuItem_LocalMAC_Click", null, EventArgs.Empty), box => { shown = Texts(box); box.Close(); }));
            // The expected value is the physical address of the first interface that has a
            // non-empty one, as hex digits from PhysicalAddress.ToString. If there is none, the
            // language text for a missing MAC is expected instead.
            string first = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Select(ni => ni.GetPhysicalAddress().ToString()).FirstOrDefault(mac => mac != "");
            // StartsWith lets the dialog show more text after the address.
            Assert.StartsWith(first ?? GallaRex.FormMain.GetLangInfoText("CanNotGetMac", "无法获取本机的MAC地址!"), shown);
        }

        [Fact]
        public void AboutShowsTheProductsTexts()
        {
            FreshSettings();
            string title = null, texts = null;
            RunMain(main => AnswerInTurn(main, () => Call(main, "toolStripMenuItem_About_Click", null, EventArgs.Empty), box =>
            {
                title = box.Text;
                texts = Texts(box);
                box.Close();
            }));
            Assert.Equal("关于 " + GallaRex.FormMain.FormTitle, title);
            // Each of these texts must appear somewhere among the dialog's control texts.
            foreach (string text in new[] { GallaRex.FormMain.FormTitle, "Example Display Tech", "CopyRight (C) Example Display 2015", "www.example-display.example" })
                Assert.Contains(text, texts);
        }

        [Fact]
        public void LanguageMenuSwitchesToEnglishAndKeepsIt()
        {
            FreshSettings();
            // WithLanguageFiles wraps both starts. The first start checks the default Chinese menu
            // text and then clicks the language entry ending in (en-US).
            WithLanguageFiles(() =>
            {
                RunMain(main =>
                {
                    ToolStripMenuItem tools = Field<ToolStripMenuItem>(main, "toolStripMenuItem_Tools");
                    Assert.Equal("工具(&T)", tools.Text);
                    Field<ToolStripMenuItem>(main, "toolStripMenuItem_Language").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.EndsWith("(en-US)")).PerformClick();
                    Assert.Equal("&Tools", tools.Text);
                });
                // A fresh start still shows English, so the choice was stored with the settings.
                RunMain(main => Assert.Equal("&Tools", Field<ToolStripMenuItem>(main, "toolStripMenuItem_Tools").Text));
            });
        }

        [Fact]
        public void MiniModeShrinksTheWindowToItsBarsAndBack()
        {
            FreshSettings();
            RunMain(main =>
            {
                // The height before mini mode is the upper bound for the panel after it is
                // restored.
                int height = main.Height;
                Control panel = Field<Control>(main, "doubleBufferPanel_Main");
                // The first click enters mini mode: a FixedDialog border, a main panel height of 0
                // and a status text. The second click reverses all three.
                Call(main, "toolStripButton_Mini_Click", null, EventArgs.Empty);
                Assert.Equal(FormBorderStyle.FixedDialog, main.FormBorderStyle);
                Assert.Equal(0, panel.Height);
                Assert.Equal(GallaRex.FormMain.GetLangInfoText("MiniUI", "Mini界面模式"), Field<ToolStripStatusLabel>(main, "toolStripStatusLabel_Info").Text);
                Call(main, "toolStripButton_Mini_Click", null, EventArgs.Empty);
                Assert.Equal(FormBorderStyle.Sizable, main.FormBorderStyle);
                // The restored panel only needs some height from 1 up to the earlier form height,
                // not an exact value.
                Assert.InRange(panel.Height, 1, height);
                Assert.Equal("", Field<ToolStripStatusLabel>(main, "toolStripStatusLabel_Info").Text);
            });
        }

        [Fact]
        public void PlayLogHandsTheScreensAndTheirLogFoldersToLogPlat()
        {
            FreshSettings();
            RunMain(main =>
            {
                // The click fills the private communicator. Its _screens list is private too and
                // is read by reflection.
                Call(main, "toolStripMenuItem_PlayLog_Click", null, EventArgs.Empty);
                Nova.PlayLog.LogPlatCommunicator logPlat = Field<Nova.PlayLog.LogPlatCommunicator>(main, "_logPlatCommunicator");
                // With one display, the log folder is PlayLogPath plus Screen1. The screen entry
                // pairs the display window's text with that folder.
                string screenLogs = GallaRex.FormMain.PlayLogPath + "\\Screen1";
                Assert.Equal(screenLogs, logPlat.PlaylogPath);
                Assert.Equal(1, logPlat.ScreenCount);
                List<string[]> screens = (List<string[]>)typeof(Nova.PlayLog.LogPlatCommunicator).GetField("_screens", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(logPlat);
                Assert.Equal(new[] { DisplayWindows(main)[0].Text, screenLogs }, screens[0]);
                Assert.Equal(GallaRex.SysConfig.sysData.Lang, logPlat.Lang);
            });
        }
    }
}
