/*
 * Edits the settings of one screen in place. The constructor copies position, size, visibility,
 * topmost mode, lock flag and name from the given ScreenInfo into the embedded editor control, and
 * the OK click handler copies the edited values back into that same object, so the caller sees the
 * changes through its own reference. The OK button also carries DialogResult.OK, so the dialog
 * closes after the handler runs, while Cancel closes it without writing anything back.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;
using SelmeTro.UI;

namespace GallaRex
{
    /// <summary>
    /// 一个屏幕的设置窗口。
    /// </summary>
    public partial class Form_OneDisplaySetting : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 获取屏幕信息。
        /// </summary>
        private ScreenInfo _screenInf = null;
        /// <summary>
        /// 是否可以修改大小。
        /// </summary>
        public bool IsScreenCanChangeSize
        {
            // Write-only: the value is not kept on the form but goes straight to the editor
            // control.
            set
            {
                this.uC_OneDispInf.IsScreenSizeCanChange = value;
            }
        }
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="screenInf"></param>
        public Form_OneDisplaySetting(ScreenInfo screenInf)
        {
            // Must run first, because it creates uC_OneDispInf, which the copying below writes to.
            InitializeComponent();
            _screenInf = screenInf;
            // With null the control keeps its designer defaults: 20 by 20 at (0, 0), hidden,
            // unlocked, Normal topmost mode and an empty name.
            if (this._screenInf != null)
            {
                this.uC_OneDispInf.StartX = this._screenInf.X;
                this.uC_OneDispInf.StartY = this._screenInf.Y;
                this.uC_OneDispInf.ScreenWidth = this._screenInf.Width;
                this.uC_OneDispInf.ScreenHeight = this._screenInf.Height;
                this.uC_OneDispInf.IsScreenVisible = this._screenInf.IsVisible;
                this.uC_OneDispInf.TopmostType = this._screenInf.TopmostType;
                this.uC_OneDispInf.IsScreenLock = this._screenInf.IsLocked;
                this.uC_OneDispInf.ScreenName = this._screenInf.Name;
            }
        }

        /// <summary>
        /// 当“确定”按钮被点击时处理。
        /// </summary>
        /// <param name="sender">事件的发送者。</param>
        /// <param name="e">事件参数。</param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // If no object was passed in, a new one is created in the private field before the
            // values are copied.
            if (this._screenInf == null)
            {
                this._screenInf = new ScreenInfo();
            }
            this._screenInf.X = this.uC_OneDispInf.StartX;
            this._screenInf.Y = this.uC_OneDispInf.StartY;
            this._screenInf.Width = this.uC_OneDispInf.ScreenWidth;
            this._screenInf.Height = this.uC_OneDispInf.ScreenHeight;
            this._screenInf.IsVisible = this.uC_OneDispInf.IsScreenVisible;
            this._screenInf.TopmostType = this.uC_OneDispInf.TopmostType;
            this._screenInf.IsLocked = this.uC_OneDispInf.IsScreenLock;
            this._screenInf.Name = this.uC_OneDispInf.ScreenName;
        }

        /// <summary>
        /// 当窗口被加载时处理。
        /// </summary>
        /// <param name="sender">事件的发送者。</param>
        /// <param name="e">事件参数。</param>
        private void Form_OneDisplaySetting_Load(object sender, EventArgs e)
        {
            // The first call updates the form's own texts from the language file; the second
            // passes the name "UC_OneDispScreenInfo" to cover the embedded control.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "UC_OneDispScreenInfo", this.uC_OneDispInf);
        }
    }
}
