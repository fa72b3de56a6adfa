// Stand-in for DevComponents.DotNetBar.Office2007Form: a plain Form that keeps its caption font.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        private Font _captionFont;

        public Font CaptionFont
        {
            get { return _captionFont ?? Font; }
            set { _captionFont = value; }
        }
    }
}
