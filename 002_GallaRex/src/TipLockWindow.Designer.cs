namespace GallaRex
{
    partial class TipLockWindow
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
            this.label_OkInfo = new System.Windows.Forms.Label();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.pictureBox1_Notice = new System.Windows.Forms.PictureBox();
            this.label_Tip = new System.Windows.Forms.Label();
            this.label_TipInfo1 = new System.Windows.Forms.Label();
            this.label_TipInfo2 = new System.Windows.Forms.Label();
            this.label_TipInfo3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1_Notice)).BeginInit();
            this.SuspendLayout();
            // 
            // label_OkInfo
            // 
            this.label_OkInfo.AutoEllipsis = true;
            this.label_OkInfo.BackColor = System.Drawing.Color.Transparent;
            this.label_OkInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_OkInfo.ForeColor = System.Drawing.Color.Red;
            this.label_OkInfo.Location = new System.Drawing.Point(50, 9);
            this.label_OkInfo.Name = "label_OkInfo";
            this.label_OkInfo.Size = new System.Drawing.Size(428, 31);
            this.label_OkInfo.TabIndex = 0;
            this.label_OkInfo.Text = "确 定 要 进 入 计 算 机 锁 定 状 态 吗?";
            this.label_OkInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Ok
            // 
            this.button_Ok.AutoEllipsis = true;
            this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Ok.Location = new System.Drawing.Point(105, 154);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 28);
            this.button_Ok.TabIndex = 2;
            this.button_Ok.Text = "确定";
            this.button_Ok.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(296, 154);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // pictureBox1_Notice
            // 
            this.pictureBox1_Notice.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1_Notice.BackgroundImage = global::GallaRex.Properties.Resources.Notice2;
            this.pictureBox1_Notice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1_Notice.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1_Notice.Name = "pictureBox1_Notice";
            this.pictureBox1_Notice.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1_Notice.TabIndex = 1;
            this.pictureBox1_Notice.TabStop = false;
            // 
            // label_Tip
            // 
            this.label_Tip.AutoSize = true;
            this.label_Tip.Location = new System.Drawing.Point(10, 57);
            this.label_Tip.Name = "label_Tip";
            this.label_Tip.Size = new System.Drawing.Size(35, 12);
            this.label_Tip.TabIndex = 5;
            this.label_Tip.Text = "提示:";
            // 
            // label_TipInfo1
            // 
            this.label_TipInfo1.AutoEllipsis = true;
            this.label_TipInfo1.Location = new System.Drawing.Point(51, 45);
            this.label_TipInfo1.Name = "label_TipInfo1";
            this.label_TipInfo1.Size = new System.Drawing.Size(425, 34);
            this.label_TipInfo1.TabIndex = 6;
            this.label_TipInfo1.Text = "1.锁定之后键盘和鼠标将失去作用.";
            this.label_TipInfo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_TipInfo2
            // 
            this.label_TipInfo2.AutoEllipsis = true;
            this.label_TipInfo2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.label_TipInfo2.Location = new System.Drawing.Point(51, 79);
            this.label_TipInfo2.Name = "label_TipInfo2";
            this.label_TipInfo2.Size = new System.Drawing.Size(425, 34);
            this.label_TipInfo2.TabIndex = 7;
            this.label_TipInfo2.Text = "2.可按'ESC'键进入密码解锁状态进行解锁.";
            this.label_TipInfo2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_TipInfo3
            // 
            this.label_TipInfo3.AutoEllipsis = true;
            this.label_TipInfo3.Location = new System.Drawing.Point(51, 113);
            this.label_TipInfo3.Name = "label_TipInfo3";
            this.label_TipInfo3.Size = new System.Drawing.Size(425, 34);
            this.label_TipInfo3.TabIndex = 8;
            this.label_TipInfo3.Text = "3.初始密码为空,您可在'设置'-'锁定设置'中修改当前密码.";
            this.label_TipInfo3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TipLockWindow
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(488, 187);
            this.Controls.Add(this.label_TipInfo3);
            this.Controls.Add(this.label_TipInfo2);
            this.Controls.Add(this.label_TipInfo1);
            this.Controls.Add(this.label_Tip);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.pictureBox1_Notice);
            this.Controls.Add(this.label_OkInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TipLockWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "确认锁定";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TipLockWindow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1_Notice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_OkInfo;
        private System.Windows.Forms.PictureBox pictureBox1_Notice;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Tip;
        private System.Windows.Forms.Label label_TipInfo1;
        private System.Windows.Forms.Label label_TipInfo2;
        private System.Windows.Forms.Label label_TipInfo3;
    }
}
