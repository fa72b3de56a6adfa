/*
 * Shows a top-most, fixed-size window whose whole client area is one
 * UC_EmergencyInsertPlayOfScreens. Callers reach that control through AllEmergencyControlUC to
 * manage the per-screen insert players. UpdateLanguage applies the language file to the form's own
 * controls and then passes it to the hosted control, which handles its own tabs.
 */
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Drawing;

using SelmeTro;
using SelmeTro.Common;
using Nova.Windows.Forms;
using Nova.Resource.Language;

using SelmeTro.UI;
using SelmeTro.Player;
using Nova.FilePlayers;

namespace GallaRex
{
    public class Form_EmergencyInsertPlayControl : DevComponents.DotNetBar.Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private UC_EmergencyInsertPlayOfScreens uCEmergencyInsertPlayOfScreens;

        public UC_EmergencyInsertPlayOfScreens AllEmergencyControlUC { get { return uCEmergencyInsertPlayOfScreens; } }
        public Form_EmergencyInsertPlayControl()
        {
            InitializeComponent();
        }

        public void UpdateLanguage(string lanFileName)
        {
            MultiLanguageUtils.UpdateLanguage(lanFileName, this);
            uCEmergencyInsertPlayOfScreens.UpdateLanguage(lanFileName);
        }

        /// <summary>
        /// A user close (such as the title-bar close button) is cancelled and the window is hidden
        /// instead, so the hosted control and its players stay alive for the next Show. Closes for
        /// any other CloseReason go ahead and dispose the form.
        /// </summary>
        private void Form_EmergencyInsertPlayControl_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_EmergencyInsertPlayControl));
            this.uCEmergencyInsertPlayOfScreens = new UC_EmergencyInsertPlayOfScreens();
            this.SuspendLayout();

            this.uCEmergencyInsertPlayOfScreens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uCEmergencyInsertPlayOfScreens.Location = new System.Drawing.Point(0, 0);
            this.uCEmergencyInsertPlayOfScreens.Name = "uCEmergencyInsertPlayOfScreens";
            this.uCEmergencyInsertPlayOfScreens.Size = new System.Drawing.Size(413, 384);
            this.uCEmergencyInsertPlayOfScreens.TabIndex = 0;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(218, 234, 255);
            this.ClientSize = new System.Drawing.Size(413, 384);
            this.Controls.Add(this.uCEmergencyInsertPlayOfScreens);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form_EmergencyInsertPlayControl";
            this.Text = "紧急插播控制";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_EmergencyInsertPlayControl_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
