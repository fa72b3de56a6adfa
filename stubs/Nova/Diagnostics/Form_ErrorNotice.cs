// Replacement for Nova.Diagnostics.Form_ErrorNotice: a dialog that shows an exception message; 'Continue' returns OK, 'Close program' (when bAlert) returns Abort. No report is mailed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WinControl = System.Windows.Forms.Control;

namespace Nova.Diagnostics
{
    public class Form_ErrorNotice : Form
    {
        private readonly Label label_Title = new Label();
        private readonly TextBox textBox_Message = new TextBox();
        private readonly Button button_Continue = new Button();
        private readonly Button button_Abort = new Button();
        private readonly List<string> _recipientEmailList = new List<string>();

        public Form_ErrorNotice()
        {
            Name = "Form_ErrorNotice";
            Text = "Error";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 260);
            label_Title.Name = "label_Title";
            label_Title.SetBounds(12, 10, 396, 36);
            textBox_Message.Name = "textBox_Message";
            textBox_Message.Multiline = true;
            textBox_Message.ReadOnly = true;
            textBox_Message.ScrollBars = ScrollBars.Both;
            textBox_Message.SetBounds(12, 50, 396, 160);
            button_Continue.Name = "button_Continue";
            button_Continue.Text = "Continue";
            button_Continue.DialogResult = DialogResult.OK;
            button_Continue.SetBounds(212, 222, 96, 26);
            button_Abort.Name = "button_Abort";
            button_Abort.Text = "Close program";
            button_Abort.DialogResult = DialogResult.Abort;
            button_Abort.SetBounds(312, 222, 96, 26);
            Controls.AddRange(new WinControl[] { label_Title, textBox_Message, button_Continue, button_Abort });
            AcceptButton = button_Continue;
            bAlert = true;
        }

        public string SoftwareName { get; set; }
        public string SoftVersion { get; set; }
        public List<string> RecipientEmailList { get { return _recipientEmailList; } }

        /// <summary>True: the user may also choose to close the program.</summary>
        public bool bAlert { get; set; }

        public string ExceptionMsg
        {
            get { return textBox_Message.Text; }
            set { textBox_Message.Text = value; }
        }

        /// <summary>Texts by lower-cased control name ("form_errornotice" for the caption).</summary>
        public void LoadLanguageResource(Hashtable langTable)
        {
            if (langTable == null)
                return;
            if (langTable.ContainsKey(Name.ToLower()))
                Text = langTable[Name.ToLower()].ToString();
            foreach (WinControl c in Controls)
            {
                if (langTable.ContainsKey(c.Name.ToLower()))
                    c.Text = langTable[c.Name.ToLower()].ToString();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            label_Title.Text = (SoftwareName + " " + SoftVersion).Trim();
            button_Abort.Visible = bAlert;
            base.OnLoad(e);
        }
    }
}
