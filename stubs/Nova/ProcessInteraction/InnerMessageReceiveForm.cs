// Replacement for Nova.ProcessInteraction (InnerMessageReceiveForm, RunModeType, LEDScreenInfoEventArgs): a hidden window that hands the messages it receives to ReceivedMessage.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Nova.ProcessInteraction
{
    using Message = global::System.Windows.Forms.Message;   // Nova.Message is a namespace too

    public enum RunModeType
    {
        Normal,
        Setting,
        EmergencyInsert,
        eProfessional
    }

    public delegate void ReceivedMessageEventHandler(object sender, ref Message m, out bool bHasDealed);

    /// <summary>A hidden window whose messages go to ReceivedMessage first; unhandled ones take the default path.</summary>
    public class InnerMessageReceiveForm : Form
    {
        /// <summary>The hidden message windows alive in this process (Application.OpenForms lists only shown forms).</summary>
        internal static readonly List<Form> Instances = new List<Form>();

        public event ReceivedMessageEventHandler ReceivedMessage;

        public InnerMessageReceiveForm() : this("")
        {
        }

        public InnerMessageReceiveForm(string windowText)
        {
            Text = windowText;
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(-32000, -32000);
            Size = new Size(1, 1);
            CreateHandle();
            lock (Instances)
                Instances.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            lock (Instances)
                Instances.Remove(this);
            base.Dispose(disposing);
        }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(false);
        }

        protected override void WndProc(ref Message m)
        {
            ReceivedMessageEventHandler handler = ReceivedMessage;
            if (handler != null)
            {
                bool dealt;
                handler(this, ref m, out dealt);
                if (dealt)
                    return;
            }
            base.WndProc(ref m);
        }
    }

    /// <summary>The LED screen regions, as text "x,y,w,h;x,y,w,h".</summary>
    public class LEDScreenInfoEventArgs : EventArgs
    {
        public LEDScreenInfoEventArgs(List<Rectangle> screenRegions)
        {
            ScreenRegions = screenRegions ?? new List<Rectangle>();
        }

        public List<Rectangle> ScreenRegions { get; private set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Rectangle r in ScreenRegions)
            {
                if (sb.Length > 0)
                    sb.Append(';');
                sb.Append(r.X).Append(',').Append(r.Y).Append(',').Append(r.Width).Append(',').Append(r.Height);
            }
            return sb.ToString();
        }
    }
}
