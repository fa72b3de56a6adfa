/*
 * Shows a small fixed-size notice dialog whose link opens a PDF in the Doc folder under the
 * application's startup directory. The path is built when the form is constructed and attached to
 * the link's data on Load. The click handler passes that data to the shell. The OK button closes
 * the dialog through its DialogResult.OK setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nova.Drawing;

namespace EltaDex
{
    public class Form_LinkExcelSetupFile : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_NoExcelEnv;
        private System.Windows.Forms.LinkLabel linkLabel_Net;
        private Nova.Control.CrystalButton crystalButton_OK;

        /// <summary>
        /// The path is fixed when the form is created, and nothing here checks that the file
        /// exists, so a missing file only shows up when the link is clicked.
        /// </summary>
        private string sOfficeSetupExplain = Application.StartupPath + @"\Doc\Office COM组件安装说明.pdf";

        public Form_LinkExcelSetupFile()
        {
            InitializeComponent();
        }

        /// <summary>
        ///在窗体中修改字体大小
        /// </summary>
        /// <param name="curFont"></param>
        public void  UpdateFont(Font curFont)
        {
            FontAdjuster.UpdateCtrlFont(this, curFont);
        }

        /// <summary>
        /// 创建链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_LinkExcelSetupFile_Load(object sender, EventArgs e)
        {
            this.linkLabel_Net.LinkColor = System.Drawing.Color.Navy;   
            this.linkLabel_Net.DisabledLinkColor = System.Drawing.Color.Red;   
            this.linkLabel_Net.VisitedLinkColor = System.Drawing.Color.Blue;  
            this.linkLabel_Net.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;   
            // A LinkLabel with text gets one link spanning the whole text by default, so Links[0]
            // exists; its LinkData is what the LinkClicked handler reads back.
            this.linkLabel_Net.Links[0].LinkData = sOfficeSetupExplain;
        }

        private void linkLabel_Net_Click(object sender, EventArgs e)
        {

        }

        //点击链接信息，转到链接内容
        private void linkLabel_Net_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strData = e.Link.LinkData as string;
            try
            {
                // Starting a document path lets the shell open it with its associated program; if
                // no program can open it, the Win32Exception is shown to the user as a warning and
                // the dialog stays open.
                System.Diagnostics.Process.Start(strData);   
            }
            catch (Win32Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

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
            this.label_NoExcelEnv = new System.Windows.Forms.Label();
            this.linkLabel_Net = new System.Windows.Forms.LinkLabel();
            this.crystalButton_OK = new Nova.Control.CrystalButton();
            this.SuspendLayout();
            // 
            // label_NoExcelEnv
            // 
            this.label_NoExcelEnv.BackColor = System.Drawing.Color.Transparent;
            this.label_NoExcelEnv.Location = new System.Drawing.Point(11, 12);
            this.label_NoExcelEnv.Name = "label_NoExcelEnv";
            this.label_NoExcelEnv.Size = new System.Drawing.Size(268, 38);
            this.label_NoExcelEnv.TabIndex = 0;
            this.label_NoExcelEnv.Text = "抱歉!该操作系统环境没有安装.net环境下office操作组件，请点击如下链接查看安装说明:";
            this.label_NoExcelEnv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabel_Net
            // 
            this.linkLabel_Net.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_Net.Location = new System.Drawing.Point(12, 50);
            this.linkLabel_Net.Name = "linkLabel_Net";
            this.linkLabel_Net.Size = new System.Drawing.Size(267, 33);
            this.linkLabel_Net.TabIndex = 1;
            this.linkLabel_Net.TabStop = true;
            this.linkLabel_Net.Text = "安装.net环境下的office操作组件";
            this.linkLabel_Net.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel_Net.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Net_LinkClicked);
            this.linkLabel_Net.Click += new System.EventHandler(this.linkLabel_Net_Click);
            // 
            // crystalButton_OK
            // 
            this.crystalButton_OK.BackColor = System.Drawing.Color.DodgerBlue;
            this.crystalButton_OK.BottonActivatedColor = System.Drawing.Color.RoyalBlue;
            this.crystalButton_OK.ButtonBusyBorderColor = System.Drawing.Color.LightSlateGray;
            this.crystalButton_OK.ButtonClickColor = System.Drawing.Color.LightSkyBlue;
            this.crystalButton_OK.ButtonCornorRadius = 3;
            this.crystalButton_OK.ButtonFreeBorderColor = System.Drawing.Color.LightSlateGray;
            this.crystalButton_OK.ButtonSelectedColor = System.Drawing.Color.LightSkyBlue;
            this.crystalButton_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.crystalButton_OK.ForeColor = System.Drawing.Color.MidnightBlue;
            this.crystalButton_OK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.crystalButton_OK.IsButtonFoucs = false;
            this.crystalButton_OK.Location = new System.Drawing.Point(104, 86);
            this.crystalButton_OK.Name = "crystalButton_OK";
            this.crystalButton_OK.Size = new System.Drawing.Size(75, 29);
            this.crystalButton_OK.TabIndex = 2;
            this.crystalButton_OK.Text = "确定";
            this.crystalButton_OK.Transparency = 50;
            this.crystalButton_OK.UseVisualStyleBackColor = false;
            // 
            // Form_LinkExcelSetupFile
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(292, 127);
            this.Controls.Add(this.crystalButton_OK);
            this.Controls.Add(this.linkLabel_Net);
            this.Controls.Add(this.label_NoExcelEnv);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form_LinkExcelSetupFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "通知窗口";
            this.Load += new System.EventHandler(this.Form_LinkExcelSetupFile_Load);
            this.ResumeLayout(false);
        }
    }
}
