/*
 * Preview-settings dialog that hosts one UC_PlaySetting_Media and exposes it through
 * MediaSettingUC. The caller sets and reads the loop and end-of-preview choices on that control
 * directly. OK and Cancel only set the DialogResult and copy nothing on close, so the caller reads
 * the control and uses the result to decide whether to keep the values.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// 编辑器预览设置Form
    /// </summary>
    public class Form_SettingOfPreview : Office2007Form
    {
        /// <summary>
        /// 媒体节目设置UC（包括播放方式和播放次序）
        /// </summary>
        public UC_PlaySetting_Media MediaSettingUC
        {
            // Returns the live control rather than a copy of its values, so changes made before
            // showing appear in the dialog.
            get { return uC_PlaySetting_preview; }
        }


        public Form_SettingOfPreview()
        {
            InitializeComponent();
        }

        private void Form_SettingOfPreview_Load(object sender, EventArgs e)
        {
            // Runs on first show, replacing the designer's Chinese captions from the language
            // file.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

        /// <summary>
        /// 公共清理资源代码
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

        private System.ComponentModel.IContainer components;

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.uC_PlaySetting_preview = new UC_PlaySetting_Media();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uC_PlaySetting_preview
            // 
            this.uC_PlaySetting_preview.IsCyclePreview = false;
            this.uC_PlaySetting_preview.IsKeepLastShow = false;
            this.uC_PlaySetting_preview.Location = new System.Drawing.Point(-2, 2);
            this.uC_PlaySetting_preview.Name = "uC_PlaySetting_preview";
            this.uC_PlaySetting_preview.Size = new System.Drawing.Size(396, 167);
            this.uC_PlaySetting_preview.TabIndex = 0;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(231, 167);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 9;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(97, 168);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // Form_SettingOfPreview
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(395, 202);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.uC_PlaySetting_preview);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfPreview";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "预览设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SettingOfPreview_Load);
            this.ResumeLayout(false);

        }
        private UC_PlaySetting_Media uC_PlaySetting_preview;
        private Button button_Cancel;
        private Button button_OK;
        #endregion
        
    }
}
