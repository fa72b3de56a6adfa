/*
 * Dialog that lets the user pick one of two edit modes with a pair of radio buttons in one group
 * box, and reports through ModeChanged whether the choice was switched. Callers first call
 * SetRadioButtonState to show the current mode, then read the public radio buttons and ModeChanged
 * after the dialog closes with OK or Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SelmeTro.UI;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// 节目播放器编辑模式设置窗口类。
    /// </summary>
    public class Form_ConfigEditMode : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox_CurrentEditMode;
        public System.Windows.Forms.RadioButton radioButton_SignPlaylist;
        public System.Windows.Forms.RadioButton radioButton_PlayProgram;
        /// <summary>
        /// Set by radioButton_PlayProgram's CheckedChanged handler, which fires on both checking
        /// and unchecking, so any switch between the two buttons marks it true.
        /// </summary>
        private bool _modeChanged = false;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components; 

        public Form_ConfigEditMode()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        public bool ModeChanged
        {
            get
            {
                return _modeChanged;
            }
        }
        /// <summary>
        /// 按照传入的PlayProgramMode值设置窗口界面
        /// </summary>
        /// <param name="playProgramMode"></param>
        public void SetRadioButtonState(PlayProgramEidtorType playProgramMode)
        {
            // radioButton_PlayProgram starts checked, so choosing ChannelPlaylist on a fresh
            // dialog raises no CheckedChanged and leaves _modeChanged false.
            if (playProgramMode == PlayProgramEidtorType.ChannelPlaylist)
            {//通道播出单
                radioButton_PlayProgram.Checked = true;
            }
            if (playProgramMode == PlayProgramEidtorType.PagePlaylist)
            {//版面播出单
                radioButton_SignPlaylist.Checked = true;
                // Checking radioButton_SignPlaylist unchecks radioButton_PlayProgram in the same
                // group box, and that button's handler sets _modeChanged; clearing it here keeps
                // this switch made by code from counting as a user change.
                this._modeChanged = false;
            } 
        }
        /// <summary>
        /// 窗口Load事件
        /// </summary>
        private void Form_ConfigEditMode_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

        /// <summary>
        /// 编辑模式单选按钮选中状态改变时触发
        /// </summary>
        private void radioButton_PlayProgram_CheckedChanged(object sender, EventArgs e)
        {
            this._modeChanged = true;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_CurrentEditMode = new System.Windows.Forms.GroupBox();
            this.radioButton_SignPlaylist = new System.Windows.Forms.RadioButton();
            this.radioButton_PlayProgram = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox_CurrentEditMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_CurrentEditMode
            // 
            this.groupBox_CurrentEditMode.Controls.Add(this.radioButton_SignPlaylist);
            this.groupBox_CurrentEditMode.Controls.Add(this.radioButton_PlayProgram);
            this.groupBox_CurrentEditMode.Location = new System.Drawing.Point(12, 23);
            this.groupBox_CurrentEditMode.Name = "groupBox_CurrentEditMode";
            this.groupBox_CurrentEditMode.Size = new System.Drawing.Size(346, 95);
            this.groupBox_CurrentEditMode.TabIndex = 0;
            this.groupBox_CurrentEditMode.TabStop = false;
            this.groupBox_CurrentEditMode.Text = "当前编辑模式";
            // 
            // radioButton_SignPlaylist
            // 
            this.radioButton_SignPlaylist.AutoSize = true;
            this.radioButton_SignPlaylist.Location = new System.Drawing.Point(42, 56);
            this.radioButton_SignPlaylist.Name = "radioButton_SignPlaylist";
            this.radioButton_SignPlaylist.Size = new System.Drawing.Size(101, 16);
            this.radioButton_SignPlaylist.TabIndex = 1;
            this.radioButton_SignPlaylist.Text = "Sign PlayList";
            this.radioButton_SignPlaylist.UseVisualStyleBackColor = true;
            // 
            // radioButton_PlayProgram
            // 
            this.radioButton_PlayProgram.AutoSize = true;
            this.radioButton_PlayProgram.Checked = true;
            this.radioButton_PlayProgram.Location = new System.Drawing.Point(42, 29);
            this.radioButton_PlayProgram.Name = "radioButton_PlayProgram";
            this.radioButton_PlayProgram.Size = new System.Drawing.Size(95, 16);
            this.radioButton_PlayProgram.TabIndex = 0;
            this.radioButton_PlayProgram.TabStop = true;
            this.radioButton_PlayProgram.Text = "Play Program";
            this.radioButton_PlayProgram.UseVisualStyleBackColor = true;
            this.radioButton_PlayProgram.CheckedChanged += new System.EventHandler(this.radioButton_PlayProgram_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.okButton.BackColor = System.Drawing.Color.Transparent;
            this.okButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.FlatAppearance.BorderSize = 0;
            this.okButton.Location = new System.Drawing.Point(52, 134);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 28);
            this.okButton.TabIndex = 25;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.Location = new System.Drawing.Point(212, 134);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 28);
            this.cancelButton.TabIndex = 26;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // Form_ConfigEditMode
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(369, 178);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox_CurrentEditMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ConfigEditMode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编辑模式设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_ConfigEditMode_Load);
            this.groupBox_CurrentEditMode.ResumeLayout(false);
            this.groupBox_CurrentEditMode.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
