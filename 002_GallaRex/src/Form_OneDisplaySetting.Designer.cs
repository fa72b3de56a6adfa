namespace GallaRex
{
    partial class Form_OneDisplaySetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.uC_OneDispInf = new GallaRex.UC_OneDispScreenInfo();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(191, 232);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(110, 232);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // uC_OneDispInf
            // 
            this.uC_OneDispInf.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.uC_OneDispInf.IsScreenLock = false;
            this.uC_OneDispInf.IsScreenVisible = false;
            this.uC_OneDispInf.Location = new System.Drawing.Point(2, 6);
            this.uC_OneDispInf.Name = "uC_OneDispInf";
            this.uC_OneDispInf.ScreenHeight = 20;
            this.uC_OneDispInf.ScreenName = "";
            this.uC_OneDispInf.ScreenWidth = 20;
            this.uC_OneDispInf.Size = new System.Drawing.Size(270, 221);
            this.uC_OneDispInf.StartX = 0;
            this.uC_OneDispInf.StartY = 0;
            this.uC_OneDispInf.TabIndex = 0;
            this.uC_OneDispInf.TopmostType = SelmeTro.UI.TopMostType.Normal;
            // 
            // Form_OneDisplaySetting
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(278, 266);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.uC_OneDispInf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_OneDisplaySetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "显示屏参数";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_OneDisplaySetting_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private UC_OneDispScreenInfo uC_OneDispInf;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
