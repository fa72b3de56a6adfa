namespace GallaRex
{
    partial class KeyPasswordWindow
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox_ChangePassword = new System.Windows.Forms.GroupBox();
            this.label_Num = new System.Windows.Forms.Label();
            this.label_PassWordError = new System.Windows.Forms.Label();
            this.label_Delete = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.MaskedTextBox();
            this.label_Esc = new System.Windows.Forms.Label();
            this.label_Enter = new System.Windows.Forms.Label();
            this.groupBox_ChangePassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_ChangePassword
            // 
            this.groupBox_ChangePassword.Controls.Add(this.label_Num);
            this.groupBox_ChangePassword.Controls.Add(this.label_PassWordError);
            this.groupBox_ChangePassword.Controls.Add(this.label_Delete);
            this.groupBox_ChangePassword.Controls.Add(this.textBox_Password);
            this.groupBox_ChangePassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox_ChangePassword.Location = new System.Drawing.Point(12, 7);
            this.groupBox_ChangePassword.Name = "groupBox_ChangePassword";
            this.groupBox_ChangePassword.Size = new System.Drawing.Size(208, 112);
            this.groupBox_ChangePassword.TabIndex = 0;
            this.groupBox_ChangePassword.TabStop = false;
            this.groupBox_ChangePassword.Text = "解锁密码";
            // 
            // label_Num
            // 
            this.label_Num.AutoEllipsis = true;
            this.label_Num.Location = new System.Drawing.Point(15, 88);
            this.label_Num.Name = "label_Num";
            this.label_Num.Size = new System.Drawing.Size(187, 20);
            this.label_Num.TabIndex = 6;
            this.label_Num.Text = "随机码:";
            this.label_Num.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_PassWordError
            // 
            this.label_PassWordError.AutoSize = true;
            this.label_PassWordError.ForeColor = System.Drawing.Color.Red;
            this.label_PassWordError.Location = new System.Drawing.Point(14, 70);
            this.label_PassWordError.Name = "label_PassWordError";
            this.label_PassWordError.Size = new System.Drawing.Size(41, 12);
            this.label_PassWordError.TabIndex = 5;
            this.label_PassWordError.Text = "label1";
            this.label_PassWordError.Visible = false;
            // 
            // label_Delete
            // 
            this.label_Delete.AutoEllipsis = true;
            this.label_Delete.Location = new System.Drawing.Point(15, 20);
            this.label_Delete.Name = "label_Delete";
            this.label_Delete.Size = new System.Drawing.Size(190, 21);
            this.label_Delete.TabIndex = 6;
            this.label_Delete.Text = "删除密码：BackSpace(←)";
            this.label_Delete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(17, 43);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(167, 21);
            this.textBox_Password.TabIndex = 0;
            this.textBox_Password.UseSystemPasswordChar = true;
            // 
            // label_Esc
            // 
            this.label_Esc.AutoEllipsis = true;
            this.label_Esc.Location = new System.Drawing.Point(9, 150);
            this.label_Esc.Name = "label_Esc";
            this.label_Esc.Size = new System.Drawing.Size(217, 21);
            this.label_Esc.TabIndex = 7;
            this.label_Esc.Text = "点击Esc,退出解锁;";
            this.label_Esc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Enter
            // 
            this.label_Enter.AutoEllipsis = true;
            this.label_Enter.Location = new System.Drawing.Point(9, 125);
            this.label_Enter.Name = "label_Enter";
            this.label_Enter.Size = new System.Drawing.Size(217, 21);
            this.label_Enter.TabIndex = 8;
            this.label_Enter.Text = "点击Enter,解除锁定;";
            this.label_Enter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // KeyPasswordWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(230, 179);
            this.Controls.Add(this.label_Esc);
            this.Controls.Add(this.label_Enter);
            this.Controls.Add(this.groupBox_ChangePassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeyPasswordWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "解锁窗口";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.KeyPasswordWindow_Load);
            this.groupBox_ChangePassword.ResumeLayout(false);
            this.groupBox_ChangePassword.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_ChangePassword;
        private System.Windows.Forms.MaskedTextBox textBox_Password;
        private System.Windows.Forms.Label label_PassWordError;
        private System.Windows.Forms.Label label_Num;
        private System.Windows.Forms.Label label_Esc;
        private System.Windows.Forms.Label label_Enter;
        private System.Windows.Forms.Label label_Delete;
    }
}
