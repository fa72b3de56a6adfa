/*
 * A dialog for editing the network settings held in SysConfig.sysData. It covers the TCP listen
 * address and port for remote real-time management, an optional connection password, and FTP relay
 * fields that the designer keeps hidden. Load corrects out-of-range saved values, fills the
 * controls from sysData and the local address list, then applies language text. The CheckedChanged
 * handlers enable the controls that depend on each checkbox. OK validates only the enabled
 * sections, writes them back to sysData and sets DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nova;
using Nova.Resource.Language;
using Nova.Windows.Forms;


namespace GallaRex
{
    public class Form_SettingOfInternet : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.ComboBox comboBox_ListenIP;
        private System.Windows.Forms.Label label_ListenIP;
        private System.Windows.Forms.TextBox textBox_Port;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.CheckBox checkBox_EnableRealtimeManage;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_Minutes;
        private System.Windows.Forms.Label label_Minute;
        private System.Windows.Forms.Label label_FTPDetectTime;
        private System.Windows.Forms.TextBox textBox_Password;
        private System.Windows.Forms.Label label_FTPPassword;
        private System.Windows.Forms.TextBox textBox_FTPUserName;
        private System.Windows.Forms.Label label_FTPUserName;
        private System.Windows.Forms.TextBox textBox_FTPPort;
        private System.Windows.Forms.Label label_FTPPort;
        private System.Windows.Forms.TextBox textBox_FTPAddress;
        private System.Windows.Forms.Label label_FTPAddress;
        private System.Windows.Forms.CheckBox checkBox_EnableFTPManage;
        private System.Windows.Forms.TextBox textBox_ConnectPsw;
        private System.Windows.Forms.Label label_ConPassWord;
        private System.Windows.Forms.CheckBox checkBox_SetPsw;

        /// <summary>
        /// Set after the first Load, so a later Load event does not add the address list to the
        /// combo box a second time.
        /// </summary>
        private bool _bLoad = false;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.comboBox_ListenIP = new System.Windows.Forms.ComboBox();
            this.label_ListenIP = new System.Windows.Forms.Label();
            this.textBox_Port = new System.Windows.Forms.TextBox();
            this.label_Port = new System.Windows.Forms.Label();
            this.checkBox_EnableRealtimeManage = new System.Windows.Forms.CheckBox();
            this.numericUpDown_Minutes = new Nova.Control.NumericUpDownWithoutNull();
            this.label_Minute = new System.Windows.Forms.Label();
            this.label_FTPDetectTime = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.label_FTPPassword = new System.Windows.Forms.Label();
            this.textBox_FTPUserName = new System.Windows.Forms.TextBox();
            this.label_FTPUserName = new System.Windows.Forms.Label();
            this.textBox_FTPPort = new System.Windows.Forms.TextBox();
            this.label_FTPPort = new System.Windows.Forms.Label();
            this.textBox_FTPAddress = new System.Windows.Forms.TextBox();
            this.label_FTPAddress = new System.Windows.Forms.Label();
            this.checkBox_EnableFTPManage = new System.Windows.Forms.CheckBox();
            this.textBox_ConnectPsw = new System.Windows.Forms.TextBox();
            this.label_ConPassWord = new System.Windows.Forms.Label();
            this.checkBox_SetPsw = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Minutes)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(232, 121);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 25;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_OK.AutoEllipsis = true;
            this.button_OK.Location = new System.Drawing.Point(111, 121);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 24;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // comboBox_ListenIP
            // 
            this.comboBox_ListenIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ListenIP.Enabled = false;
            this.comboBox_ListenIP.FormattingEnabled = true;
            this.comboBox_ListenIP.Location = new System.Drawing.Point(91, 34);
            this.comboBox_ListenIP.Name = "comboBox_ListenIP";
            this.comboBox_ListenIP.Size = new System.Drawing.Size(139, 20);
            this.comboBox_ListenIP.TabIndex = 29;
            // 
            // label_ListenIP
            // 
            this.label_ListenIP.AutoEllipsis = true;
            this.label_ListenIP.Location = new System.Drawing.Point(25, 32);
            this.label_ListenIP.Name = "label_ListenIP";
            this.label_ListenIP.Size = new System.Drawing.Size(69, 24);
            this.label_ListenIP.TabIndex = 30;
            this.label_ListenIP.Text = "监听IP:";
            this.label_ListenIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Port
            // 
            this.textBox_Port.Enabled = false;
            this.textBox_Port.Location = new System.Drawing.Point(294, 33);
            this.textBox_Port.Name = "textBox_Port";
            this.textBox_Port.Size = new System.Drawing.Size(100, 21);
            this.textBox_Port.TabIndex = 31;
            this.textBox_Port.Text = "12888";
            // 
            // label_Port
            // 
            this.label_Port.AutoEllipsis = true;
            this.label_Port.Location = new System.Drawing.Point(233, 32);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(65, 24);
            this.label_Port.TabIndex = 28;
            this.label_Port.Text = "端口:";
            this.label_Port.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_EnableRealtimeManage
            // 
            this.checkBox_EnableRealtimeManage.AutoEllipsis = true;
            this.checkBox_EnableRealtimeManage.Location = new System.Drawing.Point(7, 4);
            this.checkBox_EnableRealtimeManage.Name = "checkBox_EnableRealtimeManage";
            this.checkBox_EnableRealtimeManage.Size = new System.Drawing.Size(399, 26);
            this.checkBox_EnableRealtimeManage.TabIndex = 27;
            this.checkBox_EnableRealtimeManage.Text = "允许远程实时管理";
            this.checkBox_EnableRealtimeManage.UseVisualStyleBackColor = true;
            this.checkBox_EnableRealtimeManage.CheckedChanged += new System.EventHandler(this.checkBox_EnableRealtimeManage_CheckedChanged);
            // 
            // numericUpDown_Minutes
            // 
            this.numericUpDown_Minutes.Enabled = false;
            this.numericUpDown_Minutes.Location = new System.Drawing.Point(40, 214);
            this.numericUpDown_Minutes.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_Minutes.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Minutes.Name = "numericUpDown_Minutes";
            this.numericUpDown_Minutes.Size = new System.Drawing.Size(113, 21);
            this.numericUpDown_Minutes.TabIndex = 43;
            this.numericUpDown_Minutes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Minutes.Visible = false;
            // 
            // label_Minute
            // 
            this.label_Minute.AutoSize = true;
            this.label_Minute.Location = new System.Drawing.Point(159, 220);
            this.label_Minute.Name = "label_Minute";
            this.label_Minute.Size = new System.Drawing.Size(17, 12);
            this.label_Minute.TabIndex = 42;
            this.label_Minute.Text = "分";
            this.label_Minute.Visible = false;
            // 
            // label_FTPDetectTime
            // 
            this.label_FTPDetectTime.AutoSize = true;
            this.label_FTPDetectTime.Location = new System.Drawing.Point(-25, 218);
            this.label_FTPDetectTime.Name = "label_FTPDetectTime";
            this.label_FTPDetectTime.Size = new System.Drawing.Size(59, 12);
            this.label_FTPDetectTime.TabIndex = 41;
            this.label_FTPDetectTime.Text = "检测周期:";
            this.label_FTPDetectTime.Visible = false;
            // 
            // textBox_Password
            // 
            this.textBox_Password.Enabled = false;
            this.textBox_Password.Location = new System.Drawing.Point(243, 184);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.Size = new System.Drawing.Size(100, 21);
            this.textBox_Password.TabIndex = 40;
            this.textBox_Password.Visible = false;
            // 
            // label_FTPPassword
            // 
            this.label_FTPPassword.AutoSize = true;
            this.label_FTPPassword.Location = new System.Drawing.Point(182, 189);
            this.label_FTPPassword.Name = "label_FTPPassword";
            this.label_FTPPassword.Size = new System.Drawing.Size(35, 12);
            this.label_FTPPassword.TabIndex = 39;
            this.label_FTPPassword.Text = "密码:";
            this.label_FTPPassword.Visible = false;
            // 
            // textBox_FTPUserName
            // 
            this.textBox_FTPUserName.Enabled = false;
            this.textBox_FTPUserName.Location = new System.Drawing.Point(40, 184);
            this.textBox_FTPUserName.Name = "textBox_FTPUserName";
            this.textBox_FTPUserName.Size = new System.Drawing.Size(139, 21);
            this.textBox_FTPUserName.TabIndex = 38;
            this.textBox_FTPUserName.Visible = false;
            // 
            // label_FTPUserName
            // 
            this.label_FTPUserName.AutoSize = true;
            this.label_FTPUserName.Location = new System.Drawing.Point(-25, 188);
            this.label_FTPUserName.Name = "label_FTPUserName";
            this.label_FTPUserName.Size = new System.Drawing.Size(47, 12);
            this.label_FTPUserName.TabIndex = 37;
            this.label_FTPUserName.Text = "用户名:";
            this.label_FTPUserName.Visible = false;
            // 
            // textBox_FTPPort
            // 
            this.textBox_FTPPort.Enabled = false;
            this.textBox_FTPPort.Location = new System.Drawing.Point(243, 153);
            this.textBox_FTPPort.Name = "textBox_FTPPort";
            this.textBox_FTPPort.Size = new System.Drawing.Size(100, 21);
            this.textBox_FTPPort.TabIndex = 36;
            this.textBox_FTPPort.Text = "21";
            this.textBox_FTPPort.Visible = false;
            // 
            // label_FTPPort
            // 
            this.label_FTPPort.AutoSize = true;
            this.label_FTPPort.Location = new System.Drawing.Point(182, 158);
            this.label_FTPPort.Name = "label_FTPPort";
            this.label_FTPPort.Size = new System.Drawing.Size(35, 12);
            this.label_FTPPort.TabIndex = 35;
            this.label_FTPPort.Text = "端口:";
            this.label_FTPPort.Visible = false;
            // 
            // textBox_FTPAddress
            // 
            this.textBox_FTPAddress.Enabled = false;
            this.textBox_FTPAddress.Location = new System.Drawing.Point(40, 153);
            this.textBox_FTPAddress.Name = "textBox_FTPAddress";
            this.textBox_FTPAddress.Size = new System.Drawing.Size(139, 21);
            this.textBox_FTPAddress.TabIndex = 34;
            this.textBox_FTPAddress.Visible = false;
            // 
            // label_FTPAddress
            // 
            this.label_FTPAddress.AutoSize = true;
            this.label_FTPAddress.Location = new System.Drawing.Point(-25, 158);
            this.label_FTPAddress.Name = "label_FTPAddress";
            this.label_FTPAddress.Size = new System.Drawing.Size(53, 12);
            this.label_FTPAddress.TabIndex = 33;
            this.label_FTPAddress.Text = "FTP地址:";
            this.label_FTPAddress.Visible = false;
            // 
            // checkBox_EnableFTPManage
            // 
            this.checkBox_EnableFTPManage.AutoEllipsis = true;
            this.checkBox_EnableFTPManage.Location = new System.Drawing.Point(-44, 122);
            this.checkBox_EnableFTPManage.Name = "checkBox_EnableFTPManage";
            this.checkBox_EnableFTPManage.Size = new System.Drawing.Size(399, 26);
            this.checkBox_EnableFTPManage.TabIndex = 32;
            this.checkBox_EnableFTPManage.Text = "允许FTP中转管理";
            this.checkBox_EnableFTPManage.UseVisualStyleBackColor = true;
            this.checkBox_EnableFTPManage.Visible = false;
            this.checkBox_EnableFTPManage.CheckedChanged += new System.EventHandler(this.checkBox_EnableFTPManage_CheckedChanged);
            // 
            // textBox_ConnectPsw
            // 
            this.textBox_ConnectPsw.Enabled = false;
            this.textBox_ConnectPsw.Location = new System.Drawing.Point(91, 95);
            this.textBox_ConnectPsw.Name = "textBox_ConnectPsw";
            this.textBox_ConnectPsw.PasswordChar = '*';
            this.textBox_ConnectPsw.Size = new System.Drawing.Size(139, 21);
            this.textBox_ConnectPsw.TabIndex = 46;
            // 
            // label_ConPassWord
            // 
            this.label_ConPassWord.AutoEllipsis = true;
            this.label_ConPassWord.Location = new System.Drawing.Point(26, 90);
            this.label_ConPassWord.Name = "label_ConPassWord";
            this.label_ConPassWord.Size = new System.Drawing.Size(78, 30);
            this.label_ConPassWord.TabIndex = 45;
            this.label_ConPassWord.Text = "连接密码:";
            this.label_ConPassWord.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_SetPsw
            // 
            this.checkBox_SetPsw.AutoEllipsis = true;
            this.checkBox_SetPsw.Location = new System.Drawing.Point(7, 64);
            this.checkBox_SetPsw.Name = "checkBox_SetPsw";
            this.checkBox_SetPsw.Size = new System.Drawing.Size(399, 26);
            this.checkBox_SetPsw.TabIndex = 44;
            this.checkBox_SetPsw.Text = "设置连接密码";
            this.checkBox_SetPsw.UseVisualStyleBackColor = true;
            this.checkBox_SetPsw.CheckedChanged += new System.EventHandler(this.checkBox_SetPsw_CheckedChanged);
            // 
            // Form_SettingOfInternet
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(410, 155);
            this.Controls.Add(this.textBox_ConnectPsw);
            this.Controls.Add(this.label_ConPassWord);
            this.Controls.Add(this.checkBox_SetPsw);
            this.Controls.Add(this.numericUpDown_Minutes);
            this.Controls.Add(this.label_Minute);
            this.Controls.Add(this.label_FTPDetectTime);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(this.label_FTPPassword);
            this.Controls.Add(this.textBox_FTPUserName);
            this.Controls.Add(this.label_FTPUserName);
            this.Controls.Add(this.textBox_FTPPort);
            this.Controls.Add(this.label_FTPPort);
            this.Controls.Add(this.textBox_FTPAddress);
            this.Controls.Add(this.label_FTPAddress);
            this.Controls.Add(this.comboBox_ListenIP);
            this.Controls.Add(this.label_ListenIP);
            this.Controls.Add(this.textBox_Port);
            this.Controls.Add(this.label_Port);
            this.Controls.Add(this.checkBox_EnableRealtimeManage);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_EnableFTPManage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfInternet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "网络设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SettingOfInternet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Minutes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
        public Form_SettingOfInternet()
        {
            InitializeComponent();
        }

        private void Form_SettingOfInternet_Load(object sender, EventArgs e)
        {
            if (!_bLoad)
            {
                // These defaults are written into sysData itself, so they remain even if the
                // dialog is cancelled.
                if (SysConfig.sysData.FTPPort <= 0)
                {
                    SysConfig.sysData.FTPPort = 21;
                }

                // Ports of 1024 or below become 12888, the same lower limit that OK enforces on
                // input.
                if (SysConfig.sysData.TCPListenPort <= 1024)
                {
                    SysConfig.sysData.TCPListenPort = 12888;
                }

                if (SysConfig.sysData.FTPHeartBeat <= 0)
                {
                    SysConfig.sysData.FTPHeartBeat = 1;
                }

                checkBox_EnableRealtimeManage.Checked = SysConfig.sysData.IsEnableTCPReceive;
                textBox_Port.Text = SysConfig.sysData.TCPListenPort.ToString();

                List<string> listenIPList;
                Nova.Computer.GetValidIPAddress(out listenIPList);

                // Items are added in list order, so an index into listenIPList is also the
                // matching combo box index used below.
                for (int i = 0; i < listenIPList.Count; ++i)
                {
                    comboBox_ListenIP.Items.Add(listenIPList[i]);
                }

                // Falls back to the first address when the saved one is not local now. With no
                // address at all, nothing is selected.
                if (listenIPList.Contains(SysConfig.sysData.TCPListenIP))
                {
                    comboBox_ListenIP.SelectedIndex = listenIPList.IndexOf(SysConfig.sysData.TCPListenIP);
                }
                else if (comboBox_ListenIP.Items.Count > 0)
                {
                    comboBox_ListenIP.SelectedIndex = 0;
                }

                checkBox_EnableFTPManage.Checked = SysConfig.sysData.IsEnableFTPReceive;
                textBox_FTPAddress.Text = SysConfig.sysData.FTPAddress;
                textBox_FTPPort.Text = SysConfig.sysData.FTPPort.ToString();
                textBox_FTPUserName.Text = SysConfig.sysData.UserName;
                textBox_Password.Text = SysConfig.sysData.Password;
                // The connection password and the FTP password both come from the single
                // sysData.Password field.
                textBox_ConnectPsw.Text = SysConfig.sysData.Password;
                // An empty saved password leaves the password option off. A non-empty one turns it
                // on, and its CheckedChanged handler enables the box.
                if (textBox_ConnectPsw.Text == string.Empty)
                {
                    checkBox_SetPsw.Checked = false;
                }
                else
                {
                    checkBox_SetPsw.Checked = true;
                }
                // The control allows 1 to 60, and Load raises only values below 1.
                numericUpDown_Minutes.Value = SysConfig.sysData.FTPHeartBeat;
                MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath,this);
            }

            _bLoad = true;
        }


        private void checkBox_EnableRealtimeManage_Click(object sender, EventArgs e)
        {
            comboBox_ListenIP.Enabled = checkBox_EnableRealtimeManage.Checked;
            textBox_Port.Enabled = checkBox_EnableRealtimeManage.Checked;
        }

        private void checkBox_EnableFTPManage_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Validation returns at the first error with the dialog still open and sysData unchanged.
        /// For example, a port entered as "80" parses but fails the check that it must exceed 1024.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Both ports stay 0 when their section is off, but in that case they are never stored.
            int tcpListenPort = 0;
            int ftpPort = 0;
            if (checkBox_EnableRealtimeManage.Checked)
            {
                if (!int.TryParse(textBox_Port.Text, out tcpListenPort))
                {
                    CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("InputCorrectPort", "请输入正确的端口号!"));
                    return;
                }
                if (tcpListenPort <= 1024)
                {
                    CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("MustLargerThan1024", "端口号必须大于1024，请重新输入!"));
                    return;
                }
            }

            if (checkBox_EnableFTPManage.Checked)
            {
                // Only a completely empty address is rejected; the FTP port is checked only for
                // parsing as an integer, with no range check.
                if (textBox_FTPAddress.Text == "")
                {
                    CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("InputFTPAddr", "请输入FTP服务器地址!"));
                    return;
                }
                if (!int.TryParse(textBox_FTPPort.Text, out ftpPort))
                {
                    CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("InputCorrectFTPPort", "请输入正确的FTP端口号!"));
                    return;
                }
            }
            // Both flags are stored regardless, while a disabled section keeps its earlier values
            // in sysData.
            SysConfig.sysData.IsEnableFTPReceive = checkBox_EnableFTPManage.Checked;
            SysConfig.sysData.IsEnableTCPReceive = checkBox_EnableRealtimeManage.Checked;
          
            if (SysConfig.sysData.IsEnableFTPReceive)
            {
                SysConfig.sysData.FTPAddress = textBox_FTPAddress.Text;
                SysConfig.sysData.FTPPort = ftpPort;
                SysConfig.sysData.UserName = textBox_FTPUserName.Text;
                // The box is cleared first, so the FTP block stores an empty string into Password.
                textBox_Password.Text = String.Empty;
                SysConfig.sysData.Password = textBox_Password.Text;
                SysConfig.sysData.FTPHeartBeat = (int)numericUpDown_Minutes.Value;
            }
            // This block runs after the FTP block, so when both sections are enabled, the
            // connection password is the value left in sysData.Password.
            if (SysConfig.sysData.IsEnableTCPReceive)
            {
                SysConfig.sysData.TCPListenIP = comboBox_ListenIP.Text;
                SysConfig.sysData.TCPListenPort = tcpListenPort;
                // With the option off, an empty password is stored even if text was typed earlier.
                if (!checkBox_SetPsw.Checked)//如果没有设置连接密码，那么密码为空。
                {
                    textBox_ConnectPsw.Text = string.Empty;
                }
                SysConfig.sysData.Password = textBox_ConnectPsw.Text;
            }
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The designer starts the IP list and port box disabled; this handler keeps them in step
        /// with the checkbox.
        /// </summary>
        private void checkBox_EnableRealtimeManage_CheckedChanged(object sender, EventArgs e)
        {
            comboBox_ListenIP.Enabled = checkBox_EnableRealtimeManage.Checked;
            textBox_Port.Enabled = checkBox_EnableRealtimeManage.Checked;
        }

        /// <summary>
        /// These FTP controls are also hidden by the designer, so enabling them has no visible
        /// effect.
        /// </summary>
        private void checkBox_EnableFTPManage_CheckedChanged(object sender, EventArgs e)
        {
            textBox_FTPAddress.Enabled = checkBox_EnableFTPManage.Checked;
            textBox_FTPPort.Enabled = checkBox_EnableFTPManage.Checked;
            textBox_FTPUserName.Enabled = checkBox_EnableFTPManage.Checked;
            textBox_Password.Enabled = checkBox_EnableFTPManage.Checked;
            numericUpDown_Minutes.Enabled = checkBox_EnableFTPManage.Checked;
        }

        /// <summary>
        /// Unchecking also clears the typed password, so nothing stale remains if the option is
        /// turned back on.
        /// </summary>
        private void checkBox_SetPsw_CheckedChanged(object sender, EventArgs e)
        {
            textBox_ConnectPsw.Enabled = checkBox_SetPsw.Checked;
            if (!checkBox_SetPsw.Checked)
            {
                textBox_ConnectPsw.Text = string.Empty;
            }
        }


    }
}
