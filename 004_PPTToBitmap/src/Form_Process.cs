/*
 * A borderless 284x52 form, centered on its parent, that only shows a text message; FormMain shows
 * it modally during conversion and closes it from ConvertOver.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PPTToBitmap
{
    /// <summary>
    /// 正在转换的进度显示对话框
    /// </summary>
    public class Form_Process : Form
    {
        private IContainer components;
        private Label label_Info;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Form_Process()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 转换时的提示文本
        /// </summary>
        public string Info
        {
            // Write-only: callers set the message but cannot read it back; the label starts as a
            // run of spaces until this is set.
            set
            {
                this.label_Info.Text = value;
            }
        }

        /// <summary>
        /// 释放窗口资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗口中的控件
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Info = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Info
            // 
            this.label_Info.BackColor = System.Drawing.Color.SkyBlue;
            this.label_Info.Location = new System.Drawing.Point(1, 0);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(281, 50);
            this.label_Info.TabIndex = 0;
            this.label_Info.Text = "              ";
            this.label_Info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form_Process
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(284, 52);
            this.Controls.Add(this.label_Info);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_Process";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form_Process";
            this.ResumeLayout(false);

        }
    }
}
