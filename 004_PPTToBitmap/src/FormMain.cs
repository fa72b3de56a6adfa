/*
 * A Windows Forms dialog that lets the user pick a PowerPoint file and an existing output folder.
 * PowerPoint then saves the presentation as bitmaps on a thread-pool thread, while a borderless
 * modal form shows a waiting message. The constructor that takes a string splits it on '#' into a
 * language name and a handshake value; a mismatch turns on a timer that later shows an
 * authorization message and closes the window. On Load, the language name picks the resource file,
 * the font and the lookup table that GetLangInfoText reads for every message box text. Font-change
 * messages seen in WndProc go to WindowFontUpdate, whose event applies the new font to the form.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Drawing;
using Nova.FontUpdate;
using Nova.Resource.Language;
using Nova.Windows.Forms;

namespace PPTToBitmap
{
    /// <summary>
    /// 窗口类，用于将PPT转换为位图，完成转换功能
    /// </summary>
    public class FormMain : Office2007Form
    {
        //定义委托，用于更改PPT转换成图片
        private delegate void UpdateControlFont(Control control, Font font);
        /// <summary>
        /// Matches ChangePPTToBitmap, so button_Convert_Click can start it through BeginInvoke,
        /// which runs it off the UI thread and calls ConvertOver when it ends.
        /// </summary>
        private delegate void ChangePPTToBitmapDelegate(string pptFileName, string bitmapFolder);
        //用于保存语言变量
        private string _langName = "zh_CN";
        //正在转换提示窗口
        private Form_Process _processForm;
        //客户端验证用于验证工具的使用OEM软件授权
        private readonly string HANDSHAKE_CODE = "PPT2BMP";
        /// <summary>
        /// Splits the single start argument; for example "en-US#PPT2BMP" gives the language "en-US"
        /// and the handshake "PPT2BMP".
        /// </summary>
        private readonly char SEPERATE = '#';
        /// <summary>
        /// Stays empty unless the argument has at least two parts; the parameterless constructor
        /// never compares it, so only the string constructor can turn on the close timer.
        /// </summary>
        private string _handShakeCode = "";

        //用于保存从Lan目录下相应语言文件中读取的语言项
        private Hashtable _lanTable = null;
        //用于处理字体更新消息
        private WindowFontUpdate _fontUpdate = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown numericUpDown_Height;
        private System.Windows.Forms.Label label_Height;
        private System.Windows.Forms.Button button_BrowseFolder;
        /// <summary>
        /// Read-only, so its text comes only from the folder dialog; button_Convert_Click still
        /// checks that it is non-empty and exists.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_SaveFolder;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.GroupBox groupBox_ConvertPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_Folder;
        private System.Windows.Forms.Button button_Convert;
        private System.Windows.Forms.TextBox textBox_PPTFilePath;
        private System.Windows.Forms.NumericUpDown numericUpDown_Width;
        private System.Windows.Forms.Label label_PPTFilePath;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Label label_Width;
        private System.Windows.Forms.GroupBox groupBox_ConvertSize;
        private System.Windows.Forms.OpenFileDialog openFileDialog_OpenPPT;
        /// <summary>
        /// Its 10000 ms interval is set in InitializeComponent; it is enabled only by
        /// FormMain(string) when the handshake does not match.
        /// </summary>
        private System.Windows.Forms.Timer timer_Close;

        /// <summary>
        /// 无参的构造函数
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            this._handShakeCode = "";
            this._fontUpdate = new WindowFontUpdate();
            this._fontUpdate.OnUpdateFontEvent += new UpdateFontEventHandler(OnfontUpdate_OnUpdateFontEvent);
        }

        /// <summary>
        /// 带有客户化接口的构造函数，第一个参数为语言类型，第二个参数应该验证码
        /// </summary>
        /// <param name="args">第一个参数为语言类型，第二个参数应该验证码</param>
        public FormMain(string args)
        {
            // Controls are built first because the handshake check below sets timer_Close.Enabled.
            this.InitializeComponent();
            string[] strArray = args.Split(new char[] { this.SEPERATE });
            // With fewer than two parts, such as "en-US" alone, both fields keep their defaults,
            // so the empty handshake fails the check; any parts after the second are ignored.
            if (strArray.Length >= 2)
            {
                this._langName = strArray[0];
                this._handShakeCode = strArray[1];
            }
            if (this._handShakeCode != this.HANDSHAKE_CODE)
            {
                this.timer_Close.Enabled = true;
            }
            this._fontUpdate = new WindowFontUpdate();
            this._fontUpdate.OnUpdateFontEvent += new UpdateFontEventHandler(this.OnfontUpdate_OnUpdateFontEvent);
        }

        /// <summary>
        /// Every window message is passed to the font updater before normal processing, so
        /// font-change broadcasts reach OnfontUpdate_OnUpdateFontEvent while default handling still
        /// runs.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            //调用消息处理函数
            this._fontUpdate.ReceiveFontMessage(msg);
            base.WndProc(ref msg);
        }

        /// <summary>
        /// 消息处理时间，实现窗口中字体的更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnfontUpdate_OnUpdateFontEvent(object sender, UpdateFontEventArgs e)
        {
            InvokeUpdateControlsFont(this, e.FontMsg);
        }

        /// <summary>
        /// 根据语言名称获得语言文件的全路径名称
        /// </summary>
        /// <param name="lang">语言的名称：中文：zh-CN,英文：en-US</param>
        /// <returns>语言文件的全路径</returns>
        private string GetLanFileName(string lang)
        {
            // Example: "en-US" gives <StartupPath>\Lang\PPTToBitmap.en-US.resources; the file's
            // existence is not checked here.
            return Application.StartupPath + @"\Lang\PPTToBitmap." + lang + ".resources";
        }

        /// <summary>
        /// 用POWERPOINT将PPT文件打开，转换为图片保存再指定的文件夹下
        /// </summary>
        /// <param name="pptFileName">PPT文件的全路径名</param>
        /// <param name="bitmapFolder">目标图片的文件夹名称</param>
        private void ChangePPTToBitmap(string pptFileName, string bitmapFolder)
        {
            // Runs on a thread-pool thread through ChangePPTToBitmapDelegate; it opens the file
            // read-only, not as untitled, and without a PowerPoint window.
            PowerPoint.ApplicationClass applicationClass = new PowerPoint.ApplicationClass();
            PowerPoint.Presentation presentation = applicationClass.Presentations.Open(pptFileName, Microsoft.Office.Core.MsoTriState.msoTrue,
                Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
            // Saves in BMP format with the chosen folder path as the target name and without
            // embedded TrueType fonts, then closes the presentation.
            presentation.SaveAs(bitmapFolder, PowerPoint.PpSaveAsFileType.ppSaveAsBMP, Microsoft.Office.Core.MsoTriState.msoFalse);
            presentation.Close();
        }

        /// <summary>
        /// 根据名称获得语言表的值
        /// </summary>
        /// <param name="infoName">名称</param>
        /// <param name="defaultInfText">缺省值</param>
        /// <returns></returns>
        private string GetLangInfoText(string infoName, string defaultInfText)
        {
            // Keys are lowercased before lookup, so "ChoosePPT" is found only under "chooseppt";
            // until FormMain_Load fills _lanTable it is null and every call returns the default
            // text.
            if ((_lanTable != null) && (_lanTable.Contains(infoName.ToLower())))
            {
                return (string)_lanTable[infoName.ToLower()];
            }
            return defaultInfText;
        }

        /// <summary>
        /// 调用更改窗口中的文字字体的功能函数
        /// </summary>
        /// <param name="control">控件</param>
        /// <param name="font">字体</param>
        private void InvokeUpdateControlsFont(Control control, Font font)
        {
            // Off the UI thread, only the control fonts are updated, through BeginInvoke on
            // FontAdjuster.UpdateCtrlFont with the given control; the message box and caption
            // settings change only in the direct branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new UpdateControlFont(FontAdjuster.UpdateCtrlFont), control, font);
            }
            else
            {
                FontAdjuster.UpdateCtrlFont(this, font);
                // Message boxes shown later through CustomMessageBox take the same font, with
                // scaling mode None, matching this form's own AutoScaleMode.
                CustomMessageBox.WindowFont = font;
                CustomMessageBox.WindowAutoScaleMode = AutoScaleMode.None;
                CaptionFont = font;
            }
        }

        /// <summary>
        /// 更改窗口中的字体
        /// </summary>
        /// <param name="lang">语言名称</param>
        private void UpdateFont(string lang)
        {

            Font font;
            // Only the exact name "zh-CN" selects SimSun 9 pt; any other name, such as "en-US",
            // gets Arial 8 pt.
            if (lang.Equals("zh-CN"))
            {
                font = new Font("宋体", 9f);
            }
            else
            {
                font = new Font("Arial", 8f);
            }

            InvokeUpdateControlsFont(this, font);
        }

        /// <summary>
        /// 点击转换时间，用于将PPT文件转换为位图，存放在指定的文件夹下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Convert_Click(object sender, EventArgs e)
        {
            // The checks run in order: file path empty, file missing, folder empty, folder
            // missing; the first failure shows its localized text and returns before any
            // conversion starts.
            if (this.textBox_PPTFilePath.Text == "")
            {
                CustomMessageBox.ShowCustomMessageBox(this,GetLangInfoText("ChoosePPT", "请选择待转换的PPT路径!"));               
                return;
            }
            else if (!File.Exists(this.textBox_PPTFilePath.Text))
            {
                CustomMessageBox.ShowCustomMessageBox(this,GetLangInfoText("PPTNoExist", "所选择的PPT文件不存在!"));
                return;
            }

            if (this.textBox_SaveFolder.Text == "")
            {
                CustomMessageBox.ShowCustomMessageBox(this,GetLangInfoText("ChooseBmpPath", "请选择图片存储路径!"));
                return;
            }
            else if (!Directory.Exists(this.textBox_SaveFolder.Text))
            {
                CustomMessageBox.ShowCustomMessageBox(this,GetLangInfoText("BmpPathNoExist", "转换后的图片存储路径不存在!"));
                return;
            }

            //用委托启动一个转换线程
            ChangePPTToBitmapDelegate convert = new ChangePPTToBitmapDelegate(ChangePPTToBitmap);
            // The conversion starts before the progress form exists. This works because
            // ConvertOver returns to the UI thread through Invoke, which the UI thread only
            // handles once ShowDialog below is pumping messages, and by then _processForm is set.
            convert.BeginInvoke(textBox_PPTFilePath.Text, textBox_SaveFolder.Text, new AsyncCallback(ConvertOver), null);

            this._processForm = new Form_Process();
            this._processForm.Info = GetLangInfoText("Converting", "正在转换, 请稍候......");
            this._processForm.Font = this.Font;
            // Blocks this handler until ConvertOver closes the form; the next line then disposes
            // it.
            this._processForm.ShowDialog();
            this._processForm.Dispose();
        }

        /// <summary>
        /// 转换结束回调函数
        /// </summary>
        /// <param name="result"></param>
        private void ConvertOver(IAsyncResult result)
        {
            // The callback arrives on the worker thread, so it calls itself again on the UI
            // thread; Invoke holds the worker until the finished message box is dismissed.
            if (this.InvokeRequired)
                this.Invoke(new AsyncCallback(ConvertOver), result);
            else
            {
                // Closing ends the ShowDialog in button_Convert_Click, which then disposes it (Mono's
                // modal loop never ends for a form disposed inside it).
                _processForm.Close();
                CustomMessageBox.ShowCustomMessageBox(this,GetLangInfoText("ConvertFinished", "转换完成!"));
            }
        }

        /// <summary>
        /// 浏览PPT文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Browse_Click(object sender, EventArgs e)
        {
            // The filter lists .ppt, .pps, .pptx and .ppsx files; cancelling leaves the current
            // path unchanged.
            openFileDialog_OpenPPT.Filter = "PPT(*.ppt;*.pps;*.pptx;*.ppsx)|*.ppt;*.pps;*.pptx;*.ppsx";
            if (openFileDialog_OpenPPT.ShowDialog() == DialogResult.OK)
            {
                textBox_PPTFilePath.Text = openFileDialog_OpenPPT.FileName;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 浏览保存位图的文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_BrowseFolder_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog_Folder.ShowDialog() == DialogResult.OK)
            {
                textBox_SaveFolder.Text = folderBrowserDialog_Folder.SelectedPath;
            }
        }

        /// <summary>
        /// 关闭动作，说明该工具的使用需要授权
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Close_Tick(object sender, EventArgs e)
        {
            // Runs once the 10000 ms interval has passed after a handshake mismatch; the text
            // comes from the language table under "NoAuthr" when that entry is present.
            CustomMessageBox.ShowCustomMessageBox(this,GetLangInfoText("NoAuthr", "该软件未经授权打开,准备关闭!"));
            this.Close();
        }

        /// <summary>
        /// 窗口装载，用于初始化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Order matters: the path and font come first, then the control texts and the message
            // table are read from the same file, and CustomMessageBox is pointed at that file for
            // later dialogs.
            string langFilePath = GetLanFileName(_langName);
            UpdateFont(_langName);

            MultiLanguageUtils.UpdateLanguage(langFilePath, this);
            // _lanTable is passed by ref so the call can replace the initial null reference with
            // the table read under "FormMain_Info".
            MultiLanguageUtils.ReadLanguageResource(langFilePath, "FormMain_Info", ref _lanTable);

            CustomMessageBox.LangFileName = langFilePath;
        }

        /// <summary>
        /// 释放窗口资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components holds timer_Close, so disposing it releases the timer along with the
            // form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗口中的控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.numericUpDown_Height = new System.Windows.Forms.NumericUpDown();
            this.label_Height = new System.Windows.Forms.Label();
            this.button_BrowseFolder = new System.Windows.Forms.Button();
            this.textBox_SaveFolder = new System.Windows.Forms.TextBox();
            this.button_Exit = new System.Windows.Forms.Button();
            this.groupBox_ConvertPath = new System.Windows.Forms.GroupBox();
            this.folderBrowserDialog_Folder = new System.Windows.Forms.FolderBrowserDialog();
            this.button_Convert = new System.Windows.Forms.Button();
            this.textBox_PPTFilePath = new System.Windows.Forms.TextBox();
            this.numericUpDown_Width = new System.Windows.Forms.NumericUpDown();
            this.label_PPTFilePath = new System.Windows.Forms.Label();
            this.button_Browse = new System.Windows.Forms.Button();
            this.label_Width = new System.Windows.Forms.Label();
            this.groupBox_ConvertSize = new System.Windows.Forms.GroupBox();
            this.openFileDialog_OpenPPT = new System.Windows.Forms.OpenFileDialog();
            this.timer_Close = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).BeginInit();
            this.groupBox_ConvertPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).BeginInit();
            this.groupBox_ConvertSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // numericUpDown_Height
            // 
            this.numericUpDown_Height.Location = new System.Drawing.Point(214, 19);
            this.numericUpDown_Height.Name = "numericUpDown_Height";
            this.numericUpDown_Height.Size = new System.Drawing.Size(79, 21);
            this.numericUpDown_Height.TabIndex = 6;
            // 
            // label_Height
            // 
            this.label_Height.AutoSize = true;
            this.label_Height.Location = new System.Drawing.Point(162, 25);
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size(35, 12);
            this.label_Height.TabIndex = 5;
            this.label_Height.Text = "高度:";
            // 
            // button_BrowseFolder
            // 
            this.button_BrowseFolder.Location = new System.Drawing.Point(290, 17);
            this.button_BrowseFolder.Name = "button_BrowseFolder";
            this.button_BrowseFolder.Size = new System.Drawing.Size(25, 24);
            this.button_BrowseFolder.TabIndex = 6;
            this.button_BrowseFolder.Text = "...";
            this.button_BrowseFolder.UseVisualStyleBackColor = true;
            this.button_BrowseFolder.Click += new System.EventHandler(this.button_BrowseFolder_Click);
            // 
            // textBox_SaveFolder
            // 
            this.textBox_SaveFolder.Location = new System.Drawing.Point(9, 19);
            this.textBox_SaveFolder.Name = "textBox_SaveFolder";
            this.textBox_SaveFolder.ReadOnly = true;
            this.textBox_SaveFolder.Size = new System.Drawing.Size(282, 21);
            this.textBox_SaveFolder.TabIndex = 5;
            // 
            // button_Exit
            // 
            this.button_Exit.Location = new System.Drawing.Point(231, 115);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(75, 28);
            this.button_Exit.TabIndex = 13;
            this.button_Exit.Text = "退出";
            this.button_Exit.UseVisualStyleBackColor = true;
            this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
            // 
            // groupBox_ConvertPath
            // 
            this.groupBox_ConvertPath.Controls.Add(this.button_BrowseFolder);
            this.groupBox_ConvertPath.Controls.Add(this.textBox_SaveFolder);
            this.groupBox_ConvertPath.ForeColor = System.Drawing.Color.Black;
            this.groupBox_ConvertPath.Location = new System.Drawing.Point(1, 54);
            this.groupBox_ConvertPath.Name = "groupBox_ConvertPath";
            this.groupBox_ConvertPath.Size = new System.Drawing.Size(322, 53);
            this.groupBox_ConvertPath.TabIndex = 11;
            this.groupBox_ConvertPath.TabStop = false;
            this.groupBox_ConvertPath.Text = "转换后图片存储路径";
            // 
            // button_Convert
            // 
            this.button_Convert.Location = new System.Drawing.Point(150, 115);
            this.button_Convert.Name = "button_Convert";
            this.button_Convert.Size = new System.Drawing.Size(75, 28);
            this.button_Convert.TabIndex = 12;
            this.button_Convert.Text = "转换";
            this.button_Convert.UseVisualStyleBackColor = true;
            this.button_Convert.Click += new System.EventHandler(this.button_Convert_Click);
            // 
            // textBox_PPTFilePath
            // 
            this.textBox_PPTFilePath.Location = new System.Drawing.Point(8, 25);
            this.textBox_PPTFilePath.Name = "textBox_PPTFilePath";
            this.textBox_PPTFilePath.ReadOnly = true;
            this.textBox_PPTFilePath.Size = new System.Drawing.Size(283, 21);
            this.textBox_PPTFilePath.TabIndex = 8;
            // 
            // numericUpDown_Width
            // 
            this.numericUpDown_Width.Location = new System.Drawing.Point(62, 19);
            this.numericUpDown_Width.Name = "numericUpDown_Width";
            this.numericUpDown_Width.Size = new System.Drawing.Size(79, 21);
            this.numericUpDown_Width.TabIndex = 4;
            // 
            // label_PPTFilePath
            // 
            this.label_PPTFilePath.AutoSize = true;
            this.label_PPTFilePath.Location = new System.Drawing.Point(8, 9);
            this.label_PPTFilePath.Name = "label_PPTFilePath";
            this.label_PPTFilePath.Size = new System.Drawing.Size(59, 12);
            this.label_PPTFilePath.TabIndex = 7;
            this.label_PPTFilePath.Text = "文件路径:";
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new System.Drawing.Point(291, 23);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(25, 24);
            this.button_Browse.TabIndex = 9;
            this.button_Browse.Text = "...";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // label_Width
            // 
            this.label_Width.AutoSize = true;
            this.label_Width.Location = new System.Drawing.Point(12, 25);
            this.label_Width.Name = "label_Width";
            this.label_Width.Size = new System.Drawing.Size(35, 12);
            this.label_Width.TabIndex = 4;
            this.label_Width.Text = "宽度:";
            // 
            // groupBox_ConvertSize
            // 
            this.groupBox_ConvertSize.Controls.Add(this.numericUpDown_Height);
            this.groupBox_ConvertSize.Controls.Add(this.label_Height);
            this.groupBox_ConvertSize.Controls.Add(this.numericUpDown_Width);
            this.groupBox_ConvertSize.Controls.Add(this.label_Width);
            this.groupBox_ConvertSize.Enabled = false;
            this.groupBox_ConvertSize.ForeColor = System.Drawing.Color.Black;
            this.groupBox_ConvertSize.Location = new System.Drawing.Point(8, 113);
            this.groupBox_ConvertSize.Name = "groupBox_ConvertSize";
            this.groupBox_ConvertSize.Size = new System.Drawing.Size(132, 28);
            this.groupBox_ConvertSize.TabIndex = 10;
            this.groupBox_ConvertSize.TabStop = false;
            this.groupBox_ConvertSize.Text = "转换大小";
            this.groupBox_ConvertSize.Visible = false;
            // 
            // timer_Close
            // 
            this.timer_Close.Interval = 10000;
            this.timer_Close.Tick += new System.EventHandler(this.timer_Close_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(324, 150);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.groupBox_ConvertPath);
            this.Controls.Add(this.button_Convert);
            this.Controls.Add(this.textBox_PPTFilePath);
            this.Controls.Add(this.label_PPTFilePath);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.groupBox_ConvertSize);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PPT转换为位图";
            this.Load += new System.EventHandler(this.FormMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).EndInit();
            this.groupBox_ConvertPath.ResumeLayout(false);
            this.groupBox_ConvertPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).EndInit();
            this.groupBox_ConvertSize.ResumeLayout(false);
            this.groupBox_ConvertSize.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
