/*
 * Provides a media preview settings panel with two yes/no choices, each shown as a pair of radio
 * buttons, and a bare form with no controls. Callers read and write the choices through
 * IsCyclePreview and IsKeepLastShow, which map one bool onto the checked states of both buttons in
 * a pair. InitializeComponent has to run before either property is used, because both properties
 * dereference button fields that only it creates.
 */
namespace GallaRex
{
    /// <summary>
    /// Each radio pair sits in its own panel, so WinForms treats play-count and end-of-preview as
    /// two separate exclusive groups.
    /// </summary>
    public class UC_PlaySetting_Media : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 预览次数标签
        /// </summary>
        private System.Windows.Forms.Label label_MediaPreviewTimes;
        /// <summary>
        /// 只播放一次单选按钮
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_PlayOneTimes;
        /// <summary>
        /// 循环播放单选按钮
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_CyclePlay;

        /// <summary>
        /// 是否为循环播放
        /// </summary>
        public bool IsCyclePreview
        {
            // With the designer defaults (play once checked), this reads false.
            get
            {
                return radioButton_CyclePlay.Checked; 
            }
            // Both buttons are set explicitly. Setting one to false does not check the other, and
            // then both could end up unchecked.
            set
            {
                radioButton_CyclePlay.Checked = value;
                radioButton_PlayOneTimes.Checked = !value;
            }
        }
        /// <summary>
        /// 是否为保留最后部分
        /// </summary>
        public bool IsKeepLastShow
        {
            // With the designer defaults (black screen checked), this reads false.
            get
            {
                return radioButton_KeepLastShow.Checked;
            }
            // This setter writes the other button first, unlike IsCyclePreview, but the end state
            // is the same: each button gets exactly one of value or !value.
            set
            {
                radioButton_BlackScreen.Checked = !value;
                radioButton_KeepLastShow.Checked = value;
            }
        }


