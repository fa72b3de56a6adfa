/*
 * Lets the user pick where a play-program file will be saved, checks that choice, and then closes
 * with OK so the caller can read FileName. When the form loads it relabels its controls and fills
 * the language table, and both click handlers take their messages from that table. Browse writes
 * the save dialog's full path into the text box and stores the folder for next time. OK checks
 * that the path is not empty and that its folder exists before it sets DialogResult. Cancel closes
 * the form through its DialogResult and runs no checks.
 */
namespace GallaRex
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Nova.Resource.Language;
    using SelmeTro.Common;
    using Nova.Windows.Forms;

    /// <summary>
    /// The path box is read-only, so FileName only changes through the Browse dialog and stays
    /// empty until then.
    /// </summary>
    public class Form_ChooseFilePath : Office2007Form
    {
        /// <summary>
        /// 语言表
        /// </summary>
        private Hashtable _lanTable;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The text box is multiline and read-only, and its Text is the only value FileName
        /// returns.
        /// </summary>
        private TextBox textBox_FilePath;
        private Button button_Browse;
        /// <summary>
        /// Cancel closes the form through its DialogResult and the form's CancelButton setting,
        /// with no handler.
        /// </summary>
        private Button button_Cancel;
        /// <summary>
        /// Because this is the AcceptButton, pressing Enter runs the same click validation.
        /// </summary>
        private Button button_OK;
        private SaveFileDialog saveFileDialog_Save;

        /// <summary>
        /// 接收文件路径名
        /// </summary>
        public string FileName
        {
            get
            {
                return this.textBox_FilePath.Text;
            }
        }


        /// <summary>
        /// _lanTable stays unset until Load runs, so message lookups depend on the form having been
        /// shown.
        /// </summary>
        public Form_ChooseFilePath()
        {
            InitializeComponent();
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            //设置文件保存窗口的过滤条件
            saveFileDialog_Save.Filter = ResourceFromHashtable.GetLangText(this._lanTable, "PlayProgram", "播放方案文件") +
               "|*" + FormMain.PLAYFILE_EXTENSION + ";";
            //设置保存路径
            if (Directory.Exists(SysConfig.sysData.SaveFolder))
            {
                // The last saved folder is used only while it still exists.
                saveFileDialog_Save.InitialDirectory = SysConfig.sysData.SaveFolder;
            }
            //弹出文件保存对话框                    
            if (saveFileDialog_Save.ShowDialog() == DialogResult.OK)
            {
                // FileName returns this full path, including the file name, to the caller.
                this.textBox_FilePath.Text = saveFileDialog_Save.FileName;
                // The chosen folder is stored and saved at once, so the next browse opens there.
                SysConfig.sysData.SaveFolder = Path.GetDirectoryName(saveFileDialog_Save.FileName);
                // The configuration is saved after every accepted browse, even if the user later
                // cancels this form.
                SysConfig.SaveInfo();

            }
        }

        /// <summary>
        /// button_OK has no DialogResult of its own. Returning early keeps the dialog open, and
        /// only a passed check closes it.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            string strFilePath = this.textBox_FilePath.Text;
            // Only the exact empty string is caught here, because the box can otherwise hold only
            // a path the save dialog returned.
            if (strFilePath == string.Empty)
            {
                CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(this._lanTable, "PleaseChoosePath", "请选择转存的播放方案路径名!"));
                return;
            }
            try
            {
                // GetDirectoryName throws on malformed or overlong paths, and that case is sent to
                // the catch below. A root path yields null, which Directory.Exists reports as
                // missing.
                string strPath = Path.GetDirectoryName(strFilePath);
                if (!Directory.Exists(strPath))
                {
                    CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(this._lanTable, "PathNoExist", "播放方案文件路径不存在!"));
                    return;
                }
            }
            catch
            {
                CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(this._lanTable, "PleaseChooseFile", "请选择文件!"));
                return;
            }
            // Setting DialogResult on a modal form closes it, and this is the only line that ends
            // the dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 界面载入时加载lang数据
        /// </summary>
        private void Form_ChooseFilePath_Load(object sender, EventArgs e)
        {
            // Controls are relabelled first. Then _lanTable is filled by ref, and the click
            // handlers read their messages from it.
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            Nova.Resource.Language.MultiLanguageUtils.ReadLanguageResource( FormMain.LangFilePath, this.Name, ref _lanTable);
            base.CaptionFont = this.Font;
        }


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, while the base call always runs
            // so the form frees its own resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_FilePath = new TextBox();
            this.button_Browse = new Button();
            this.button_Cancel = new Button();
            this.button_OK = new Button();
            this.saveFileDialog_Save = new SaveFileDialog();
            this.SuspendLayout();
            // 
            // textBox_FilePath
            // 
            this.textBox_FilePath.Location = new Point(12, 19);
            this.textBox_FilePath.Multiline = true;
            this.textBox_FilePath.Name = "textBox_FilePath";
            this.textBox_FilePath.ReadOnly = true;
            this.textBox_FilePath.Size = new Size(236, 46);
            this.textBox_FilePath.TabIndex = 0;
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new Point(0xf8, 0x1c);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new Size(0x1f, 0x1b);
            this.button_Browse.TabIndex = 1;
            this.button_Browse.Text = "...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new EventHandler(this.button_Browse_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.BackColor = Color.Transparent;
            this.button_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.FlatAppearance.BorderSize = 0;
            this.button_Cancel.Location = new Point(0x9b, 0x4c);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(0x4b, 28);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.BackColor = Color.Transparent;
            this.button_OK.BackgroundImageLayout = ImageLayout.Stretch;
            this.button_OK.FlatAppearance.BorderSize = 0;
            this.button_OK.Location = new Point(0x31, 0x4c);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(0x4b, 28);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // Form_ChooseFilePath
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0xda, 0xea, 0xff);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(290, 107);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.textBox_FilePath);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ChooseFilePath";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "请设置转存后的播放方案文件名";
            this.TopMost = true;
            this.Load += new EventHandler(this.Form_ChooseFilePath_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
