/*
 * Empty media settings form holding only its designer setup.
 */
using System.Windows.Forms;

namespace GallaRex
{
    //媒体参数设置窗口
    public partial class Form_MediaSetting : Form
    {
        public Form_MediaSetting()
        {
            InitializeComponent();
        }
    }
}
