/*
 * Provides a dialog that fetches the current time over HTTP and writes it to the local clock, and
 * lets a caller read or set an automatic-sync flag and a period in minutes. Clicking the sync
 * button starts GetTimeFromNet on a worker thread and shows a modal progress form at the same
 * time. GetNetStandardTime downloads and parses the time into _curTimeFromNet. SetTimeGotResult
 * then moves back to the UI thread, closes the progress form, applies the time with
 * AdjustLocalTime and reports success or failure.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using Nova.Runtime.InteropServices;
using System.IO;
using System.Text;
using DevComponents.DotNetBar;
using Nova.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// 网络对时窗口
    /// </summary>
    public class Form_GetTimeFromNet : Office2007Form
    {
        private System.Windows.Forms.Button button_SetTime;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.CheckBox checkBox_PeriodSetTime;
        private System.Windows.Forms.Label label_TimeUnit;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_TimePeriod;
        private System.Windows.Forms.Label label_Period;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Signature used to run GetTimeFromNet asynchronously through BeginInvoke.
        /// </summary>
        private delegate void GetTimeFromNetDelegate(Form processFrm);
        private System.Windows.Forms.Button button_OK;

        /// <summary>
        /// Written by the worker thread in GetTimeFromNet and read on the UI thread in
        /// SetTimeGotResult, after the Invoke hands control back.
        /// </summary>
        DateTime _curTimeFromNet;//从网络得到的当前时间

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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

        #endregion

        #region  属性和构造函数
        /// <summary>
        /// 自动对时标志
        /// </summary>
        public bool IsAutoSetTime
        {
            get
            {
                return this.checkBox_PeriodSetTime.Checked;
            }
            set
            {
                // Setting Checked in code does not raise the checkbox's Click event, so the period
                // box is enabled here as well as in checkBox_PeriodSetTime_Click.
                this.checkBox_PeriodSetTime.Checked = value;
                this.numericUpDown_TimePeriod.Enabled = value;
            }
        }

        /// <summary>
        /// 对时周期
        /// </summary>
        public int SetTimePeriod
        {
            get
            {
                return (int)this.numericUpDown_TimePeriod.Value;
            }
            set
            {
                // The designer limits the control to 5–360 minutes; any exception from the
                // assignment is swallowed, and the control keeps whatever value it then holds.
                try
                {
                    this.numericUpDown_TimePeriod.Value = value;
                }
                catch
                {
                }
            }
        }

        public Form_GetTimeFromNet()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        #endregion

        #region 网络对时从网上获得时间
        /// <summary>
        /// 从 http://www.beijing-time.org/time.asp 上获取标准时间（最多尝试3次），返回true：获取时间成功，false：获取时间失败
        /// </summary>
        public static bool GetNetStandardTime(out DateTime netTime)
        {
            // Assigned first so the out parameter has a value even when all attempts fail.
            netTime = DateTime.Now;
            WebRequest wRequest = null;
            WebResponse wResponse = null;
            // Up to three attempts; any exception, from the network, a missing field or a bad
            // parse, is traced and the loop retries, and the method returns false after the third
            // failure.
            for (int i = 0; i < 3; ++i)
            {
                try
                {
                    wRequest = WebRequest.Create(" http://www.beijing-time.org/time.asp");
                    wResponse = wRequest.GetResponse();
                    string responseString = string.Empty;
                    using (Stream stream = wResponse.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                        {
                            responseString = sr.ReadToEnd();
                        }
                    }
                    // The body is split into ';'-separated fields with CRLFs stripped; fields 1,
                    // 2, 3, 5, 6 and 7 are read by position, and field 4 is skipped.
                    string[] times = responseString.Split(new char[] { ';' });//时间划分 
                    for (int j = 0; j < times.Length; ++j)
                    {
                        times[j] = times[j].Replace("\r\n", "");
                    }
                    string yearStr = times[1];//年月日时分秒
                    string monthStr = times[2];
                    string dayStr = times[3];
                    string hourStr = times[5];
                    string minuteStr = times[6];
                    string secondStr = times[7];

                    // Each field is "key=value" and only the text after '=' is kept; for example
                    // "x=5" gives "5".
                    string time = yearStr.Split(new char[] { '=' })[1] + "-" + monthStr.Split(new char[] { '=' })[1] + "-" + dayStr.Split(new char[] { '=' })[1] +
                        " " + hourStr.Split(new char[] { '=' })[1] + ":" + minuteStr.Split(new char[] { '=' })[1] + ":" + secondStr.Split(new char[] { '=' })[1];
                    netTime = DateTime.Parse(time);
                    // A fixed 11 seconds is added to the parsed value.
                    netTime = netTime.AddSeconds(11);
                    if (wResponse != null)
                        wResponse.Close();
                    if (wRequest != null)
                        wRequest.Abort();

                    // utcTimeSpan is UTC minus local, so the result is parsed time − 8h + local
                    // offset; on a UTC+8 machine it stays unchanged, and on UTC+1 it becomes 7
                    // hours earlier.
                    DateTime nowTime = DateTime.Now;
                    TimeSpan utcTimeSpan = nowTime.ToUniversalTime().Subtract(nowTime);
                    DateTime gmtDate = (netTime.Subtract(new TimeSpan(8, 0, 0)));
                    netTime = gmtDate.Subtract(utcTimeSpan);
                    return true;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("GetNetStandardTime:" + ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// 设置本地计算机的时间，返回false：没有设置成功
        /// </summary> 
        public static bool AdjustLocalTime(DateTime time)
        {
            // Only year through second are copied; milliseconds and day-of-week stay at their
            // default values.
            APISystem.SystemTime st = new APISystem.SystemTime();
            st.wYear = (ushort)time.Year; // 年
            st.wMonth = (ushort)time.Month; // 月
            st.wDay = (ushort)time.Day; // 日
            st.wHour = (ushort)time.Hour; // 小时
            st.wMinute = (ushort)time.Minute; // 分钟
            st.wSecond = (ushort)time.Second; // 秒
            return APISystem.SetLocalTime(ref st); // 调用接口设置本地计算机时间
        }
        #endregion


        #region 对时处理函数

        /// <summary>
        /// 从网络上获取标准时间并且设置系统时间
        /// </summary>
        private void GetTimeFromNet(Form processFrm)
        {
            // Runs on the worker thread; the out argument writes straight into the shared field
            // before the result is passed on.
            SetTimeGotResult(processFrm, GetNetStandardTime(out this._curTimeFromNet));
        }

        private delegate void SetTimeGotResultDelegate(Form processFrm, bool bRes);
        private void SetTimeGotResult(Form processFrm, bool bRes)
        {
            // When called from the worker thread, the call is re-dispatched synchronously to the
            // UI thread; a failing Invoke, for example after the form is gone, is ignored.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new SetTimeGotResultDelegate(SetTimeGotResult), processFrm, bRes);
                }
                catch
                {
                }
                return;
            }
            // Ends the progress dialog's ShowDialog in button_SetTime_Click; AdjustLocalTime is
            // called only when fetching succeeded.
            processFrm.DialogResult = DialogResult.OK;
            if (bRes && AdjustLocalTime(_curTimeFromNet))
            {
                CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("SetTimeSucceed", "对时完成!"));
            }
            else
            {
                CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("SetTimeFailed", "对时失败!"));
            }
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// 从网络上获取标准时间并且设置系统时间
        /// </summary>
        private void button_SetTime_Click(object sender, EventArgs e)
        {
            // BeginInvoke must come before ShowDialog, because ShowDialog blocks until
            // SetTimeGotResult sets the progress form's DialogResult; the using block disposes the
            // form once it is closed.
            using (SelmeTro.UI.Form_ShowProcess showProcessFrm = new SelmeTro.UI.Form_ShowProcess())
            {
                showProcessFrm.TopMost = true;
                showProcessFrm.ProcessInfo = FormMain.GetLangInfoText("SettingTime", "正在获取时间，请稍后......");
                showProcessFrm.Font = this.Font;
                GetTimeFromNetDelegate processDelegate = new GetTimeFromNetDelegate(GetTimeFromNet);
                processDelegate.BeginInvoke(showProcessFrm, null, null);
                showProcessFrm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 单击自动对时复选框
        /// </summary>
        private void checkBox_PeriodSetTime_Click(object sender, EventArgs e)
        {
            // Keeps the period box usable only while automatic sync is checked.
            this.numericUpDown_TimePeriod.Enabled = this.checkBox_PeriodSetTime.Checked;
        }

        /// <summary>
        /// 单击确定按钮
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Closes the dialog so the caller can read IsAutoSetTime and SetTimePeriod; syncing
            // itself happens only through button_SetTime, which is also the Enter key's
            // AcceptButton.
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        /// <summary>
        /// 焦点离开周期输入框
        /// </summary>
        private void Form_GetTimeFromNet_Click(object sender, EventArgs e)
        {
            // Clicking empty form space moves focus onto the period label.
            this.label_Period.Focus();
        }
       
        private void Form_GetTimeFromNet_Load(object sender, EventArgs e)
        {
            // Applies the text from the language file at FormMain.LangFilePath to this form's
            // controls each time it loads.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }
    }
}
