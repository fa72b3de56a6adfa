/*
 * A small top-most dialog telling the user that the Windows 8 Metro screen must be removed before
 * auto-start can be enabled. It offers a help button and an exit button. The language code given
 * to the constructor picks the Chinese or English CHM help file under the startup folder. On load
 * it applies the language file to the form's text and restyles the notice label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nova.Resource.Language;


namespace GallaRex
{
    public class Form_RemoveWin8MotroNote : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_Notice;
        private System.Windows.Forms.Button button_Help;
        private System.Windows.Forms.Button button_Exit;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Notice = new System.Windows.Forms.Label();
            this.button_Help = new System.Windows.Forms.Button();
            this.button_Exit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Notice
            // 
            this.label_Notice.AutoEllipsis = true;
            this.label_Notice.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Notice.Location = new System.Drawing.Point(2, 4);
            this.label_Notice.Name = "label_Notice";
            this.label_Notice.Size = new System.Drawing.Size(542, 49);
            this.label_Notice.TabIndex = 0;
            this.label_Notice.Text = "使能开机自动运行需要去掉Window8的Metro界面,请点击\"帮助\"按钮。";
            this.label_Notice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Help
            // 
            this.button_Help.AutoEllipsis = true;
            this.button_Help.Image = GallaRex.Properties.Resources.Help;
            this.button_Help.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Help.Location = new System.Drawing.Point(298, 65);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(94, 29);
            this.button_Help.TabIndex = 1;
            this.button_Help.Text = "帮助";
            this.button_Help.UseVisualStyleBackColor = true;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.AutoEllipsis = true;
            this.button_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Exit.Location = new System.Drawing.Point(429, 65);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(94, 29);
            this.button_Exit.TabIndex = 2;
            this.button_Exit.Text = "退出";
            this.button_Exit.UseVisualStyleBackColor = true;
            // 
            // Form_RemoveWin8MotroNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(546, 97);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.label_Notice);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RemoveWin8MotroNote";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "移除Metro界面";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_RemoveWin8MotroNote_Load);
            this.ResumeLayout(false);

        }
        #endregion
        string _lang = "zh-CN";
        /// <summary>
        /// Both help paths are built from the executable's folder when the form is constructed.
        /// </summary>
        string helpFilePath_zhCN =Application.StartupPath + "\\RemoveWin8Motro\\Help-zh-CN.chm";
        string helpFilePath_en = Application.StartupPath + "\\RemoveWin8Motro\\Help-en.chm";

        /// <summary>
        /// The language code is used only to choose the help file.
        /// </summary>
        public Form_RemoveWin8MotroNote(string lang)
        {
            InitializeComponent();
            _lang = lang;
        }

        private void button_Help_Click(object sender, EventArgs e)
        {
            // Only the exact string "zh-CN" selects Chinese help; any other code opens the English
            // file.
            if (_lang == "zh-CN")
            {
                Help.ShowHelp(this, helpFilePath_zhCN, HelpNavigator.Topic);
            }
            else
            {
                Help.ShowHelp(this, helpFilePath_en, HelpNavigator.Topic);
            }
        }

        private void Form_RemoveWin8MotroNote_Load(object sender, EventArgs e)
        {

            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath,this);

            // Replaces the designer's 10.5pt font with a 10pt font in the form's own family.
            label_Notice.Font = new System.Drawing.Font(Font.FontFamily, 10F);
            label_Notice.ForeColor = Color.Blue;
        }
    }
}
