/*
 * A WinForms user control for editing one display screen's settings: name, start position, size,
 * visibility, window lock and topmost mode. Each public property reads or writes a child control
 * directly, so the controls hold the state. Only the name is also copied into _screenName, which
 * is used to refill the text box when it is cleared. Every property uses a child control, so
 * InitializeComponent, which the constructor calls, must run before any property is read or set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using Nova.Control;
using SelmeTro.UI;
using SelmeTro;

namespace GallaRex
{
    /// <summary>
    /// 单屏属性信息
    /// </summary>
    public class UC_OneDispScreenInfo : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_X;
        private NumericUpDownWithoutNull numericUpDown_StartX;
        private NumericUpDownWithoutNull numericUpDown_StartY;
        private System.Windows.Forms.Label label_StartY;
        private NumericUpDownWithoutNull numericUpDown_Width;
        private System.Windows.Forms.Label label_Width;
        private NumericUpDownWithoutNull numericUpDown_Height;
        private System.Windows.Forms.Label label_Height;
        private System.Windows.Forms.CheckBox checkBox_Visible;
        private System.Windows.Forms.Label label_TopMostSetting;
        private System.Windows.Forms.RadioButton radioButton_Never;
        private System.Windows.Forms.RadioButton radioButton_Always;
        private System.Windows.Forms.RadioButton radioButton_Playing;
        private System.Windows.Forms.CheckBox checkBox_LockWnd;
        private System.Windows.Forms.Label label_LockNote;
        private System.Windows.Forms.Label label_ScreenName;
        private System.Windows.Forms.TextBox textBox_ScreenName;

        #region 属性
        /// <summary>
        /// 屏幕名称改变
        /// </summary>
        public event EventHandler ScreenNameChanged;

        /// <summary>
        /// 设置置顶方式
        /// </summary>
        public TopMostType TopmostType
        {
            get
            {
                // Returns Never only when that button is checked. Any other state, including
                // Always being checked, reads back as Playing.
                if (radioButton_Never.Checked == true) return TopMostType.Never;
                else return TopMostType.Playing;
            }
            set
            {
                // Values other than Never and Playing leave all three radio buttons as they were.
                switch (value)
                {
                    case TopMostType.Never:
                        this.radioButton_Always.Checked = false;
                        this.radioButton_Never.Checked = true;
                        this.radioButton_Playing.Checked = false;
                        break;
                    case TopMostType.Playing:
                        this.radioButton_Always.Checked = false;
                        this.radioButton_Never.Checked = false;
                        this.radioButton_Playing.Checked = true;
                        break;
                }

            }
        }

        /// <summary>
        /// 屏幕起始X坐标
        /// </summary>
        public int StartX
        {
            get
            {
                return (int)numericUpDown_StartX.Value;
            }
            set
            {
                // Unlike ScreenWidth and ScreenHeight, there is no fallback here, so any exception
                // thrown by the assignment reaches the caller.
                numericUpDown_StartX.Value = value;
            }

        }

        /// <summary>
        /// 屏幕起始起始Y坐标
        /// </summary>
        public int StartY
        {
            get
            {
                return (int)numericUpDown_StartY.Value;
            }
            set
            {
                numericUpDown_StartY.Value = value;
            }
        }

        /// <summary>
        /// 屏幕宽度
        /// </summary>
        public int ScreenWidth
        {
            get { return (int)numericUpDown_Width.Value; }
            set 
            {
                // If the assignment throws, for example for 10, which is below the Minimum of 16
                // set in InitializeComponent, the width falls back to 20, the designer's starting
                // value.
                try
                {
                    numericUpDown_Width.Value = value;
                }
                catch
                { 
                    numericUpDown_Width.Value=20;
                }
            }
        }

        /// <summary>
        /// 屏幕高度
        /// </summary>
        public int ScreenHeight
        {
            get { return (int)numericUpDown_Height.Value; }
            set
            {
                try
                {
                    // Same fallback as ScreenWidth: an assignment that throws leaves the height at
                    // 20.
                    numericUpDown_Height.Value = value;
                }
                catch
                {
                    numericUpDown_Height.Value = 20;
                }
            }
        }

        /// <summary>
        /// 显示窗口
        /// </summary>
        public bool IsScreenVisible
        {
            get { return checkBox_Visible.Checked; }
            set { checkBox_Visible.Checked = value; }
        }

		/// <summary>
        /// 锁定窗口
		/// </summary>
		public bool IsScreenLock
		{
			get { return checkBox_LockWnd.Checked; }
			set { checkBox_LockWnd.Checked = value; }
		}

        /// <summary>
        /// 启动者需设置名称
        /// </summary>
        private string _screenName = "Screen";  
        /// <summary>
        /// 屏幕名称
        /// </summary>
        public string ScreenName
        {
            get { return textBox_ScreenName.Text; }
            set 
            {
                // Changing Text fires textBox_ScreenName_TextChanged, which raises
                // ScreenNameChanged before _screenName is set on the next line.
                textBox_ScreenName.Text = value;
                _screenName = value;
            }
        }

        /// <summary>
        /// 屏幕可调整
        /// </summary>
        public bool IsScreenSizeCanChange
        {
            // Write-only switch that enables or disables the width and height boxes. The start
            // position boxes stay editable either way.
            set
            {
                this.numericUpDown_Height.Enabled = value;
                this.numericUpDown_Width.Enabled = value;
            }
        }
        #endregion property

        /// <summary>
        /// 构造函数
        /// </summary>
        public UC_OneDispScreenInfo()
        {
            InitializeComponent();
        }

        private void textBox_ScreenName_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box puts the last accepted name back. That assignment runs this handler
            // again with non-empty text, which raises ScreenNameChanged with the restored name. If
            // _screenName is itself empty, the text does not change and no event is raised.
            if (textBox_ScreenName.Text == "" || textBox_ScreenName.Text == null)
            {
                textBox_ScreenName.Text = _screenName;
                return;
            }
            this._screenName = textBox_ScreenName.Text;
            if (ScreenNameChanged != null) ScreenNameChanged(this, e);
            return;
        }

        protected override void Dispose(bool disposing)
        {
            // The child controls are in Controls, so base.Dispose disposes them. components is
            // disposed only when it is non-null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit bracket the numeric boxes so that Minimum, Maximum and Value are
        /// applied together. The starting state is Playing checked, a width and height of 20, and
        /// start coordinates limited to -99999..99999. The TextChanged handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_X = new System.Windows.Forms.Label();
            this.numericUpDown_StartX = new NumericUpDownWithoutNull();
            this.numericUpDown_StartY = new NumericUpDownWithoutNull();
            this.label_StartY = new System.Windows.Forms.Label();
            this.numericUpDown_Width = new NumericUpDownWithoutNull();
            this.label_Width = new System.Windows.Forms.Label();
            this.numericUpDown_Height = new NumericUpDownWithoutNull();
            this.label_Height = new System.Windows.Forms.Label();
            this.checkBox_Visible = new System.Windows.Forms.CheckBox();
            this.label_TopMostSetting = new System.Windows.Forms.Label();
            this.radioButton_Never = new System.Windows.Forms.RadioButton();
            this.radioButton_Always = new System.Windows.Forms.RadioButton();
            this.radioButton_Playing = new System.Windows.Forms.RadioButton();
            this.checkBox_LockWnd = new System.Windows.Forms.CheckBox();
            this.label_LockNote = new System.Windows.Forms.Label();
            this.label_ScreenName = new System.Windows.Forms.Label();
            this.textBox_ScreenName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).BeginInit();
            this.SuspendLayout();
            // 
            // label_X
            // 
            this.label_X.AutoEllipsis = true;
            this.label_X.Location = new System.Drawing.Point(1, 29);
            this.label_X.Name = "label_X";
            this.label_X.Size = new System.Drawing.Size(66, 25);
            this.label_X.TabIndex = 0;
            this.label_X.Text = "起始X:";
            this.label_X.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_StartX
            // 
            this.numericUpDown_StartX.Location = new System.Drawing.Point(61, 33);
            this.numericUpDown_StartX.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numericUpDown_StartX.Minimum = new decimal(new int[] { 99999, 0, 0, -2147483648 });
            this.numericUpDown_StartX.Name = "numericUpDown_StartX";
            this.numericUpDown_StartX.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_StartX.TabIndex = 1;
            // 
            // numericUpDown_StartY
            // 
            this.numericUpDown_StartY.Location = new System.Drawing.Point(61, 60);
            this.numericUpDown_StartY.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numericUpDown_StartY.Minimum = new decimal(new int[] { 99999, 0, 0, -2147483648 });
            this.numericUpDown_StartY.Name = "numericUpDown_StartY";
            this.numericUpDown_StartY.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_StartY.TabIndex = 3;
            // 
            // label_StartY
            // 
            this.label_StartY.AutoEllipsis = true;
            this.label_StartY.Location = new System.Drawing.Point(1, 57);
            this.label_StartY.Name = "label_StartY";
            this.label_StartY.Size = new System.Drawing.Size(66, 25);
            this.label_StartY.TabIndex = 2;
            this.label_StartY.Text = "起始Y:";
            this.label_StartY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_Width
            // 
            this.numericUpDown_Width.Location = new System.Drawing.Point(188, 33);
            this.numericUpDown_Width.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numericUpDown_Width.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numericUpDown_Width.Name = "numericUpDown_Width";
            this.numericUpDown_Width.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_Width.TabIndex = 5;
            this.numericUpDown_Width.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // label_Width
            // 
            this.label_Width.AutoEllipsis = true;
            this.label_Width.Location = new System.Drawing.Point(134, 31);
            this.label_Width.Name = "label_Width";
            this.label_Width.Size = new System.Drawing.Size(58, 25);
            this.label_Width.TabIndex = 4;
            this.label_Width.Text = "宽度:";
            this.label_Width.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_Height
            // 
            this.numericUpDown_Height.Location = new System.Drawing.Point(188, 60);
            this.numericUpDown_Height.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.numericUpDown_Height.Minimum = new decimal(new int[] { 16, 0, 0, 0 });
            this.numericUpDown_Height.Name = "numericUpDown_Height";
            this.numericUpDown_Height.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_Height.TabIndex = 7;
            this.numericUpDown_Height.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // label_Height
            // 
            this.label_Height.AutoEllipsis = true;
            this.label_Height.Location = new System.Drawing.Point(134, 58);
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size(58, 25);
            this.label_Height.TabIndex = 6;
            this.label_Height.Text = "高度:";
            this.label_Height.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_Visible
            // 
            this.checkBox_Visible.AutoEllipsis = true;
            this.checkBox_Visible.Location = new System.Drawing.Point(4, 132);
            this.checkBox_Visible.Name = "checkBox_Visible";
            this.checkBox_Visible.Size = new System.Drawing.Size(269, 25);
            this.checkBox_Visible.TabIndex = 8;
            this.checkBox_Visible.Text = "显示窗口(Shift+H)";
            this.checkBox_Visible.UseVisualStyleBackColor = true;
            // 
            // label_TopMostSetting
            // 
            this.label_TopMostSetting.AutoEllipsis = true;
            this.label_TopMostSetting.Location = new System.Drawing.Point(1, 90);
            this.label_TopMostSetting.Name = "label_TopMostSetting";
            this.label_TopMostSetting.Size = new System.Drawing.Size(74, 35);
            this.label_TopMostSetting.TabIndex = 9;
            this.label_TopMostSetting.Text = "置顶显示:";
            // 
            // radioButton_Never
            // 
            this.radioButton_Never.AutoEllipsis = true;
            this.radioButton_Never.Location = new System.Drawing.Point(77, 82);
            this.radioButton_Never.Name = "radioButton_Never";
            this.radioButton_Never.Size = new System.Drawing.Size(195, 26);
            this.radioButton_Never.TabIndex = 10;
            this.radioButton_Never.TabStop = true;
            this.radioButton_Never.Text = "从不";
            this.radioButton_Never.UseVisualStyleBackColor = true;
            // 
            // radioButton_Always
            // 
            this.radioButton_Always.AutoSize = true;
            this.radioButton_Always.Location = new System.Drawing.Point(188, 111);
            this.radioButton_Always.Name = "radioButton_Always";
            this.radioButton_Always.Size = new System.Drawing.Size(47, 16);
            this.radioButton_Always.TabIndex = 11;
            this.radioButton_Always.TabStop = true;
            this.radioButton_Always.Text = "始终";
            this.radioButton_Always.UseVisualStyleBackColor = true;
            this.radioButton_Always.Visible = false;
            // 
            // radioButton_Playing
            // 
            this.radioButton_Playing.AutoEllipsis = true;
            this.radioButton_Playing.Checked = true;
            this.radioButton_Playing.Location = new System.Drawing.Point(77, 107);
            this.radioButton_Playing.Name = "radioButton_Playing";
            this.radioButton_Playing.Size = new System.Drawing.Size(195, 26);
            this.radioButton_Playing.TabIndex = 12;
            this.radioButton_Playing.TabStop = true;
            this.radioButton_Playing.Text = "播放时";
            this.radioButton_Playing.UseVisualStyleBackColor = true;
            // 
            // checkBox_LockWnd
            // 
            this.checkBox_LockWnd.AutoEllipsis = true;
            this.checkBox_LockWnd.Location = new System.Drawing.Point(4, 158);
            this.checkBox_LockWnd.Name = "checkBox_LockWnd";
            this.checkBox_LockWnd.Size = new System.Drawing.Size(269, 25);
            this.checkBox_LockWnd.TabIndex = 13;
            this.checkBox_LockWnd.Text = "锁定窗口(Shift+L)";
            this.checkBox_LockWnd.UseVisualStyleBackColor = true;
            // 
            // label_LockNote
            // 
            this.label_LockNote.AutoEllipsis = true;
            this.label_LockNote.Location = new System.Drawing.Point(3, 186);
            this.label_LockNote.Name = "label_LockNote";
            this.label_LockNote.Size = new System.Drawing.Size(269, 41);
            this.label_LockNote.TabIndex = 14;
            this.label_LockNote.Text = "注:显示屏窗口锁定后,无法用鼠标改变窗口大小和位置";
            // 
            // label_ScreenName
            // 
            this.label_ScreenName.AutoEllipsis = true;
            this.label_ScreenName.Location = new System.Drawing.Point(1, 4);
            this.label_ScreenName.Name = "label_ScreenName";
            this.label_ScreenName.Size = new System.Drawing.Size(60, 25);
            this.label_ScreenName.TabIndex = 15;
            this.label_ScreenName.Text = "名称:";
            this.label_ScreenName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_ScreenName
            // 
            this.textBox_ScreenName.Location = new System.Drawing.Point(61, 6);
            this.textBox_ScreenName.Name = "textBox_ScreenName";
            this.textBox_ScreenName.Size = new System.Drawing.Size(199, 21);
            this.textBox_ScreenName.TabIndex = 16;
            this.textBox_ScreenName.TextChanged += new System.EventHandler(this.textBox_ScreenName_TextChanged);
            // 
            // UC_OneDispScreenInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.textBox_ScreenName);
            this.Controls.Add(this.label_ScreenName);
            this.Controls.Add(this.label_LockNote);
            this.Controls.Add(this.checkBox_LockWnd);
            this.Controls.Add(this.radioButton_Playing);
            this.Controls.Add(this.radioButton_Always);
            this.Controls.Add(this.radioButton_Never);
            this.Controls.Add(this.label_TopMostSetting);
            this.Controls.Add(this.checkBox_Visible);
            this.Controls.Add(this.numericUpDown_Height);
            this.Controls.Add(this.label_Height);
            this.Controls.Add(this.numericUpDown_Width);
            this.Controls.Add(this.label_Width);
            this.Controls.Add(this.numericUpDown_StartY);
            this.Controls.Add(this.label_StartY);
            this.Controls.Add(this.numericUpDown_StartX);
            this.Controls.Add(this.label_X);
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.Name = "UC_OneDispScreenInfo";
            this.Size = new System.Drawing.Size(270, 253);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
