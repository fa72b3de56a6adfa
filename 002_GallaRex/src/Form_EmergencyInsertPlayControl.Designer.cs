namespace GallaRex
{
    partial class Form_EmergencyInsertPlayControl
    {
        private System.ComponentModel.IContainer components = null;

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
            // 
            // uCEmergencyInsertPlayOfScreens
            // 
            this.uCEmergencyInsertPlayOfScreens.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uCEmergencyInsertPlayOfScreens.Location = new System.Drawing.Point(0, 0);
            this.uCEmergencyInsertPlayOfScreens.Name = "uCEmergencyInsertPlayOfScreens";
            this.uCEmergencyInsertPlayOfScreens.Size = new System.Drawing.Size(413, 384);
            this.uCEmergencyInsertPlayOfScreens.TabIndex = 0;
            // 
            // Form_EmergencyInsertPlayControl
            // 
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

        private UC_EmergencyInsertPlayOfScreens uCEmergencyInsertPlayOfScreens;
    }
}
