/*
 * Wraps a notify-operation control in an always-on-top dialog that hides rather than closes when
 * the user closes it. Only the constructor taking a form list creates and docks that control. The
 * parameterless one leaves it null, so NotificationControlUC returns null and UpdateLanguage skips
 * the control's own refresh.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Nova.Windows.Forms;
using SelmeTro.UI;
using Nova.Resource.Language;

namespace GallaRex
{
    //通知控制窗口
    public partial class Form_NotificationControl : DevComponents.DotNetBar.Office2007Form
    {
        SelmeTro.UI.UC_NotifyOperOfScreen _uCNotifyOperOfScreen;

        /// <summary>
        /// 获取设置控件
        /// </summary>
        public SelmeTro.UI.UC_NotifyOperOfScreen NotificationControlUC
        {
            get
            { 
                return _uCNotifyOperOfScreen;
            }
        }

        /// <summary>
        /// 构造通知控制窗口
        /// </summary>
        public Form_NotificationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造通知控制窗口
        /// </summary>
        /// <param name="formList">窗口集合</param>
        public Form_NotificationControl(List<Form> formList)
        {
            InitializeComponent();

            _uCNotifyOperOfScreen = new SelmeTro.UI.UC_NotifyOperOfScreen(formList);
            _uCNotifyOperOfScreen.Dock = DockStyle.Fill;
            // Setting Parent adds the control to this form's Controls, and Dock Fill makes it
            // cover the whole client area.
            _uCNotifyOperOfScreen.Parent = this;
            _uCNotifyOperOfScreen.Visible = true;
        }

        /// <summary>
        /// 更新语言
        /// </summary>
        /// <param name="langFileName">语言资源文件路径</param>
        public void UpdateLanguage(string langFileName)
        {
            List<Control> controlList = new List<Control>();
            controlList.Add(_uCNotifyOperOfScreen);
            // The form's own texts are translated first, with the hosted control passed in the
            // list; the control then refreshes its own texts below.
            MultiLanguageUtils.UpdateLanguage(langFileName, this.Name, this, controlList);

            if (_uCNotifyOperOfScreen != null)
            { 
                _uCNotifyOperOfScreen.UpdateLanguage(langFileName);
            }
        }

        private void Form_NotificationControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            { 
                e.Cancel = true;
                // Cancelling and hiding keeps the form and its control alive for later reuse.
                // Closes that are not user closes still proceed.
                this.Hide();
            }
        }
    }
}
