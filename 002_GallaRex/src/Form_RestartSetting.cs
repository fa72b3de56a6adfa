/*
 * Shows a small fixed dialog where the user switches timed restart on or off and picks a time of
 * day, and it closes with OK or Cancel through the buttons' DialogResult values. Callers set
 * IsRestartAtTime and RestartTime before showing the dialog and read them back afterwards. The
 * constructor builds the controls first and then applies the language file to the form.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Drawing;

using SelmeTro;
using SelmeTro.Common;
using Nova.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    public class Form_RestartSetting : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its custom HH:mm:ss format and up-down spinner show only a time of day, which matches
        /// RestartTime reading TimeOfDay.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePicker_RetartTime;
        private System.Windows.Forms.CheckBox checkBox_RestartSomeTime;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;

        /// <summary>
        /// The setter also enables or disables the time picker. Setting the check box directly does
        /// not change the picker.
        /// </summary>
        public bool IsRestartAtTime 
        { 
            get { return this.checkBox_RestartSomeTime.Checked; }
            set
            {
                this.checkBox_RestartSomeTime.Checked = value;
                this.dateTimePicker_RetartTime.Enabled = value;
            }
        }
        /// <summary>
        /// Only the time of day is used, and the date is fixed. Whole days and milliseconds of the
        /// TimeSpan are dropped. Example: 1.02:03:04.500 is shown as 02:03:04.
        /// </summary>
        public TimeSpan RestartTime { get { return this.dateTimePicker_RetartTime.Value.TimeOfDay; } set { this.dateTimePicker_RetartTime.Value = new DateTime(2011, 1, 1, value.Hours, value.Minutes, value.Seconds); } }
       
        public Form_RestartSetting()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls already exist when the language file
            // is applied to this form.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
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
            this.dateTimePicker_RetartTime = new System.Windows.Forms.DateTimePicker();
            this.checkBox_RestartSomeTime = new System.Windows.Forms.CheckBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.dateTimePicker_RetartTime.CustomFormat = "HH:mm:ss";
            this.dateTimePicker_RetartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_RetartTime.Location = new System.Drawing.Point(132, 18);
            this.dateTimePicker_RetartTime.Name = "dateTimePicker_RetartTime";
            this.dateTimePicker_RetartTime.ShowUpDown = true;
            this.dateTimePicker_RetartTime.Size = new System.Drawing.Size(82, 21);
            this.dateTimePicker_RetartTime.TabIndex = 15;

            this.checkBox_RestartSomeTime.AutoSize = true;
            this.checkBox_RestartSomeTime.Location = new System.Drawing.Point(12, 20);
            this.checkBox_RestartSomeTime.Name = "checkBox_RestartSomeTime";
            this.checkBox_RestartSomeTime.Size = new System.Drawing.Size(96, 16);
            this.checkBox_RestartSomeTime.TabIndex = 14;
            this.checkBox_RestartSomeTime.Text = "定时重启软件";
            this.checkBox_RestartSomeTime.UseVisualStyleBackColor = true;

            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(254, 57);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 17;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;

            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(161, 57);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 16;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(227, 235, 247);
            this.ClientSize = new System.Drawing.Size(360, 89);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.dateTimePicker_RetartTime);
            this.Controls.Add(this.checkBox_RestartSomeTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RestartSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "播放参数设置";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
