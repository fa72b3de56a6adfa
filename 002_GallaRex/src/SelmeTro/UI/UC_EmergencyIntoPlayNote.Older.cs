/*
 * Shows a notice icon beside a label whose text and colour the host sets through write-only
 * properties; the label font is rebuilt each time the control is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelmeTro.UI
{
	public class UC_EmergencyIntoPlayNote : UserControl
	{
		private IContainer components;

		private PictureBox pictureBox_Notice;

		private Label label_IntoPlayNotice;

		public string Note
		{
			set
			{
				this.label_IntoPlayNotice.Text = value;
			}
		}

		public Color NoteColor
		{
			set
			{
				this.label_IntoPlayNotice.ForeColor = value;
			}
		}

		public UC_EmergencyIntoPlayNote()
		{
			this.InitializeComponent();
		}

		private void UC_EmergencyIntoPlayNote_VisibleChanged(object sender, EventArgs e)
		{
			// Only when shown: swaps the designer's font family for the control's own Font.Name,
			// keeping 12pt bold, while text and colour set earlier stay.
			if (base.Visible)
			{
                this.label_IntoPlayNotice.Font = new Font(base.Font.Name, 12f, FontStyle.Bold);
            }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.pictureBox_Notice = new PictureBox();
			this.label_IntoPlayNotice = new Label();
			((ISupportInitialize)this.pictureBox_Notice).BeginInit();
			base.SuspendLayout();
			this.pictureBox_Notice.Anchor = AnchorStyles.Left;
			this.pictureBox_Notice.BackgroundImage = GallaRex.Properties.Resources.Notice2;
			this.pictureBox_Notice.BackgroundImageLayout = ImageLayout.Stretch;
			this.pictureBox_Notice.Location = new Point(15, 89);
			this.pictureBox_Notice.Name = "pictureBox_Notice";
			this.pictureBox_Notice.Size = new Size(32, 32);
			this.pictureBox_Notice.TabIndex = 0;
			this.pictureBox_Notice.TabStop = false;
			this.label_IntoPlayNotice.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
			this.label_IntoPlayNotice.AutoEllipsis = true;
            this.label_IntoPlayNotice.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.label_IntoPlayNotice.ForeColor = Color.Green;
			this.label_IntoPlayNotice.Location = new Point(58, 84);
			this.label_IntoPlayNotice.Name = "label_IntoPlayNotice";
			this.label_IntoPlayNotice.Size = new Size(311, 42);
			this.label_IntoPlayNotice.TabIndex = 1;
			this.label_IntoPlayNotice.Text = "当前正在播放紧急插播的内容.";
			this.label_IntoPlayNotice.TextAlign = ContentAlignment.MiddleLeft;
			this.AutoScaleMode = AutoScaleMode.None;
			base.Controls.Add(this.label_IntoPlayNotice);
			base.Controls.Add(this.pictureBox_Notice);
			base.Name = "UC_EmergencyIntoPlayNote";
			base.Size = new Size(372, 261);
			base.VisibleChanged += new EventHandler(this.UC_EmergencyIntoPlayNote_VisibleChanged);
			((ISupportInitialize)this.pictureBox_Notice).EndInit();
			base.ResumeLayout(false);
		}
	}
}
