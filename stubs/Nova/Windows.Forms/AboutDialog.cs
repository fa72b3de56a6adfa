// Replacement for Nova.Windows.Forms.AboutDialog: a small About box with picture, product, description, copyright, company and web link.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Nova.Windows.Forms
{
    public class AboutDialog : Form
    {
        private readonly PictureBox pictureBox_About = new PictureBox();
        private readonly Label label_Product = new Label();
        private readonly Label label_Description = new Label();
        private readonly Label label_CopyRight = new Label();
        private readonly Label label_Company = new Label();
        private readonly LinkLabel linkLabel_URL = new LinkLabel();
        private readonly Button button_OK = new Button();

        public AboutDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(357, 285);
            pictureBox_About.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox_About.Dock = DockStyle.Top;
            pictureBox_About.Height = 90;
            FlowLayoutPanel texts = new FlowLayoutPanel();
            texts.FlowDirection = FlowDirection.TopDown;
            texts.WrapContents = false;
            texts.Dock = DockStyle.Fill;
            texts.Padding = new Padding(10, 6, 10, 0);
            foreach (Label l in new Label[] { label_Product, label_Description, label_CopyRight, label_Company, linkLabel_URL })
            {
                l.AutoSize = true;
                texts.Controls.Add(l);
            }
            linkLabel_URL.LinkClicked += delegate
            {
                try
                {
                    string url = linkLabel_URL.Text;
                    Process.Start(url.Contains("://") ? url : "http://" + url);
                }
                catch (Exception)
                {
                }
            };
            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 40;
            button_OK.Text = "OK";
            button_OK.DialogResult = DialogResult.OK;
            button_OK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            button_OK.SetBounds(bottom.Width - 90, 8, 80, 25);
            bottom.Controls.Add(button_OK);
            Controls.Add(texts);
            Controls.Add(bottom);
            Controls.Add(pictureBox_About);
            AcceptButton = button_OK;
            CancelButton = button_OK;
        }

        public Image AboutPicture
        {
            get { return pictureBox_About.Image; }
            set { pictureBox_About.Image = value; }
        }

        /// <summary>Loads the picture from a file (the file stays unlocked).</summary>
        public string AboutPicturePath
        {
            set
            {
                if (!File.Exists(value))
                    return;
                using (Image img = Image.FromFile(value))
                    AboutPicture = new Bitmap(img);
            }
        }

        public new string ProductName
        {
            get { return label_Product.Text; }
            set { label_Product.Text = value; }
        }

        public string Description
        {
            get { return label_Description.Text; }
            set { label_Description.Text = value; }
        }

        public string CopyRight
        {
            get { return label_CopyRight.Text; }
            set { label_CopyRight.Text = value; }
        }

        public new string CompanyName
        {
            get { return label_Company.Text; }
            set { label_Company.Text = value; }
        }

        public string CompanyURLAddress
        {
            get { return linkLabel_URL.Text; }
            set { linkLabel_URL.Text = value; }
        }

        public string FormTextTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string OkButtonText
        {
            get { return button_OK.Text; }
            set { button_OK.Text = value; }
        }

        public void UpdateFont(Font font)
        {
            if (font == null)
                return;
            Font = font;
            label_Product.Font = new Font(font, FontStyle.Bold);
        }
    }
}