        /// <summary>
        /// 界面类实例
        /// </summary>
        public UC_PlaySetting_Media()
        {
            // Builds the controls with "play once" and "black screen" checked, so both properties
            // read false until a caller sets them.
            InitializeComponent();
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_MediaPreviewTimes = new System.Windows.Forms.Label();
            this.radioButton_PlayOneTimes = new System.Windows.Forms.RadioButton();
            this.radioButton_CyclePlay = new System.Windows.Forms.RadioButton();
            this.groupPanel_MediaPreview = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.panel_PreviewOver = new System.Windows.Forms.Panel();
            this.radioButton_KeepLastShow = new System.Windows.Forms.RadioButton();
            this.radioButton_BlackScreen = new System.Windows.Forms.RadioButton();
            this.panel_PreviewTimes = new System.Windows.Forms.Panel();
            this.label_PreviewOver = new System.Windows.Forms.Label();
            this.groupPanel_MediaPreview.SuspendLayout();
            this.panel_PreviewOver.SuspendLayout();
            this.panel_PreviewTimes.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_MediaPreviewTimes
            // 
            this.label_MediaPreviewTimes.AutoEllipsis = true;
            this.label_MediaPreviewTimes.BackColor = System.Drawing.Color.Transparent;
            this.label_MediaPreviewTimes.Location = new System.Drawing.Point(3, 8);
            this.label_MediaPreviewTimes.Name = "label_MediaPreviewTimes";
            this.label_MediaPreviewTimes.Size = new System.Drawing.Size(117, 43);
            this.label_MediaPreviewTimes.TabIndex = 0;
            this.label_MediaPreviewTimes.Text = "媒体点击预览时，";
            this.label_MediaPreviewTimes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radioButton_PlayOneTimes
            // 
            this.radioButton_PlayOneTimes.AutoEllipsis = true;
            this.radioButton_PlayOneTimes.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_PlayOneTimes.Checked = true;
            this.radioButton_PlayOneTimes.Location = new System.Drawing.Point(6, 3);
            this.radioButton_PlayOneTimes.Name = "radioButton_PlayOneTimes";
            this.radioButton_PlayOneTimes.Size = new System.Drawing.Size(204, 25);
            this.radioButton_PlayOneTimes.TabIndex = 1;
            this.radioButton_PlayOneTimes.TabStop = true;
            this.radioButton_PlayOneTimes.Text = "只播放一次";
            this.radioButton_PlayOneTimes.UseVisualStyleBackColor = false;
            // 
            // radioButton_CyclePlay
            // 
            this.radioButton_CyclePlay.AutoEllipsis = true;
            this.radioButton_CyclePlay.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_CyclePlay.Location = new System.Drawing.Point(6, 29);
            this.radioButton_CyclePlay.Name = "radioButton_CyclePlay";
            this.radioButton_CyclePlay.Size = new System.Drawing.Size(204, 25);
            this.radioButton_CyclePlay.TabIndex = 2;
            this.radioButton_CyclePlay.TabStop = true;
            this.radioButton_CyclePlay.Text = "循环播放";
            this.radioButton_CyclePlay.UseVisualStyleBackColor = false;
            // 
            // groupPanel_MediaPreview
            // 
            this.groupPanel_MediaPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel_MediaPreview.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_MediaPreview.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_MediaPreview.Controls.Add(this.panel_PreviewOver);
            this.groupPanel_MediaPreview.Controls.Add(this.panel_PreviewTimes);
            this.groupPanel_MediaPreview.Controls.Add(this.label_PreviewOver);
            this.groupPanel_MediaPreview.Controls.Add(this.label_MediaPreviewTimes);
            this.groupPanel_MediaPreview.Location = new System.Drawing.Point(6, 3);
            this.groupPanel_MediaPreview.Name = "groupPanel_MediaPreview";
            this.groupPanel_MediaPreview.Size = new System.Drawing.Size(328, 312);
            this.groupPanel_MediaPreview.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_MediaPreview.Style.BackColorGradientAngle = 90;
            this.groupPanel_MediaPreview.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_MediaPreview.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_MediaPreview.Style.BorderBottomWidth = 1;
            this.groupPanel_MediaPreview.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_MediaPreview.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_MediaPreview.Style.BorderLeftWidth = 1;
            this.groupPanel_MediaPreview.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_MediaPreview.Style.BorderRightWidth = 1;
            this.groupPanel_MediaPreview.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_MediaPreview.Style.BorderTopWidth = 1;
            this.groupPanel_MediaPreview.Style.Class = "";
            this.groupPanel_MediaPreview.Style.CornerDiameter = 4;
            this.groupPanel_MediaPreview.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_MediaPreview.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_MediaPreview.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_MediaPreview.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_MediaPreview.StyleMouseDown.Class = "";
            this.groupPanel_MediaPreview.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel_MediaPreview.StyleMouseOver.Class = "";
            this.groupPanel_MediaPreview.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel_MediaPreview.TabIndex = 4;
            this.groupPanel_MediaPreview.Text = "媒体设置";
            // 
            // panel_PreviewOver
            // 
            this.panel_PreviewOver.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_PreviewOver.BackColor = System.Drawing.Color.Transparent;
            this.panel_PreviewOver.Controls.Add(this.radioButton_KeepLastShow);
            this.panel_PreviewOver.Controls.Add(this.radioButton_BlackScreen);
            this.panel_PreviewOver.Location = new System.Drawing.Point(120, 63);
            this.panel_PreviewOver.Name = "panel_PreviewOver";
            this.panel_PreviewOver.Size = new System.Drawing.Size(199, 61);
            this.panel_PreviewOver.TabIndex = 7;
            // 
            // radioButton_KeepLastShow
            // 
            this.radioButton_KeepLastShow.AutoEllipsis = true;
            this.radioButton_KeepLastShow.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_KeepLastShow.Location = new System.Drawing.Point(7, 31);
            this.radioButton_KeepLastShow.Name = "radioButton_KeepLastShow";
            this.radioButton_KeepLastShow.Size = new System.Drawing.Size(204, 25);
            this.radioButton_KeepLastShow.TabIndex = 5;
            this.radioButton_KeepLastShow.TabStop = true;
            this.radioButton_KeepLastShow.Text = "保留最后画面";
            this.radioButton_KeepLastShow.UseVisualStyleBackColor = false;
            // 
            // radioButton_BlackScreen
            // 
            this.radioButton_BlackScreen.AutoEllipsis = true;
            this.radioButton_BlackScreen.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_BlackScreen.Checked = true;
            this.radioButton_BlackScreen.Location = new System.Drawing.Point(7, 3);
            this.radioButton_BlackScreen.Name = "radioButton_BlackScreen";
            this.radioButton_BlackScreen.Size = new System.Drawing.Size(204, 25);
            this.radioButton_BlackScreen.TabIndex = 4;
            this.radioButton_BlackScreen.TabStop = true;
            this.radioButton_BlackScreen.Text = "黑屏";
            this.radioButton_BlackScreen.UseVisualStyleBackColor = false;
            // 
            // panel_PreviewTimes
            // 
            this.panel_PreviewTimes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_PreviewTimes.BackColor = System.Drawing.Color.Transparent;
            this.panel_PreviewTimes.Controls.Add(this.radioButton_CyclePlay);
            this.panel_PreviewTimes.Controls.Add(this.radioButton_PlayOneTimes);
            this.panel_PreviewTimes.Location = new System.Drawing.Point(120, 5);
            this.panel_PreviewTimes.Name = "panel_PreviewTimes";
            this.panel_PreviewTimes.Size = new System.Drawing.Size(198, 56);
            this.panel_PreviewTimes.TabIndex = 6;
            // 
            // label_PreviewOver
            // 
            this.label_PreviewOver.AutoEllipsis = true;
            this.label_PreviewOver.BackColor = System.Drawing.Color.Transparent;
            this.label_PreviewOver.Location = new System.Drawing.Point(3, 69);
            this.label_PreviewOver.Name = "label_PreviewOver";
            this.label_PreviewOver.Size = new System.Drawing.Size(117, 43);
            this.label_PreviewOver.TabIndex = 3;
            this.label_PreviewOver.Text = "媒体预览结束后，";
            this.label_PreviewOver.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UC_PlaySetting_Media
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupPanel_MediaPreview);
            this.Name = "UC_PlaySetting_Media";
            this.Size = new System.Drawing.Size(339, 322);
            this.groupPanel_MediaPreview.ResumeLayout(false);
            this.panel_PreviewOver.ResumeLayout(false);
            this.panel_PreviewTimes.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_MediaPreview;
        private System.Windows.Forms.Panel panel_PreviewOver;
        /// <summary>
        /// IsKeepLastShow reads only this button, so its state alone decides the result even if
        /// both buttons were somehow unchecked.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton_KeepLastShow;
        private System.Windows.Forms.RadioButton radioButton_BlackScreen;
        private System.Windows.Forms.Panel panel_PreviewTimes;
        /// <summary>
        /// 预览结束标签
        /// </summary>
        private System.Windows.Forms.Label label_PreviewOver;
    }
}

namespace GallaRex
{
    /// <summary>
    /// Has only a components container, font-based scaling and a title, and never adds any controls
    /// to itself.
    /// </summary>
    public class Form_MediaSetting : System.Windows.Forms.Form
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
      
        public Form_MediaSetting()
        
        {
          
            InitializeComponent();
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so after construction it is non-null
            // and is disposed only on the disposing path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Form_MediaSetting";
        }

        #endregion
    }
}
