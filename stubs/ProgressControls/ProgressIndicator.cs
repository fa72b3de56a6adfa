// Stand-in for ProgressControls.ProgressIndicator: a ring of dots that spins while the control is visible, with an optional centre label.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProgressControls
{
    public class ProgressIndicator : Control
    {
        private const int Dots = 8;
        private readonly Timer _timer = new Timer { Interval = 100 };
        private int _step;

        public ProgressIndicator()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            _timer.Tick += delegate { _step = (_step + 1) % Dots; Invalidate(); };
        }

        public bool AutoStart { get; set; }
        public Font LblFont { get; set; }
        public Color LblForeColor { get; set; }
        public string LblText { get; set; }
        public bool LblVisible { get; set; }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            _timer.Enabled = AutoStart && Visible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            float radius = Math.Min(Width, Height) / 2f, dot = radius / 4f, ring = radius - dot;
            for (int i = 0; i < Dots; i++)
            {
                double angle = 2 * Math.PI * i / Dots;
                int alpha = 255 - ((i - _step + Dots) % Dots) * 255 / Dots;
                using (Brush brush = new SolidBrush(Color.FromArgb(alpha, Color.SteelBlue)))
                    e.Graphics.FillEllipse(brush, Width / 2f + ring * (float)Math.Cos(angle) - dot / 2,
                        Height / 2f + ring * (float)Math.Sin(angle) - dot / 2, dot, dot);
            }
            if (LblVisible && !string.IsNullOrEmpty(LblText))
                TextRenderer.DrawText(e.Graphics, LblText, LblFont ?? Font, ClientRectangle, LblForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
