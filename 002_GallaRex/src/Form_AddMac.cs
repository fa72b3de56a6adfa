/*
 * Dialog that collects a MAC address as six two-character parts typed into separate boxes with
 * dash labels between them. On load it applies the language file, and for boxes one to five it
 * moves focus to the next box once a box reports reaching its character limit. The add button
 * closes the dialog with OK only when every box holds two characters, after which the caller reads
 * MacAddr.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Windows.Forms;
using Nova.Resource.Language;
using SelmeTro.Common;

namespace GallaRex
{
    public class Form_AddMac : Office2007Form
    {
        private IContainer components;
        private Label label_MacAddr;
        private CharCountTextBox textBox_Part1;
        private Label label_Sep1;
        private Label label_Sep2;
        private CharCountTextBox textBox_Part2;
        private Label label_Sep3;
        private CharCountTextBox textBox_Part3;
        private Label label_Sep4;
        private CharCountTextBox textBox_Part4;
        private Label label_Sep5;
        private CharCountTextBox textBox_Part5;
        private CharCountTextBox textBox_Part6;
        private Button button_Cancel;
        private Button button_OK;
        /// <summary>
        /// Language text table for this form's Name, filled on load and used for the
        /// incomplete-address message.
        /// </summary>
        private Hashtable _lanTable;

        public Form_AddMac()
        {
            InitializeComponent();    
        }
        
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();
            
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            label_MacAddr = new Label();
            label_Sep1 = new Label();
            label_Sep2 = new Label();
            label_Sep3 = new Label();
            label_Sep4 = new Label();
            label_Sep5 = new Label();
            button_Cancel = new Button();
            button_OK = new Button();
            textBox_Part6 = new CharCountTextBox();
            textBox_Part5 = new CharCountTextBox();
            textBox_Part4 = new CharCountTextBox();
            textBox_Part3 = new CharCountTextBox();
            textBox_Part2 = new CharCountTextBox();
            textBox_Part1 = new CharCountTextBox();
            SuspendLayout();
            // 
            // label_MacAddr
            // 
            label_MacAddr.AutoEllipsis = true;
            label_MacAddr.Location = new Point(12, 8);
            label_MacAddr.Name = "label_MacAddr";
            label_MacAddr.Size = new Size(287, 25);
            label_MacAddr.TabIndex = 0;
            label_MacAddr.Text = "MAC地址:";
            label_MacAddr.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_Sep1
            // 
            label_Sep1.AutoSize = true;
            label_Sep1.Location = new Point(47, 43);
            label_Sep1.Name = "label_Sep1";
            label_Sep1.Size = new Size(11, 12);
            label_Sep1.TabIndex = 2;
            label_Sep1.Text = "-";
            // 
            // label_Sep2
            // 
            label_Sep2.AutoSize = true;
            label_Sep2.Location = new Point(94, 43);
            label_Sep2.Name = "label_Sep2";
            label_Sep2.Size = new Size(11, 12);
            label_Sep2.TabIndex = 4;
            label_Sep2.Text = "-";
            // 
            // label_Sep3
            // 
            label_Sep3.AutoSize = true;
            label_Sep3.Location = new Point(141, 43);
            label_Sep3.Name = "label_Sep3";
            label_Sep3.Size = new Size(11, 12);
            label_Sep3.TabIndex = 6;
            label_Sep3.Text = "-";
            // 
            // label_Sep4
            // 
            label_Sep4.AutoSize = true;
            label_Sep4.Location = new Point(188, 43);
            label_Sep4.Name = "label_Sep4";
            label_Sep4.Size = new Size(11, 12);
            label_Sep4.TabIndex = 8;
            label_Sep4.Text = "-";
            // 
            // label_Sep5
            // 
            label_Sep5.AutoSize = true;
            label_Sep5.Location = new Point(235, 43);
            label_Sep5.Name = "label_Sep5";
            label_Sep5.Size = new Size(11, 12);
            label_Sep5.TabIndex = 10;
            label_Sep5.Text = "-";
            // 
            // button_Cancel
            // 
            button_Cancel.AutoEllipsis = true;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(167, 76);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(75, 28);
            button_Cancel.TabIndex = 21;
            button_Cancel.Text = "取消";
            button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            button_OK.AutoEllipsis = true;
            button_OK.Location = new Point(50, 76);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(75, 28);
            button_OK.TabIndex = 20;
            button_OK.Text = "添加";
            button_OK.UseVisualStyleBackColor = true;
            button_OK.Click += button_OK_Click;
            // 
            // textBox_Part6
            // 
            textBox_Part6.CharMaxCount = 2u;
            textBox_Part6.Location = new Point(249, 38);
            textBox_Part6.Name = "textBox_Part6";
            textBox_Part6.Size = new Size(30, 21);
            textBox_Part6.TabIndex = 6;
            // 
            // textBox_Part5
            // 
            textBox_Part5.CharMaxCount = 2u;
            textBox_Part5.Location = new Point(202, 38);
            textBox_Part5.Name = "textBox_Part5";
            textBox_Part5.Size = new Size(30, 21);
            textBox_Part5.TabIndex = 5;
            // 
            // textBox_Part4
            // 
            textBox_Part4.CharMaxCount = 2u;
            textBox_Part4.Location = new Point(155, 38);
            textBox_Part4.Name = "textBox_Part4";
            textBox_Part4.Size = new Size(30, 21);
            textBox_Part4.TabIndex = 4;
            // 
            // textBox_Part3
            // 
            textBox_Part3.CharMaxCount = 2u;
            textBox_Part3.Location = new Point(108, 38);
            textBox_Part3.Name = "textBox_Part3";
            textBox_Part3.Size = new Size(30, 21);
            textBox_Part3.TabIndex = 3;
            // 
            // textBox_Part2
            // 
            textBox_Part2.CharMaxCount = 2u;
            textBox_Part2.Location = new Point(61, 38);
            textBox_Part2.Name = "textBox_Part2";
            textBox_Part2.Size = new Size(30, 21);
            textBox_Part2.TabIndex = 2;
            // 
            // textBox_Part1
            // 
            textBox_Part1.CharMaxCount = 2u;
            textBox_Part1.Location = new Point(14, 38);
            textBox_Part1.Name = "textBox_Part1";
            textBox_Part1.Size = new Size(30, 21);
            textBox_Part1.TabIndex = 1;
            // 
            // Form_AddMac
            // 
            AcceptButton = button_OK;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(218, 234, 255);
            CancelButton = button_Cancel;
            ClientSize = new Size(297, 108);
            Controls.Add(button_Cancel);
            Controls.Add(button_OK);
            Controls.Add(textBox_Part6);
            Controls.Add(label_Sep5);
            Controls.Add(textBox_Part5);
            Controls.Add(label_Sep4);
            Controls.Add(textBox_Part4);
            Controls.Add(label_Sep3);
            Controls.Add(textBox_Part3);
            Controls.Add(label_Sep2);
            Controls.Add(textBox_Part2);
            Controls.Add(label_Sep1);
            Controls.Add(textBox_Part1);
            Controls.Add(label_MacAddr);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_AddMac";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "添加MAC地址";
            TopMost = true;
            Load += Form_AddMac_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        public string MacAddr
        {
            get
            {
                // Joins the six box texts with dashes, so 0A, 1B, 2C, 3D, 4E and 5F give
                // 0A-1B-2C-3D-4E-5F; empty boxes still leave their dashes in place.
                return textBox_Part1.Text + @"-" + textBox_Part2.Text + @"-" + textBox_Part3.Text + @"-" +
                       textBox_Part4.Text + @"-" + textBox_Part5.Text + @"-" + textBox_Part6.Text;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Any box shorter than two characters shows the message and returns without setting
            // DialogResult, so the modal dialog stays open.
            if (textBox_Part1.Text.Length < 2 || textBox_Part2.Text.Length < 2 || textBox_Part3.Text.Length < 2 ||
                textBox_Part4.Text.Length < 2 || textBox_Part5.Text.Length < 2 || textBox_Part6.Text.Length < 2)
            {
                CustomMessageBox.ShowCustomMessageBox(this, ResourceFromHashtable.GetLangText(_lanTable, "InvalidMac", "Mac地址不完整，请重新输入!"));
                return;
            }

            // Setting DialogResult closes the modal dialog and tells the caller MacAddr has all
            // six parts.
            DialogResult = DialogResult.OK;
        }

        private void Form_AddMac_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            MultiLanguageUtils.ReadLanguageResource(FormMain.LangFilePath, Name, ref _lanTable);
            // Box six has no subscription, so filling it leaves focus where it is.
            textBox_Part1.MaxCountEvent += textBox_Part_MaxCountEvent;
            textBox_Part2.MaxCountEvent += textBox_Part_MaxCountEvent;
            textBox_Part3.MaxCountEvent += textBox_Part_MaxCountEvent;
            textBox_Part4.MaxCountEvent += textBox_Part_MaxCountEvent;
            textBox_Part5.MaxCountEvent += textBox_Part_MaxCountEvent;
        }

        private void textBox_Part_MaxCountEvent(object sender, EventArgs e)
        {
            SelectNextTextBox(sender);
        }

        private void SelectNextTextBox(object obj)
        {
            if (obj is CharCountTextBox)
            {
                Control ctrParent = ((CharCountTextBox) obj).Parent;
                // Moves forward in tab order from the active control, counting only tab stops and
                // wrapping at the end; the boxes' TabIndex values 1 to 6 make this the next part.
                ctrParent.SelectNextControl(ActiveControl, true, true, true, true);
            }
        }
    }
}
