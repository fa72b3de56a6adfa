/*
 * Asks the user to confirm entering the locked state; OK and Cancel results come from the buttons'
 * DialogResult values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GallaRex.Properties;
using Nova.Resource.Language;
using SelmeTro.UI;

namespace GallaRex
{
    /// <summary>
    /// 窗口显示：确定要锁定么？
    /// </summary>
    public partial class TipLockWindow : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 初始化。
        /// </summary>
        public TipLockWindow()
        {
            InitializeComponent();
        }

        private void TipLockWindow_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            // Rebuilds the heading font from the form's font name, keeping the label's own size
            // and style.
            this.label_OkInfo.Font = new Font(this.Font.Name, label_OkInfo.Font.Size, label_OkInfo.Font.Style);
        }
    }
}
