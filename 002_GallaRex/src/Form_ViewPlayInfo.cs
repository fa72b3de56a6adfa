/*
 * Shows a dialog with an empty bordered panel and an exit button; the load and closing handlers do
 * nothing, and the button only closes the form.
 */
using System;
using System.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// 播放信息查看窗体
    /// </summary>
    public partial class Form_ViewPlayInfo : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_ViewPlayInfo()
        {
            InitializeComponent();
        }
        #endregion
        #region 外部事件响应
        private void Form_ViewPlayInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        private void Form_ViewPlayInfo_Load(object sender, EventArgs e)
        {

        }
        private void button_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
