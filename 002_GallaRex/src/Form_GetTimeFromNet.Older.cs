/*
 * Dialog that sets the machine's clock from a time read over the web, and holds an automatic-sync
 * period setting. Pressing the sync button runs GetTimeFromNet on a thread-pool thread while a
 * modal progress dialog is shown. The worker fetches and parses the time into _curTimeFromNet.
 * SetTimeGotResult then moves back to the UI thread, closes the progress dialog, sets the local
 * clock and reports success or failure. The check box and numeric period are exposed through
 * IsAutoSetTime and SetTimePeriod, and the form itself only keeps them in step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;

using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;

using Nova;
using Nova.Control;
using Nova.Windows.Forms;

namespace GallaRex
{
    public class Form_GetTimeFromNet : DevComponents.DotNetBar.Office2007Form
    {
        #region 初始化
        
        public Form_GetTimeFromNet()
        {
            InitializeComponent();
        }

        #region 操作时间的逻辑

        //网络获取时间。
        public static bool GetNetStandardTime(out DateTime netTime)
        {
            // Preset so the out parameter is assigned even when all three attempts fail and false
            // is returned.
            netTime = DateTime.Now;
            // Up to three attempts. Any exception in an attempt, whether from the network, a
            // missing field or a bad parse, moves on to the next one.
            for (int i = 0; i < 3; i++)
            {
                System.Net.WebRequest webRequest = null;
                System.Net.WebResponse webResponse = null;
                try
                {
                    webRequest = System.Net.WebRequest.Create(@" http://www.beijing-time.org/time.asp");
                    webResponse = webRequest.GetResponse();
                    string html = string.Empty;
                    using (System.IO.Stream resStream = webResponse.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(resStream, Encoding.UTF8))
                        {
                            html = sr.ReadToEnd();
                        }
                    }

                    // The body is split on ';' and line breaks are stripped, so each piece is a
                    // key=value item. Items 1–3 give year, month and day and items 5–7 give hour,
                    // minute and second, each taken after its first '='. Items 0 and 4 are
                    // ignored, and fewer than eight items throws into the catch.
                    var strArr = html.Split(';');
                    for (int index = 0; index < strArr.Length; index++)
                    {
                        strArr[index] = strArr[index].Replace("\r\n", "");
                    }
                    string yearItem = strArr[1];
                    char[] separator = new char[] { '=' };
                    string strYear = yearItem.Split(separator)[1];
                    string monthItem = strArr[2];
                    char[] monthSeparator = new char[] { '=' };
                    string strMonth = monthItem.Split(monthSeparator)[1];
                    string dayItem = strArr[3];
                    char[] daySeparator = new char[] { '=' };
                    string strDay = dayItem.Split(daySeparator)[1];
                    string hourItem = strArr[5];
                    char[] hourSeparator = new char[] { '=' };
                    string strHour = hourItem.Split(hourSeparator)[1];
                    string minuteItem = strArr[6];
                    char[] minuteSeparator = new char[] { '=' };
                    string strMinute = minuteItem.Split(minuteSeparator)[1];
                    string secondItem = strArr[7];
                    char[] secondSeparator = new char[] { '=' };
                    string strSecond = secondItem.Split(secondSeparator)[1];
                    // DateTime.Parse uses the current culture on the assembled "y-M-d h:m:s" text,
                    // and a failure here also counts as a failed attempt.
                    netTime = DateTime.Parse(strYear + "-" + strMonth + "-" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond);
                    netTime = netTime.AddSeconds(11.0);
                    if (webResponse != null)
                    {
                        webResponse.Close();
                    }
                    if (webRequest != null)
                    {
                        webRequest.Abort();
                    }
                    DateTime dt1 = DateTime.Now;
                    TimeSpan dt1_span = dt1.ToUniversalTime().Subtract(dt1);
                    DateTime dt2 = netTime.Subtract(new TimeSpan(8, 0, 0));
                    netTime = dt2.Subtract(dt1_span);
                    return true;
                }
                catch (Exception ex)
                {
                    // Only the message is traced. The loop then retries.
                    Trace.WriteLine("GetNetStandardTime:" + ex.Message);
                    continue;
                }

            }
            return false;
        }
        
        /// <summary>
        /// Copies year through second into the structure. Milliseconds and day of week keep their
        /// defaults, and the result is whatever SetLocalTime reports.
        /// </summary>
        public static bool AdjustLocalTime(DateTime time)
        {
            Nova.Runtime.InteropServices.APISystem.SystemTime st;
            st = new Nova.Runtime.InteropServices.APISystem.SystemTime();
            st.wYear = (ushort)time.Year;
            st.wMonth = (ushort)time.Month;
            st.wDay = (ushort)time.Day;
            st.wHour = (ushort)time.Hour;
            st.wMinute = (ushort)time.Minute;
            st.wSecond = (ushort)time.Second;
            return Nova.Runtime.InteropServices.APISystem.SetLocalTime(ref st);
        }
        
        private delegate void GetTimeFromNetDelegate(Form processFrm);
        /// <summary>
        /// Runs off the UI thread. It writes _curTimeFromNet, which SetTimeGotResult reads after
        /// switching to the UI thread.
        /// </summary>
        private void GetTimeFromNet(Form processFrm)
        {
            bool bRes = GetNetStandardTime(out _curTimeFromNet);

            SetTimeGotResult(processFrm, bRes);
        }

        private delegate void SetTimeGotResultDelegate(Form processFrm, bool bRes);
        private void SetTimeGotResult(Form processFrm, bool bRes)
        {
            // Invoke blocks the worker until the UI thread has run this method again. Exceptions
            // from the call, such as an already closed form, are swallowed.
            if (this.InvokeRequired)
            {
                try
                {
                    SetTimeGotResultDelegate set_time_got = new SetTimeGotResultDelegate(SetTimeGotResult);
                    this.Invoke(set_time_got, new object[] { processFrm, bRes });
                }
                catch (System.Exception)
                {
                	
                }
            }
            else
            {
                // Setting DialogResult ends the progress dialog's ShowDialog in
                // button_SetTime_Click.
                processFrm.DialogResult = DialogResult.OK;        // 关闭窗口

                // Because of the short circuit, the clock is only changed when the fetch
                // succeeded.
                if (bRes && AdjustLocalTime(_curTimeFromNet))
                {
                    CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("SetTimeSucceed", "对时完成!"));
                }
                else
                {
                    CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("SetTimeFailed", "对时失败!"));
                }
            }
        }
                
        #endregion

        // 网络对时
        DateTime _curTimeFromNet = new DateTime();

        #endregion


        #region Property
        
        /// <summary>
        /// The setter also enables or disables the period field, matching what
        /// checkBox_PeriodSetTime_Click does on user clicks.
        /// </summary>
        public bool IsAutoSetTime
        {
            set
            {
                checkBox_PeriodSetTime.Checked = value;
                numericUpDown_TimePeriod.Enabled = value;
            }
            get
            {
                return checkBox_PeriodSetTime.Checked;
            }
        }

        public int SetTimePeriod
        {
            set
            {
                // Any exception from the control is swallowed and the caller gets no error. This
                // includes a value outside the Minimum of 5 and Maximum of 360 set in
                // InitializeComponent.
                try
                {
                    numericUpDown_TimePeriod.Value = value;
                }
                catch
                { }
            }
            get
            {
                return (int)numericUpDown_TimePeriod.Value;
            }
        }
 
        #endregion

        #region Control's Events

        /// <summary>
        /// The worker starts before ShowDialog, and ShowDialog's message loop services its Invoke.
        /// The dialog blocks here until SetTimeGotResult sets its DialogResult, and is then
        /// disposed.
        /// </summary>
        private void button_SetTime_Click(object sender, EventArgs e)
        {
            using (SelmeTro.UI.Form_ShowProcess dlg = new SelmeTro.UI.Form_ShowProcess())
            {
                dlg.TopMost = true;
                dlg.ProcessInfo = FormMain.GetLangInfoText("SettingTime", "正在获取时间，请稍后......");
                dlg.Font = this.Font;


                GetTimeFromNetDelegate get_time_from_net = new GetTimeFromNetDelegate(GetTimeFromNet);
                get_time_from_net.BeginInvoke(dlg, null, null);

                dlg.ShowDialog(this);
            }
        }

        private void checkBox_PeriodSetTime_Click(object sender, EventArgs e)
        {
            numericUpDown_TimePeriod.Enabled = checkBox_PeriodSetTime.Checked;
        }

        /// <summary>
        /// Closes this dialog with OK and leaves the current settings in place.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void Form_GetTimeFromNet_Click(object sender, EventArgs e)
        {
            // Clicking the form background moves focus onto the label, off the input controls.
            label_Period.Focus();
        }

        private void Form_GetTimeFromNet_Load(object sender, EventArgs e)
        {
            // Replaces control texts with entries from the language file.
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);

        }

        #endregion Control's Events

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

        /// <summary>
        /// AcceptButton is the sync button, so Enter starts a sync. CancelButton closes with
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_SetTime = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.checkBox_PeriodSetTime = new System.Windows.Forms.CheckBox();
            this.label_TimeUnit = new System.Windows.Forms.Label();
            this.numericUpDown_TimePeriod = new Nova.Control.NumericUpDownWithoutNull();
            this.label_Period = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimePeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // button_SetTime
            // 
            this.button_SetTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_SetTime.AutoEllipsis = true;
            this.button_SetTime.Location = new System.Drawing.Point(8, 74);
            this.button_SetTime.Name = "button_SetTime";
            this.button_SetTime.Size = new System.Drawing.Size(108, 28);
            this.button_SetTime.TabIndex = 1;
            this.button_SetTime.Text = "立即对时";
            this.button_SetTime.UseVisualStyleBackColor = true;
            this.button_SetTime.Click += new System.EventHandler(this.button_SetTime_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(247, 74);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // checkBox_PeriodSetTime
            // 
            this.checkBox_PeriodSetTime.AutoEllipsis = true;
            this.checkBox_PeriodSetTime.Location = new System.Drawing.Point(10, 6);
            this.checkBox_PeriodSetTime.Name = "checkBox_PeriodSetTime";
            this.checkBox_PeriodSetTime.Size = new System.Drawing.Size(323, 25);
            this.checkBox_PeriodSetTime.TabIndex = 5;
            this.checkBox_PeriodSetTime.Text = "自动对时";
            this.checkBox_PeriodSetTime.UseVisualStyleBackColor = true;
            this.checkBox_PeriodSetTime.Click += new System.EventHandler(this.checkBox_PeriodSetTime_Click);
            // 
            // label_TimeUnit
            // 
            this.label_TimeUnit.AutoEllipsis = true;
            this.label_TimeUnit.Location = new System.Drawing.Point(177, 36);
            this.label_TimeUnit.Name = "label_TimeUnit";
            this.label_TimeUnit.Size = new System.Drawing.Size(145, 25);
            this.label_TimeUnit.TabIndex = 8;
            this.label_TimeUnit.Text = "分";
            this.label_TimeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_TimePeriod
            // 
            this.numericUpDown_TimePeriod.Enabled = false;
            this.numericUpDown_TimePeriod.Location = new System.Drawing.Point(103, 38);
            this.numericUpDown_TimePeriod.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericUpDown_TimePeriod.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_TimePeriod.Name = "numericUpDown_TimePeriod";
            this.numericUpDown_TimePeriod.Size = new System.Drawing.Size(69, 21);
            this.numericUpDown_TimePeriod.TabIndex = 7;
            this.numericUpDown_TimePeriod.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label_Period
            // 
            this.label_Period.AutoEllipsis = true;
            this.label_Period.Location = new System.Drawing.Point(28, 36);
            this.label_Period.Name = "label_Period";
            this.label_Period.Size = new System.Drawing.Size(81, 25);
            this.label_Period.TabIndex = 6;
            this.label_Period.Text = "对时周期:";
            this.label_Period.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.Location = new System.Drawing.Point(144, 74);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 9;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // Form_GetTimeFromNet
            // 
            this.AcceptButton = this.button_SetTime;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(334, 107);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_TimeUnit);
            this.Controls.Add(this.numericUpDown_TimePeriod);
            this.Controls.Add(this.label_Period);
            this.Controls.Add(this.checkBox_PeriodSetTime);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SetTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_GetTimeFromNet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "网络对时";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_GetTimeFromNet_Load);
            this.Click += new System.EventHandler(this.Form_GetTimeFromNet_Click);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimePeriod)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button_SetTime;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.CheckBox checkBox_PeriodSetTime;
        private System.Windows.Forms.Label label_TimeUnit;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_TimePeriod;
        private System.Windows.Forms.Label label_Period;
        private System.Windows.Forms.Button button_OK;

        #endregion

    }
}
