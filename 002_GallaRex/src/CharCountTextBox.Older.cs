/*
 * A TextBox that accepts at most CharMaxCount hexadecimal characters and rolls the text back to
 * the last accepted value when an edit breaks either rule. OnTextChanged compares each new text
 * with _lastValue, which is updated only after an edit passes. A lowercase a–f typed as the last
 * character is replaced by its uppercase form. Each rollback or replacement assigns Text, which
 * raises OnTextChanged again, and that nested call accepts the new value.
 */
using System;
using System.Windows.Forms;

namespace GallaRex
{
    public class CharCountTextBox : TextBox
    {

        /// <summary>
        /// Maximum text length, default 2; changing it does not re-check the text already present.
        /// </summary>
        public uint CharMaxCount
        {
            get
            {
                return _charMaxCnt;
            }
            set
            {
                _charMaxCnt = value;
            }
        }

       

        /// <summary>
        /// 最大的字符位数，输入的字符串有这个值限制。
        /// </summary>
        private uint _charMaxCnt = 2;
       
        /// <summary>
        /// 上一次文本框内的字符串内容。用于比较，当前文本内容是否有效。
        /// </summary>
        private string _lastValue;

        public CharCountTextBox()
        {
            _lastValue = this.Text;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // 检测该文本框中字符位数，不能超过_charMaxCnt的值。
            if (this.Text.Length > _charMaxCnt)
            {
                // The nested TextChanged this raises sees text no longer than _lastValue, so it
                // passes and handlers receive the restored value.
                this.Text = _lastValue;
                // Puts the caret at the end after the rollback.
                this.SelectionStart = this.TextLength;
                return;
            }

            // Every character is checked when the text has grown; only the last one is converted to upper case.
            if (this.Text.Length > 0 && this.Text.Length > _lastValue.Length)
            {
                foreach (char c in this.Text)
                {
                    // Uri.IsHexDigit accepts 0–9, A–F and a–f, so any other character rejects the
                    // whole edit.
                    if (!Uri.IsHexDigit(c))
                    {
                        this.Text = _lastValue;
                        this.SelectionStart = this.TextLength;
                        return;
                    }
                }
                char valchar = this.Text[this.Text.Length - 1];
                int intasc = Convert.ToInt32(valchar);
                // 判断新写入的字符是否有效
                if ((intasc >= 48 && intasc <= 57)           // 0~9.
                    || (intasc >= 65 && intasc <= 70)        // A~F.
                    || (intasc >= 97 && intasc <= 102))      // a~f.
                {
                    if (intasc >= 97 && intasc <= 102)  // a~f.
                    {
                        // Shifts a–f to A–F, e.g. 'c' (99) minus 32 gives 67, 'C'.
                        intasc -= 32;
                        char newChar = Convert.ToChar(intasc);
                        this.Text = _lastValue + newChar;
                        this.SelectionStart = this.TextLength;
                        return;
                    }
                }
                else
                {
                    this.Text = _lastValue;
                    this.SelectionStart = this.TextLength;
                    return;
                }
            }

            // 记录文本内容。
            _lastValue = this.Text;

            // Reached only by accepted text, so base handlers never see a rejected edit.
            base.OnTextChanged(e);
        }

    }
}
