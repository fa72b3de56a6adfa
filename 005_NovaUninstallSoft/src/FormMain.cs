/*
 * Finds the decoder packages listed in the configuration by their uninstall entries under
 * HKEY_LOCAL_MACHINE, lists them with their folders, and removes them after a countdown or when
 * the button is pressed. On load it first takes ownership of two decoder DLLs in the Windows
 * system32 folder and deletes them, then fills the list, and closes at once if no package is
 * found. Deletion runs on a BackgroundWorker that clears registry entries, deletes install folders
 * and start-menu and desktop shortcuts, and silently unregisters a decoder filter file. Small
 * Invoke helpers carry label, visibility and list updates back to the UI thread. UI text comes
 * from a language resource file chosen by the startup argument, and fonts follow the font messages
 * seen in WndProc.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Drawing;
using Nova.FontUpdate;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using Microsoft.Win32;

namespace Nova.UninstallSoft
{
    // The stubs library holds a Nova.Control namespace, which would hide the Control type here.
    using Control = System.Windows.Forms.Control;

    ///<summary>
    /// 主窗体
    ///</summary>
    public class FormMain : Office2007Form
    {
        #region 控件对象
        /// <summary>
        /// Container that owns both timers, so disposing it in Dispose also releases them.
        /// </summary>
        private IContainer components;
        private Button btnOK;
        private GroupBox groupBox1;
        private Label lbldesc;
        /// <summary>
        /// Enabled only when the handshake code is missing; its first tick shows a warning and
        /// closes the form.
        /// </summary>
        private Timer timer_Close;
        private ListView listViewSoft;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label lblMessage;
        private StatusStrip statusStrip1;
        /// <summary>
        /// One-second countdown tick, enabled only after IsHasOtherDecoderPackage finds at least
        /// one package.
        /// </summary>
        private Timer timer_Del;
        private Label labelDelTime;
        private Label lblTimeSpan;
        /// <summary>
        /// Hidden in the designer and made visible from the worker's DoWork while deletion runs.
        /// </summary>
        private ProgressControls.ProgressIndicator progressIndicator1;
        #endregion

        #region 窗体设计
        /// <summary>
        /// Releases the component container, and with it the timers, only on explicit disposal,
        /// then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. timer_Close (50000 ms) and timer_Del (1000 ms) start disabled and are
        /// enabled from code. ControlBox is false, so the form has no close box and ends only
        /// through the Close calls in the load, timer and worker-completion handlers. The Chinese
        /// texts set here are defaults that UpdateLangInfoText may replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbldesc = new System.Windows.Forms.Label();
            this.timer_Close = new System.Windows.Forms.Timer(this.components);
            this.listViewSoft = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lblMessage = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.timer_Del = new System.Windows.Forms.Timer(this.components);
            this.labelDelTime = new System.Windows.Forms.Label();
            this.lblTimeSpan = new System.Windows.Forms.Label();
            this.progressIndicator1 = new ProgressControls.ProgressIndicator();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(198, 167);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(69, 44);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "一键删除";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(-7, 153);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(479, 10);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // lbldesc
            // 
            this.lbldesc.Location = new System.Drawing.Point(111, 221);
            this.lbldesc.Name = "lbldesc";
            this.lbldesc.Size = new System.Drawing.Size(245, 12);
            this.lbldesc.TabIndex = 3;
            this.lbldesc.Text = "在删除解码器前，请确保没有解码器正在使用";
            // 
            // timer_Close
            // 
            this.timer_Close.Interval = 50000;
            this.timer_Close.Tick += new System.EventHandler(this.timer_Close_Tick);
            // 
            // listViewSoft
            // 
            this.listViewSoft.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewSoft.Location = new System.Drawing.Point(8, 7);
            this.listViewSoft.Name = "listViewSoft";
            this.listViewSoft.Size = new System.Drawing.Size(451, 97);
            this.listViewSoft.TabIndex = 4;
            this.listViewSoft.UseCompatibleStateImageBehavior = false;
            this.listViewSoft.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Tag = "columnHeader1";
            this.columnHeader1.Text = "冲突解码器";
            this.columnHeader1.Width = 130;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Tag = "columnHeader2";
            this.columnHeader2.Text = "安装路径";
            this.columnHeader2.Width = 300;
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(8, 110);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(451, 40);
            this.lblMessage.TabIndex = 5;
            this.lblMessage.Text = "您的系统中有冲突解码器，请点击[一键删除]进行删除，否则系统软件在运行过程中，可能出现异常！";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 215);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(466, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // timer_Del
            // 
            this.timer_Del.Interval = 1000;
            this.timer_Del.Tick += new System.EventHandler(this.timer_Del_Tick);
            // 
            // labelDelTime
            // 
            this.labelDelTime.AutoSize = true;
            this.labelDelTime.Location = new System.Drawing.Point(8, 183);
            this.labelDelTime.Name = "labelDelTime";
            this.labelDelTime.Size = new System.Drawing.Size(77, 12);
            this.labelDelTime.TabIndex = 7;
            this.labelDelTime.Text = "删除倒计时：";
            // 
            // lblTimeSpan
            // 
            this.lblTimeSpan.AutoSize = true;
            this.lblTimeSpan.Location = new System.Drawing.Point(159, 183);
            this.lblTimeSpan.Name = "lblTimeSpan";
            this.lblTimeSpan.Size = new System.Drawing.Size(23, 12);
            this.lblTimeSpan.TabIndex = 8;
            this.lblTimeSpan.Text = "10s";
            // 
            // progressIndicator1
            // 
            this.progressIndicator1.AutoStart = true;
            this.progressIndicator1.LblFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.progressIndicator1.LblForeColor = System.Drawing.Color.White;
            this.progressIndicator1.LblText = "";
            this.progressIndicator1.LblVisible = true;
            this.progressIndicator1.Location = new System.Drawing.Point(161, 27);
            this.progressIndicator1.Name = "progressIndicator1";
            this.progressIndicator1.Size = new System.Drawing.Size(84, 84);
            this.progressIndicator1.TabIndex = 9;
            this.progressIndicator1.Text = "progressIndicator1";
            this.progressIndicator1.Visible = false;
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(227, 235, 247);
            this.ClientSize = new System.Drawing.Size(466, 237);
            this.ControlBox = false;
            this.Controls.Add(this.lblTimeSpan);
            this.Controls.Add(this.labelDelTime);
            this.Controls.Add(this.progressIndicator1);
            this.Controls.Add(this.lbldesc);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.listViewSoft);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "删除解码器工具";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region 常量定义
        /// <summary>
        /// The second part of the startup argument must equal this, or timer_Close closes the form
        /// after 50 seconds.
        /// </summary>
        private readonly string HANDSHAKE_CODE = "UninstallSoft";
        /// <summary>
        /// Separates the language name from the handshake code in the startup argument, as in
        /// "en#UninstallSoft".
        /// </summary>
        private readonly char SEPERATE = '#';
        #endregion

        #region 成员变量

        /// <summary>
        /// Kept when the argument has fewer than two parts; it selects both the font and the
        /// language file name.
        /// </summary>
        private string _langName = "en";//语言名称
        private string _handShakeCode = "";
        private Hashtable _langTable = null;
        /// <summary>
        /// Countdown start. timer_Del decrements before it displays, so the first tick shows "10s",
        /// which matches the designer text, and deletion starts on the eleventh tick.
        /// </summary>
        private int _timeSpan = 11;//倒计时间
        /// <summary>
        /// Created in FormMain_Load just before IsHasOtherDecoderPackage, which appends the folder
        /// of every uninstall entry it finds.
        /// </summary>
        private ArrayList _uninstallSoftList;//卸载软件路径
        private WindowFontUpdate _fontUpdate;
        /// <summary>
        /// Stays null until a deletion starts. The button and the countdown both check it, so at
        /// most one worker is created per form.
        /// </summary>
        private BackgroundWorker _backgroundWorkerRun;//删除方法

        /// <summary>
        /// Trace prefixes. FormMain_Load fills them from the AppDomain friendly name, and until
        /// then they are empty.
        /// </summary>
        private string _debugTag = "";
        private string _errorTag = "";
        #endregion
        #region 初说化函数
        /// <summary>
        /// Without an argument there is no handshake check: timer_Close is never enabled and the
        /// language stays "en".
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            _fontUpdate = new WindowFontUpdate();
            this._fontUpdate.OnUpdateFontEvent += new UpdateFontEventHandler(this.OnfontUpdate_OnUpdateFontEvent);
        }

        /// <summary>
        /// For example, "zh-CN#UninstallSoft" gives language "zh-CN" and a matching handshake.
        /// Parts after the second are ignored. With fewer than two parts both fields keep their
        /// defaults, and the close timer starts.
        /// </summary>
        public FormMain(String args)
        {
            InitializeComponent();

            _fontUpdate = new WindowFontUpdate();

            string[] arrayString = args.Split(SEPERATE);
            if (arrayString.Length >= 2)
            {
                _langName = arrayString[0];
                _handShakeCode = arrayString[1];
            }

            // A mismatch does not stop loading. The form works normally until timer_Close fires 50
            // seconds later.
            if (_handShakeCode != HANDSHAKE_CODE)
            {
                timer_Close.Enabled = true;
            }
            this._fontUpdate.OnUpdateFontEvent += new UpdateFontEventHandler(this.OnfontUpdate_OnUpdateFontEvent);
        }
        #endregion
        #region "消息响应"
        /// <summary>
        /// Every window message goes to _fontUpdate before normal handling, which is how
        /// font-change notifications reach OnUpdateFontEvent.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            this._fontUpdate.ReceiveFontMessage(msg);
            base.WndProc(ref msg);
        }
        /// <summary>
        /// Applies the new font to message boxes shown later (with their autoscaling turned off),
        /// to the form caption, and to the form's controls.
        /// </summary>
        private void OnfontUpdate_OnUpdateFontEvent(object sender, UpdateFontEventArgs e)
        {
            CustomMessageBox.WindowFont = e.FontMsg;
            CustomMessageBox.WindowAutoScaleMode = AutoScaleMode.None;

            this.CaptionFont = e.FontMsg;
            this.InvokeUpdateControlsFont(this, e.FontMsg);
        }
        #endregion
        #region "方法"

        //删除开始菜单和桌面信息
        private void DelStartMenuAndDesktopFile(string[] softChinaNames, string[] desktopFileNames,
            string[] startMenuPath, string[] desktopFilePath)
        {
            // Every start-menu name is passed with the whole list of candidate start-menu folders,
            // and every desktop file name with the whole list of desktop folders, not with a
            // single folder.
            foreach (string softChinaName in softChinaNames)
            {
                FileOperate.DelStartMenu(softChinaName, startMenuPath);
            }

            foreach (string desktopFileName in desktopFileNames)
            {
                FileOperate.DelDesktopFile(desktopFileName, desktopFilePath);
            }
        }
        #region CultureLanguge
        /// <summary>
        /// 更新语言信息
        /// </summary>
        private void UpdateLangInfoText()
        {
            // Only the form's direct child controls are renamed, matched by their lowercased Name,
            // for example "lbldesc" or "btnok". Column headers are not controls, so they are not
            // reached here.
            if (_langTable.Count > 0)
            {
                foreach (Control c in base.Controls)
                {
                    if (_langTable != null && _langTable.Contains(c.Name.ToLower()))
                    {
                        c.Text = Convert.ToString(_langTable[c.Name.ToLower()]);
                    }
                }
            }
        }

        /// <summary>
        /// 显示提示窗体
        /// </summary>
        /// <param name="mesg"></param>
        /// <param name="caption"></param>
        /// <param name="mesButn"></param>
        /// <param name="mesIcon"></param>
        /// <returns></returns>
        private DialogResult ShowMessageBox(string mesg,
                        string caption,
                        System.Windows.Forms.MessageBoxButtons mesButn,
                        System.Windows.Forms.MessageBoxIcon mesIcon)
        {
            // Only Asterisk is mapped, to the custom Question icon. Every other icon, including
            // the Warning passed by timer_Close_Tick, is shown as Information.
            Nova.Windows.Forms.MessageBoxIconType boxIcon = Nova.Windows.Forms.MessageBoxIconType.Information;
            if (mesIcon == System.Windows.Forms.MessageBoxIcon.Asterisk)
            {
                boxIcon = Nova.Windows.Forms.MessageBoxIconType.Question;
            }
            return Nova.Windows.Forms.CustomMessageBox.ShowCustomMessageBox(
                   this, mesg, caption, mesButn, boxIcon);
        }

        /// <summary>
        /// 获取资源文件中的值
        /// </summary>
        /// <param name="infoName"></param>
        /// <param name="defaultInfText"></param>
        /// <returns></returns>
        private string GetLangInfoText(string infoName, string defaultInfText)
        {
            // Keys are looked up lowercased, so "NoAuthr" finds "noauthr". When the table or the
            // key is missing, the caller's default text is returned.
            if (_langTable != null && _langTable.Contains(infoName.ToLower()))
            {
                return (string)_langTable[infoName.ToLower()];
            }
            return defaultInfText;
        }
        /// <summary>
        /// 获取语言HashTable
        /// </summary>
        /// <param name="langFileName"></param>
        private void GetLangContentHash(string langFileName)
        {
            // The table is replaced before the file check, so with no language file every lookup
            // falls back to its default. For language "en" the file is
            // Lang\UninstallSoft.en.resources under the startup folder.
            _langTable = new Hashtable();
            String langfilePath = Application.StartupPath + @"\Lang\UninstallSoft." + langFileName + ".resources";
            // 读取语言信息
            if (File.Exists(langfilePath))
            {
                // UpdateLanguage applies the file to the form first. ReadLanguageResource then
                // loads the "FormMain" entries into _langTable, which UpdateLangInfoText and
                // GetLangInfoText read.
                MultiLanguageUtils.UpdateLanguage(langfilePath, this);
                bool curresult = MultiLanguageUtils.ReadLanguageResource(langfilePath, "FormMain", ref _langTable);
                // 通过语言包信息更新界面
                if (curresult == true)
                {
                    this.UpdateLangInfoText();
                }
            }
        }

        #endregion
        /// <summary>
        /// 【方法】删除软件.
        /// </summary>
        private void DelSoft()
        {
            //获取当前操作系统登录用户
            String userName = Environment.UserName;

            // Each configuration list is comma separated, with empty entries dropped. English
            // names are the registry uninstall names, Chinese names go to DelStartMenu, and
            // desktop names go to DelDesktopFile.
            string[] softEnglishNames = ConfigValueRead.InstansSingle.SoftEnglishNames.Split(new char[] { ',' },
                StringSplitOptions.RemoveEmptyEntries);
            string[] softChinaNames = ConfigValueRead.InstansSingle.SoftChinaNames.Split(new char[] { ',' },
                StringSplitOptions.RemoveEmptyEntries);
            string[] desktopFileNames = ConfigValueRead.InstansSingle.DesktopFileNames.Split(new char[] { ',' },
                StringSplitOptions.RemoveEmptyEntries);
            //删除注册表里卸载的信息
            RegistryKey rootKey = Registry.LocalMachine;
            // Passed to every RegisterOperate call. Further down it also chooses between the
            // 32-bit and 64-bit path sets.
            bool is64 = OsOperator.Is64Bit;

            foreach (string softEnglishName in softEnglishNames)
            {
                string keyStringPath = RegisterOperate.GetRegisterSoftUninstallPath(
                    softEnglishName, rootKey, is64);

                // A null path means the package has no uninstall entry and is skipped. Otherwise
                // its folder is deleted first and its uninstall registry entry second.
                if (keyStringPath != null)
                {
                    string delSoftPath = Path.GetDirectoryName(keyStringPath);
                    //删除文件夹和文件夹里所有的文件
                    FileOperate.DelFileFolder(delSoftPath);
                    //删除注册表中卸载的路径
                    RegisterOperate.DelRegisterPath(softEnglishName, rootKey, is64);
                }
            }

            //获取操作系统类型
            OsTypeEnum osType = OsOperator.GetOSType();

            //去文件中读取相应系统的路径
            if (osType == OsTypeEnum.Windows7 && !is64)//win7  32位操作系统
            {
                // Only the first entry of each list is per-user: "Administrator" in it becomes the
                // logged-on user name, and the other entries are used unchanged. Each list needs
                // at least one entry for the [0] index.
                string[] desktopFilePath = ConfigValueRead.InstansSingle.Win7_32_DesktopFilePath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                desktopFilePath[0] = desktopFilePath[0].Replace("Administrator", userName);
                string[] startMenuPath = ConfigValueRead.InstansSingle.Win7_32_StartMenuPath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                startMenuPath[0] = startMenuPath[0].Replace("Administrator", userName);
                //删除开始菜单和桌面文件路径
                DelStartMenuAndDesktopFile(softChinaNames, desktopFileNames,
                    startMenuPath, desktopFilePath);
            }
            else if (osType == OsTypeEnum.WindowsXP)//win XP
            {
                // On XP the first and third entries of each list are per-user, so each list needs
                // at least three entries.
                string[] desktopFilePath = ConfigValueRead.InstansSingle.Win_XP_DesktopFilePath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                desktopFilePath[0] = desktopFilePath[0].Replace("Administrator", userName);
                //  3：窗口字段设置当前用户
                desktopFilePath[2] = desktopFilePath[2].Replace("Administrator", userName);
                string[] startMenuPath = ConfigValueRead.InstansSingle.Win_XP_StartMenuPath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                startMenuPath[0] = startMenuPath[0].Replace("Administrator", userName);
                // 3：窗口字段设置当前用户
                startMenuPath[2] = startMenuPath[2].Replace("Administrator", userName);
                // 删除开始菜单和桌面文件路径
                DelStartMenuAndDesktopFile(softChinaNames, desktopFileNames,
                    startMenuPath, desktopFilePath);
            }
            else if (osType == OsTypeEnum.Windows7 && is64 == true) //win7  64位操作系统
            {
                // 64-bit Windows 7 uses its own path set. As on 32-bit, only the first entry gets
                // the user name.
                string[] desktopFilePath = ConfigValueRead.InstansSingle.Win7_64_DesktopFilePath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                desktopFilePath[0] = desktopFilePath[0].Replace("Administrator", userName);
                string[] startMenuPath = ConfigValueRead.InstansSingle.Win7_64_StartMenuPath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                startMenuPath[0] = startMenuPath[0].Replace("Administrator", userName);
                //删除开始菜单和桌面文件路径
                DelStartMenuAndDesktopFile(softChinaNames, desktopFileNames,
                    startMenuPath, desktopFilePath);
            }
            else if (osType == OsTypeEnum.Windows8 && !is64)//win8  32位操作系统
            {
                // Windows 8 reuses the Windows 7 path sets. Any other OS type skips shortcut
                // removal, but folders and registry entries have already been deleted above.
                string[] desktopFilePath = ConfigValueRead.InstansSingle.Win7_32_DesktopFilePath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                desktopFilePath[0] = desktopFilePath[0].Replace("Administrator", userName);
                string[] startMenuPath = ConfigValueRead.InstansSingle.Win7_32_StartMenuPath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                startMenuPath[0] = startMenuPath[0].Replace("Administrator", userName);
                //删除开始菜单和桌面文件路径
                DelStartMenuAndDesktopFile(softChinaNames, desktopFileNames,
                    startMenuPath, desktopFilePath);
            }
            else if (osType == OsTypeEnum.Windows8 && is64 == true) //win8  64位操作系统
            {
                // 64-bit Windows 8 reads the same Win7_64 settings as 64-bit Windows 7.
                string[] desktopFilePath = ConfigValueRead.InstansSingle.Win7_64_DesktopFilePath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                desktopFilePath[0] = desktopFilePath[0].Replace("Administrator", userName);
                string[] startMenuPath = ConfigValueRead.InstansSingle.Win7_64_StartMenuPath.Split(new char[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries);
                // 1：窗口字段设置当前用户
                startMenuPath[0] = startMenuPath[0].Replace("Administrator", userName);
                //删除开始菜单和桌面文件路径
                DelStartMenuAndDesktopFile(softChinaNames, desktopFileNames,
                    startMenuPath, desktopFilePath);
            }

            // DelSoft runs on the worker thread, so the list is emptied through the marshalling
            // helper. ListView.Clear removes the columns as well as the items.
            this.InvokeUpdateControlsListItem(listViewSoft);

        }
        /// <summary>
        /// 删除win7系统带来的解码器
        /// </summary>
        /// <returns></returns>
        private bool DeleteWin7ErrorDecoder()
        {
            // Both files are always attempted, because each result is stored before they are
            // combined. The result is true only if both files existed and were deleted without an
            // exception.
            bool videoDecResult = false;
            bool audio32DecResult = false;
            StringBuilder sb = new StringBuilder(128);
            // Fills sb with up to 128 characters of the Windows folder path, to which the system32
            // file names are appended.
            GetWindowsDirectory(sb, 128);

            // 音频解码器
            string delFilePath = sb.ToString() + @"\system32\msmpeg2adec.dll";
            audio32DecResult = DelTrustedInstallerRoleFile(delFilePath);
            //视频解码器
            delFilePath = sb.ToString() + @"\system32\msmpeg2vdec.dll";
            videoDecResult = DelTrustedInstallerRoleFile(delFilePath);

            return audio32DecResult && videoDecResult;
        }
        /// <summary>
        /// 删除操作系统中带有【Trusted Installer】角色的文件
        /// </summary>
        /// <param name="filePath"></param>
        private bool DelTrustedInstallerRoleFile(string filePath)
        {
            // Returns true only when the file existed at the start and no exception was thrown.
            // Otherwise it traces the reason and returns false.
            try
            {
                if (File.Exists(filePath))
                {
                    Process processOne = new Process();
                    ProcessStartInfo startInfoOne = new ProcessStartInfo();
                    string filePathQuota = "\"" + filePath + "\"";
                    // The hidden cmd runs takeown /f "path" && icacls "path" /grant
                    // administrators:F. Because of &&, icacls runs only when takeown succeeds, and
                    // the quotes keep paths with spaces whole.
                    startInfoOne.Arguments = "/c takeown /f " + filePathQuota + "  && icacls "
                          + filePathQuota + "  /grant administrators:F";
                    startInfoOne.FileName = "cmd.exe";
                    startInfoOne.UseShellExecute = false;
                    startInfoOne.WindowStyle = ProcessWindowStyle.Hidden;
                    processOne.StartInfo = startInfoOne;
                    // Polls WaitForExit every 500 ms until cmd ends, so File.Delete runs only
                    // after the ownership and permission changes.
                    processOne.Start();
                    // 等待执行程序先执行完毕
                    do
                    {

                    } while (!processOne.WaitForExit(500));
                    // The file is checked again before deleting. If it is gone by now, the call
                    // still counts as success.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                    Trace.WriteLine(_debugTag + "DelTrustedInstallerRoleFile-文件删除成功!" + filePath);
                    return true;
                }
                // A file that is missing from the start gives false, so DeleteWin7ErrorDecoder
                // reports false on systems that lack either file.
                Trace.WriteLine(_errorTag + "DelTrustedInstallerRoleFile-文件不存在:" + filePath);
            }
            catch (Exception ex)
            {
                // Any failure, for example File.Delete refused for lack of access, is only traced,
                // and the method falls through to return false.
                Trace.WriteLine(_errorTag + "DelTrustedInstallerRoleFile-:" + ex.Message);
            }
            return false;
        }
        #endregion
        #region 消息响应
        /// <summary>
        /// Same signature as FontAdjuster.UpdateCtrlFont, so that method can be posted through
        /// BeginInvoke.
        /// </summary>
        delegate void UpdateControlFont(Control control, Font font);
        private void InvokeUpdateControlsFont(Control control, Font font)
        {
            // Off the UI thread the given control is updated later on the UI thread. On the UI
            // thread the whole form is updated at once, whatever control is passed.
            if (this.InvokeRequired)
            {
                UpdateControlFont uiFont = new UpdateControlFont(FontAdjuster.UpdateCtrlFont);
                this.BeginInvoke(uiFont, new object[] { control, font });
            }
            else
            {
                FontAdjuster.UpdateCtrlFont(this, font);
            }
        }
        /// <summary>
        /// Same marshalling and the same target as InvokeUpdateControlsFont.
        /// </summary>
        private void InvokeCustomControlsFont(Control control, Font font)
        {
            if (this.InvokeRequired)
            {
                UpdateControlFont uiFont = new UpdateControlFont(FontAdjuster.UpdateCtrlFont);
                this.BeginInvoke(uiFont, new object[] { control, font });
            }
            else
            {
                FontAdjuster.UpdateCtrlFont(this, font);
            }
        }

        delegate void UpdateControlText(Control control, string text);
        /// <summary>
        /// 更新控件的文本信息
        /// </summary>
        /// <param name="control"></param>
        /// <param name="text"></param>
        private void InvokeUpdateControlsText(Control control, string text)
        {
            // BeginInvoke posts the change and returns without waiting, so a worker thread carries
            // on before the label actually changes.
            if (this.InvokeRequired)
            {
                UpdateControlText updateText = new UpdateControlText(ShowUpdateControlsText);
                this.BeginInvoke(updateText, new object[] { control, text });
            }
            else
            {
                ShowUpdateControlsText(control, text);
            }
        }
        private void ShowUpdateControlsText(Control control, string text)
        {
            control.Text = text;
        }

        delegate void UpdateControlVisible(Control control, bool visible);
        /// <summary>
        /// 更新控件的可见信息
        /// </summary>
        /// <param name="control"></param>
        /// <param name="visible"></param>
        private void InvokeUpdateControlsVisible(Control control, bool visible)
        {
            // Used from DoWork to show the progress indicator. Off the UI thread the change is
            // queued rather than applied at once.
            if (this.InvokeRequired)
            {
                UpdateControlVisible updateVisible = new UpdateControlVisible(ShowUpdateControlsVisible);
                this.BeginInvoke(updateVisible, new object[] { control, visible });
            }
            else
            {
                ShowUpdateControlsVisible(control, visible);
            }
        }
        private void ShowUpdateControlsVisible(Control control, bool visible)
        {
            control.Visible = visible;
        }

        delegate void UpdateControlListItem(ListView control);
        /// <summary>
        /// Called at the end of DelSoft. From the worker thread the clearing is queued to the UI
        /// thread.
        /// </summary>
        private void InvokeUpdateControlsListItem(ListView control)
        {
            if (this.InvokeRequired)
            {
                UpdateControlListItem clearList = new UpdateControlListItem(ShowUpdateControlsListItem);
                this.BeginInvoke(clearList, new object[] { control });
            }
            else
            {
                ShowUpdateControlsListItem(control);
            }
        }
        private void ShowUpdateControlsListItem(ListView control)
        {
            control.Clear();
        }

        /// <summary>
        /// 是否存在冲突包
        /// </summary>
        /// <returns></returns>
        private bool IsHasOtherDecoderPackage()
        {
            bool isHas = false;
            // With no English name list configured it returns false and adds nothing, so
            // FormMain_Load closes the form.
            if (ConfigValueRead.InstansSingle.SoftEnglishNames != null)
            {
                string[] softEnglishNames = ConfigValueRead.InstansSingle.SoftEnglishNames.Split(new char[] { ',' },
                                StringSplitOptions.RemoveEmptyEntries);
                bool is64 = OsOperator.Is64Bit;
                RegistryKey rootKey = Registry.LocalMachine;

                foreach (string softEnglishName in softEnglishNames)
                {
                    string keyStringPath = RegisterOperate.GetRegisterSoftUninstallPath(
                        softEnglishName, rootKey, is64);

                    // Every entry found adds its folder and sets isHas, even when DisplayName is
                    // missing. Such an entry starts the countdown but is not shown in the list.
                    if (keyStringPath != null)
                    {
                        _uninstallSoftList.Add(Path.GetDirectoryName(keyStringPath));
                        // The display name is read from the configured Bit32 or Bit64 key path
                        // followed by "\" and the package name.
                        string keyPath = ConfigValueRead.InstansSingle.Bit32;
                        if (is64) keyPath = ConfigValueRead.InstansSingle.Bit64;
                        string displayName = RegisterOperate.GetRegisterPathSubKeyValue(rootKey,
                            keyPath + @"\" + softEnglishName, "DisplayName");
                        if (displayName != null)
                        {
                            ListViewItem item = new ListViewItem(new string[] { 
                            displayName, Path.GetDirectoryName(keyStringPath) });
                            listViewSoft.Items.Add(item);
                        }
                        isHas = true;
                    }
                }
                if (isHas)
                {
                    if (_uninstallSoftList != null && _uninstallSoftList.Count > 0)
                    {
                        // The collected folders are handed to RegisterOperate as a string array
                        // before the countdown starts. timer_Del then begins the eleven-tick
                        // countdown.
                        RegisterOperate.ArrayListSoft = (string[])_uninstallSoftList.ToArray(typeof(string));
                    }
                    this.timer_Del.Enabled = true;
                }
            }
            return isHas;
        }
        /// <summary>
        /// 根据操作系统语言更新字体及窗体的尺寸
        /// </summary>
        /// <param name="lang"></param>
        private void UpdateFont(string lang)
        {
            // 判断是否为中文操作系统
            if (lang.Equals("zh-CN"))
            {
                // 设置默认字体
                Font font = new Font("宋体", 9);
                // The comparison is exact and case-sensitive, so only "zh-CN" gets the Chinese
                // font at 9 pt. Any other value, such as "en" or "zh-TW", gets Arial at 8 pt.
                FontAdjuster.UpdateCtrlFont(this, font);
            }
            else
            {
                // 设置默认字体
                Font font = new Font("Arial", 8);
                FontAdjuster.UpdateCtrlFont(this, font);
            }
        }

        /// <summary>
        /// 执行Regsver32程序
        /// </summary>
        /// <param name="filePath"></param>
        private void ProcessRegsver32(string filePath)
        {
            // Missing files are skipped without a message, and start failures are only traced.
            try
            {
                Process processOne = new Process();
                ProcessStartInfo startInfoOne = new ProcessStartInfo();
                if (File.Exists(filePath))
                {
                    // -u unregisters and -s suppresses regsvr32's dialogs. The process is started
                    // but not waited for, so the method returns at once.
                    startInfoOne.Arguments = "-u -s " + "\"" + filePath + "\"";
                    startInfoOne.FileName = "regsvr32.exe";
                    startInfoOne.UseShellExecute = false;
                    startInfoOne.WindowStyle = ProcessWindowStyle.Hidden;
                    processOne.StartInfo = startInfoOne;
                    processOne.Start();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
            }
        }
        /// <summary>
        /// 卸载coreAvc
        /// </summary>
        private void UnRegisterCoreAVC()
        {
            // Tries the copy under system32 first, then the one under Syswow64. ProcessRegsver32
            // skips whichever is missing.
            StringBuilder sb = new StringBuilder(128);
            GetWindowsDirectory(sb, 128);
            string filePath = sb.ToString() + @"\system32\NVDeco\CoreAVCDecoder.ax";
            ProcessRegsver32(filePath);
            filePath = sb.ToString() + @"\Syswow64\NVDeco\CoreAVCDecoder.ax";
            ProcessRegsver32(filePath);
        }
        //DLL
        [System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetWindowsDirectory")]
        public static extern void GetWindowsDirectory(StringBuilder WinDir, int count);
        #endregion

        #region 事件
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Starts deletion right away and stops the countdown. A worker is only started once.
            if (_backgroundWorkerRun != null) return;
            // Stopping the countdown leaves the label at its current value. The null check in
            // timer_Del_Tick would also prevent a second worker.
            timer_Del.Enabled = false;
            _backgroundWorkerRun = new BackgroundWorker();
            _backgroundWorkerRun.DoWork += new DoWorkEventHandler(_backgroundWorkerRun_DoWork);
            _backgroundWorkerRun.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorkerRun_RunWorkerCompleted);
            // DoWork runs on a pool thread. RunWorkerCompleted returns to the UI thread, because
            // the worker was created there, and closes the form.
            _backgroundWorkerRun.RunWorkerAsync();

        }

        private void DeletAll()
        {
            // Runs on the worker thread, in this order: registry search and deletion, then folders
            // and shortcuts, then unregistering the filter. Disabling timer_Del here covers the
            // case where the countdown itself started the worker.
            timer_Del.Enabled = false;
            Trace.WriteLine(DateTime.Now.ToString() + " ====>>>>>SearchDelRegisterKey===>>>>>>>>>>Start===========");
            RegisterOperate.SearchDelRegisterItem();//删除该注册表中的卸载信息
            this.DelSoft();
            UnRegisterCoreAVC();
            Trace.WriteLine(DateTime.Now.ToString() + " ======>>>>>SearchDelRegisterKey===>>>>>>>>Over============");
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Set first so that every trace written during loading carries the prefixes.
            _debugTag = AppDomain.CurrentDomain.FriendlyName + "--UninstallSoft: >>>>";
            _errorTag = AppDomain.CurrentDomain.FriendlyName + "--UninstallSoft: @@@@";
            // 获取当前语言
            string langName = _langName;

            //根据操作系统语言更新字体及窗体的尺寸
            UpdateFont(langName);
            //设置语言包文件
            GetLangContentHash(langName);//初次设置必须调用

            // Message boxes shown later use the same language name as the form.
            CustomMessageBox.LangFileName = langName;

            #region 特别需求
            //删除win7系统带来的解码器
            bool deleteWin7Decoder = DeleteWin7ErrorDecoder();
            #endregion


            // Must exist before IsHasOtherDecoderPackage, which appends to it.
            this._uninstallSoftList = new ArrayList();
            // When no package is found, the filter file is unregistered only if both system32 DLLs
            // were deleted. The form then closes without ever showing the countdown.
            if (IsHasOtherDecoderPackage() == false)
            {
                if (deleteWin7Decoder)
                {
                    UnRegisterCoreAVC();
                }

                this.Close();
            }
        }

        /// <summary>
        /// 后台删除方法
        /// </summary>
        private void _backgroundWorkerRun_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs off the UI thread, so the indicator is shown through the BeginInvoke
            // helper.
            InvokeUpdateControlsVisible(progressIndicator1, true);
            DeletAll();
        }
        /// <summary>
        /// 删除完成调用方法
        /// </summary>
        private void _backgroundWorkerRun_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork ends, even when DeletAll threw, since
            // BackgroundWorker passes the exception in e.Error.
            this.Close();
        }

        private void timer_Close_Tick(object sender, EventArgs e)
        {
            // The first tick, 50 seconds after load, shows a modal warning using the "NoAuthr" and
            // "ShowWarning" texts or their Chinese defaults, then closes the form.
            ShowMessageBox(GetLangInfoText("NoAuthr", "该软件未经授权打开,准备关闭!"),
                GetLangInfoText("ShowWarning", "警告"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.Close();
        }

        private void timer_Del_Tick(object sender, EventArgs e)
        {
            // Starting from 11, the ticks show 10s, 9s and so on down to 0s. On the tick that
            // shows 0s the worker starts, unless the button has already started one.
            _timeSpan--;
            InvokeUpdateControlsText(lblTimeSpan, _timeSpan.ToString() + "s");
            if (_timeSpan == 0 && _backgroundWorkerRun == null) //如果时间到0了，删除注册表，然后删除软件
            {
                _backgroundWorkerRun = new BackgroundWorker();
                _backgroundWorkerRun.DoWork += new DoWorkEventHandler(_backgroundWorkerRun_DoWork);
                _backgroundWorkerRun.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorkerRun_RunWorkerCompleted);
                _backgroundWorkerRun.RunWorkerAsync();
            }
        }
        #endregion
    }
}
