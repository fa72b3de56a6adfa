namespace GallaRex
{
    partial class Form_HumitureSensorSetting
    {
  
        private System.ComponentModel.IContainer components = null;

     
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
   
        private void InitializeComponent()
        {
            this.radioButton_OnPortFunCard = new System.Windows.Forms.RadioButton();
            this.radioButton_OnComFunCard = new System.Windows.Forms.RadioButton();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_SendingCardComName = new System.Windows.Forms.Label();
            this.label_SendingCardIndex = new System.Windows.Forms.Label();
            this.label_PortIndex = new System.Windows.Forms.Label();
            this.label_FunCardIndex = new System.Windows.Forms.Label();
            this.comboBox_SendingCard = new System.Windows.Forms.ComboBox();
            this.numericUpDown_SendingCardIndex = new Nova.Control.NumericUpDownWithoutNull();
            this.numericUpDown_PortIndex = new Nova.Control.NumericUpDownWithoutNull();
            this.numericUpDow_FunCardIndex = new Nova.Control.NumericUpDownWithoutNull();
            this.numericUpDown_ConnectIndex = new Nova.Control.NumericUpDownWithoutNull();
            this.label_ConnectIndex = new System.Windows.Forms.Label();
            this.numericUpDown_ConnectIndex_OnComFunCard = new Nova.Control.NumericUpDownWithoutNull();
            this.label_ConnectIndex_OnComFunCard = new System.Windows.Forms.Label();
            this.comboBox_FunCardCom = new System.Windows.Forms.ComboBox();
            this.label_FunCardCom = new System.Windows.Forms.Label();
            this.panel_PortFunCard = new System.Windows.Forms.Panel();
            this.panel_ComFunCard = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SendingCardIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PortIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDow_FunCardIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ConnectIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ConnectIndex_OnComFunCard)).BeginInit();
            this.panel_PortFunCard.SuspendLayout();
            this.panel_ComFunCard.SuspendLayout();
            this.SuspendLayout();
         
            this.radioButton_OnPortFunCard.AutoEllipsis = true;
            this.radioButton_OnPortFunCard.Location = new System.Drawing.Point(2, 7);
            this.radioButton_OnPortFunCard.Name = "radioButton_OnPortFunCard";
            this.radioButton_OnPortFunCard.Size = new System.Drawing.Size(239, 22);
            this.radioButton_OnPortFunCard.TabIndex = 0;
            this.radioButton_OnPortFunCard.Text = "位于网线上的多功能卡上";
            this.radioButton_OnPortFunCard.UseVisualStyleBackColor = true;
            this.radioButton_OnPortFunCard.Click += new System.EventHandler(this.radioButton_OnPortFunCard_Click);
        
            this.radioButton_OnComFunCard.AutoEllipsis = true;
            this.radioButton_OnComFunCard.Checked = true;
            this.radioButton_OnComFunCard.Location = new System.Drawing.Point(2, 174);
            this.radioButton_OnComFunCard.Name = "radioButton_OnComFunCard";
            this.radioButton_OnComFunCard.Size = new System.Drawing.Size(239, 22);
            this.radioButton_OnComFunCard.TabIndex = 1;
            this.radioButton_OnComFunCard.TabStop = true;
            this.radioButton_OnComFunCard.Text = "位于串口上的多功能卡上";
            this.radioButton_OnComFunCard.UseVisualStyleBackColor = true;
            this.radioButton_OnComFunCard.Click += new System.EventHandler(this.radioButton_OnComFunCard_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(137, 266);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 9;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(26, 266);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 8;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.label_SendingCardComName.ForeColor = System.Drawing.Color.Black;
            this.label_SendingCardComName.Location = new System.Drawing.Point(3, 3);
            this.label_SendingCardComName.Name = "label_SendingCardComName";
            this.label_SendingCardComName.Size = new System.Drawing.Size(112, 23);
            this.label_SendingCardComName.TabIndex = 10;
            this.label_SendingCardComName.Text = "串口:";
            this.label_SendingCardComName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_SendingCardIndex.ForeColor = System.Drawing.Color.Black;
            this.label_SendingCardIndex.Location = new System.Drawing.Point(3, 31);
            this.label_SendingCardIndex.Name = "label_SendingCardIndex";
            this.label_SendingCardIndex.Size = new System.Drawing.Size(112, 23);
            this.label_SendingCardIndex.TabIndex = 12;
            this.label_SendingCardIndex.Text = "发送卡序号:";
            this.label_SendingCardIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_PortIndex.ForeColor = System.Drawing.Color.Black;
            this.label_PortIndex.Location = new System.Drawing.Point(3, 59);
            this.label_PortIndex.Name = "label_PortIndex";
            this.label_PortIndex.Size = new System.Drawing.Size(112, 23);
            this.label_PortIndex.TabIndex = 14;
            this.label_PortIndex.Text = "网口号:";
            this.label_PortIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_FunCardIndex.ForeColor = System.Drawing.Color.Black;
            this.label_FunCardIndex.Location = new System.Drawing.Point(3, 87);
            this.label_FunCardIndex.Name = "label_FunCardIndex";
            this.label_FunCardIndex.Size = new System.Drawing.Size(112, 23);
            this.label_FunCardIndex.TabIndex = 16;
            this.label_FunCardIndex.Text = "多功能卡序号:";
            this.label_FunCardIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.comboBox_SendingCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SendingCard.FormattingEnabled = true;
            this.comboBox_SendingCard.Location = new System.Drawing.Point(116, 6);
            this.comboBox_SendingCard.Name = "comboBox_SendingCard";
            this.comboBox_SendingCard.Size = new System.Drawing.Size(106, 20);
            this.comboBox_SendingCard.TabIndex = 22;
            this.numericUpDown_SendingCardIndex.Location = new System.Drawing.Point(116, 32);
            this.numericUpDown_SendingCardIndex.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_SendingCardIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_SendingCardIndex.Name = "numericUpDown_SendingCardIndex";
            this.numericUpDown_SendingCardIndex.Size = new System.Drawing.Size(106, 21);
            this.numericUpDown_SendingCardIndex.TabIndex = 23;
            this.numericUpDown_SendingCardIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_PortIndex.Location = new System.Drawing.Point(116, 62);
            this.numericUpDown_PortIndex.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDown_PortIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_PortIndex.Name = "numericUpDown_PortIndex";
            this.numericUpDown_PortIndex.Size = new System.Drawing.Size(106, 21);
            this.numericUpDown_PortIndex.TabIndex = 24;
            this.numericUpDown_PortIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDow_FunCardIndex.Location = new System.Drawing.Point(116, 91);
            this.numericUpDow_FunCardIndex.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDow_FunCardIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDow_FunCardIndex.Name = "numericUpDow_FunCardIndex";
            this.numericUpDow_FunCardIndex.Size = new System.Drawing.Size(106, 21);
            this.numericUpDow_FunCardIndex.TabIndex = 25;
            this.numericUpDow_FunCardIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ConnectIndex.Location = new System.Drawing.Point(116, 118);
            this.numericUpDown_ConnectIndex.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_ConnectIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ConnectIndex.Name = "numericUpDown_ConnectIndex";
            this.numericUpDown_ConnectIndex.Size = new System.Drawing.Size(106, 21);
            this.numericUpDown_ConnectIndex.TabIndex = 27;
            this.numericUpDown_ConnectIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.label_ConnectIndex.ForeColor = System.Drawing.Color.Black;
            this.label_ConnectIndex.Location = new System.Drawing.Point(3, 115);
            this.label_ConnectIndex.Name = "label_ConnectIndex";
            this.label_ConnectIndex.Size = new System.Drawing.Size(112, 23);
            this.label_ConnectIndex.TabIndex = 26;
            this.label_ConnectIndex.Text = "接入序号:";
            this.label_ConnectIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.numericUpDown_ConnectIndex_OnComFunCard.Location = new System.Drawing.Point(116, 35);
            this.numericUpDown_ConnectIndex_OnComFunCard.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_ConnectIndex_OnComFunCard.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_ConnectIndex_OnComFunCard.Name = "numericUpDown_ConnectIndex_OnComFunCard";
            this.numericUpDown_ConnectIndex_OnComFunCard.Size = new System.Drawing.Size(106, 21);
            this.numericUpDown_ConnectIndex_OnComFunCard.TabIndex = 31;
            this.numericUpDown_ConnectIndex_OnComFunCard.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.label_ConnectIndex_OnComFunCard.ForeColor = System.Drawing.Color.Black;
            this.label_ConnectIndex_OnComFunCard.Location = new System.Drawing.Point(2, 33);
            this.label_ConnectIndex_OnComFunCard.Name = "label_ConnectIndex_OnComFunCard";
            this.label_ConnectIndex_OnComFunCard.Size = new System.Drawing.Size(114, 25);
            this.label_ConnectIndex_OnComFunCard.TabIndex = 30;
            this.label_ConnectIndex_OnComFunCard.Text = "接入序号:";
            this.label_ConnectIndex_OnComFunCard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.comboBox_FunCardCom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FunCardCom.FormattingEnabled = true;
            this.comboBox_FunCardCom.Location = new System.Drawing.Point(117, 9);
            this.comboBox_FunCardCom.Name = "comboBox_FunCardCom";
            this.comboBox_FunCardCom.Size = new System.Drawing.Size(106, 20);
            this.comboBox_FunCardCom.TabIndex = 29;
            this.label_FunCardCom.ForeColor = System.Drawing.Color.Black;
            this.label_FunCardCom.Location = new System.Drawing.Point(3, 6);
            this.label_FunCardCom.Name = "label_FunCardCom";
            this.label_FunCardCom.Size = new System.Drawing.Size(114, 25);
            this.label_FunCardCom.TabIndex = 28;
            this.label_FunCardCom.Text = "串口:";
            this.label_FunCardCom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.panel_PortFunCard.Controls.Add(this.label_PortIndex);
            this.panel_PortFunCard.Controls.Add(this.label_SendingCardComName);
            this.panel_PortFunCard.Controls.Add(this.label_SendingCardIndex);
            this.panel_PortFunCard.Controls.Add(this.label_FunCardIndex);
            this.panel_PortFunCard.Controls.Add(this.numericUpDown_ConnectIndex);
            this.panel_PortFunCard.Controls.Add(this.comboBox_SendingCard);
            this.panel_PortFunCard.Controls.Add(this.label_ConnectIndex);
            this.panel_PortFunCard.Controls.Add(this.numericUpDown_SendingCardIndex);
            this.panel_PortFunCard.Controls.Add(this.numericUpDow_FunCardIndex);
            this.panel_PortFunCard.Controls.Add(this.numericUpDown_PortIndex);
            this.panel_PortFunCard.Enabled = false;
            this.panel_PortFunCard.Location = new System.Drawing.Point(2, 32);
            this.panel_PortFunCard.Name = "panel_PortFunCard";
            this.panel_PortFunCard.Size = new System.Drawing.Size(233, 141);
            this.panel_PortFunCard.TabIndex = 32;
            this.panel_ComFunCard.Controls.Add(this.numericUpDown_ConnectIndex_OnComFunCard);
            this.panel_ComFunCard.Controls.Add(this.label_FunCardCom);
            this.panel_ComFunCard.Controls.Add(this.label_ConnectIndex_OnComFunCard);
            this.panel_ComFunCard.Controls.Add(this.comboBox_FunCardCom);
            this.panel_ComFunCard.Location = new System.Drawing.Point(2, 198);
            this.panel_ComFunCard.Name = "panel_ComFunCard";
            this.panel_ComFunCard.Size = new System.Drawing.Size(233, 63);
            this.panel_ComFunCard.TabIndex = 33;
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(218, 234, 255);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(239, 300);
            this.Controls.Add(this.panel_ComFunCard);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.radioButton_OnComFunCard);
            this.Controls.Add(this.radioButton_OnPortFunCard);
            this.Controls.Add(this.panel_PortFunCard);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_HumitureSensorSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "配置温湿度探头";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_HumitureSensorSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SendingCardIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PortIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDow_FunCardIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ConnectIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_ConnectIndex_OnComFunCard)).EndInit();
            this.panel_PortFunCard.ResumeLayout(false);
            this.panel_ComFunCard.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.RadioButton radioButton_OnPortFunCard;
        private System.Windows.Forms.RadioButton radioButton_OnComFunCard;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_SendingCardComName;
        private System.Windows.Forms.Label label_SendingCardIndex;
        private System.Windows.Forms.Label label_PortIndex;
        private System.Windows.Forms.Label label_FunCardIndex;
        private System.Windows.Forms.ComboBox comboBox_SendingCard;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_SendingCardIndex;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_PortIndex;
        private Nova.Control.NumericUpDownWithoutNull numericUpDow_FunCardIndex;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_ConnectIndex;
        private System.Windows.Forms.Label label_ConnectIndex;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_ConnectIndex_OnComFunCard;
        private System.Windows.Forms.Label label_ConnectIndex_OnComFunCard;
        private System.Windows.Forms.ComboBox comboBox_FunCardCom;
        private System.Windows.Forms.Label label_FunCardCom;
        private System.Windows.Forms.Panel panel_PortFunCard;
        private System.Windows.Forms.Panel panel_ComFunCard;
    }
}
