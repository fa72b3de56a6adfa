/*
 * Settings dialog with a column of buttons on the left that switch between three setting pages
 * stacked in one panel. The constructor builds all three pages once, and the buttons only toggle
 * their visibility, so each page keeps its state while hidden. On load the form applies the
 * language file and, on Windows 7, turns on the play page's vertical-sync drawing. The pages are
 * exposed through properties so the caller can read them after OK or Cancel closes the dialog.
 */
using System;
using System.Windows.Forms;

using Nova.Resource.Language;
using Nova.LCT.GigabitSystem.Common;

namespace GallaRex
{
    public partial class Form_SettingOfPlay : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        /// <summary>
        /// 配置设置窗口
        /// </summary>
        public Form_SettingOfPlay()
        {
            InitializeComponent();

            #region 【日志设置UC】

            // All three pages share panel_Main and fill it, so they overlap and only their Visible
            // flags decide which one is seen; the log page starts visible to match the log
            // button's initial selection.
            _logSettingUC = new UC_PlaySetting_Log();
            _logSettingUC.Parent = this.panel_Main ;
            _logSettingUC.Dock = DockStyle.Fill;
            _logSettingUC.Visible = true;

            #endregion

            #region 【播出设置UC】

            _playSettingUC = new UC_PlaySetting_Play();
            _playSettingUC.Parent = this.panel_Main ;
            _playSettingUC.Dock = DockStyle.Fill;
            _playSettingUC.Visible = false;

            #endregion

            #region 【媒体设置UC】

            _mediaSettingUC = new UC_PlaySetting_Media();
            _mediaSettingUC.Parent = this.panel_Main;
            _mediaSettingUC.Dock = DockStyle.Fill;
            _mediaSettingUC.Visible = false;

            #endregion
        }

        #endregion

        #region 加载窗口事件

        /// <summary>
        /// 加载窗口事件
        /// </summary>
        private void Form_SettingOfPlay_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);

            // Only on Windows 7 is vertical-sync drawing switched on; on other systems the
            // property keeps whatever value the play page set.
            if (FormMain.OperateSystemType == Nova.system.OprationSystemType.Windows7)
            {
                this.PlaySettingUC.IsOperateSystemVsyncDraw = true;
            }
        }

        #endregion

        #region 【按钮事件】

        /// <summary>
        /// 播放UC显示
        /// </summary>
        private void childButton_PlaySetting_Click(object sender, EventArgs e)
        {
            // Each handler sets all three pages, so exactly one stays visible; a new page must be
            // hidden in every handler.
            this.PlaySettingUC.Visible = true;
            this.MediaSettingUC.Visible = false;
            this.LogSettingUC.Visible = false;
        }

        /// <summary>
        /// 日志设置UC显示
        /// </summary>
        private void childButton_LogSetting_Click(object sender, EventArgs e)
        {
            this.LogSettingUC.Visible = true;
            this.PlaySettingUC.Visible = false;
            this.MediaSettingUC.Visible = false;
        }

        /// <summary>
        /// 媒体设置UC显示
        /// </summary>
        private void childButton_MediaSetting_Click(object sender, EventArgs e)
        {
            this.MediaSettingUC.Visible = true;
            this.LogSettingUC.Visible = false;
            this.PlaySettingUC.Visible = false;
        }

        #endregion
    }
}
