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
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Borderless top-most notice window. The timer hides it rather than closing it, so the same
    /// instance can be shown again.
    /// </summary>
    public class ToolTipWindow : Form
    {
        /// <summary>
        /// 边框着色
        /// </summary>
        Graphics _drawFrmBorderGraphic;
        /// <summary>
        /// 边框颜色
        /// </summary>
        Color _borderLineCor;
        /// <summary>
        /// 边框占用像素
        /// </summary>
        int _borderLineWidth = 1;
        public ToolTipWindow()
        {
            InitializeComponent();
        }
        /// <summary>
        /// duration is the timer interval in milliseconds.
        /// </summary>
        public void Show(string text, int x, int y, int duration)
        {
            SizeF theSize = new SizeF(0, 0);
            // The label is the measured text plus 5 px, and the form is the label plus 10 px,
            // giving a 5 px margin on every side. For example, a 120×16 measure gives a 125×21
            // label and a 135×31 window.
            theSize = TextRenderer.MeasureText(text, label_Notice.Font);
            label_Notice.Width = ((int)theSize.Width + 5);
            label_Notice.Height = ((int)theSize.Height + 5);
            label_Notice.Location = new Point(5, 5);
            Rectangle rect = SystemInformation.VirtualScreen;
            label_Notice.Text = text;
            this.Width = label_Notice.Width + 10;
            this.Height = label_Notice.Height + 10;
            // If the window would run past the virtual screen width, it is moved left so its right
            // edge sits 10 px inside; y is kept. For example, with width 1920, window 135 and x
            // 1850: 1985 > 1920, so x becomes 1920 − 135 − 10 = 1775.
            if (rect.Width < this.Width + x)
            {
                this.Location = new Point(rect.Width - this.Width - 10, y);
            }
            else
            {
                this.Location = new Point(x, y);
            }
            // Timer.Interval must be positive, so zero or negative durations become 1 ms.
            if (duration < 1)
            {
                timer.Interval = 1;
            }
            else
            {
                timer.Interval = duration;
            }
            // The countdown starts before the window appears. Each Show restarts it with the new
            // interval.
            timer.Enabled = true;
            this.Show();
            
            for (double i = 0; i <= 100; i += 1f)
            {
                this.Opacity = i;
            }
             // The label keeps its size and style but takes the form's font family. Later calls
             // measure text with this font.
             label_Notice.Font = new Font(this.Font.Name, label_Notice.Font.Size, label_Notice.Font.Style);
        }

        /// <summary>
        /// The timer is disabled first, so each Show hides the window once.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            this.timer.Enabled = false;
            this.Hide();
        }

        private void ToolTipWindow_Paint(object sender, PaintEventArgs e)
        {
            // The border follows the label's text colour. With a 1 px width, _borderLineWidth / 2
            // is 0 by integer division, so the lines lie on the outermost pixels.
            _borderLineCor = label_Notice.ForeColor;

            using (_drawFrmBorderGraphic = this.CreateGraphics())
            {
                _drawFrmBorderGraphic.DrawLine(new Pen(_borderLineCor, _borderLineWidth), 0, 0, this.Width - _borderLineWidth / 2, _borderLineWidth / 2);
                _drawFrmBorderGraphic.DrawLine(new Pen(_borderLineCor, _borderLineWidth), _borderLineWidth / 2, _borderLineWidth / 2, _borderLineWidth / 2, this.Height - _borderLineWidth);
                _drawFrmBorderGraphic.DrawLine(new Pen(_borderLineCor, _borderLineWidth), 0, this.Height - _borderLineWidth, this.Width - _borderLineWidth + 1, this.Height - _borderLineWidth);
                _drawFrmBorderGraphic.DrawLine(new Pen(_borderLineCor, _borderLineWidth), this.Width - _borderLineWidth, 0, this.Width - _borderLineWidth, this.Height - _borderLineWidth / 2);
            }
        }

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 显示通知的Label
        /// </summary>
        private System.Windows.Forms.Label label_Notice;
        private System.Windows.Forms.Timer timer;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.label_Notice = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label_Notice
            // 
            this.label_Notice.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Notice.AutoEllipsis = true;
            this.label_Notice.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Notice.ForeColor = System.Drawing.Color.Blue;
            this.label_Notice.Location = new System.Drawing.Point(0, 0);
            this.label_Notice.Name = "label_Notice";
            this.label_Notice.Size = new System.Drawing.Size(346, 42);
            this.label_Notice.TabIndex = 0;
            this.label_Notice.Text = "label1";
            this.label_Notice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // ToolTipWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LemonChiffon;
            this.ClientSize = new System.Drawing.Size(346, 44);
            this.Controls.Add(this.label_Notice);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.Red;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.Name = "ToolTipWindow";
            this.Opacity = 0.2;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ToolTipWindow";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ToolTipWindow_Paint); 
            this.ResumeLayout(false);
        }

        #endregion

    }
}
namespace GallaRex
{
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
namespace GallaRex
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Nova.Resource.Language;
    using SelmeTro.Common;
    using Nova.Windows.Forms;

