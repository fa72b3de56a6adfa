/*
 * A topmost notification dialog whose message and screen position are set by the caller. The
 * position is applied when FormPos is set and again when the form loads, and closing the form
 * calls the NotifyFormClosed delegate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex
{
    public partial class Form_Notify : Office2007Form
    {
        public Point FormPos
        {
            get
            {
                return _FormPos;
            }
            set
            {
                _FormPos = value;
                // The form moves at once; Form_Notify_Load applies the stored point again when the
                // form loads.
                this.Left = value.X;
                this.Top = value.Y;
            }
        }
        private Point _FormPos = new Point(0, 0);
        public string NotifyText
        {
            set
            {
                label_Notify_Text.Text = value;
            }
        }
        public FormClosedEventHandler NotifyFormClosed;

        public Form_Notify()
        {
            InitializeComponent();
        }
        private void Form_Notify_Load(object sender, EventArgs e)
        {
            //按照通知框的位置来对其位置进行调整
            this.Left = _FormPos.X;
            this.Top = _FormPos.Y;

            // Control texts are replaced from the language file at FormMain.LangFilePath on every
            // load.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Form_Notify_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (NotifyFormClosed != null)
            {
                // Listeners get null for both sender and event arguments.
                NotifyFormClosed(null, null);
            }
        }
    }
}
