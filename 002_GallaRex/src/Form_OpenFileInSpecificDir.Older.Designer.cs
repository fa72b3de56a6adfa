namespace GallaRex
{
    partial class Form_OpenFileInSpecificDir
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

        private void InitializeComponent()
        {
            this.label_CurDir = new System.Windows.Forms.Label();
            this.label_CurDirPath = new System.Windows.Forms.Label();
            this.listBox_FileList = new System.Windows.Forms.ListBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Open = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_CurDir
            // 
            this.label_CurDir.AutoSize = true;
            this.label_CurDir.Location = new System.Drawing.Point(6, 28);
            this.label_CurDir.Name = "label_CurDir";
            this.label_CurDir.Size = new System.Drawing.Size(59, 12);
            this.label_CurDir.TabIndex = 0;
            this.label_CurDir.Text = "当前路径:";
            // 
            // label_CurDirPath
            // 
            this.label_CurDirPath.BackColor = System.Drawing.Color.Transparent;
            this.label_CurDirPath.Location = new System.Drawing.Point(71, 4);
            this.label_CurDirPath.Name = "label_CurDirPath";
            this.label_CurDirPath.Size = new System.Drawing.Size(397, 58);
            this.label_CurDirPath.TabIndex = 1;
            this.label_CurDirPath.Text = "label1";
            this.label_CurDirPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBox_FileList
            // 
            this.listBox_FileList.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBox_FileList.FormattingEnabled = true;
            this.listBox_FileList.ItemHeight = 12;
            this.listBox_FileList.Location = new System.Drawing.Point(8, 65);
            this.listBox_FileList.Name = "listBox_FileList";
            this.listBox_FileList.Size = new System.Drawing.Size(462, 280);
            this.listBox_FileList.TabIndex = 2;
            this.listBox_FileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox_FileList_MouseDoubleClick);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.button_Cancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.FlatAppearance.BorderSize = 0;
            this.button_Cancel.Location = new System.Drawing.Point(380, 355);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_Open
            // 
            this.button_Open.BackColor = System.Drawing.Color.Transparent;
            this.button_Open.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button_Open.FlatAppearance.BorderSize = 0;
            this.button_Open.Location = new System.Drawing.Point(283, 355);
            this.button_Open.Name = "button_Open";
            this.button_Open.Size = new System.Drawing.Size(75, 28);
            this.button_Open.TabIndex = 3;
            this.button_Open.Text = "打开";
            this.button_Open.UseVisualStyleBackColor = false;
            this.button_Open.Click += new System.EventHandler(this.button_Open_Click);
            // 
            // Form_OpenFileInSpecificDir
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(227, 235, 247);
            this.ClientSize = new System.Drawing.Size(477, 393);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Open);
            this.Controls.Add(this.listBox_FileList);
            this.Controls.Add(this.label_CurDirPath);
            this.Controls.Add(this.label_CurDir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_OpenFileInSpecificDir";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请选择文件......";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_OpenFileInSpecificDir_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_CurDir;
        private System.Windows.Forms.Label label_CurDirPath;
        private System.Windows.Forms.ListBox listBox_FileList;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Open;
    }
}
