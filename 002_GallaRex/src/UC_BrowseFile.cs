/*
 * A titled read-only path box with a browse button. Picking a file shows its full path and stores
 * that file's folder as the shared SaveFolder, which is saved at once. The next browse opens in
 * that folder.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace GallaRex
{
    /// <summary>
    /// 带标题的浏览文件组件
    /// </summary>
    public partial class UC_BrowseFile : UserControl
    {
        public string Title
        {
            set
            {
                this.label_Title.Text = value;
            }
        }

        /// <summary>
        /// Uses the OpenFileDialog filter format, for example "Text|*.txt".
        /// </summary>
        public string FileFilter
        {
            set
            {
                this.openFileDialog_OpenFile.Filter = value;
            }
        }

        public string FilePath
        {
            get
            {
                return textBox_Path.Text;
            }
            set
            {
                this.textBox_Path.Text = value;
            }
        }
public UC_BrowseFile()
        {
            InitializeComponent();
        }
    
        private void button_Browsw_Click(object sender, EventArgs e)
        {
            // If SaveFolder is empty or no longer exists, the dialog keeps its own starting
            // folder.
            if( Directory.Exists(SysConfig.sysData.SaveFolder))
            {
                this.openFileDialog_OpenFile.InitialDirectory = SysConfig.sysData.SaveFolder;
            }
            if (this.openFileDialog_OpenFile.ShowDialog() == DialogResult.OK)
            {
               this.textBox_Path.Text = this.openFileDialog_OpenFile.FileName;
            }

            // This runs even when the dialog is cancelled. A path already shown re-saves its
            // folder, and only an empty box skips the save.
            if (this.textBox_Path.Text != "")
            {
                SysConfig.sysData.SaveFolder = Path.GetDirectoryName(this.textBox_Path.Text);
                SysConfig.SaveInfo();
            }

            
        }
    }
}
