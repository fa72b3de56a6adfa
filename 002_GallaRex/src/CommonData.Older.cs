/*
 * Defines three serializable records that hold only strings, for tool, plug-in tool and skin
 * entries, plus a modal dialog where the user picks a page size. The size comes either from a list
 * of screens or from a custom width and height. The constructor fills the drop-down from the
 * screen list and keeps the list, so the drop-down index later selects the matching screen in
 * PageSize. OK and Cancel close the dialog through their DialogResult settings, and the caller
 * then reads PageSize.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;


using Nova.Windows.Forms;
using Nova.Resource.Language;
using Nova.Xml.Serialization;
using Nova.LCT;
using Nova.LCT.Access;
using Nova.Xml;
using Nova.Diagnostics;
using Nova.Assistant;
using Nova.Net;
using Nova.Codec.KeyCodec;
using Nova.Software;
using Nova.LCT.GlobalHookHelper;
using Nova.ProcessInteraction;

namespace GallaRex
{
     #region SOME CONST PRIVATE CLASS

	 /// <summary>
	 /// Fields start as empty strings rather than null, so a new entry never holds null text until
	 /// a caller assigns it.
	 /// </summary>
	 [Serializable]
    public class ToolInfo
    {
        public string ToolDespName = "";
        public string ToolExePath = "";
    }
	
    [Serializable]
    public class PlugToolInfo
    {
        public string PlugToolName = "";
        public string PlugToolExePath = "";
        public string PlugToolTag = "";
    }

    [Serializable]
    public class SkinFileInfo
    {
        public string NameTag = "";
        public string FullName = "";
    }
    #endregion 所使用的常量及类型

    public class Form_SetPageSize : DevComponents.DotNetBar.Office2007Form
    {
         // 初始化
        public Form_SetPageSize(List<ScreenInfo> screenInfoList)
        {
            InitializeComponent();

            
            // With a null or empty list the drop-down keeps no items, so SelectedIndex stays -1
            // and PageSize returns 320x240 while the screen option is checked.
            if ( screenInfoList != null && screenInfoList.Count > 0 )
            {
                comboBox_ScreenSize.Items.Clear();
                for (int i = 0; i < screenInfoList.Count; i++)
                {
                    // Items are added in list order, so item i always describes _screenInfList[i];
                    // a screen named A at 1920 by 1080 shows as "A(1920,1080)".
                    string strScreen = screenInfoList[i].Name + "(" + screenInfoList[i].Width + "," + screenInfoList[i].Height + ")";
                    comboBox_ScreenSize.Items.Add(strScreen);
                }
                
                comboBox_ScreenSize.SelectedIndex = 0;
            }

            _screenInfList = screenInfoList;
        }
        
        #region Property

        /// <summary>
        /// Screen mode returns the selected screen's width and height, and custom mode returns the
        /// two spin boxes, each limited to 20..65535 by the designer. Screen mode with nothing
        /// selected falls through to 320x240.
        /// </summary>
        public Size PageSize
        {
            get
            {
                if (radioButton_AsScreenSize.Checked)
                {
                    if (comboBox_ScreenSize.SelectedIndex != -1)
                    {
                        return new Size(_screenInfList[comboBox_ScreenSize.SelectedIndex].Width, _screenInfList[comboBox_ScreenSize.SelectedIndex].Height);
                    }
                }
                else 
                {
                    return new Size((int)numericUpDown_Width.Value, (int)numericUpDown_Height.Value);
                }

                return new Size(320, 240);
            }
        }
        #endregion
        
        #region Controller's Events

        /// <summary>
        /// Both radio buttons run the same body, which enables only the controls that belong to the
        /// checked option.
        /// </summary>
        void radioButton_AsScreenSize_Click(object sender, EventArgs e)
        {
            radioButton_CustomSize_Click(sender, e);
        }

        void radioButton_CustomSize_Click(object sender, EventArgs e)
        {
            comboBox_ScreenSize.Enabled = radioButton_AsScreenSize.Checked;
            numericUpDown_Width.Enabled = radioButton_CustomSize.Checked;
            numericUpDown_Height.Enabled = radioButton_CustomSize.Checked;
        }

        private void Form_SetPageSize_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }
        
        #endregion

        private List<ScreenInfo> _screenInfList;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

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
            this.label_Note = new System.Windows.Forms.Label();
            this.comboBox_ScreenSize = new System.Windows.Forms.ComboBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.radioButton_AsScreenSize = new System.Windows.Forms.RadioButton();
            this.radioButton_CustomSize = new System.Windows.Forms.RadioButton();
            this.label_Width = new System.Windows.Forms.Label();
            this.numericUpDown_Width = new Nova.Control.NumericUpDownWithoutNull();
            this.numericUpDown_Height = new Nova.Control.NumericUpDownWithoutNull();
            this.label_Height = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Note
            // 
            this.label_Note.AutoEllipsis = true;
            this.label_Note.Location = new System.Drawing.Point(5, 5);
            this.label_Note.Name = "label_Note";
            this.label_Note.Size = new System.Drawing.Size(283, 28);
            this.label_Note.TabIndex = 0;
            this.label_Note.Text = "请设置文件的页面尺寸大小:";
            this.label_Note.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_ScreenSize
            // 
            this.comboBox_ScreenSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ScreenSize.FormattingEnabled = true;
            this.comboBox_ScreenSize.Location = new System.Drawing.Point(23, 61);
            this.comboBox_ScreenSize.Name = "comboBox_ScreenSize";
            this.comboBox_ScreenSize.Size = new System.Drawing.Size(261, 20);
            this.comboBox_ScreenSize.TabIndex = 3;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(48, 179);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(167, 179);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // radioButton_AsScreenSize
            // 
            this.radioButton_AsScreenSize.AutoEllipsis = true;
            this.radioButton_AsScreenSize.Checked = true;
            this.radioButton_AsScreenSize.Location = new System.Drawing.Point(8, 34);
            this.radioButton_AsScreenSize.Name = "radioButton_AsScreenSize";
            this.radioButton_AsScreenSize.Size = new System.Drawing.Size(280, 26);
            this.radioButton_AsScreenSize.TabIndex = 6;
            this.radioButton_AsScreenSize.TabStop = true;
            this.radioButton_AsScreenSize.Text = "同显示屏大小:";
            this.radioButton_AsScreenSize.UseVisualStyleBackColor = true;
            this.radioButton_AsScreenSize.Click += new System.EventHandler(this.radioButton_AsScreenSize_Click);
            // 
            // radioButton_CustomSize
            // 
            this.radioButton_CustomSize.AutoEllipsis = true;
            this.radioButton_CustomSize.Location = new System.Drawing.Point(8, 84);
            this.radioButton_CustomSize.Name = "radioButton_CustomSize";
            this.radioButton_CustomSize.Size = new System.Drawing.Size(280, 26);
            this.radioButton_CustomSize.TabIndex = 7;
            this.radioButton_CustomSize.Text = "自定义大小:";
            this.radioButton_CustomSize.UseVisualStyleBackColor = true;
            this.radioButton_CustomSize.Click += new System.EventHandler(this.radioButton_CustomSize_Click);
            // 
            // label_Width
            // 
            this.label_Width.AutoEllipsis = true;
            this.label_Width.Location = new System.Drawing.Point(26, 111);
            this.label_Width.Name = "label_Width";
            this.label_Width.Size = new System.Drawing.Size(59, 26);
            this.label_Width.TabIndex = 8;
            this.label_Width.Text = "宽度:";
            this.label_Width.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_Width
            // 
            this.numericUpDown_Width.Enabled = false;
            this.numericUpDown_Width.Location = new System.Drawing.Point(85, 114);
            this.numericUpDown_Width.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_Width.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown_Width.Name = "numericUpDown_Width";
            this.numericUpDown_Width.Size = new System.Drawing.Size(199, 21);
            this.numericUpDown_Width.TabIndex = 9;
            this.numericUpDown_Width.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // numericUpDown_Height
            // 
            this.numericUpDown_Height.Enabled = false;
            this.numericUpDown_Height.Location = new System.Drawing.Point(85, 141);
            this.numericUpDown_Height.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDown_Height.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown_Height.Name = "numericUpDown_Height";
            this.numericUpDown_Height.Size = new System.Drawing.Size(199, 21);
            this.numericUpDown_Height.TabIndex = 11;
            this.numericUpDown_Height.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // label_Height
            // 
            this.label_Height.AutoEllipsis = true;
            this.label_Height.Location = new System.Drawing.Point(26, 138);
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size(59, 26);
            this.label_Height.TabIndex = 10;
            this.label_Height.Text = "高度:";
            this.label_Height.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form_SetPageSize
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(292, 212);
            this.Controls.Add(this.numericUpDown_Height);
            this.Controls.Add(this.label_Height);
            this.Controls.Add(this.numericUpDown_Width);
            this.Controls.Add(this.label_Width);
            this.Controls.Add(this.radioButton_CustomSize);
            this.Controls.Add(this.radioButton_AsScreenSize);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.comboBox_ScreenSize);
            this.Controls.Add(this.label_Note);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SetPageSize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "页面大小设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SetPageSize_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label_Note;
        private System.Windows.Forms.ComboBox comboBox_ScreenSize;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.RadioButton radioButton_AsScreenSize;
        private System.Windows.Forms.RadioButton radioButton_CustomSize;
        private System.Windows.Forms.Label label_Width;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_Width;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_Height;
        private System.Windows.Forms.Label label_Height;

        #endregion
    }

}
