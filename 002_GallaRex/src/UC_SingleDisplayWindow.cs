/*
 * A control that shows one display as a stretched picture, with a name label below it and a
 * monitor check box. It exposes the picture box, the label text and the check state, and raises
 * IsMonitorChanged whenever the check state changes. On Load, it applies the current language file
 * to its own text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    public class UC_SingleDisplayWindow : UserControl
    {
        public UC_SingleDisplayWindow()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the image is scaled to fill the picture box as the
            // box resizes with its anchors.
            pictureBox_Display.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        IContainer components;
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
            this.label_DisplayName = new System.Windows.Forms.Label();
            this.pictureBox_Display = new PictureBox_DrawPic();
            this.checkBox_IsMonitor = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Display)).BeginInit();
            this.SuspendLayout();
            // 
            // label_DisplayName
            // 
            this.label_DisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_DisplayName.AutoEllipsis = true;
            this.label_DisplayName.Location = new System.Drawing.Point(3, 170);
            this.label_DisplayName.Name = "label_DisplayName";
            this.label_DisplayName.Size = new System.Drawing.Size(112, 19);
            this.label_DisplayName.TabIndex = 0;
            this.label_DisplayName.Text = "显示屏1";
            this.label_DisplayName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox_Display
            // 
            this.pictureBox_Display.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox_Display.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pictureBox_Display.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox_Display.Location = new System.Drawing.Point(3, 0);
            this.pictureBox_Display.Name = "pictureBox_Display";
            this.pictureBox_Display.Size = new System.Drawing.Size(186, 167);
            this.pictureBox_Display.TabIndex = 1;
            this.pictureBox_Display.TabStop = false;
            // 
            // checkBox_IsMonitor
            // 
            this.checkBox_IsMonitor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_IsMonitor.AutoEllipsis = true;
            this.checkBox_IsMonitor.Location = new System.Drawing.Point(121, 170);
            this.checkBox_IsMonitor.Name = "checkBox_IsMonitor";
            this.checkBox_IsMonitor.Size = new System.Drawing.Size(68, 19);
            this.checkBox_IsMonitor.TabIndex = 2;
            this.checkBox_IsMonitor.Text = "监控";
            this.checkBox_IsMonitor.UseVisualStyleBackColor = true;
            this.checkBox_IsMonitor.CheckedChanged += new System.EventHandler(this.checkBox_IsMonitor_CheckedChanged);
            // 
            // UC_SingleDisplayWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.checkBox_IsMonitor);
            this.Controls.Add(this.pictureBox_Display);
            this.Controls.Add(this.label_DisplayName);
            this.MinimumSize = new System.Drawing.Size(192, 192);
            this.Name = "UC_SingleDisplayWindow";
            this.Size = new System.Drawing.Size(192, 192);
            this.Load += new System.EventHandler(this.UC_SingleDisplayWindow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Display)).EndInit();
            this.ResumeLayout(false);
        }

        public event EventHandler IsMonitorChanged;
        private Label label_DisplayName;
        public PictureBox_DrawPic DisplayControl
        {
            get { return pictureBox_Display; }
        }

        public string DisplayName
        {
            get { return label_DisplayName.Text; }
            set { label_DisplayName.Text = value; }
        }
        private PictureBox_DrawPic pictureBox_Display;

        public bool IsMonitor
        {
            get { return checkBox_IsMonitor.Checked; }
            set { checkBox_IsMonitor.Checked = value; }
        }
        private CheckBox checkBox_IsMonitor;

        /// <summary>
        /// Raised with this control as sender, not the check box; it also fires when the IsMonitor
        /// setter changes the value from code.
        /// </summary>
        private void checkBox_IsMonitor_CheckedChanged(object sender, EventArgs e)
        {
            if (IsMonitorChanged != null)
            {
                IsMonitorChanged(this, EventArgs.Empty);
            }
        }

        private void UC_SingleDisplayWindow_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

    }
}
