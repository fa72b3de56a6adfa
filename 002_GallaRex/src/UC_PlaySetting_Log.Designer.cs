namespace GallaRex
{
    using Nova.Control;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Controls;

    partial class UC_PlaySetting_Log
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public int LogValidDays
        {
            get { return (int)numericUpDown_ValidDays.Value; }
            set { numericUpDown_ValidDays.Value = value; }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_LogFolder = new System.Windows.Forms.Label();
            this.textBox_LogFolder = new System.Windows.Forms.TextBox();
            this.label_LogValidDays = new System.Windows.Forms.Label();
            this.numericUpDown_ValidDays = new Nova.Control.NumericUpDownWithoutNull();
            this.groupPanel_Log = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ValidDays)).BeginInit();
            this.groupPanel_Log.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_LogFolder
            // 
            this.label_LogFolder.AutoEllipsis = true;
            this.label_LogFolder.BackColor = System.Drawing.Color.Transparent;
            this.label_LogFolder.Location = new System.Drawing.Point(2, -1);
            this.label_LogFolder.Name = "label_LogFolder";
            this.label_LogFolder.Size = new System.Drawing.Size(332, 23);
            this.label_LogFolder.TabIndex = 0;
            this.label_LogFolder.Text = "日志存储路径:";
            this.label_LogFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_LogFolder
            // 
            this.textBox_LogFolder.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right))); 
            this.textBox_LogFolder.Enabled = false;
            this.textBox_LogFolder.Location = new System.Drawing.Point(2, 23);
            this.textBox_LogFolder.Name = "textBox_LogFolder";
            this.textBox_LogFolder.Size = new System.Drawing.Size(322, 21);
            this.textBox_LogFolder.TabIndex = 1;
            // 
            // label_LogValidDays
            // 
            this.label_LogValidDays.AutoEllipsis = true;
            this.label_LogValidDays.BackColor = System.Drawing.Color.Transparent;
            this.label_LogValidDays.Location = new System.Drawing.Point(2, 54);
            this.label_LogValidDays.Name = "label_LogValidDays";
            this.label_LogValidDays.Size = new System.Drawing.Size(332, 23);
            this.label_LogValidDays.TabIndex = 2;
            this.label_LogValidDays.Text = "日志有效天数:";
            this.label_LogValidDays.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_ValidDays
            // 
            this.numericUpDown_ValidDays.Location = new System.Drawing.Point(2, 79);
            this.numericUpDown_ValidDays.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numericUpDown_ValidDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ValidDays.Name = "numericUpDown_ValidDays";
            this.numericUpDown_ValidDays.Size = new System.Drawing.Size(120, 21);
            this.numericUpDown_ValidDays.TabIndex = 3;
            this.numericUpDown_ValidDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // groupPanel_Log
            // 
            this.groupPanel_Log.Anchor = ((AnchorStyles)(((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)))); 
            this.groupPanel_Log.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_Log.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_Log.Controls.Add(this.label_LogValidDays);
            this.groupPanel_Log.Controls.Add(this.numericUpDown_ValidDays);
            this.groupPanel_Log.Controls.Add(this.label_LogFolder);
            this.groupPanel_Log.Controls.Add(this.textBox_LogFolder);
            this.groupPanel_Log.Location = new System.Drawing.Point(4, 3);
            this.groupPanel_Log.Name = "groupPanel_Log";
            this.groupPanel_Log.Size = new System.Drawing.Size(337, 244);
            // 
            // 
            // 
            this.groupPanel_Log.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_Log.Style.BackColorGradientAngle = 90;
            this.groupPanel_Log.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_Log.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Log.Style.BorderBottomWidth = 1;
            this.groupPanel_Log.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_Log.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Log.Style.BorderLeftWidth = 1;
            this.groupPanel_Log.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Log.Style.BorderRightWidth = 1;
            this.groupPanel_Log.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_Log.Style.BorderTopWidth = 1;
            this.groupPanel_Log.Style.Class = "";
            this.groupPanel_Log.Style.CornerDiameter = 4;
            this.groupPanel_Log.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_Log.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_Log.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_Log.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel_Log.StyleMouseDown.Class = "";
            this.groupPanel_Log.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel_Log.StyleMouseOver.Class = "";
            this.groupPanel_Log.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel_Log.TabIndex = 4;
            this.groupPanel_Log.Text = "日志设置";
            // 
            // UC_PlaySetting_Log
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupPanel_Log);
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.Name = "UC_PlaySetting_Log";
            this.Size = new System.Drawing.Size(345, 252);
            this.Load += new System.EventHandler(this.UC_PlaySetting_Log_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ValidDays)).EndInit();
            this.groupPanel_Log.ResumeLayout(false);
            this.groupPanel_Log.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label label_LogFolder;
        private System.Windows.Forms.TextBox textBox_LogFolder;
        private System.Windows.Forms.Label label_LogValidDays;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_ValidDays;    
        private GroupPanel groupPanel_Log;
    }
}
