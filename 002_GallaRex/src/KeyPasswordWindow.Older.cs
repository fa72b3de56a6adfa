/*
 * Builds a password string from raw key events and unlocks when it matches. The three public Hook_
 * methods receive keyboard events from outside the window. KeyDown and KeyUp keep the modifier and
 * numeric-keypad flags current. KeyPress uses those flags to append, translate or delete
 * characters in textBox_Password. Enter calls UnLock, which accepts an entry from Password or a
 * nine-character code derived from the random number shown in label_Num, then hides the window and
 * raises UnLockEvent. ShowForm and the Load handler refresh the language texts and draw a new
 * random number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;


using Nova.Resource.Language;
using Nova.Algorithms.CheckCodes;
using Nova.Windows.Forms;

namespace GallaRex
{
    public partial class KeyPasswordWindow : DevComponents.DotNetBar.Office2007Form
    {
        #region 变量声明

        //监视键盘 段落
        private bool _bShift = false;
        private bool _bAlt = false;
        private bool _bCtrl = false;
        /// <summary>
        /// Set while a key with KeyValue 96–105 is down, and cleared when it is released.
        /// Hook_KeyPress reads it to tell keypad digits apart from shifted main-row digits.
        /// </summary>
        private bool _bNumber = false;//区分键盘主键盘上的数字和右侧小键盘上的数字
        private const int CHAR_ESC = 27;

        private System.Collections.Hashtable _infoTable = null;
        /// <summary>
        /// Accepted unlock passwords, any one of which unlocks. If this is null or empty, UnLock
        /// accepts any input, including an empty box.
        /// </summary>
        private string[] _password = null;

        public string[] Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private Random _random = new Random();

        /// <summary>
        /// Random number currently shown in label_Num. UnLock derives the fallback unlock code from
        /// it, so it must be the value the user can see.
        /// </summary>
        private string _strRandom = "";

        #endregion
        public KeyPasswordWindow()
        {
            InitializeComponent();
        }

        private void KeyPasswordWindow_Load(object sender, EventArgs e)
        {
            string strLangFileName = FormMain.LangFilePath;
            MultiLanguageUtils.UpdateLanguage(strLangFileName, this);

            CustomMessageBox.LangFileName = strLangFileName;

            string strError = "";
            string strRandom = "";
            strError = FormMain.GetLangInfoText("PasswordError", "密码错误!");
            strRandom = FormMain.GetLangInfoText("RandowCode", "随机码:");

            label_PassWordError.Text = strError;
            // Draws a new random number on every load, so a derived code from an earlier showing
            // no longer matches.
            _strRandom = RandomNumber();
            label_Num.Text = strRandom + _strRandom;
            label_PassWordError.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
        }

        #region 监视键盘输入获取的密码

        /// <summary>
        /// Runs on key release. It refreshes the modifier flags and clears _bNumber when a keypad
        /// digit is released. Enter runs the password check, and Esc clears the input and hides the
        /// window without raising UnLockEvent.
        /// </summary>
        public void Hook_KeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            _bShift = e.Shift;
            _bAlt = e.Alt;
            _bCtrl = e.Control;

            if (e.KeyValue >= 96 && e.KeyValue <= 105)//避免 alt+(小键盘数字键)的输入,因为alt+(小键盘数字键)可以输入特殊字符，造成向下判断出来的是null
            {
                _bNumber = false;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Return)//回车键
            {
                UnLock();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape)//Esc键
            {
                textBox_Password.Text = "";
                this.Hide();
            }

        }

        /// <summary>
        /// Runs on key press, before Hook_KeyPress for the same key. It records modifiers and sets
        /// _bNumber when the key is a keypad digit, so the character that follows is not treated as
        /// a shifted main-row digit.
        /// </summary>
        public void Hook_KeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            _bShift = e.Shift;
            _bAlt = e.Alt;
            _bCtrl = e.Control;

            if (e.KeyValue >= 96 && e.KeyValue <= 105)//避免 alt+(小键盘数字键)的输入因为alt+(小键盘数字键)可以输入特殊字符
            {
                _bNumber = true;
            }
        }

        /// <summary>
        /// Appends the character for a key to textBox_Password itself, so the box shows only what
        /// this method builds. Because the method flips letter case and maps digits to symbols when
        /// Shift is held, it treats e.KeyChar as the unshifted character.
        /// </summary>
        public void Hook_KeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Alt or Ctrl combinations add nothing, which also blocks Alt plus keypad-code
            // character entry.
            if (_bAlt || _bCtrl)//alt或者ctrl按下，不处理
                return;

            char key = e.KeyChar;
            if (key == CHAR_ESC)//esc键  27
                return;

            if (key == '\r')//回车键
                return;
            if (key == '\t')//Tab键
                return;

            //退格
            if (key == '\b')
            {
                // Backspace removes only the last character and does nothing when the box is
                // empty.
                if (textBox_Password.Text.Length > 0)
                {
                    textBox_Password.Text = textBox_Password.Text.Remove(textBox_Password.Text.Length - 1);
                }
            }
            else
            {
                // Without Shift the character is appended as received, including keypad digits.
                if (!_bShift)
                {
                    textBox_Password.Text += "" + key;
                }
                else
                {
                    // With Shift, letters flip case: 'a' becomes 'A', and 'A' becomes 'a'.
                    if ((key >= 'A' && key <= 'Z') || (key >= 'a' && key <= 'z')) //a到z 和A到Z
                    {
                        if (("" + key) == ("" + key).ToUpperInvariant())
                        {
                            textBox_Password.Text = textBox_Password.Text + ("" + key).ToLowerInvariant();
                        }
                        else if (("" + key) == ("" + key).ToLowerInvariant())
                        {
                            textBox_Password.Text = textBox_Password.Text + ("" + key).ToUpperInvariant();
                        }
                    }
                    else//其他的就需要一个一个添加了，不是大写
                    {
                        // A shifted main-row digit is replaced by its symbol, so '2' becomes '@'.
                        // If _bNumber is set, this branch and the next one are skipped, and the
                        // shifted keypad key adds nothing.
                        if (!_bNumber && (key >= '0' && key <= '9'))
                        {
                            switch (key)
                            {
                                case ('0'):
                                    textBox_Password.Text += ")";
                                    break;
                                case ('1'):
                                    textBox_Password.Text += "!";
                                    break;
                                case ('2'):
                                    textBox_Password.Text += "@";
                                    break;
                                case ('3'):
                                    textBox_Password.Text += "#";
                                    break;
                                case ('4'):
                                    textBox_Password.Text += "$";
                                    break;
                                case ('5'):
                                    textBox_Password.Text += "%";
                                    break;
                                case ('6'):
                                    textBox_Password.Text += "^";
                                    break;
                                case ('7'):
                                    textBox_Password.Text += "&";
                                    break;
                                case ('8'):
                                    textBox_Password.Text += "*";
                                    break;
                                case ('9'):
                                    textBox_Password.Text += "(";
                                    break;
                                default:
                                    break;
                            }
                        }//end if (!_bNumber && (key >= '0' && key <= '9'))
                        else if (!_bNumber)
                        {
                            // Shifted punctuation is mapped to its partner, so ',' becomes '<'.
                            // The characters listed with a bare break add nothing, and any
                            // character not listed is dropped too.
                            switch (key)
                            {
                                case ('('):
                                    break;
                                case (')'):
                                    break;
                                case ('*'):
                                    break;
                                case ('+'):
                                    break;
                                case ('<'):
                                    break;
                                case ('^'):
                                    break;
                                case ('_'):
                                    break;
                                case ('`'):
                                    textBox_Password.Text += "~";
                                    break;
                                case (','):
                                    textBox_Password.Text += "<";
                                    break;
                                case ('.'):
                                    textBox_Password.Text += ">";
                                    break;
                                case ('/'):
                                    textBox_Password.Text += "?";
                                    break;
                                case (';'):
                                    textBox_Password.Text += ":";
                                    break;
                                case ('\''):
                                    textBox_Password.Text += "\"";
                                    break;
                                case ('['):
                                    textBox_Password.Text += "{";
                                    break;
                                case (']'):
                                    textBox_Password.Text += "}";
                                    break;
                                case ('-'):
                                    textBox_Password.Text += "_";
                                    break;
                                case ('='):
                                    textBox_Password.Text += "+";
                                    break;
                                case ('\\'):
                                    textBox_Password.Text += "|";
                                    break;
                                default:
                                    break;
                            }
                        }
                    }

                }
            }
            // Moves the caret to the end, because setting Text resets the caret position.
            textBox_Password.Select(textBox_Password.Text.Length, 0); //将光标置于最后一个字符后
        }//end Hook_KeyPress

        #endregion

        #region 弹出窗口，切换语言，创建随机码

        /// <summary>
        /// Shows the window on top with refreshed texts and a new random number. It also loads the
        /// "PasswordWindow_String" section into _infoTable. Calling it again replaces the random
        /// number, so any code derived from the old one stops working.
        /// </summary>
        public void ShowForm()//显示窗口
        {
            string strLangFileName = FormMain.LangFilePath;

            MultiLanguageUtils.UpdateLanguage(strLangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(strLangFileName, "PasswordWindow_String", ref _infoTable);
            //需要显示的语言文字
            CustomMessageBox.LangFileName = strLangFileName;

            //获得语言包
            string strError = "";
            string strRandom = "";
            strError = FormMain.GetLangInfoText("PasswordError", "密码错误!");
            label_PassWordError.Text = strError;
            strRandom = FormMain.GetLangInfoText("RandowCode", "随机码:");
            _strRandom = RandomNumber();
            label_Num.Text = strRandom + _strRandom;
            this.TopMost = true;
            this.Show();
        }

        /// <summary>
        /// Builds the string from nine separate _random.Next(0, 9) calls, one digit per call,
        /// joined in order.
        /// </summary>
        private string RandomNumber()//产生9位随机数
        {
            string strRandomNumber = "";
            for (int i = 0; i < 9; i++)
            {
                strRandomNumber += _random.Next(0, 9).ToString();
            }
            return strRandomNumber;
        }

        #endregion

        #region 密码校验与解锁

        /// <summary>
        /// 解锁
        /// </summary>
        public event EventHandler UnLockEvent;

        /// <summary>
        /// Checks the input against the Password list first, and then against the code derived from
        /// the displayed random number. On success it hides the window and raises UnLockEvent. On
        /// failure it shows the error label. The box is cleared either way.
        /// </summary>
        private void UnLock()//密码匹配
        {
            //文件密码验证 
            string strKey = "";
            // The MD5 input is the UTF-16 bytes of the fixed prefix joined with _strRandom, so the
            // derived code changes each time a new random number is drawn.
            byte[] key = Encoding.Unicode.GetBytes("UNLOCK_SALT_PLACEHOLDER" + _strRandom);
            MD5Helper.CreateMD5(key, 0, key.Length, ref strKey);
            bool bEqual = false;
            // No configured passwords means any input unlocks.
            if (_password == null || _password.Length <= 0)
            {
                bEqual = true;
            }
            // Exact, case-sensitive comparison with each entry. The loop stops at the first match
            // and is skipped when _password is null.
            for (int i = 0; _password != null && i < _password.Length; i++)
            {
                if (_password[i] == textBox_Password.Text)
                {
                    bEqual = true;
                    break;
                }
            }
            if (bEqual == false)
            {
                // Remove(9) keeps the first nine characters of the MD5 text, so the user must type
                // exactly those nine characters.
                if (strKey.Remove(9) == textBox_Password.Text)
                {
                    // Unlocking with the derived code also clears the saved unlock password and
                    // writes the configuration.
                    SysConfig.sysData.UnLockPassword = "";
                    SysConfig.SaveInfo();
                    bEqual = true;
                }
            }
            // Hides the window before raising UnLockEvent, so handlers run with the window already
            // hidden.
            if (bEqual)//匹配
            {
                label_PassWordError.Visible = false;
                textBox_Password.Text = "";
                textBox_Password.Focus();
                this.Hide();
                if (UnLockEvent != null)
                {
                    UnLockEvent(this, EventArgs.Empty);//调用事件
                }
            }
            else//不匹配
            {
                // The error label stays visible until a later successful unlock hides it.
                label_PassWordError.Visible = true;
                textBox_Password.Text = "";
                textBox_Password.Focus();
            }

        }

        #endregion
    }
}
