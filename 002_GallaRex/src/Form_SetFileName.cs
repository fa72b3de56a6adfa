/*
 * Modal dialog that asks for a file name and builds a full path from a caller-set directory, the
 * typed name and a caller-set extension. The caller sets SpecificDir and FileExtension before
 * showing the dialog and reads FileFullName after it returns OK. The OK handler keeps the dialog
 * open while the name is empty or the composed path already exists.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Nova.Diagnostics;
using Nova.Windows.Forms;

namespace GallaRex
{
    public class Form_SetFileName : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label_FileName;
        private System.Windows.Forms.TextBox textBox_FileName;

        private string _extension = "";

        public string SpecificDir
        {
            get { return _specificDir; }
            set { _specificDir = value; }
        }

        public string FileExtension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        public string FileFullName
        {
            // The path is built by plain concatenation with a backslash and no trimming, so the
            // extension must carry its own dot: dir "C:\out", name "a", extension ".txt" gives
            // "C:\out\a.txt".
            get { return (_specificDir + "\\" + this.textBox_FileName.Text + _extension); }
        }

        private string _specificDir = "";

        public Form_SetFileName()
        {
            InitializeComponent();    
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if ("" == this.textBox_FileName.Text)
            {
                CustomMessageBox.ShowCustomMessageBox(this, "请输入文件名称!");
                return;
            }

            // Checks the same composed path the caller will read, so a returned OK means no file
            // existed there at the time of the check.
            if (true == File.Exists(FileFullName))
            {
                CustomMessageBox.ShowCustomMessageBox(this, "目录下已存在同名文件，请重新输入文件名称!");
                return;
            }
            
            // Setting DialogResult closes the modal dialog; this is reached only after both checks
            // pass.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closing needs no code here, because the designer sets buttonCancel.DialogResult to
        /// Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            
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
            this.label_FileName = new System.Windows.Forms.Label();
            this.textBox_FileName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.Location = new System.Drawing.Point(159, 66);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 28);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.Transparent;
            this.buttonOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonOK.FlatAppearance.BorderSize = 0;
            this.buttonOK.Location = new System.Drawing.Point(45, 66);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 28);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label_FileName
            // 
            this.label_FileName.AutoSize = true;
            this.label_FileName.Location = new System.Drawing.Point(9, 30);
            this.label_FileName.Name = "label_FileName";
            this.label_FileName.Size = new System.Drawing.Size(47, 12);
            this.label_FileName.TabIndex = 4;
            this.label_FileName.Text = "文件名:";
            // 
            // textBox_FileName
            // 
            this.textBox_FileName.Location = new System.Drawing.Point(62, 25);
            this.textBox_FileName.Name = "textBox_FileName";
            this.textBox_FileName.Size = new System.Drawing.Size(218, 21);
            this.textBox_FileName.TabIndex = 5;
            // 
            // Form_SetFileName
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(292, 106);
            this.Controls.Add(this.textBox_FileName);
            this.Controls.Add(this.label_FileName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SetFileName";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请输入文件名......";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
