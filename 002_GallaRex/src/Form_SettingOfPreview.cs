/*
 * Dialog wrapping a media play-setting control for preview options; OK and Cancel close it with
 * their DialogResult, and callers read the settings through MediaSettingUC.
 */
namespace GallaRex
{
    using DevComponents.DotNetBar;
    using System;
    using System.Windows.Forms;
    using Nova.Resource.Language;

    /// <summary>
    /// 设置预览参数窗体[借用重用:素材内容属性设置]
    /// </summary>
    public partial class Form_SettingOfPreview : Office2007Form
    {
        public Form_SettingOfPreview()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 窗口装载函数
        /// </summary>
        private void Form_SettingOfPreview_Load(object sender, EventArgs e)
        {
            // Runs after InitializeComponent has created the controls, so they can be relabelled
            // from the language file.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath,this);
        }
    }
}
