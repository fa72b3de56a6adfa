/*
 * Modal picker that lists the files in one directory carrying a given extension. Callers set
 * SpecificDir and FileExtension before showing it. Load fills the list and reads the language
 * texts. The Open button or a double click returns OK only when a row is selected, and
 * SelectFileName then joins the directory with the chosen name.
 */
using System;

using System.Collections;
using System.Windows.Forms;
using System.IO;

using Nova.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    //在指定目录中打开文件窗口
    public partial class Form_OpenFileInSpecificDir : DevComponents.DotNetBar.Office2007Form
    {
        public string SpecificDir
        { 
            set
            {
                _specificDir = value; 
            }

            get
            { 
                return _specificDir;
            }
        }

        public string FileExtension
        { 
            set
            { 
                _extension = value;
            }

            get
            { 
                return _extension;
            }
        }

        public string SelectFileName
        { 
            get
            {
                // Valid only while a row is selected, as after an OK result. The name is joined
                // with a backslash, so C:\dir and a.txt give C:\dir\a.txt.
                return _specificDir + "\\" + (string)listBox_FileList.Items[listBox_FileList.SelectedIndex];
            }
        }

        //记住打开的文件目录
        private string _specificDir = "";
        //文件扩展名
        private string _extension = "";
        //语言资源信息表
        private Hashtable _infoTable;

        public Form_OpenFileInSpecificDir()
        {
            InitializeComponent();
        }

        private void Form_OpenFileInSpecificDir_Load(object sender, EventArgs e)
        {

            listBox_FileList.Items.Clear();
            // If the path is rejected or the directory cannot be listed, the exception is
            // swallowed and the list stays empty. Language loading below still runs.
            try 
            {
                DirectoryInfo curDir = new DirectoryInfo(this._specificDir);
                label_CurDirPath.Text = this._specificDir;
                if( curDir != null)
                {
                    //搜寻当前目录下指定扩展名的文件。
                    FileInfo[] fileInfos = curDir.GetFiles();
                    if(fileInfos != null)
                    {
                        foreach (FileInfo fileInfo in fileInfos)
                        { 
                            // FileInfo.Extension includes the dot and == is case-sensitive. So
                            // FileExtension ".txt" matches a.txt but skips A.TXT, and an empty
                            // FileExtension matches only files with no extension.
                            if(fileInfo.Extension == _extension)
                            {
                                listBox_FileList.Items.Add(Path.GetFileName(fileInfo.FullName));
                            }
                        }
                    }
                }
            }
            catch { }
            
            //Update Language
            string xmlFilePath = FormMain.LangFilePath;
            MultiLanguageUtils.UpdateLanguage(xmlFilePath, this);
            // Fills _infoTable, which button_Open_Click reads for the text of its no-selection
            // prompt.
            MultiLanguageUtils.ReadLanguageResource(xmlFilePath, this.Name, ref _infoTable);
        }

        private void button_Open_Click(object sender, EventArgs e)
        {
            if (listBox_FileList.SelectedIndex >= 0)
            {
                // Setting DialogResult closes the modal dialog with OK. The Cancel button returns
                // Cancel through its designer setting.
                this.DialogResult = DialogResult.OK;
            }
            else
            { 
                CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText(_infoTable, "PleaseSelectFile", "请选择要打开的文件!"));
            }
        }

        private void listBox_FileList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click on an empty area leaves no selection, so it shows the same prompt as
            // the Open button.
            button_Open_Click(sender, e);

        }
    }
}
