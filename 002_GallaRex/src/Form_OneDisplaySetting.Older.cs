/*
 * Dialog for editing one display screen's position, size, visibility, topmost mode, lock state and
 * name. The constructor copies a ScreenInfo into the embedded UC_OneDispScreenInfo control, where
 * the user edits the values. The OK click handler copies the control's values back, creating a
 * ScreenInfo first if none was passed. Cancel has no handler, so closing that way leaves the
 * ScreenInfo untouched.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// 单个显示屏配置信息Form
    /// </summary>
    public class Form_OneDisplaySetting : Office2007Form
    {
        /// <summary>
        /// 是否能对屏大小进行修改
        /// </summary>
        public bool IsScreenCanChangeSize
        {
            // Write-only, and forwards straight to the embedded control, which exists once the
            // constructor has run.
            set { uC_OneDispInf.IsScreenSizeCanChange = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="screenInf">屏体结构类</param>
        public Form_OneDisplaySetting(ScreenInfo screenInf)
        {
            // Must come first, because uC_OneDispInf is created here and the copying below needs
            // it.
            InitializeComponent();
            _screenInf = screenInf;
            // With null, the control keeps its designer defaults: origin 0,0, size 20 by 20,
            // hidden, unlocked and an empty name.
            if (_screenInf != null)
            {
                uC_OneDispInf.StartX = _screenInf.X;
                uC_OneDispInf.StartY = _screenInf.Y;
                uC_OneDispInf.ScreenWidth = _screenInf.Width;
                uC_OneDispInf.ScreenHeight = _screenInf.Height;
                uC_OneDispInf.IsScreenVisible = _screenInf.IsVisible;
                uC_OneDispInf.TopmostType = _screenInf.TopmostType;
                uC_OneDispInf.IsScreenLock = _screenInf.IsLocked;
                uC_OneDispInf.ScreenName = _screenInf.Name;
            }
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so the dialog closes after this runs. Opening with
            // null still yields a fresh ScreenInfo holding the edits.
            if (_screenInf == null)
            {
                _screenInf = new ScreenInfo();
            }
            // Writes into the object the constructor received, so a caller that passed one sees
            // the edits.
            _screenInf.X = uC_OneDispInf.StartX;
            _screenInf.Y = uC_OneDispInf.StartY;
            _screenInf.Width = uC_OneDispInf.ScreenWidth;
            _screenInf.Height = uC_OneDispInf.ScreenHeight;
            _screenInf.IsVisible = uC_OneDispInf.IsScreenVisible;
            _screenInf.TopmostType = uC_OneDispInf.TopmostType;
            _screenInf.IsLocked = uC_OneDispInf.IsScreenLock;
            _screenInf.Name = uC_OneDispInf.ScreenName;
        }

        /// <summary>
        /// Form加载时，更新UIML
        /// </summary>
        private void Form_OneDisplaySetting_Load(object sender, EventArgs e)
        {
            // Updates the form's own texts, then the embedded control's texts under the
            // "UC_OneDispScreenInfo" key.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "UC_OneDispScreenInfo", uC_OneDispInf);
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
        /// <summary>
        /// Null until OK is clicked when the constructor was given null.
        /// </summary>
        ScreenInfo _screenInf;
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.uC_OneDispInf = new UC_OneDispScreenInfo();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(191, 232);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(110, 232);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // uC_OneDispInf
            // 
            this.uC_OneDispInf.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.uC_OneDispInf.IsScreenLock = false;
            this.uC_OneDispInf.IsScreenVisible = false;
            this.uC_OneDispInf.Location = new System.Drawing.Point(2, 6);
            this.uC_OneDispInf.Name = "uC_OneDispInf";
            this.uC_OneDispInf.ScreenHeight = 20;
            this.uC_OneDispInf.ScreenName = "";
            this.uC_OneDispInf.ScreenWidth = 20;
            this.uC_OneDispInf.Size = new System.Drawing.Size(270, 221);
            this.uC_OneDispInf.StartX = 0;
            this.uC_OneDispInf.StartY = 0;
            this.uC_OneDispInf.TabIndex = 0;
            this.uC_OneDispInf.TopmostType = SelmeTro.UI.TopMostType.Cancel;
            // 
            // Form_OneDisplaySetting
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(278, 266);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.uC_OneDispInf);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_OneDisplaySetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "显示屏参数";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_OneDisplaySetting_Load);
            this.ResumeLayout(false);

        }
        private Button button_Cancel;
        private Button button_OK;
        private UC_OneDispScreenInfo uC_OneDispInf;
        #endregion
        
    }
}
