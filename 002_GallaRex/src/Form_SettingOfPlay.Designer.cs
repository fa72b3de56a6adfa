namespace GallaRex
{
    partial class Form_SettingOfPlay
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.flatButtonGrouper_OperButton = new Nova.Control.FlatButtonGrouper();
            this.childButton_LogSetting = new Nova.Control.ToolBar.ChildButton();
            this.childButton_PlaySetting = new Nova.Control.ToolBar.ChildButton();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.childButton_MediaSetting = new Nova.Control.ToolBar.ChildButton();
            this.flatButtonGrouper_OperButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatButtonGrouper_OperButton
            // 
            this.flatButtonGrouper_OperButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flatButtonGrouper_OperButton.Controls.Add(this.childButton_LogSetting);
            this.flatButtonGrouper_OperButton.Controls.Add(this.childButton_PlaySetting);
            this.flatButtonGrouper_OperButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.flatButtonGrouper_OperButton.Location = new System.Drawing.Point(0, 0);
            this.flatButtonGrouper_OperButton.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.flatButtonGrouper_OperButton.Name = "flatButtonGrouper_OperButton";
            this.flatButtonGrouper_OperButton.Size = new System.Drawing.Size(102, 373);
            this.flatButtonGrouper_OperButton.TabIndex = 0;
            // 
            // childButton_LogSetting
            // 
            this.childButton_LogSetting.AutoSize = true;
            this.childButton_LogSetting.BackColor = System.Drawing.Color.WhiteSmoke;
            this.childButton_LogSetting.BottonActivatedColor = System.Drawing.Color.LightGreen;
            this.childButton_LogSetting.ButtonBusyBorderColor = System.Drawing.Color.LightSlateGray;
            this.childButton_LogSetting.ButtonCornorRadius = 3;
            this.childButton_LogSetting.ButtonSelectedColor = System.Drawing.Color.LightSkyBlue;
            this.childButton_LogSetting.ForeColor = System.Drawing.Color.MidnightBlue;
            this.childButton_LogSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.childButton_LogSetting.IsSelect = true;
            this.childButton_LogSetting.Name = "childButton_LogSetting";
            this.childButton_LogSetting.TabIndex = 1;
            this.childButton_LogSetting.TabStop = false;
            this.childButton_LogSetting.Text = "日志设置";
            this.childButton_LogSetting.UseVisualStyleBackColor = false;
            this.childButton_LogSetting.Click += new System.EventHandler(this.childButton_LogSetting_Click);
            // 
            // childButton_PlaySetting
            // 
            this.childButton_PlaySetting.AutoSize = true;
            this.childButton_PlaySetting.BackColor = System.Drawing.Color.WhiteSmoke;
            this.childButton_PlaySetting.BottonActivatedColor = System.Drawing.Color.LightGreen;
            this.childButton_PlaySetting.ButtonBusyBorderColor = System.Drawing.Color.LightSlateGray;
            this.childButton_PlaySetting.ButtonCornorRadius = 3;
            this.childButton_PlaySetting.ButtonSelectedColor = System.Drawing.Color.LightSkyBlue;
            this.childButton_PlaySetting.ForeColor = System.Drawing.Color.MidnightBlue;
            this.childButton_PlaySetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.childButton_PlaySetting.IsSelect = false;
            this.childButton_PlaySetting.Name = "childButton_PlaySetting";
            this.childButton_PlaySetting.TabIndex = 0;
            this.childButton_PlaySetting.TabStop = false;
            this.childButton_PlaySetting.Text = "播放设置";
            this.childButton_PlaySetting.UseVisualStyleBackColor = false;
            this.childButton_PlaySetting.Click += new System.EventHandler(this.childButton_PlaySetting_Click);
            // 
            // panel_Main
            // 
            this.panel_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Main.Location = new System.Drawing.Point(104, 0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(345, 336);
            this.panel_Main.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(259, 342);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(351, 342);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // childButton_MediaSetting
            // 
            this.childButton_MediaSetting.AutoSize = true;
            this.childButton_MediaSetting.BackColor = System.Drawing.Color.WhiteSmoke;
            this.childButton_MediaSetting.BottonActivatedColor = System.Drawing.Color.LightGreen;
            this.childButton_MediaSetting.ButtonBusyBorderColor = System.Drawing.Color.LightSlateGray;
            this.childButton_MediaSetting.ButtonCornorRadius = 3;
            this.childButton_MediaSetting.ButtonSelectedColor = System.Drawing.Color.LightSkyBlue;
            this.childButton_MediaSetting.ForeColor = System.Drawing.Color.MidnightBlue;
            this.childButton_MediaSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.childButton_MediaSetting.IsSelect = false;
            this.childButton_MediaSetting.Name = "childButton_MediaSetting";
            this.childButton_MediaSetting.TabIndex = 2;
            this.childButton_MediaSetting.TabStop = false;
            this.childButton_MediaSetting.Text = "媒体设置";
            this.childButton_MediaSetting.UseVisualStyleBackColor = false;
            this.childButton_MediaSetting.Click += new System.EventHandler(this.childButton_MediaSetting_Click);
            // 
            // Form_SettingOfPlay
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(449, 373);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.panel_Main);
            this.Controls.Add(this.flatButtonGrouper_OperButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfPlay";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "播放设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SettingOfPlay_Load);
            this.flatButtonGrouper_OperButton.ResumeLayout(false);
            this.flatButtonGrouper_OperButton.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Nova.Control.FlatButtonGrouper flatButtonGrouper_OperButton;
        private Nova.Control.ToolBar.ChildButton childButton_PlaySetting;
        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private Nova.Control.ToolBar.ChildButton childButton_LogSetting;
        private Nova.Control.ToolBar.ChildButton childButton_MediaSetting;

        private UC_PlaySetting_Log _logSettingUC;
        public UC_PlaySetting_Log LogSettingUC
        {
            get { return _logSettingUC; }
        }

        private UC_PlaySetting_Play _playSettingUC;
        public UC_PlaySetting_Play PlaySettingUC
        {
            get { return _playSettingUC; }
        }

        private UC_PlaySetting_Media _mediaSettingUC;
        public UC_PlaySetting_Media MediaSettingUC
        {
            get { return _mediaSettingUC; }
        }
    }
}
