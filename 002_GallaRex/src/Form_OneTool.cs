/*
 * Dialog that collects a tool's display name and executable path, either for a new entry or to
 * edit an existing one. The constructor used picks the mode by showing only the Add or only the
 * Modify button, and the editing constructor pre-fills both text boxes. Both buttons run the same
 * checks and, on success, write the values into the form's own ToolInfo and set DialogResult to
 * OK; the caller then reads ToolInf. The ToolInfo passed for editing is only read, never changed.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Nova.Resource.Language;
using Nova.Windows.Forms;

namespace GallaRex
{
    public partial class Form_OneTool : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_OneTool()
        {
            InitializeComponent();
            button_Add.Visible = true;
            button_Modify.Visible = false;
        }

        public Form_OneTool(ToolInfo toolInf)
        {
            InitializeComponent();
            button_Add.Visible = false;
            button_Modify.Visible = true;
            if (toolInf != null)
            {
                this.textBox_ToolName.Text = toolInf.ToolDespName;
                this.textBox_ToolExePathName.Text = toolInf.ToolExePath;
            }
        }

        #endregion

        #region 操作按钮

        /// <summary>
        /// 修改工具信息
        /// </summary>
        private void button_Modify_Click(object sender, EventArgs e)
        {
            // Only the exact empty string is rejected here; a name made of spaces passes.
            if (this.textBox_ToolName.Text == "")
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("ToolNameNotBeEmpty", "工具的名称不能为空!"), "", MessageBoxButtons.OK, MessageBoxIconType.Warn);
                return;
            }
            // File.Exists returns false for an empty path or a directory, so both are refused
            // along with missing files.
            if (!File.Exists(this.textBox_ToolExePathName.Text))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("ToolNotExist", "当前工具不存在,请检查其路径!"), "", MessageBoxButtons.OK, MessageBoxIconType.Warn);
                return;
            }

            _toolInf.ToolDespName = this.textBox_ToolName.Text;
            _toolInf.ToolExePath = this.textBox_ToolExePathName.Text;

            // Setting DialogResult on a modal form closes it; after either failed check the form
            // stays open with its values.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 添加工具信息
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            // Add reuses Modify's checks and result, so both modes yield the ToolInfo in the same
            // way.
            button_Modify_Click(sender, e);
        }

        /// <summary>
        /// 选择工具路径
        /// </summary>
        private void button_BrowseTool_Click(object sender, EventArgs e)
        {
            // The filter pairs the translated label with an .exe pattern; cancelling the dialog
            // leaves the path box unchanged.
            this.openFileDialog_ToolFile.Filter = FormMain.GetLangInfoText("PlugTool", "各种工具") + "(*.exe)|*.exe;";
            if (this.openFileDialog_ToolFile.ShowDialog() == DialogResult.OK)
            {
                this.textBox_ToolExePathName.Text = this.openFileDialog_ToolFile.FileName;
            }
        }

        #endregion

        #region 加载窗口载入

        /// <summary>
        /// 加载窗口载入
        /// </summary>
        private void Form_OneTool_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

        #endregion
    }
}
