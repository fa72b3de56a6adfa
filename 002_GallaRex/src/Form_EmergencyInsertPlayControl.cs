/*
 * Hosts the emergency insert-play control in a fixed, always-on-top dialog. When the user closes
 * it, the dialog hides instead, so the same instance and its control can be shown again. Language
 * updates reach the form first and then the hosted control.
 */
using System.Windows.Forms;

using Nova.Resource.Language;

namespace GallaRex
{
    //紧急插播播出控制窗口
    public partial class Form_EmergencyInsertPlayControl : DevComponents.DotNetBar.Office2007Form
    {
        //显示设置紧急插播的UC集合信息表

        public UC_EmergencyInsertPlayOfScreens AllEmergencyControlUC
        { 
            get{return uCEmergencyInsertPlayOfScreens;}
        }

        /// <summary>
        /// 初始化紧急插播播出控制窗口
        /// </summary>
        public Form_EmergencyInsertPlayControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 更新语言
        /// </summary>
        /// <param name="lanFileName">语言资源文件路径</param>
        public void UpdateLanguage(string lanFileName)
        {
            MultiLanguageUtils.UpdateLanguage(lanFileName, this);

            uCEmergencyInsertPlayOfScreens.UpdateLanguage(lanFileName);
        }

        private void Form_EmergencyInsertPlayControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close becomes a hide. Closes for other reasons, such as application
            // shutdown, go ahead normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;

                this.Hide();
            }
        }
    }
}
