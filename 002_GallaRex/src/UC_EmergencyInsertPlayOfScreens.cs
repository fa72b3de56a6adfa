/*
 * Manages emergency insert playback for several screens, one tab page per EmergencyInsertPlayer.
 * Each player gets a UC_EmergencyInsertPlayControl inside its tab. The shared Insert, Pause and
 * Stop buttons act on the control of the selected tab. The host must call SetIsCanEmergencyPlay
 * before Insert will start anything, and should call UpdateLanguage before adding players so new
 * tabs get translated text. Each player's RealPlayer is also registered with the error panel below
 * the tabs, and removed from it again when the player is removed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Collections;

using SelmeTro;
using SelmeTro.Common;
using Nova.Windows.Forms;
using Nova.Resource.Language;

using SelmeTro.UI;
using SelmeTro.Player;
using Nova.FilePlayers;

namespace GallaRex
{
    public class UC_EmergencyInsertPlayOfScreens : System.Windows.Forms.UserControl
    {
        //语言资源
        private Hashtable _hsLanTable;
        /// <summary>
        /// Stored by UpdateLanguage so that later-added player controls can be translated with the
        /// same file.
        /// </summary>
        private string _lanFileName;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl_Screen;
        private UC_PlayErrorUC uCPlayErrorUC;
        private System.Windows.Forms.Button button_Insert;
        private System.Windows.Forms.Button button_Pause;
        private System.Windows.Forms.Button button_Stop;

        //紧急插播播放器列表及其对应的插播控制UC
        private List<EmergencyInsertPlayer> _emergencyPlayerList = new List<EmergencyInsertPlayer>();
        /// <summary>
        /// Position i in the three parallel lists (players, controls, can-insert flags) and tab
        /// page i all describe the same screen; every add and remove changes all four at the same
        /// index.
        /// </summary>
        private List<UC_EmergencyInsertPlayControl> _emergencyPlayControlUC = new List<UC_EmergencyInsertPlayControl>();
        /// <summary>
        /// Per-screen flag set through SetIsCanEmergencyPlay; while it is false, the Insert button
        /// refuses to start playback on that screen.
        /// </summary>
        private List<bool> _bCanInsertPlayList = new List<bool>();
        public List<UC_EmergencyInsertPlayControl> EmPlayCtrlUCList
        {
            get { return this._emergencyPlayControlUC; }
        }

        public UC_EmergencyInsertPlayOfScreens()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads this control's text table for its message boxes, then forwards the file to every
        /// existing per-screen control and to the error panel.
        /// </summary>
        public void UpdateLanguage(string langFileName)
        {
            _lanFileName = langFileName;
            ResourceFromHashtable.ReadLanguageResource(langFileName, "UC_EmergencyInsertPlayOfScreens_Info", ref _hsLanTable);

            for (int i = 0; i < _emergencyPlayControlUC.Count; i++)
            {
                _emergencyPlayControlUC[i].UpdateLanguage(langFileName);
            }
            uCPlayErrorUC.UpdateLanguage(langFileName);
        }
                
        /// <summary>
        /// Appends at the end by passing the current count as the insert position.
        /// </summary>
        public bool AddEmergencyInsertPlay(EmergencyInsertPlayer player, string screenName)
        {
            return InsertEmergencyInsertPlay(_emergencyPlayerList.Count, player,screenName);
        }
        /// <summary>
        /// Returns false and changes nothing if the player is null, already present, or insertIndex
        /// is past the end (insertIndex equal to Count appends).
        /// </summary>
        public bool InsertEmergencyInsertPlay(int insertIndex, EmergencyInsertPlayer player, string screenName)
        {
            if (player != null && _emergencyPlayerList.Count >= insertIndex && !_emergencyPlayerList.Contains(player))
            {
                TabPage playerTab = new TabPage(screenName);
                UC_EmergencyInsertPlayControl newControlUC = new UC_EmergencyInsertPlayControl(player);

                newControlUC.Dock = DockStyle.Fill;
                newControlUC.Visible = true;
                newControlUC.BackColor = Color.FromArgb(218, 234, 255);
                // Any play-state change inside the new control refreshes the shared button states.
                newControlUC.ControStateChanged += new EventHandler(newControlUC_ControStateChanged);

                playerTab.Controls.Add(newControlUC);

                // The tab pages are reordered by hand: every page from insertIndex onward is
                // removed, the new page is appended, and the removed pages are appended again.
                // Example: with tabs A,B,C and insertIndex 1, B and C are removed, the new tab is
                // added, then B and C are re-added, giving A,new,B,C.
                List<TabPage> others = new List<TabPage>();
                int othersCount = this.tabControl_Screen.TabPages.Count-insertIndex;
                for (int i = 0; i < othersCount; i++)
                {
                    others.Add(this.tabControl_Screen.TabPages[insertIndex+i]);
                }
                for (int i = 0; i < others.Count; i++)
                {
                    this.tabControl_Screen.TabPages.Remove(others[i]);
                }
                this.tabControl_Screen.TabPages.Add(playerTab);
                for (int i = 0; i < others.Count; i++)
                {
                    this.tabControl_Screen.TabPages.Add(others[i]);
                }

                _emergencyPlayerList.Insert(insertIndex, player);
                _emergencyPlayControlUC.Insert(insertIndex, newControlUC);
                // A new screen starts unable to insert until SetIsCanEmergencyPlay enables it.
                _bCanInsertPlayList.Insert(insertIndex, false);

                this.uCPlayErrorUC.AddCapturedPlayer(player.RealPlayer);
                // Adding a tab does not always change SelectedIndex, so the button states are
                // refreshed directly.
                this.tabControl_Screen_SelectedIndexChanged(null, EventArgs.Empty);

                // Uses the file name saved by the last UpdateLanguage call.
                MultiLanguageUtils.UpdateLanguage(_lanFileName, "PlayInfoOfPagePlaylist", newControlUC);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the player's index and tears down that screen's page and control. It unhooks the
        /// state handler before disposing the control, then removes the entries at the same index
        /// from all three lists and the error panel. A player that is null or not in the list is
        /// ignored.
        /// </summary>
        public void RemoveEmergencyInsertPlay(EmergencyInsertPlayer player)
        {
            if (player != null && _emergencyPlayerList.Contains(player))
            {
                int index = _emergencyPlayerList.IndexOf(player);
                UC_EmergencyInsertPlayControl controlUC = _emergencyPlayControlUC[index];

                this.tabControl_Screen.TabPages[index].Controls.Remove(controlUC);
                controlUC.ControStateChanged -= new EventHandler(newControlUC_ControStateChanged);
                controlUC.Dispose();
                this.tabControl_Screen.TabPages.RemoveAt(index);

                _emergencyPlayerList.RemoveAt(index);
                _emergencyPlayControlUC.RemoveAt(index);
                _bCanInsertPlayList.RemoveAt(index);

                this.uCPlayErrorUC.RemoveCapturedPlayer(player.RealPlayer);
            }
        }

        /// <summary>
        /// Removing index 0 each time shifts the remaining entries down until the list is empty;
        /// the error panel is then cleared of any captured players that are left.
        /// </summary>
        public void RemoveAllEmergencyInsertPlay()
        {
            while (_emergencyPlayerList.Count>0)
            {
                this.RemoveEmergencyInsertPlay(_emergencyPlayerList[0]);
            }
            this.uCPlayErrorUC.ClearCapturedPlayer();
        }

        //能否加入加播的Flag设置
        public void SetIsCanEmergencyPlay(int index, bool bCanInsertPlay)
        {
            // Indexes at or past the end are ignored.
            if (_bCanInsertPlayList.Count > index)
            {
                _bCanInsertPlayList[index] = bCanInsertPlay;
                if (!bCanInsertPlay)
                {
                    // Turning the flag off also stops any insert already running on that screen.
                    this._emergencyPlayControlUC[index].StopEmergencyInsert();
                }
            }
        }

        //插播屏幕名称更新
        public void UpdateScreenName(int index, string screenName)
        {
            // The bound is the count of the control list, which matches the tab count because of
            // the parallel-list rule.
            if (this._emergencyPlayControlUC.Count > index)
            {
                this.tabControl_Screen.TabPages[index].Text = screenName;
            }
        }

        /// <summary>
        /// Sets the three buttons from the selected screen's state. Play allows only Pause and
        /// Stop, Pause allows Insert and Stop, and Stop allows only Insert. Any other state leaves
        /// the buttons as they are. With no tab selected, nothing changes.
        /// </summary>
        private void UpdateOperButton()
        {
            int index = this.tabControl_Screen.SelectedIndex;            
            if (index < 0)
            {
                return;
            }

            switch (_emergencyPlayControlUC[index].ControlState)
            {
                case EmergencyPlayState.Play:
                    this.button_Insert.Enabled = false;
                    this.button_Pause.Enabled = true;
                    this.button_Stop.Enabled = true;
                    break;
                case EmergencyPlayState.Pause:
                    this.button_Insert.Enabled = true;
                    this.button_Pause.Enabled = false;
                    this.button_Stop.Enabled = true;
                    break;
                case EmergencyPlayState.Stop:
                    this.button_Insert.Enabled = true;
                    this.button_Pause.Enabled = false;
                    this.button_Stop.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        private void button_Insert_Click(object sender, EventArgs e)
        {
            int index = this.tabControl_Screen.SelectedIndex;
            if (index < 0)
            {
                return;
            }

            // The flag check comes before any state check, so a disabled screen shows a message
            // even if it is already stopped.
            if (!_bCanInsertPlayList[index])
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this.ParentForm, ResourceFromHashtable.GetLangText(_hsLanTable, "NoInsertEnviroment", "当前显示屏未播放, 不具备插播环境!"));
                return;
            }
            
            // Insert while already playing does nothing. From Pause or Stop it calls
            // StartEmergencyInsert, which reports failure through its return value.
            if (_emergencyPlayControlUC[index].ControlState != EmergencyPlayState.Play)
            {
                bool bStartSuccess = _emergencyPlayControlUC[index].StartEmergencyInsert();

                if (!bStartSuccess)
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(this.ParentForm, ResourceFromHashtable.GetLangText(_hsLanTable, "InsertPlayFailed", "启动失败，请检查插播信息是否正确!"));
                    return;
                }
                UpdateOperButton();
            }
        }

        private void button_Pause_Click(object sender, EventArgs e)
        {
            int index = this.tabControl_Screen.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            // Pause only acts while playing; in other states the click is ignored.
            if (_emergencyPlayControlUC[index].ControlState == EmergencyPlayState.Play)
            {
                _emergencyPlayControlUC[index].PauseEmergencyInsert();

                UpdateOperButton();
            }
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            int index = this.tabControl_Screen.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            // Stop acts in both Play and Pause, and does nothing when already stopped.
            if (_emergencyPlayControlUC[index].ControlState != EmergencyPlayState.Stop)
            {
                _emergencyPlayControlUC[index].StopEmergencyInsert();

                UpdateOperButton();
            }
        }

        private void tabControl_Screen_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOperButton();
        }

        private void newControlUC_ControStateChanged(object sender, EventArgs e)
        {
            UpdateOperButton();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl_Screen = new System.Windows.Forms.TabControl();
            this.button_Insert = new System.Windows.Forms.Button();
            this.button_Pause = new System.Windows.Forms.Button();
            this.button_Stop = new System.Windows.Forms.Button();
            this.uCPlayErrorUC = new UC_PlayErrorUC();
            this.SuspendLayout();

            this.tabControl_Screen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_Screen.Location = new System.Drawing.Point(3, 3);
            this.tabControl_Screen.Name = "tabControl_Screen";
            this.tabControl_Screen.SelectedIndex = 0;
            this.tabControl_Screen.Size = new System.Drawing.Size(368, 227);
            this.tabControl_Screen.TabIndex = 0;
            this.tabControl_Screen.SelectedIndexChanged += new System.EventHandler(this.tabControl_Screen_SelectedIndexChanged);

            this.button_Insert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Insert.AutoEllipsis = true;
            this.button_Insert.ForeColor = System.Drawing.Color.Black;
            this.button_Insert.Location = new System.Drawing.Point(129, 234);
            this.button_Insert.Name = "button_Insert";
            this.button_Insert.Size = new System.Drawing.Size(76, 28);
            this.button_Insert.TabIndex = 33;
            this.button_Insert.Text = "插播";
            this.button_Insert.UseVisualStyleBackColor = true;
            this.button_Insert.Click += new System.EventHandler(this.button_Insert_Click);

            this.button_Pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Pause.AutoEllipsis = true;
            this.button_Pause.ForeColor = System.Drawing.Color.Black;
            this.button_Pause.Location = new System.Drawing.Point(211, 234);
            this.button_Pause.Name = "button_Pause";
            this.button_Pause.Size = new System.Drawing.Size(76, 28);
            this.button_Pause.TabIndex = 32;
            this.button_Pause.Text = "暂停";
            this.button_Pause.UseVisualStyleBackColor = true;
            this.button_Pause.Click += new System.EventHandler(this.button_Pause_Click);

            this.button_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Stop.AutoEllipsis = true;
            this.button_Stop.ForeColor = System.Drawing.Color.Black;
            this.button_Stop.Location = new System.Drawing.Point(293, 234);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(76, 28);
            this.button_Stop.TabIndex = 31;
            this.button_Stop.Text = "停止";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);

            this.uCPlayErrorUC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uCPlayErrorUC.Location = new System.Drawing.Point(3, 259);
            this.uCPlayErrorUC.Name = "uCPlayErrorUC";
            this.uCPlayErrorUC.Size = new System.Drawing.Size(366, 88);
            this.uCPlayErrorUC.TabIndex = 30;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.button_Insert);
            this.Controls.Add(this.button_Pause);
            this.Controls.Add(this.button_Stop);
            this.Controls.Add(this.uCPlayErrorUC);
            this.Controls.Add(this.tabControl_Screen);
            this.Name = "UC_EmergencyInsertPlayOfScreens";
            this.Size = new System.Drawing.Size(372, 351);
            this.ResumeLayout(false);
        }
    }
}
