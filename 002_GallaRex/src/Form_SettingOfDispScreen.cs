/*
 * Lets the user edit a list of screen settings, showing one tab per screen, each holding a
 * UC_OneDispScreenInfo editor. SetScreenList adds or removes tabs at the end until they match the
 * given list, loads each editor from its ScreenInfo and keeps those same objects in _screenList.
 * The update button builds a new list of the chosen length, reusing existing entries and naming
 * the new ones, and passes it back through SetScreenList. OK writes each editor's values onto the
 * stored objects, and GetScreenList then hands those objects to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Control;
using Nova.Resource.Language;

namespace GallaRex
{
    public class Form_SettingOfDispScreen : Office2007Form
    {
        // 显示屏个数改变时，是否可以改变显示屏的大小
        private bool _bScreenSizeCanChange = true;

        public Form_SettingOfDispScreen()
        {
            InitializeComponent();
        }

        IContainer components;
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
            this.label_DisplayScreenCnt = new System.Windows.Forms.Label();
            this.numericUpDown_ScreenCnt = new Nova.Control.NumericUpDownWithoutNull();
            this.tabControl_DispScreen = new System.Windows.Forms.TabControl();
            this.button_SetScreenCnt = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScreenCnt)).BeginInit();
            this.SuspendLayout();
            // 
            // label_DisplayScreenCnt
            // 
            this.label_DisplayScreenCnt.AutoEllipsis = true;
            this.label_DisplayScreenCnt.BackColor = System.Drawing.Color.Transparent;
            this.label_DisplayScreenCnt.Location = new System.Drawing.Point(11, 8);
            this.label_DisplayScreenCnt.Name = "label_DisplayScreenCnt";
            this.label_DisplayScreenCnt.Size = new System.Drawing.Size(122, 28);
            this.label_DisplayScreenCnt.TabIndex = 0;
            this.label_DisplayScreenCnt.Text = "显示屏个数:";
            this.label_DisplayScreenCnt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_ScreenCnt
            // 
            this.numericUpDown_ScreenCnt.Location = new System.Drawing.Point(127, 11);
            this.numericUpDown_ScreenCnt.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_ScreenCnt.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ScreenCnt.Name = "numericUpDown_ScreenCnt";
            this.numericUpDown_ScreenCnt.Size = new System.Drawing.Size(101, 21);
            this.numericUpDown_ScreenCnt.TabIndex = 1;
            this.numericUpDown_ScreenCnt.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabControl_DispScreen
            // 
            this.tabControl_DispScreen.Location = new System.Drawing.Point(7, 39);
            this.tabControl_DispScreen.Name = "tabControl_DispScreen";
            this.tabControl_DispScreen.SelectedIndex = 0;
            this.tabControl_DispScreen.Size = new System.Drawing.Size(293, 270);
            this.tabControl_DispScreen.TabIndex = 2;
            // 
            // button_SetScreenCnt
            // 
            this.button_SetScreenCnt.AutoEllipsis = true;
            this.button_SetScreenCnt.ForeColor = System.Drawing.Color.Black;
            this.button_SetScreenCnt.Location = new System.Drawing.Point(236, 8);
            this.button_SetScreenCnt.Name = "button_SetScreenCnt";
            this.button_SetScreenCnt.Size = new System.Drawing.Size(63, 28);
            this.button_SetScreenCnt.TabIndex = 3;
            this.button_SetScreenCnt.Text = "更新";
            this.button_SetScreenCnt.UseVisualStyleBackColor = true;
            this.button_SetScreenCnt.Click += new System.EventHandler(this.button_SetScreenCnt_Click);
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(136, 313);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(217, 313);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_SettingOfDispScreen
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(304, 349);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_SetScreenCnt);
            this.Controls.Add(this.tabControl_DispScreen);
            this.Controls.Add(this.numericUpDown_ScreenCnt);
            this.Controls.Add(this.label_DisplayScreenCnt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfDispScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "显示屏设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SettingOfDispScreen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ScreenCnt)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Write-only; enables or disables the spin box and the update button together, so the
        /// count can be changed only when both are on.
        /// </summary>
        public bool IsScreenCountCanChange
        {
            set { numericUpDown_ScreenCnt.Enabled = button_SetScreenCnt.Enabled = value; }
        }
        private Label label_DisplayScreenCnt;
        private NumericUpDownWithoutNull numericUpDown_ScreenCnt;
        private Button button_SetScreenCnt;
        private Button button_OK;
        private Button button_Cancel;
        public bool IsScreenSizeCanChange
        {
            set { _bScreenSizeCanChange = value; }
        }
        private TabControl tabControl_DispScreen;
        /// <summary>
        /// Kept index-aligned: editor i sits on tab page i and edits _screenList[i]; SetScreenList
        /// adds and removes all three only at the end so the indexes stay matched.
        /// </summary>
        List<UC_OneDispScreenInfo> _screenInfoUCList = new List<UC_OneDispScreenInfo>();
        List<ScreenInfo> _screenList = new List<ScreenInfo>();

        /// <summary>
        /// Example: with 3 tabs and a 5-item list, the delta is 2, and tabs 3 and 4 are created
        /// with the names of screenList[3] and screenList[4]; with a 2-item list, the last tab is
        /// removed. Every remaining editor is then reloaded, so screenList must not be null.
        /// </summary>
        public void SetScreenList(List<ScreenInfo> screenList)
        {
            int tabCountDelta = 0;
            if (screenList.Count > tabControl_DispScreen.TabCount)
            {
                // 添加新的tab
                tabCountDelta = screenList.Count - tabControl_DispScreen.TabCount;
                for (int i = 0; i < tabCountDelta; i++)
                {
                    // The tab count before the add is the index of the screen whose name the new
                    // tab takes.
                    int count = tabControl_DispScreen.TabCount;
                    string sScreenName = screenList[count].Name;

                    tabControl_DispScreen.TabPages.Add(sScreenName);
                    count = tabControl_DispScreen.TabCount - 1;
                    tabControl_DispScreen.TabPages[count].BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
                    tabControl_DispScreen.TabPages[count].Text = sScreenName;

                    UC_OneDispScreenInfo newScrenInfUC = new UC_OneDispScreenInfo();
                    newScrenInfUC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
                    tabControl_DispScreen.TabPages[count].Controls.Add(newScrenInfUC);
                    newScrenInfUC.Dock = DockStyle.Fill;
                    newScrenInfUC.Visible = true;
                    newScrenInfUC.IsScreenSizeCanChange = _bScreenSizeCanChange;
                    newScrenInfUC.ScreenNameChanged += new EventHandler(newScrenInfUC_ScreenNameChanged);

                    _screenInfoUCList.Add(newScrenInfUC);
                }
            }
            else if (screenList.Count < tabControl_DispScreen.TabCount)
            {
                // 删除旧的tab
                tabCountDelta = tabControl_DispScreen.TabCount - screenList.Count;
                for (int i = 0; i < tabCountDelta; i++)
                {
                    tabControl_DispScreen.TabPages.RemoveAt(tabControl_DispScreen.TabCount - 1);
                    // The tab and its editor are removed together so both lists shrink in step.
                    _screenInfoUCList.RemoveAt(_screenInfoUCList.Count - 1);
                }
            }
            // _screenList is refilled with screenList's own objects, so OK later writes into the
            // objects the caller passed in.
            _screenList.Clear();

            for (int i = 0; i < _screenInfoUCList.Count; i++)
            {
                _screenInfoUCList[i].StartX = screenList[i].X;
                _screenInfoUCList[i].StartY = screenList[i].Y;
                _screenInfoUCList[i].ScreenWidth = screenList[i].Width;
                _screenInfoUCList[i].ScreenHeight = screenList[i].Height;
                _screenInfoUCList[i].IsScreenVisible = screenList[i].IsVisible;
                _screenInfoUCList[i].TopmostType = screenList[i].TopmostType;
                _screenInfoUCList[i].IsScreenLock = screenList[i].IsLocked;
                _screenInfoUCList[i].ScreenName = screenList[i].Name;

                _screenList.Add(screenList[i]);
            }
            // Runs after any new tabs are added, so newly created editors get translated text as
            // well.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            // Keeps the spin box equal to the real screen count after programmatic calls.
            numericUpDown_ScreenCnt.Value = _screenList.Count;
        }

        /// <summary>
        /// Finds the tab through the sender's index in the editor list and copies the new name into
        /// its caption; senders not in the list are ignored.
        /// </summary>
        void newScrenInfUC_ScreenNameChanged(object sender, EventArgs e)
        {
            if (_screenInfoUCList.Contains((UC_OneDispScreenInfo)sender))
            {
                UC_OneDispScreenInfo tmpScreen = (UC_OneDispScreenInfo)sender;
                int index = _screenInfoUCList.IndexOf(tmpScreen);
                tabControl_DispScreen.TabPages[index].Text = tmpScreen.ScreenName;
            }
        }

        /// <summary>
        /// Clears the caller's list and fills it with the stored objects; call it after OK to read
        /// the edits. A count change from the update button is already applied to _screenList, even
        /// if the dialog is later cancelled.
        /// </summary>
        public void GetScreenList(ref List<ScreenInfo> screenList)
        {
            screenList.Clear();
            for (int i = 0; i < _screenList.Count; i++)
            {
                screenList.Add(_screenList[i]);
            }
        }

        /// <summary>
        /// Keeps the first min(old, new) screens and appends fresh ones. Example: with 2 screens
        /// and a spin value of 4, screens 0 and 1 are kept, and two new ones named with the
        /// suffixes 3 and 4 are added.
        /// </summary>
        private void button_SetScreenCnt_Click(object sender, EventArgs e)
        {
            int nNewCount = (int)numericUpDown_ScreenCnt.Value;
            List<ScreenInfo> screenList = new List<ScreenInfo>(nNewCount);
            for (int i = 0; i < nNewCount; i++)
            {
                if (i < _screenList.Count)
                {
                    screenList.Add(_screenList[i]);
                }
                else
                {
                    ScreenInfo newScreen = new ScreenInfo();
                    // _langTable is null until Load has run; in that case, or when the lowercase
                    // "screen" key is missing, the built-in default name is used.
                    if (_langTable != null && _langTable.Contains("Screen".ToLower()))
                    {
                        newScreen.Name = (string)_langTable["Screen".ToLower()] + (i + 1).ToString();
                    }
                    else
                    {
                        newScreen.Name = "显示屏" + (i + 1).ToString();
                    }
                    screenList.Add(newScreen);
                }
            }
            SetScreenList(screenList);

            // Translates the editors created by SetScreenList using the UC_OneDispScreenInfo
            // section.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "UC_OneDispScreenInfo", this.tabControl_DispScreen);
        }

        /// <summary>
        /// Runs before the dialog closes with OK and copies every editor's values onto the matching
        /// ScreenInfo; on Cancel, edits made in the editors are not copied.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _screenList.Count; i++)
            {
                _screenList[i].X = _screenInfoUCList[i].StartX;
                _screenList[i].Y = _screenInfoUCList[i].StartY;
                _screenList[i].Width = _screenInfoUCList[i].ScreenWidth;
                _screenList[i].Height = _screenInfoUCList[i].ScreenHeight;
                _screenList[i].TopmostType = _screenInfoUCList[i].TopmostType;
                _screenList[i].IsVisible = _screenInfoUCList[i].IsScreenVisible;
                _screenList[i].IsLocked = _screenInfoUCList[i].IsScreenLock;
                _screenList[i].Name = _screenInfoUCList[i].ScreenName;
            }
        }

        /// <summary>
        /// Filled from the Form_SettingOfDispScreen section during Load and read when naming new
        /// screens.
        /// </summary>
        Hashtable _langTable;

        private void Form_SettingOfDispScreen_Load(object sender, EventArgs e)
        {
            List<Control> controlList = new List<Control>();
            controlList.Add(tabControl_DispScreen);

            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this.Name, this, controlList);
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "UC_OneDispScreenInfo", this.tabControl_DispScreen);

            MultiLanguageUtils.ReadLanguageResource(FormMain.LangFilePath, "Form_SettingOfDispScreen", ref _langTable);
        }
    }
}
