namespace GallaRex
{
    partial class UC_BrowseFile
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
            this.label_Title = new System.Windows.Forms.Label();
            this.textBox_Path = new System.Windows.Forms.TextBox();
            this.button_Browsw = new System.Windows.Forms.Button();
            this.openFileDialog_OpenFile = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.AutoEllipsis = true;
            this.label_Title.Location = new System.Drawing.Point(4, 3);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(323, 30);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "显示屏";
            this.label_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Path
            // 
            this.textBox_Path.Location = new System.Drawing.Point(3, 36);
            this.textBox_Path.Multiline = true;
            this.textBox_Path.Name = "textBox_Path";
            this.textBox_Path.ReadOnly = true;
            this.textBox_Path.Size = new System.Drawing.Size(297, 39);
            this.textBox_Path.TabIndex = 1;
            // 
            // button_Browsw
            // 
            this.button_Browsw.Location = new System.Drawing.Point(300, 36);
            this.button_Browsw.Name = "button_Browsw";
            this.button_Browsw.Size = new System.Drawing.Size(26, 26);
            this.button_Browsw.TabIndex = 2;
            this.button_Browsw.Text = "...";
            this.button_Browsw.UseVisualStyleBackColor = true;
            this.button_Browsw.Click += new System.EventHandler(this.button_Browsw_Click);
            // 
            // UC_BrowseFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.button_Browsw);
            this.Controls.Add(this.textBox_Path);
            this.Controls.Add(this.label_Title);
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.Name = "UC_BrowseFile";
            this.Size = new System.Drawing.Size(329, 80);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.TextBox textBox_Path;
        private System.Windows.Forms.Button button_Browsw;
        private System.Windows.Forms.OpenFileDialog openFileDialog_OpenFile;
    }
}
