/*
 * Modal dialog for changing a password that is held in the Password property. The caller sets the
 * current password, shows the dialog and reads Password after an OK result. On Load the window
 * applies texts from the language file named by FormMain.LangFilePath. The OK handler checks in a
 * fixed order: first the old password (only if one exists), then that the new entry matches its
 * confirmation, then asks for confirmation when the new password is empty. Only when all checks
 * pass is the new text stored and OK returned.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Nova.Diagnostics;

using Nova.Windows.Forms;

namespace GallaRex
{
    public class SetPasswordWindow : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBox_ChangePassword;
        private System.Windows.Forms.Label label_InsureInput;
        private System.Windows.Forms.Label label_NewPassword;
        private System.Windows.Forms.Label label_OldPassword;
        private System.Windows.Forms.TextBox textBoxOld;
        private System.Windows.Forms.TextBox textBoxNew;
        private System.Windows.Forms.TextBox textBoxEnsure;

        /// <summary>
        /// An empty string means no password is set; in that case both the old-password check and
        /// the clear confirmation are skipped.
        /// </summary>
        private string password = "";

        /// <summary>
        /// Filled on Load by ReadLanguageResource, which receives it by ref so that it can assign
        /// the table.
        /// </summary>
        private System.Collections.Hashtable _infoTable;

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public SetPasswordWindow()
        {
            InitializeComponent(); 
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
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBox_ChangePassword = new System.Windows.Forms.GroupBox();
            this.label_InsureInput = new System.Windows.Forms.Label();
            this.label_NewPassword = new System.Windows.Forms.Label();
            this.label_OldPassword = new System.Windows.Forms.Label();
            this.textBoxOld = new System.Windows.Forms.TextBox();
            this.textBoxNew = new System.Windows.Forms.TextBox();
            this.textBoxEnsure = new System.Windows.Forms.TextBox();
            this.groupBox_ChangePassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoEllipsis = true;
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.Location = new System.Drawing.Point(140, 168);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 28);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.AutoEllipsis = true;
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            this.buttonOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.Location = new System.Drawing.Point(26, 168);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 28);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBox_ChangePassword
            // 
            this.groupBox_ChangePassword.Controls.Add(this.label_InsureInput);
            this.groupBox_ChangePassword.Controls.Add(this.label_NewPassword);
            this.groupBox_ChangePassword.Controls.Add(this.label_OldPassword);
            this.groupBox_ChangePassword.Controls.Add(this.textBoxOld);
            this.groupBox_ChangePassword.Controls.Add(this.textBoxNew);
            this.groupBox_ChangePassword.Controls.Add(this.textBoxEnsure);
            this.groupBox_ChangePassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox_ChangePassword.Location = new System.Drawing.Point(12, 12);
            this.groupBox_ChangePassword.Name = "groupBox_ChangePassword";
            this.groupBox_ChangePassword.Size = new System.Drawing.Size(212, 142);
            this.groupBox_ChangePassword.TabIndex = 0;
            this.groupBox_ChangePassword.TabStop = false;
            this.groupBox_ChangePassword.Text = "更改密码";
            // 
            // label_InsureInput
            // 
            this.label_InsureInput.AutoEllipsis = true;
            this.label_InsureInput.Location = new System.Drawing.Point(6, 98);
            this.label_InsureInput.Name = "label_InsureInput";
            this.label_InsureInput.Size = new System.Drawing.Size(89, 30);
            this.label_InsureInput.TabIndex = 5;
            this.label_InsureInput.Text = "确认输入";
            this.label_InsureInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_NewPassword
            // 
            this.label_NewPassword.AutoEllipsis = true;
            this.label_NewPassword.Location = new System.Drawing.Point(6, 62);
            this.label_NewPassword.Name = "label_NewPassword";
            this.label_NewPassword.Size = new System.Drawing.Size(89, 30);
            this.label_NewPassword.TabIndex = 4;
            this.label_NewPassword.Text = "新 密 码";
            this.label_NewPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_OldPassword
            // 
            this.label_OldPassword.AutoEllipsis = true;
            this.label_OldPassword.Location = new System.Drawing.Point(6, 26);
            this.label_OldPassword.Name = "label_OldPassword";
            this.label_OldPassword.Size = new System.Drawing.Size(89, 30);
            this.label_OldPassword.TabIndex = 3;
            this.label_OldPassword.Text = "旧 密 码";
            this.label_OldPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxOld
            // 
            this.textBoxOld.Location = new System.Drawing.Point(97, 32);
            this.textBoxOld.Name = "textBoxOld";
            this.textBoxOld.Size = new System.Drawing.Size(106, 21);
            this.textBoxOld.TabIndex = 0;
            this.textBoxOld.UseSystemPasswordChar = true;
            // 
            // textBoxNew
            // 
            this.textBoxNew.Location = new System.Drawing.Point(97, 68);
            this.textBoxNew.Name = "textBoxNew";
            this.textBoxNew.Size = new System.Drawing.Size(106, 21);
            this.textBoxNew.TabIndex = 1;
            this.textBoxNew.UseSystemPasswordChar = true;
            // 
            // textBoxEnsure
            // 
            this.textBoxEnsure.Location = new System.Drawing.Point(97, 103);
            this.textBoxEnsure.Name = "textBoxEnsure";
            this.textBoxEnsure.Size = new System.Drawing.Size(106, 21);
            this.textBoxEnsure.TabIndex = 2;
            this.textBoxEnsure.UseSystemPasswordChar = true;
            // 
            // SetPasswordWindow
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(239, 201);
            this.Controls.Add(this.groupBox_ChangePassword);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPasswordWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "密码设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SetPasswordWindow_Load);
            this.groupBox_ChangePassword.ResumeLayout(false);
            this.groupBox_ChangePassword.PerformLayout();
            this.ResumeLayout(false);
        }

        private void SetPasswordWindow_Load(object sender, EventArgs e) 
        {
            // 加载语言
            string langFilePath = FormMain.LangFilePath;
            // Relabels the controls from the language file before the window is shown; the message
            // box is pointed at the same file so later prompts match.
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(langFilePath, this);
            Nova.Resource.Language.MultiLanguageUtils.ReadLanguageResource(langFilePath, "SetPasswordWindow_String", ref _infoTable); // 加载与code相关的语言信息,用于message box
            CustomMessageBox.LangFileName = langFilePath;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // On a wrong old password all three boxes are cleared and focus goes back to the
            // old-password box, so the user starts over.
            if (password != "" && this.textBoxOld.Text != password)
            {
                string strError = FormMain.GetLangInfoText("OldPasswordError", "旧密码错误，设置失败!");
                string strInformation = FormMain.GetLangInfoText("Error", "错误");
                CustomMessageBox.ShowTopMostCustomMessageBox(this, strError, strInformation, MessageBoxButtons.OKCancel, MessageBoxIconType.Warning);
                this.textBoxOld.Text = "";
                this.textBoxNew.Text = "";
                this.textBoxEnsure.Text = "";
                this.textBoxOld.Focus();
                return;
            }

            // On a mismatch only the new and confirmation boxes are cleared; the old-password
            // entry is kept.
            if (this.textBoxNew.Text != this.textBoxEnsure.Text)
            {
                string strError = FormMain.GetLangInfoText("InputError", "确认输入错误，请重新输入新密码!");
                string strInformation = FormMain.GetLangInfoText("Notice", "提示");
                CustomMessageBox.ShowTopMostCustomMessageBox(this.ParentForm, strError, strInformation, MessageBoxButtons.OKCancel, MessageBoxIconType.Warning);
                this.textBoxNew.Text = "";
                this.textBoxEnsure.Text = "";
                this.textBoxNew.Focus();
                return;
            }

            // This point is reached only when new equals confirmation, so an empty new password
            // here means both boxes are empty; clearing an existing password requires OK in the
            // prompt.
            if (password != "" && this.textBoxNew.Text == "")
            {
                string strError = FormMain.GetLangInfoText("IsClearPassword", "您确认要清空当前的密码吗?");
                string strInformation = FormMain.GetLangInfoText("Notice", "提示");
                DialogResult result = CustomMessageBox.ShowTopMostCustomMessageBox(this.ParentForm, strError, strInformation, MessageBoxButtons.OKCancel, MessageBoxIconType.Question);

                if (result == DialogResult.Cancel)
                {
                    this.textBoxNew.Text = "";
                    this.textBoxEnsure.Text = "";
                    this.textBoxNew.Focus();
                    return;
                }
            }

            // Password is overwritten only after every check passes; for example, with no existing
            // password and "abc" typed in both boxes, Password becomes "abc" and the dialog closes
            // with OK.
            this.Password = this.textBoxNew.Text;
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Has the same effect as the Cancel DialogResult the designer sets on this button;
            // Password is left unchanged.
            DialogResult = DialogResult.Cancel;
        }
    }
}
