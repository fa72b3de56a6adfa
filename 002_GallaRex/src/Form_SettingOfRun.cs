/*
 * A modal startup-settings dialog: the caller sets its properties, shows it, and reads the same
 * properties back after OK. The options are run at boot, auto-play with a playlist per screen, a
 * timed restart every N days at a time of day, a timed exit, and play from a USB drive. Each
 * property setter and each checkbox Click handler keeps the dependent inputs enabled only while
 * their checkbox is checked. Playlist choices are handled by a UC_ChoosePlaylist built from the
 * screen list and hosted in panel_Screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace GallaRex
{
    public class Form_SettingOfRun : Office2007Form
    {
        #region Instance Variables

        private IContainer components;

        private CheckBox checkBox_AutoRun;
        private CheckBox checkBox_AutoPlay;
        private Button button_Cancel;
        private Button button_OK;
        private CheckBox checkBox_RestartSomeTime;
        private DateTimePicker dateTimePicker_RetartTime;
        private Panel panel_Screen;
        private Label label_Every;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_DayUnit;
        private Label label_Day;
        private Label label_Restart;
        private Label label_RestartTime;
        private CheckBox checkBox_UDiskPlay;
        private Label label_ExitTime;
        private DateTimePicker dateTimePicker_ExitTime;
        private CheckBox checkBox_ExitTime;

        private UC_ChoosePlaylist _screenPlaylistUI;

        #endregion

        #region Methods
        
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；
        /// 否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null here and the check
            // keeps Dispose from calling into a null container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            checkBox_AutoRun = new CheckBox();
            checkBox_AutoPlay = new CheckBox();
            button_Cancel = new Button();
            button_OK = new Button();
            checkBox_RestartSomeTime = new CheckBox();
            dateTimePicker_RetartTime = new DateTimePicker();
            panel_Screen = new Panel();
            label_Every = new Label();
            numericUpDown_DayUnit = new Nova.Control.NumericUpDownWithoutNull();
            label_Day = new Label();
            label_Restart = new Label();
            label_RestartTime = new Label();
            checkBox_UDiskPlay = new CheckBox();
            label_ExitTime = new Label();
            dateTimePicker_ExitTime = new DateTimePicker();
            checkBox_ExitTime = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown_DayUnit)).BeginInit();
            SuspendLayout();
            // 
            // checkBox_AutoRun
            // 
            checkBox_AutoRun.AutoEllipsis = true;
            checkBox_AutoRun.Location = new Point(7, 3);
            checkBox_AutoRun.Name = "checkBox_AutoRun";
            checkBox_AutoRun.Size = new Size(378, 27);
            checkBox_AutoRun.TabIndex = 0;
            checkBox_AutoRun.Text = "开机自启动";
            checkBox_AutoRun.UseVisualStyleBackColor = true;
            // 
            // checkBox_AutoPlay
            // 
            checkBox_AutoPlay.AutoEllipsis = true;
            checkBox_AutoPlay.Location = new Point(7, 164);
            checkBox_AutoPlay.Name = "checkBox_AutoPlay";
            checkBox_AutoPlay.Size = new Size(378, 27);
            checkBox_AutoPlay.TabIndex = 1;
            checkBox_AutoPlay.Text = "启动自动播放";
            checkBox_AutoPlay.UseVisualStyleBackColor = true;
            checkBox_AutoPlay.Click += new EventHandler(checkBox_AutoPlay_Click);
            // 
            // button_Cancel
            // 
            button_Cancel.AutoEllipsis = true;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(222, 344);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(75, 28);
            button_Cancel.TabIndex = 7;
            button_Cancel.Text = "取消";
            button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            button_OK.AutoEllipsis = true;
            button_OK.Location = new Point(88, 344);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(75, 28);
            button_OK.TabIndex = 6;
            button_OK.Text = "确定";
            button_OK.UseVisualStyleBackColor = true;
            button_OK.Click += new EventHandler(button_OK_Click);
            // 
            // checkBox_RestartSomeTime
            // 
            checkBox_RestartSomeTime.AutoEllipsis = true;
            checkBox_RestartSomeTime.Location = new Point(7, 32);
            checkBox_RestartSomeTime.Name = "checkBox_RestartSomeTime";
            checkBox_RestartSomeTime.Size = new Size(378, 27);
            checkBox_RestartSomeTime.TabIndex = 10;
            checkBox_RestartSomeTime.Text = "定时重启软件";
            checkBox_RestartSomeTime.UseVisualStyleBackColor = true;
            checkBox_RestartSomeTime.Click += new EventHandler(checkBox_RestartSomeTime_Click);
            // 
            // dateTimePicker_RetartTime
            // 
            dateTimePicker_RetartTime.CustomFormat = "HH:mm:ss";
            dateTimePicker_RetartTime.Format = DateTimePickerFormat.Custom;
            dateTimePicker_RetartTime.Location = new Point(128, 89);
            dateTimePicker_RetartTime.Name = "dateTimePicker_RetartTime";
            dateTimePicker_RetartTime.ShowUpDown = true;
            dateTimePicker_RetartTime.Size = new Size(82, 21);
            dateTimePicker_RetartTime.TabIndex = 11;
            // 
            // panel_Screen
            // 
            panel_Screen.Location = new Point(25, 192);
            panel_Screen.Name = "panel_Screen";
            panel_Screen.Size = new Size(338, 112);
            panel_Screen.TabIndex = 12;
            // 
            // label_Every
            // 
            label_Every.AutoEllipsis = true;
            label_Every.Location = new Point(31, 60);
            label_Every.Name = "label_Every";
            label_Every.Size = new Size(46, 22);
            label_Every.TabIndex = 13;
            label_Every.Text = "每";
            label_Every.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_DayUnit
            // 
            numericUpDown_DayUnit.Enabled = false;
            numericUpDown_DayUnit.Location = new Point(72, 61);
            numericUpDown_DayUnit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown_DayUnit.Name = "numericUpDown_DayUnit";
            numericUpDown_DayUnit.Size = new Size(50, 21);
            numericUpDown_DayUnit.TabIndex = 14;
            numericUpDown_DayUnit.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label_Day
            // 
            label_Day.AutoEllipsis = true;
            label_Day.Location = new Point(125, 60);
            label_Day.Name = "label_Day";
            label_Day.Size = new Size(42, 22);
            label_Day.TabIndex = 15;
            label_Day.Text = "天,";
            label_Day.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_Restart
            // 
            label_Restart.AutoEllipsis = true;
            label_Restart.Location = new Point(167, 60);
            label_Restart.Name = "label_Restart";
            label_Restart.Size = new Size(200, 25);
            label_Restart.TabIndex = 16;
            label_Restart.Text = "重启一次软件.";
            label_Restart.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_RestartTime
            // 
            label_RestartTime.AutoEllipsis = true;
            label_RestartTime.Location = new Point(32, 85);
            label_RestartTime.Name = "label_RestartTime";
            label_RestartTime.Size = new Size(101, 30);
            label_RestartTime.TabIndex = 17;
            label_RestartTime.Text = "重启时间:";
            label_RestartTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // checkBox_UDiskPlay
            // 
            checkBox_UDiskPlay.AutoEllipsis = true;
            checkBox_UDiskPlay.Location = new Point(7, 307);
            checkBox_UDiskPlay.Name = "checkBox_UDiskPlay";
            checkBox_UDiskPlay.Size = new Size(378, 27);
            checkBox_UDiskPlay.TabIndex = 18;
            checkBox_UDiskPlay.Text = "U盘即插播放";
            checkBox_UDiskPlay.UseVisualStyleBackColor = true;
            // 
            // label_ExitTime
            // 
            label_ExitTime.AutoEllipsis = true;
            label_ExitTime.Location = new Point(32, 138);
            label_ExitTime.Name = "label_ExitTime";
            label_ExitTime.Size = new Size(101, 30);
            label_ExitTime.TabIndex = 24;
            label_ExitTime.Text = "退出时间:";
            label_ExitTime.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dateTimePicker_ExitTime
            // 
            dateTimePicker_ExitTime.CustomFormat = "HH:mm:ss";
            dateTimePicker_ExitTime.Enabled = false;
            dateTimePicker_ExitTime.Format = DateTimePickerFormat.Custom;
            dateTimePicker_ExitTime.Location = new Point(128, 142);
            dateTimePicker_ExitTime.Name = "dateTimePicker_ExitTime";
            dateTimePicker_ExitTime.ShowUpDown = true;
            dateTimePicker_ExitTime.Size = new Size(82, 21);
            dateTimePicker_ExitTime.TabIndex = 23;
            // 
            // checkBox_ExitTime
            // 
            checkBox_ExitTime.AutoEllipsis = true;
            checkBox_ExitTime.Location = new Point(6, 114);
            checkBox_ExitTime.Name = "checkBox_ExitTime";
            checkBox_ExitTime.Size = new Size(378, 27);
            checkBox_ExitTime.TabIndex = 22;
            checkBox_ExitTime.Text = "软件定时退出";
            checkBox_ExitTime.UseVisualStyleBackColor = true;
            checkBox_ExitTime.Click += new EventHandler(checkBox_ExitTime_Click);
            // 
            // Form_SettingOfRun
            // 
            AcceptButton = button_OK;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(218, 234, 255);
            CancelButton = button_Cancel;
            ClientSize = new Size(379, 376);
            Controls.Add(dateTimePicker_ExitTime);
            Controls.Add(checkBox_ExitTime);
            Controls.Add(checkBox_UDiskPlay);
            Controls.Add(label_Restart);
            Controls.Add(label_Day);
            Controls.Add(numericUpDown_DayUnit);
            Controls.Add(label_Every);
            Controls.Add(panel_Screen);
            Controls.Add(dateTimePicker_RetartTime);
            Controls.Add(checkBox_RestartSomeTime);
            Controls.Add(button_Cancel);
            Controls.Add(button_OK);
            Controls.Add(checkBox_AutoPlay);
            Controls.Add(checkBox_AutoRun);
            Controls.Add(label_RestartTime);
            Controls.Add(label_ExitTime);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ImeMode = ImeMode.KatakanaHalf;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_SettingOfRun";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "启动设置";
            TopMost = true;
            Load += new EventHandler(Form_RunSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(numericUpDown_DayUnit)).EndInit();
            ResumeLayout(false);

        }

        #endregion

        #region Propertys

        public bool IsAutoRun
        {
            get { return checkBox_AutoRun.Checked; }
            set { checkBox_AutoRun.Checked = value; }
        }

        public bool IsAutoPlay
        {
            get { return checkBox_AutoPlay.Checked; }
            // Setting Checked in code does not raise Click, so the handler is called directly to
            // bring panel_Screen's enabled state in line with the new value.
            set { checkBox_AutoPlay.Checked = value; checkBox_AutoPlay_Click(null, EventArgs.Empty); }
        }

        public bool IsRestartAtTime
        {
            get { return checkBox_RestartSomeTime.Checked; }
            // This does the same work as checkBox_RestartSomeTime_Click, because an assignment in
            // code would not trigger that handler.
            set { checkBox_RestartSomeTime.Checked = value; dateTimePicker_RetartTime.Enabled = value; numericUpDown_DayUnit.Enabled = value; }
        }

        public int RestartDayUnit
        {
            // The control's Minimum is 1 and its initial Value is 1, both set in
            // InitializeComponent; the decimal value is cast back to an int here.
            get { return (int)numericUpDown_DayUnit.Value; }
            set { numericUpDown_DayUnit.Value = (decimal)value; }
        }

        public TimeSpan RestartTime
        {
            get { return dateTimePicker_RetartTime.Value.TimeOfDay; }
            // Only hours, minutes and seconds are copied onto a fixed date, so days and
            // milliseconds are dropped; for example, 1.02:30:15 is shown as 02:30:15.
            set { dateTimePicker_RetartTime.Value = new DateTime(2011, 1, 1, value.Hours, value.Minutes, value.Seconds); }
        }

        public bool IsUDiskPlay
        {
            get { return checkBox_UDiskPlay.Checked; }
            set { checkBox_UDiskPlay.Checked = value; }
        }

        public bool IsAutoExitAtTime
        {
            get { return checkBox_ExitTime.Checked; }
            set
            {
                checkBox_ExitTime.Checked = value;
                dateTimePicker_ExitTime.Enabled = value;
            }
        }

        public TimeSpan ExitTime
        {
            get { return dateTimePicker_ExitTime.Value.TimeOfDay; }
            set
            {
                // The fixed date here differs from RestartTime's, but only TimeOfDay is read back,
                // so the date part has no effect.
                dateTimePicker_ExitTime.Value = new DateTime(2001, 1, 1, value.Hours, value.Minutes, value.Seconds);
            }
        } 

        #endregion

        #region Constructor

        public Form_SettingOfRun(List<ScreenInfo> screenInfList)
        {
            // This must run first so that panel_Screen exists before the playlist control is
            // parented into it.
            InitializeComponent();

            this._screenPlaylistUI = new UC_ChoosePlaylist(screenInfList);
            this._screenPlaylistUI.Dock = DockStyle.Fill;
            this._screenPlaylistUI.Visible = true;
            this._screenPlaylistUI.Parent = this.panel_Screen;
        }

        #endregion

        #region Public Methods

        public string GetScreenPlaylist(int screenIndex)
        {
            return this._screenPlaylistUI.GetPlaylist(screenIndex);
        }

        public void SetScreenPlaylist(int screenIndex, string path)
        {
            this._screenPlaylistUI.SetPlaylist(screenIndex, path);
        } 

        #endregion

        #region EventProces

        private void Form_RunSetting_Load(object sender, EventArgs e)
        {
            // This runs on Load, which is after the constructor, so the playlist control is
            // already inside panel_Screen when the form's texts are updated.
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

        void checkBox_RestartSomeTime_Click(object sender, EventArgs e)
        {
            dateTimePicker_RetartTime.Enabled = checkBox_RestartSomeTime.Checked;
            numericUpDown_DayUnit.Enabled = checkBox_RestartSomeTime.Checked;
        }

        void checkBox_AutoPlay_Click(object sender, EventArgs e)
        {
            // Controls inside a disabled panel are disabled with it, so this also blocks the
            // hosted playlist control.
            panel_Screen.Enabled = checkBox_AutoPlay.Checked;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // button_OK has no DialogResult set in the designer, so this line is what closes the
            // modal dialog with OK, including when Enter fires it as the AcceptButton.
            this.DialogResult = DialogResult.OK;
        }

        private void checkBox_ExitTime_Click(object sender, EventArgs e)
        {
            // Only the picker is toggled here, matching the IsAutoExitAtTime setter.
            dateTimePicker_ExitTime.Enabled = checkBox_ExitTime.Checked;
        } 
        #endregion
    }
}
