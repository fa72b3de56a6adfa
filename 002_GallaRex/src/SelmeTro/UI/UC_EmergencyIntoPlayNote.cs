/*
 * User control that shows a notice icon beside a message label. Callers set the label's text and
 * colour through the write-only Note and NoteColor properties. Each time the control becomes
 * visible, the label font is reset.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelmeTro.UI
{
    /// <summary>
    /// 紧急插播显示 提示对话框
    /// </summary>
    public class UC_EmergencyIntoPlayNote : UserControl
    {
        #region 变量

        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox_Notice;
        private Label label_IntoPlayNotice;

        #endregion

        #region 属性

        public string Note
        {
            set { label_IntoPlayNotice.Text = value; }
        }
        public Color NoteColor
        {
            set { label_IntoPlayNotice.ForeColor = value; }
        }

        #endregion

        #region 构造函数

        public UC_EmergencyIntoPlayNote()
        {
            InitializeComponent();
        }

        #endregion

        #region 函数

        /// <summary>
        /// 可见变化的时候,设置字体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_EmergencyIntoPlayNote_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // The font is built from the control's own font family at 12 point bold, replacing
                // the label's designer font. Hiding the control changes nothing, and each showing
                // creates a new Font.
                label_IntoPlayNotice.Font = new Font(Font.Name,12,FontStyle.Bold);
            }            
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBox_Notice = new System.Windows.Forms.PictureBox();
            this.label_IntoPlayNotice = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Notice)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_Notice
            // 
            this.pictureBox_Notice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox_Notice.BackgroundImage = global::GallaRex.Properties.Resources.Notice2;
            this.pictureBox_Notice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_Notice.Location = new System.Drawing.Point(15, 89);
            this.pictureBox_Notice.Name = "pictureBox_Notice";
            this.pictureBox_Notice.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_Notice.TabIndex = 0;
            this.pictureBox_Notice.TabStop = false;
            // 
            // label_IntoPlayNotice
            // 
            this.label_IntoPlayNotice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label_IntoPlayNotice.AutoEllipsis = true;
            this.label_IntoPlayNotice.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_IntoPlayNotice.ForeColor = System.Drawing.Color.Green;
            this.label_IntoPlayNotice.Location = new System.Drawing.Point(58, 84);
            this.label_IntoPlayNotice.Name = "label_IntoPlayNotice";
            this.label_IntoPlayNotice.Size = new System.Drawing.Size(311, 42);
            this.label_IntoPlayNotice.TabIndex = 1;
            this.label_IntoPlayNotice.Text = "当前正在播放紧急插播的内容.";
            this.label_IntoPlayNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UC_EmergencyIntoPlayNote
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label_IntoPlayNotice);
            this.Controls.Add(this.pictureBox_Notice);
            this.Name = "UC_EmergencyIntoPlayNote";
            this.Size = new System.Drawing.Size(372, 261);
            this.VisibleChanged += new System.EventHandler(this.UC_EmergencyIntoPlayNote_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Notice)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
