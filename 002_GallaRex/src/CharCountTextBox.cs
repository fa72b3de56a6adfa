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
                // Whenever the text differs from the last accepted value, every character is checked.
                if (this.Text.Length > 0 && this.Text != _lastValue)
                {
                    foreach (char c in this.Text)
                    {
                        int num = Convert.ToInt32(c);
                        //数字或十六进制字母
                        if ((num >= 48 && num <= 57) || (num >= 65 && num <= 70) || (num >= 97 && num <= 102))
                        {
                            if (num >= 97 && num <= 102)
                            {
                                // The text is turned to upper case, e.g. 'b' becomes 'B'. Setting
                                // Text runs this method again, which checks the new value; the
                                // return skips the rest of this call.
                                int pos = this.SelectionStart;
                                this.Text = this.Text.ToUpperInvariant();
                                this.SelectionStart = pos;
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
