/*
 * Lock window that takes a typed unlock password and raises UnLockEvent only when the password is
 * accepted. It does not use its own keyboard events: the caller forwards key events to
 * Hook_KeyDown, Hook_KeyPress and Hook_KeyUp, which rebuild the typed text in textBox_Password.
 * Enter calls UnLock, and Esc clears the text and hides the window. ShowForm loads language text,
 * draws a new nine-digit random code and shows the window. UnLock accepts any listed password, an
 * empty password list, or a code derived from the random code shown, and the window is only ever
 * hidden, so one instance is reused.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Algorithms.CheckCodes;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using System.Collections;

namespace GallaRex
{
    /// <summary>
    /// 密码解锁窗口
    /// </summary>
    public class KeyPasswordWindow : Office2007Form
    {
        #region 变量

        const int CHAR_ESC = 27;      // Escape key

        /// <summary>
        /// 解锁后要执行的事件
        /// </summary>
        public event EventHandler UnLockEvent;

        private Hashtable _infoTable;
        /// <summary>
        /// 解锁密码
        /// </summary>
        public string[] Password
        {
            set { _password = value; }
            get { return _password; }
        }
        /// <summary>
        /// A null or empty array means UnLock accepts any input, including empty text.
        /// </summary>
        private string[] _password;

        //随机数产生器
        System.Random _random = new Random();

        //随机字符串
        string _strRandom = "";
        //按键时,功能键状况
        bool _bShift = false, _bAlt = false, _bCtrl = false;
        //是否是数字键盘的数字
        bool _bNumber = false;
        #endregion

        #region 构造函数
        public KeyPasswordWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region 函数

        private void KeyPasswordWindow_Load(object sender, EventArgs e)
        {
            //加载语言文件
            String strLangFileName = FormMain.LangFilePath;
            MultiLanguageUtils.UpdateLanguage(strLangFileName, this);
            CustomMessageBox.LangFileName = strLangFileName;

            String strPassworodError = "密码错误!";
            String strRandomCode = "随机码:";

            strPassworodError = FormMain.GetLangInfoText("PasswordError", "密码错误!");
            strRandomCode = FormMain.GetLangInfoText("RandowCode", "随机码:");

            label_PassWordError.Text = strPassworodError;

            // Load fires only before the first display, so on the first showing it runs inside
            // Show and replaces the code ShowForm just drew. The label and the code UnLock checks
            // stay in step because both are set here.
            _strRandom = RandomNumber();

            label_Num.Text = strRandomCode + _strRandom;

            // Bold is applied only here, on first load, and later ShowForm calls keep it.
            label_PassWordError.Font = new Font(Font, FontStyle.Bold);
        }

        public void Hook_KeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            // Both key down and key up refresh the modifier flags, so Hook_KeyPress sees the state
            // from the latest event.
            _bShift = e.Shift;
            _bAlt = e.Alt;
            _bCtrl = e.Control;

            // Key values 96 to 105 are the numeric keypad digits. Key up clears the flag that key
            // down set, so Hook_KeyPress can tell keypad digits from top-row digits.
            if (e.KeyValue >= 96 && e.KeyValue <= 105)
                _bNumber = false;

            if (e.KeyCode == Keys.Return)
            {
                UnLock();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                textBox_Password.Text = "";
                // Esc wipes the partial entry before hiding, so the next showing starts empty; no
                // event is raised.
                Hide();
            }
        }

        public void Hook_KeyDown(KeyEventArgs e)
        {
            _bShift = e.Shift;
            _bAlt = e.Alt;
            _bCtrl = e.Control;

            if (e.KeyValue >= 96 && e.KeyValue <= 105)
                _bNumber = true;
                
        }

        public void Hook_KeyPress(KeyPressEventArgs e)
        {
            // Alt or Ctrl combinations, Esc, Enter and Tab add nothing here; Enter and Esc are
            // handled in Hook_KeyUp instead.
            if (_bAlt || _bCtrl || e.KeyChar == CHAR_ESC || e.KeyChar == '\r' || e.KeyChar == '\t')
            {
                return;
            }
            else if (e.KeyChar == 8)
            {
                // Character 8 is Backspace. It drops the last character and does nothing on empty
                // text.
                if (textBox_Password.Text.Length > 0)
                {
                    textBox_Password.Text = textBox_Password.Text.Remove(textBox_Password.Text.Length - 1);
                }
            }
            else if(!_bShift)
            {
                // Without Shift, the character is appended as received.
                textBox_Password.Text += e.KeyChar.ToString();
            }
            else if (e.KeyChar >= 'A' && e.KeyChar <= 'Z' || e.KeyChar >= 'a' && e.KeyChar <= 'z')
            {
                char c = e.KeyChar;
                // With Shift held, the case of a letter is swapped: 'a' appends 'A' and 'A'
                // appends 'a'.
                if (c.ToString() == e.KeyChar.ToString().ToUpperInvariant())
                    textBox_Password.Text = textBox_Password.Text + e.KeyChar.ToString().ToLowerInvariant();               
                else if (c.ToString() == e.KeyChar.ToString().ToLowerInvariant())
                    textBox_Password.Text = textBox_Password.Text + e.KeyChar.ToString().ToUpperInvariant();
            }
            else
            {
                // With Shift held, a top-row digit is replaced by the symbol above it on a US
                // keyboard, e.g. '1' appends '!'. Keypad digits add nothing while Shift is held.
                if (!_bNumber && e.KeyChar >= '0' && e.KeyChar <= '9')
                {
                    char c = e.KeyChar;
                    switch (c)
                    {
                        case '0':
                            textBox_Password.Text = textBox_Password.Text + ')';
                            break;
                        case '1':
                            textBox_Password.Text = textBox_Password.Text + '!';
                            break;
                        case '2':
                            textBox_Password.Text = textBox_Password.Text + '@';
                            break;
                        case '3':
                            textBox_Password.Text = textBox_Password.Text + '#';
                            break;
                        case '4':
                            textBox_Password.Text = textBox_Password.Text + '$';
                            break;
                        case '5':
                            textBox_Password.Text = textBox_Password.Text + '%';
                            break;
                        case '6':
                            textBox_Password.Text = textBox_Password.Text + '^';
                            break;
                        case '7':
                            textBox_Password.Text = textBox_Password.Text + '&';
                            break;
                        case '8':
                            textBox_Password.Text = textBox_Password.Text + '*';
                            break;
                        case '9':
                            textBox_Password.Text = textBox_Password.Text + '(';
                            break;
                    }
                }
                // Shifted punctuation follows the same US layout, e.g. ';' appends ':'. With Shift
                // held, any character not in these tables is dropped.
                if (!_bNumber)
                {
                    switch (e.KeyChar)
                    {
                        case '`':
                            textBox_Password.Text = textBox_Password.Text + '~';
                            break;
                        case ',':
                            textBox_Password.Text = textBox_Password.Text + '<';
                            break;
                        case '.':
                            textBox_Password.Text = textBox_Password.Text + '>';
                            break;
                        case '/':
                            textBox_Password.Text = textBox_Password.Text + '?';
                            break;
                        case ';':
                            textBox_Password.Text = textBox_Password.Text + ':';
                            break;
                        case '\'':
                            textBox_Password.Text = textBox_Password.Text + '"';
                            break;
                        case '[':
                            textBox_Password.Text = textBox_Password.Text + '{';
                            break;
                        case ']':
                            textBox_Password.Text = textBox_Password.Text + '}';
                            break;
                        case '-':
                            textBox_Password.Text = textBox_Password.Text + '_';
                            break;
                        case '=':
                            textBox_Password.Text = textBox_Password.Text + '+';
                            break;
                        case '\\':
                            textBox_Password.Text = textBox_Password.Text + '|';
                            break;
                    }
                }
            }
            // Each Text assignment above replaces the whole string, so the caret is moved back
            // after the last character.
            textBox_Password.Select(textBox_Password.Text.Length, 0);
        }

        /// <summary>
        /// 显示窗口
        /// </summary>
        public void ShowForm()
        {
            // Unlike Load, this runs on every showing, so each lock gets a fresh random code and
            // freshly loaded language text.
            String strLangFileName = FormMain.LangFilePath;
            {
                //加载语言文件
                MultiLanguageUtils.UpdateLanguage(strLangFileName, this);
                MultiLanguageUtils.ReadLanguageResource(strLangFileName, "PasswordWindow_String", out _infoTable);
            }
            CustomMessageBox.LangFileName = strLangFileName;
            //label_PassWordError
            String strPassworodError = FormMain.GetLangInfoText("PasswordError", "密码错误!");
            label_PassWordError.Text = strPassworodError;
            String strRandomCode = FormMain.GetLangInfoText("RandowCode", "随机码:");

            _strRandom = RandomNumber();

            label_Num.Text = strRandomCode + _strRandom;

            TopMost = true;
            Show();
        }

        /// <summary>
        /// 产产生随机数
        /// </summary>
        /// <returns></returns>
        private string RandomNumber()
        {
            // Nine calls to Next each append one digit, giving a nine-character string such as
            // 305127846.
            string strNumber = "";
            for (int i = 0; i < 9; ++i)
            {
                strNumber += _random.Next(0, 9).ToString();
            }

            return strNumber;
        }

        /// <summary>
        /// 解锁
        /// </summary>
        private void UnLock()
        {
            string md5Txt = "";
            // The random code shown to the user is put behind a fixed prefix, encoded as UTF-16
            // and hashed. The first nine characters of the hash text form an alternative unlock
            // code tied to that random code.
            byte[] secretData = System.Text.Encoding.Unicode.GetBytes("Nova" + _strRandom);
            MD5Helper.CreateMD5(secretData, 0, secretData.Length, out md5Txt);

            bool bCorrect = false;            

            if (_password == null || _password.Length <= 0)
                bCorrect = true;

            // A match with any entry of the array unlocks, and the comparison is exact and
            // case-sensitive.
            for (int i = 0; _password != null && i < _password.Length; ++i)
            {
                if (_password[i] == textBox_Password.Text)
                {
                    bCorrect = true;
                    break;
                }
            }
            // Remove(9) keeps the first nine characters of the hash text. Accepting this code also
            // empties SysConfig.sysData.UnLockPassword and saves the configuration.
            if (!bCorrect && md5Txt.Remove(9) == textBox_Password.Text)
            {
                SysConfig.sysData.UnLockPassword = "";
                SysConfig.SaveInfo();
                bCorrect = true;                
            }
            
            if (bCorrect)
            {
                label_PassWordError.Visible = false;

                textBox_Password.Text = "";
                textBox_Password.Focus();

                // The window is hidden before the event is raised, so handlers run with the lock
                // window already out of the way.
                Hide();

                //密码输入正确后,才执行解锁的事件
                if (UnLockEvent != null)
                    UnLockEvent(this, EventArgs.Empty);
            }
            else
            {
                label_PassWordError.Visible = true;

                // On failure, the entry is cleared and the error label is shown. The random code
                // stays the same, so the derived code stays valid until the next ShowForm.
                textBox_Password.Text = "";
                textBox_Password.Focus();
            }
        }
        #endregion

        #region 窗体设计器生成的代码

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox_ChangePassword;
        private MaskedTextBox textBox_Password;
        private Label label_PassWordError;
        private Label label_Num;
        private Label label_Esc;
        private Label label_Enter;
        private Label label_Delete;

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
            this.groupBox_ChangePassword = new System.Windows.Forms.GroupBox();
            this.label_Num = new System.Windows.Forms.Label();
            this.label_PassWordError = new System.Windows.Forms.Label();
            this.label_Delete = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.MaskedTextBox();
            this.label_Esc = new System.Windows.Forms.Label();
            this.label_Enter = new System.Windows.Forms.Label();
            this.groupBox_ChangePassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_ChangePassword
            // 
            this.groupBox_ChangePassword.Controls.Add(this.label_Num);
            this.groupBox_ChangePassword.Controls.Add(this.label_PassWordError);
            this.groupBox_ChangePassword.Controls.Add(this.label_Delete);
            this.groupBox_ChangePassword.Controls.Add(this.textBox_Password);
            this.groupBox_ChangePassword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox_ChangePassword.Location = new System.Drawing.Point(12, 7);
            this.groupBox_ChangePassword.Name = "groupBox_ChangePassword";
            this.groupBox_ChangePassword.Size = new System.Drawing.Size(208, 112);
            this.groupBox_ChangePassword.TabIndex = 0;
            this.groupBox_ChangePassword.TabStop = false;
            this.groupBox_ChangePassword.Text = "解锁密码";
            // 
            // label_Num
            // 
            this.label_Num.AutoEllipsis = true;
            this.label_Num.Location = new System.Drawing.Point(15, 88);
            this.label_Num.Name = "label_Num";
            this.label_Num.Size = new System.Drawing.Size(187, 20);
            this.label_Num.TabIndex = 6;
            this.label_Num.Text = "随机码:";
            this.label_Num.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_PassWordError
            // 
            this.label_PassWordError.AutoSize = true;
            this.label_PassWordError.ForeColor = System.Drawing.Color.Red;
            this.label_PassWordError.Location = new System.Drawing.Point(14, 70);
            this.label_PassWordError.Name = "label_PassWordError";
            this.label_PassWordError.Size = new System.Drawing.Size(41, 12);
            this.label_PassWordError.TabIndex = 5;
            this.label_PassWordError.Text = "label1";
            this.label_PassWordError.Visible = false;
            // 
            // label_Delete
            // 
            this.label_Delete.AutoEllipsis = true;
            this.label_Delete.Location = new System.Drawing.Point(15, 20);
            this.label_Delete.Name = "label_Delete";
            this.label_Delete.Size = new System.Drawing.Size(190, 21);
            this.label_Delete.TabIndex = 6;
            this.label_Delete.Text = "删除密码：BackSpace(←)";
            this.label_Delete.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(17, 43);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(167, 21);
            this.textBox_Password.TabIndex = 0;
            this.textBox_Password.UseSystemPasswordChar = true;
            // 
            // label_Esc
            // 
            this.label_Esc.AutoEllipsis = true;
            this.label_Esc.Location = new System.Drawing.Point(9, 150);
            this.label_Esc.Name = "label_Esc";
            this.label_Esc.Size = new System.Drawing.Size(217, 21);
            this.label_Esc.TabIndex = 7;
            this.label_Esc.Text = "点击Esc,退出解锁;";
            this.label_Esc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Enter
            // 
            this.label_Enter.AutoEllipsis = true;
            this.label_Enter.Location = new System.Drawing.Point(9, 125);
            this.label_Enter.Name = "label_Enter";
            this.label_Enter.Size = new System.Drawing.Size(217, 21);
            this.label_Enter.TabIndex = 8;
            this.label_Enter.Text = "点击Enter,解除锁定;";
            this.label_Enter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // KeyPasswordWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(230, 179);
            this.Controls.Add(this.label_Esc);
            this.Controls.Add(this.label_Enter);
            this.Controls.Add(this.groupBox_ChangePassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeyPasswordWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "解锁窗口";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.KeyPasswordWindow_Load);
            this.groupBox_ChangePassword.ResumeLayout(false);
            this.groupBox_ChangePassword.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
