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
