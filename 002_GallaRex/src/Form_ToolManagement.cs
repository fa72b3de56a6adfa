/*
 * Lists tool entries, each a descriptive name and an executable path, in a details list view. The
 * user can add, edit and delete them through Form_OneTool dialogs and a Yes/No confirmation. Each
 * change is applied to both the backing list and the view, so row i of the view stays paired with
 * element i of the list; the edit and delete handlers rely on this when they use the selected
 * row's Index as a list index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 工具管理窗口
    /// </summary>
    public partial class Form_ToolManagement : DevComponents.DotNetBar.Office2007Form
    {
        #region 变量

        /// <summary>
        /// Backing list; never null after construction. Its order matches the list view rows, and
        /// ToolList returns this same object.
        /// </summary>
        private List<ToolInfo> _toolList;

        #endregion

        #region 构造函数

        public Form_ToolManagement(List<ToolInfo> toolList)
        {
            InitializeComponent();

            // A null argument becomes a new empty list, so the handlers can add to it without null
            // checks. A non-null list is kept by reference, so the caller's list object is changed
            // in place.
            if (toolList == null)
            {
                _toolList = new List<ToolInfo>() ;
            }
            else
            {
                _toolList = toolList  ;
            }

            // Runs after InitializeComponent because it fills the list view that call creates.
            InitToolList();
        }

        #endregion

        #region 公共属性

        public List<ToolInfo> ToolList
        {
            get
            {
                return _toolList;
            }
        }

        #endregion

        #region 内部函数

        /// <summary>
        /// Rewrites the 1-based number in column 0 of every row. For example, rows numbered 1,3,4
        /// after removing the second of four become 1,2,3.
        /// </summary>
        private void ReArrayToolIndex()
        {
            for (int i = 0; i < listView_ToolList.Items.Count; i++)
            {
                listView_ToolList.Items[i].SubItems[0].Text = (i + 1).ToString();
            }
        }

        /// <summary>
        /// Clears the view and rebuilds one row per list element, with number, name and path
        /// columns, numbering from 1.
        /// </summary>
        private void InitToolList()
        {
            listView_ToolList.Items.Clear();
            for (int i = 0; i < _toolList.Count; i++)
            {
                ListViewItem item = new ListViewItem(new string[] {
                                                                    (i+1).ToString(),
                                                                    _toolList[i].ToolDespName,
                                                                    _toolList[i].ToolExePath }
                                                    );

                listView_ToolList.Items.Add(item);
            }
        }


        #endregion

        #region 事件响应
        private void button_Add_Click(object sender, EventArgs e)
        {
            Form_OneTool form = new Form_OneTool();
            form.Font = this.Font;
            form.CaptionFont = this.Font;
            if (form.ShowDialog() == DialogResult.OK)
            {
                _toolList.Add(form.ToolInf);
                // The number is the row count before adding, plus one, so with 3 rows the new row
                // shows 4.
                ListViewItem item = new ListViewItem(new string[] {
                                                                    (listView_ToolList.Items.Count+1).ToString(),
                                                                    form.ToolInf.ToolDespName,
                                                                    form.ToolInf.ToolExePath }
                                                    );

                listView_ToolList.Items.Add(item);

            }

            // Disposed whether or not the dialog was confirmed.
            form.Dispose ();
        }


        private void button_Modify_Click(object sender, EventArgs e)
        {
            if (listView_ToolList.SelectedItems != null
                && listView_ToolList.SelectedItems.Count > 0)
            {
                int index = listView_ToolList.SelectedItems[0].Index;
                Form_OneTool form = new Form_OneTool(_toolList[index]);
                form.Font = this.Font;
                form.CaptionFont = this.Font;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Copies the edited name and path into the existing list element rather than
                    // replacing it, then refreshes columns 1 and 2 of the same row.
                    _toolList[index].ToolDespName = form.ToolInf.ToolDespName;
                    _toolList[index].ToolExePath = form.ToolInf.ToolExePath;


                    listView_ToolList.Items[index].SubItems[1].Text = _toolList[index].ToolDespName;
                    listView_ToolList.Items[index].SubItems[2].Text = _toolList[index].ToolExePath; 
                }

                form.Dispose();
            }
        }

        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (listView_ToolList.SelectedItems != null
                && listView_ToolList.SelectedItems.Count > 0)
            {
                if (Nova.Windows.Forms.CustomMessageBox.ShowTopMostCustomMessageBox(this,
                                                                                    FormMain.GetLangInfoText("IsDeleteSelectTool", "确定要删除选中的工具吗?"),
                                                                                    "",
                                                                                    MessageBoxButtons.YesNo,
                                                                                    Nova.Windows.Forms.MessageBoxIconType.Question) == DialogResult.Yes)
                {

                    // Removes the row from the view and the element at the same index from the
                    // list, keeping them paired, then renumbers to close the gap.
                    int index = listView_ToolList.SelectedItems[0].Index;
                    listView_ToolList.Items.RemoveAt(index);
                    _toolList.RemoveAt(index);
                    ReArrayToolIndex();
                }
            }
            else
            {
                Nova.Windows.Forms.CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("SelectDeleteItem", "请选中要删除的项!"));
            }

        }





        private void Form_ToolManagement_Load(object sender, EventArgs e)
        {
            // Passes this form and the language file path to the shared language utility when the
            // form loads.
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);

        }

        #endregion
    }
}
