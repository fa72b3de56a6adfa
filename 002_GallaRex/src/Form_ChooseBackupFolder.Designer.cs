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
    public class Form_ChooseBackupFolder : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_ChoosePath;
        private System.Windows.Forms.TextBox textBox_BackupPath;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Label label_BackUpFolder;
        private System.Windows.Forms.TextBox textBox_BackupFolder;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.TextBox textBox_Prex;
        private System.Windows.Forms.Label label_Prex;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_ChooseFolder;

        public string BackupPath { get { return this.textBox_BackupPath.Text; } }
        public string BackupFolder { get { return this.textBox_BackupFolder.Text; } }
        public string RenamePrex { get { return this.textBox_Prex.Text; } }

        public Form_ChooseBackupFolder()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (textBox_Prex.Text == "")
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("PrefNotBeEmpty", "重名前缀不能为空!"), "", MessageBoxButtons.OK, MessageBoxIconType.Question);
                return;
            }

            if (textBox_BackupFolder.Text == "")
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("BackupFolderNotBempty", "备份文件夹名称不能为空!"), "", MessageBoxButtons.OK, MessageBoxIconType.Question);
                return;
            }
            if (textBox_BackupPath.Text == "")
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("BackupPathNotBempty", "备份文件夹路径不能为空!"), "", MessageBoxButtons.OK, MessageBoxIconType.Question);
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog_ChooseFolder.ShowDialog() == DialogResult.OK)
            {
                textBox_BackupPath.Text = folderBrowserDialog_ChooseFolder.SelectedPath;
            }
        }

        private void Form_ChooseBackupFolder_Load(object sender, EventArgs e)
        {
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
            this.label_ChoosePath = new System.Windows.Forms.Label();
            this.textBox_BackupPath = new System.Windows.Forms.TextBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.label_BackUpFolder = new System.Windows.Forms.Label();
            this.textBox_BackupFolder = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.textBox_Prex = new System.Windows.Forms.TextBox();
            this.label_Prex = new System.Windows.Forms.Label();
            this.folderBrowserDialog_ChooseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();

            this.label_ChoosePath.AutoEllipsis = true;
            this.label_ChoosePath.Location = new System.Drawing.Point(9, -1);
            this.label_ChoosePath.Name = "label_ChoosePath";
            this.label_ChoosePath.Size = new System.Drawing.Size(401, 25);
            this.label_ChoosePath.TabIndex = 0;
            this.label_ChoosePath.Text = "请选择备份路径:";
            this.label_ChoosePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.textBox_BackupPath.Location = new System.Drawing.Point(23, 29);
            this.textBox_BackupPath.Name = "textBox_BackupPath";
            this.textBox_BackupPath.ReadOnly = true;
            this.textBox_BackupPath.Size = new System.Drawing.Size(359, 21);
            this.textBox_BackupPath.TabIndex = 1;

            this.button_Browse.Location = new System.Drawing.Point(382, 26);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(28, 28);
            this.button_Browse.TabIndex = 2;
            this.button_Browse.Text = "...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);

            this.label_BackUpFolder.AutoEllipsis = true;
            this.label_BackUpFolder.Location = new System.Drawing.Point(9, 53);
            this.label_BackUpFolder.Name = "label_BackUpFolder";
            this.label_BackUpFolder.Size = new System.Drawing.Size(401, 25);
            this.label_BackUpFolder.TabIndex = 3;
            this.label_BackUpFolder.Text = "备份文件夹名称:";
            this.label_BackUpFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.textBox_BackupFolder.Location = new System.Drawing.Point(23, 80);
            this.textBox_BackupFolder.Name = "textBox_BackupFolder";
            this.textBox_BackupFolder.Size = new System.Drawing.Size(359, 21);
            this.textBox_BackupFolder.TabIndex = 4;
            this.textBox_BackupFolder.Text = "PlaylistBackup";

            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(223, 151);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 9;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;

            this.button_OK.AutoEllipsis = true;
            this.button_OK.Location = new System.Drawing.Point(126, 151);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);

            this.textBox_Prex.Location = new System.Drawing.Point(214, 114);
            this.textBox_Prex.Name = "textBox_Prex";
            this.textBox_Prex.Size = new System.Drawing.Size(168, 21);
            this.textBox_Prex.TabIndex = 10;
            this.textBox_Prex.Text = "new-";

            this.label_Prex.AutoEllipsis = true;
            this.label_Prex.Location = new System.Drawing.Point(13, 104);
            this.label_Prex.Name = "label_Prex";
            this.label_Prex.Size = new System.Drawing.Size(195, 44);
            this.label_Prex.TabIndex = 11;
            this.label_Prex.Text = "重名时,文件名增加前缀来避免:";
            this.label_Prex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(218, 234, 255);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(419, 184);
            this.Controls.Add(this.label_Prex);
            this.Controls.Add(this.textBox_Prex);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_BackupFolder);
            this.Controls.Add(this.label_BackUpFolder);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.textBox_BackupPath);
            this.Controls.Add(this.label_ChoosePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ChooseBackupFolder";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择备份路径";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_ChooseBackupFolder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