    /// <summary>
    /// The path box is read-only, so FileName only changes through the Browse dialog and stays
    /// empty until then.
    /// </summary>
    public class Form_ChooseFilePath : Office2007Form
    {
        /// <summary>
        /// 语言表
        /// </summary>
        private Hashtable _lanTable;
        private System.ComponentModel.IContainer components;
        private TextBox textBox_FilePath;
        private Button button_Browse;
        private Button button_Cancel;
        private Button button_OK;
        private SaveFileDialog saveFileDialog_Save;

        /// <summary>
        /// 接收文件路径名
        /// </summary>
        public string FileName
        {
            get
            {
                return this.textBox_FilePath.Text;
            }
        }


        public Form_ChooseFilePath()
        {
            InitializeComponent();
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            //设置文件保存窗口的过滤条件
            saveFileDialog_Save.Filter = ResourceFromHashtable.GetLangText(this._lanTable, "PlayProgram", "播放方案文件") +
               "|*" + FormMain.PLAYFILE_EXTENSION + ";";
            //设置保存路径
            if (Directory.Exists(SysConfig.sysData.SaveFolder))
            {
                // The last saved folder is used only while it still exists.
                saveFileDialog_Save.InitialDirectory = SysConfig.sysData.SaveFolder;
            }
            //弹出文件保存对话框                    
            if (saveFileDialog_Save.ShowDialog() == DialogResult.OK)
            {
                this.textBox_FilePath.Text = saveFileDialog_Save.FileName;
                // The chosen folder is stored and saved at once, so the next browse opens there.
                SysConfig.sysData.SaveFolder = Path.GetDirectoryName(saveFileDialog_Save.FileName);
                SysConfig.SaveInfo();

            }
        }

        /// <summary>
        /// button_OK has no DialogResult of its own. Returning early keeps the dialog open, and
        /// only a passed check closes it.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            string strFilePath = this.textBox_FilePath.Text;
            if (strFilePath == string.Empty)
            {
                CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(this._lanTable, "PleaseChoosePath", "请选择转存的播放方案路径名!"));
                return;
            }
            try
            {
                // GetDirectoryName throws on malformed or overlong paths, and that case is sent to
                // the catch below. A root path yields null, which Directory.Exists reports as
                // missing.
                string strPath = Path.GetDirectoryName(strFilePath);
                if (!Directory.Exists(strPath))
                {
                    CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(this._lanTable, "PathNoExist", "播放方案文件路径不存在!"));
                    return;
                }
            }
            catch
            {
                CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(this._lanTable, "PleaseChooseFile", "请选择文件!"));
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 界面载入时加载lang数据
        /// </summary>
        private void Form_ChooseFilePath_Load(object sender, EventArgs e)
        {
            // Controls are relabelled first. Then _lanTable is filled by ref, and the click
            // handlers read their messages from it.
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            Nova.Resource.Language.MultiLanguageUtils.ReadLanguageResource( FormMain.LangFilePath, this.Name, ref _lanTable);
            base.CaptionFont = this.Font;
        }


        #region Windows 窗体设计器生成的代码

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
            this.textBox_FilePath = new TextBox();
            this.button_Browse = new Button();
            this.button_Cancel = new Button();
            this.button_OK = new Button();
            this.saveFileDialog_Save = new SaveFileDialog();
            this.SuspendLayout();
            // 
            // textBox_FilePath
            // 
            this.textBox_FilePath.Location = new Point(12, 19);
            this.textBox_FilePath.Multiline = true;
            this.textBox_FilePath.Name = "textBox_FilePath";
            this.textBox_FilePath.ReadOnly = true;
            this.textBox_FilePath.Size = new Size(236, 46);
            this.textBox_FilePath.TabIndex = 0;
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new Point(0xf8, 0x1c);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new Size(0x1f, 0x1b);
            this.button_Browse.TabIndex = 1;
            this.button_Browse.Text = "...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new EventHandler(this.button_Browse_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.BackColor = Color.Transparent;
            this.button_Cancel.BackgroundImageLayout = ImageLayout.Stretch;
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.FlatAppearance.BorderSize = 0;
            this.button_Cancel.Location = new Point(0x9b, 0x4c);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(0x4b, 28);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.BackColor = Color.Transparent;
            this.button_OK.BackgroundImageLayout = ImageLayout.Stretch;
            this.button_OK.FlatAppearance.BorderSize = 0;
            this.button_OK.Location = new Point(0x31, 0x4c);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new Size(0x4b, 28);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // Form_ChooseFilePath
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(0xda, 0xea, 0xff);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(290, 107);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.textBox_FilePath);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ChooseFilePath";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "请设置转存后的播放方案文件名";
            this.TopMost = true;
            this.Load += new EventHandler(this.Form_ChooseFilePath_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
