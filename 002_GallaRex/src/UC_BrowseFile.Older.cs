/*
 * Shows a caption, a read-only path box and a browse button. The button opens a file dialog
 * filtered by FileFilter and copies the chosen path into the box, which FilePath reads and writes.
 */
using System;

using System.Windows.Forms;

namespace GallaRex
{
    //浏览文件窗口
    public partial class UC_BrowseFile : UserControl
    {

        public string Title
        {
            set{this.label_Title.Text = value;}
        }

        public string FileFilter
        { 
            set{this.openFileDialog_OpenFile.Filter = value;}
        }

        public string FilePath
        { 
            get
            { 
                return this.textBox_Path.Text;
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
            // A cancelled dialog leaves the current path unchanged.
            if (this.openFileDialog_OpenFile.ShowDialog() == DialogResult.OK)
            {
                this.textBox_Path.Text = this.openFileDialog_OpenFile.FileName;
            }
        }
    }
}
