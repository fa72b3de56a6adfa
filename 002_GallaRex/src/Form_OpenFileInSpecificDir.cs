/*
 * Lists the files of one directory that have a given extension and lets the user pick one in a
 * modal dialog. The caller sets SpecificDir and FileExtension before showing the form, because
 * Load reads them once to fill the list. After an OK result, SelectFileName joins the directory
 * with the chosen entry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using Nova.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    public class Form_OpenFileInSpecificDir : Office2007Form
    {
        private System.ComponentModel.IContainer components;
        private Label label_CurDir;
        private Label label_CurDirPath;
        private ListBox listBox_FileList;
        private Button button_Cancel;
        private Button button_Open;


        /// <summary>
        /// Language strings for this form. Load fills them, and the Open handler reads them for its
        /// prompt text.
        /// </summary>
        private System.Collections.Hashtable _infoTable;

        public string SpecificDir
        {
            set { _specificDir = value; }
            get { return _specificDir; }
        }
        private string _specificDir = "";

        public string FileExtension
        {
            set { _extension = value; }
            get { return _extension; }
        }
        private string _extension = "";

        public string SelectFileName
        {
            // Reads the selected row, so it is valid only while an entry is selected; with
            // SelectedIndex at -1 the item lookup throws. Example: directory C:\Data and entry
            // a.txt give C:\Data\a.txt.
            get { return _specificDir + "\\" + (string)listBox_FileList.Items[listBox_FileList.SelectedIndex]; }
        }

        public Form_OpenFileInSpecificDir()
        {
            InitializeComponent();
        }

        private void Form_OpenFileInSpecificDir_Load(object sender, EventArgs e)
        {
            listBox_FileList.Items.Clear();
            // Any failure while reading the directory is swallowed, which leaves the list empty or
            // partly filled. The language block below runs in either case.
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(_specificDir);
                label_CurDirPath.Text = _specificDir;
                if (dirInfo != null)
                {
                    FileInfo[] fileInfos = dirInfo.GetFiles();
                    if (fileInfos != null)
                    {
                        foreach (FileInfo fileInfo in fileInfos)
                        {
                            // The comparison is exact, case-sensitive and includes the dot: with
                            // FileExtension ".txt", a.txt is listed but a.TXT is not.
                            if (fileInfo.Extension == _extension)
                            {
                                listBox_FileList.Items.Add(Path.GetFileName(fileInfo.FullName));
                            }
                        }
                    }
                }
            }
            catch
            { ;}
            {
                String strLangFileName = FormMain.LangFilePath;
                MultiLanguageUtils.UpdateLanguage(strLangFileName, this);
                MultiLanguageUtils.ReadLanguageResource(strLangFileName, Name, out _infoTable);
            }
        }

        private void button_Open_Click(object sender, EventArgs e)
        {
            if (listBox_FileList.SelectedIndex >= 0)
            {
                // Setting DialogResult closes a form shown with ShowDialog, and the caller can
                // then read SelectFileName.
                DialogResult = DialogResult.OK;
                return;
            }
            CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText(_infoTable, "PleaseSelectFile", "请选择要打开的文件!"));
        }


        private void listBox_FileList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click goes through the same check, so double-clicking with nothing selected
            // shows the prompt instead of closing.
            button_Open_Click(sender, e);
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
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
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
    }
}
