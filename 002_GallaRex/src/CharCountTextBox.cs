using System;
using System.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 输入字符数固定的16进制色彩TextBox控件
    /// </summary>
    public class CharCountTextBox : TextBox
    {
        /// <summary>
        /// 最大字符数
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
        /// 达到最大输入的字符数，产生事件
        /// </summary>
        public event EventHandler MaxCountEvent;
        /// <summary>
        /// The default limit is two digits.
        /// </summary>
        private uint _charMaxCnt = 2;
        private string _lastValue;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CharCountTextBox()
        {
            _lastValue = this.Text;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Over-long text, such as a paste, is replaced by the last accepted value, with the
            // caret placed at the end.
            if (this.Text.Length > _charMaxCnt)
            {
                this.Text = _lastValue;
                this.SelectionStart = this.TextLength;
            }
            else
            {
                // The text is checked only when it grew, and then only its last character.
                if (this.Text.Length > 0 && this.Text.Length > _lastValue.Length)
                {
                    char c = this.Text[this.Text.Length - 1];
                    int num = Convert.ToInt32(c);
                    //数字或十六进制字母
                    if ((num >= 48 && num <= 57) || (num >= 65 && num <= 70) || (num >= 97 && num <= 102))
                    {
                        if (num >= 97 && num <= 102)
                        {
                            // Subtracting 32 gives the upper-case letter, e.g. 'b' (98) becomes
                            // 'B' (66). Setting Text runs this method again, which accepts the new
                            // value; the return skips the rest of this call.
                            num -= 32;
                            char cc = Convert.ToChar(num);
                            this.Text = _lastValue + cc.ToString();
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
                //产生最大输入事件
                if (this.Text.Length == _charMaxCnt && MaxCountEvent != null)
                {
                    MaxCountEvent(this, EventArgs.Empty);
                }
                // Only accepted text reaches _lastValue and base.OnTextChanged, so TextChanged
                // subscribers never see a rejected value.
                _lastValue = this.Text;
                base.OnTextChanged(e);
            }
        }
    }
}
