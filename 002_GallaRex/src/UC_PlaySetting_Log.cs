/*
 * Log settings control: shows the log folder in a disabled box and a valid-days count limited to
 * 1–365, default 30, through LogValidDays.
 */
namespace GallaRex
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary> 设置-日志
    /// Description：播出软件设置-日志界面
    /// </summary>
    public partial class UC_PlaySetting_Log : UserControl
    {
        public UC_PlaySetting_Log()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 界面加载函数
        /// </summary>
        private void UC_PlaySetting_Log_Load(object sender, EventArgs e)
        {
            // Refilled from FormMain.PlayLogPath on each load.
            textBox_LogFolder.Text = FormMain.PlayLogPath;
        }
    }
}
