/*
 * Collects log filter conditions: either all media or a keyword, and either the whole day or a
 * time range. Read-only properties return the live state of the child controls, and nothing is
 * copied or validated. The two Click handlers keep the dependent inputs enabled only when their
 * choice applies. The designer starts with "all media" and "all day" checked and their dependent
 * controls disabled, so the screen matches the handlers before any click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using CustomMessageBox = Nova.Windows.Forms.CustomMessageBox;


namespace EltaDex
{
    public class UC_OperCondition : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBox_Key;
        private System.Windows.Forms.Label label_KeyWord;
        private System.Windows.Forms.CheckBox checkBox_AllDay;
        private System.Windows.Forms.DateTimePicker dateTimePicker_StartTime;
        private System.Windows.Forms.Label label_To;
        private System.Windows.Forms.DateTimePicker dateTimePicker_StopTime;
        private System.Windows.Forms.RadioButton radioButton_AllMedia;
        private System.Windows.Forms.RadioButton radioButton_SpecificMedia;

        public UC_OperCondition()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 是否全天
        /// </summary>
        public bool IsAllDay
        {
            get
            {
                return this.checkBox_AllDay.Checked;
            }
        }

        /// <summary>
        /// 日志生成时间范围
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                // The picker uses Time format, so users edit only the time of day, and the date
                // part stays as set in InitializeComponent; the defaults give 08:00 to 10:00. No
                // check ensures StartTime precedes StopTime.
                return this.dateTimePicker_StartTime.Value;
            }
        }

        /// <summary>
        /// 日志生成时间范围
        /// </summary>
        public DateTime StopTime
        {
            get
            {
                return this.dateTimePicker_StopTime.Value;
            }
        }

        /// <summary>
        /// 是否所有媒体
        /// </summary>
        public bool IsAllMedia
        {
            get
            {
                return this.radioButton_AllMedia.Checked;
            }
        }

        /// <summary>
        /// 媒体关键字符串
        /// </summary>
        public string MediaKeyString
        {
            get
            {
                // This returns whatever was typed, even while the box is disabled, so callers must
                // read IsAllMedia to know whether it applies.
                return this.textBox_Key.Text;
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, and since they are mutually exclusive in one
        /// container, reading AllMedia covers either click: choosing the specific-media button
        /// unchecks AllMedia and enables the keyword box.
        /// </summary>
        private void radioButton_AllMedia_Click(object sender, EventArgs e)
        {
            this.label_KeyWord.Enabled = !this.radioButton_AllMedia.Checked;
            this.textBox_Key.Enabled = !this.radioButton_AllMedia.Checked;
        }

        /// <summary>
        /// Only Click is handled, so setting Checked from code leaves the pickers' enabled state
        /// unchanged.
        /// </summary>
        private void checkBox_AllDay_Click(object sender, EventArgs e)
        {
            this.dateTimePicker_StartTime.Enabled = !this.checkBox_AllDay.Checked;
            this.dateTimePicker_StopTime.Enabled = !this.checkBox_AllDay.Checked;
            this.label_To.Enabled = !this.checkBox_AllDay.Checked;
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
            this.textBox_Key = new System.Windows.Forms.TextBox();
            this.label_KeyWord = new System.Windows.Forms.Label();
            this.checkBox_AllDay = new System.Windows.Forms.CheckBox();
            this.dateTimePicker_StartTime = new System.Windows.Forms.DateTimePicker();
            this.label_To = new System.Windows.Forms.Label();
            this.dateTimePicker_StopTime = new System.Windows.Forms.DateTimePicker();
            this.radioButton_AllMedia = new System.Windows.Forms.RadioButton();
            this.radioButton_SpecificMedia = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // textBox_Key
            // 
            this.textBox_Key.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Key.Enabled = false;
            this.textBox_Key.Location = new System.Drawing.Point(205, 23);
            this.textBox_Key.Name = "textBox_Key";
            this.textBox_Key.Size = new System.Drawing.Size(228, 21);
            this.textBox_Key.TabIndex = 7;
            // 
            // label_KeyWord
            // 
            this.label_KeyWord.AutoEllipsis = true;
            this.label_KeyWord.Enabled = false;
            this.label_KeyWord.Location = new System.Drawing.Point(135, 17);
            this.label_KeyWord.Name = "label_KeyWord";
            this.label_KeyWord.Size = new System.Drawing.Size(67, 33);
            this.label_KeyWord.TabIndex = 6;
            this.label_KeyWord.Text = "关键字:";
            this.label_KeyWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_AllDay
            // 
            this.checkBox_AllDay.AutoEllipsis = true;
            this.checkBox_AllDay.Checked = true;
            this.checkBox_AllDay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AllDay.Location = new System.Drawing.Point(9, 51);
            this.checkBox_AllDay.Name = "checkBox_AllDay";
            this.checkBox_AllDay.Size = new System.Drawing.Size(131, 21);
            this.checkBox_AllDay.TabIndex = 8;
            this.checkBox_AllDay.Text = "全天";
            this.checkBox_AllDay.UseVisualStyleBackColor = true;
            this.checkBox_AllDay.Click += new System.EventHandler(this.checkBox_AllDay_Click);
            // 
            // dateTimePicker_StartTime
            // 
            this.dateTimePicker_StartTime.CustomFormat = "HH:mm:ss";
            this.dateTimePicker_StartTime.Enabled = false;
            this.dateTimePicker_StartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker_StartTime.Location = new System.Drawing.Point(138, 51);
            this.dateTimePicker_StartTime.Name = "dateTimePicker_StartTime";
            this.dateTimePicker_StartTime.ShowUpDown = true;
            this.dateTimePicker_StartTime.Size = new System.Drawing.Size(113, 21);
            this.dateTimePicker_StartTime.TabIndex = 9;
            this.dateTimePicker_StartTime.Value = new System.DateTime(2012, 6, 9, 8, 0, 0, 0);
            // 
            // label_To
            // 
            this.label_To.AutoEllipsis = true;
            this.label_To.Enabled = false;
            this.label_To.Location = new System.Drawing.Point(249, 51);
            this.label_To.Name = "label_To";
            this.label_To.Size = new System.Drawing.Size(77, 20);
            this.label_To.TabIndex = 10;
            this.label_To.Text = "到";
            this.label_To.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dateTimePicker_StopTime
            // 
            this.dateTimePicker_StopTime.CustomFormat = "HH:mm:ss";
            this.dateTimePicker_StopTime.Enabled = false;
            this.dateTimePicker_StopTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePicker_StopTime.Location = new System.Drawing.Point(320, 51);
            this.dateTimePicker_StopTime.Name = "dateTimePicker_StopTime";
            this.dateTimePicker_StopTime.ShowUpDown = true;
            this.dateTimePicker_StopTime.Size = new System.Drawing.Size(113, 21);
            this.dateTimePicker_StopTime.TabIndex = 11;
            this.dateTimePicker_StopTime.Value = new System.DateTime(2012, 6, 9, 10, 0, 0, 0);
            // 
            // radioButton_AllMedia
            // 
            this.radioButton_AllMedia.AutoEllipsis = true;
            this.radioButton_AllMedia.Checked = true;
            this.radioButton_AllMedia.Location = new System.Drawing.Point(9, 3);
            this.radioButton_AllMedia.Name = "radioButton_AllMedia";
            this.radioButton_AllMedia.Size = new System.Drawing.Size(424, 21);
            this.radioButton_AllMedia.TabIndex = 12;
            this.radioButton_AllMedia.TabStop = true;
            this.radioButton_AllMedia.Text = "所有媒体";
            this.radioButton_AllMedia.UseVisualStyleBackColor = true;
            this.radioButton_AllMedia.Click += new System.EventHandler(this.radioButton_AllMedia_Click);
            // 
            // radioButton_SpecificMedia
            // 
            this.radioButton_SpecificMedia.AutoEllipsis = true;
            this.radioButton_SpecificMedia.Location = new System.Drawing.Point(9, 25);
            this.radioButton_SpecificMedia.Name = "radioButton_SpecificMedia";
            this.radioButton_SpecificMedia.Size = new System.Drawing.Size(126, 23);
            this.radioButton_SpecificMedia.TabIndex = 13;
            this.radioButton_SpecificMedia.Text = "指定媒体";
            this.radioButton_SpecificMedia.UseVisualStyleBackColor = true;
            this.radioButton_SpecificMedia.Click += new System.EventHandler(this.radioButton_AllMedia_Click);
            // 
            // UC_OperCondition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.radioButton_SpecificMedia);
            this.Controls.Add(this.radioButton_AllMedia);
            this.Controls.Add(this.dateTimePicker_StopTime);
            this.Controls.Add(this.label_To);
            this.Controls.Add(this.dateTimePicker_StartTime);
            this.Controls.Add(this.checkBox_AllDay);
            this.Controls.Add(this.textBox_Key);
            this.Controls.Add(this.label_KeyWord);
            this.Name = "UC_OperCondition";
            this.Size = new System.Drawing.Size(441, 75);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
