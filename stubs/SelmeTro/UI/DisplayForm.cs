// Stand-in for SelmeTro.UI.DisplayForm: a borderless display window that keeps its settings, can be moved/resized by mouse, and raises its events (renders no media).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelmeTro.UI
{
    public enum TopMostType
    {
        NoTopMost,
        Never = NoTopMost,
        Cancel = NoTopMost,
        Playing,
        Normal,
        WindowPositionBottom
    }

    public enum WindowBorderType
    {
        None,
        Thin,
        Thick
    }

    public enum ScreenModeType
    {
        Normal,
        Basic,
        Play,
        Desktop,
        KeyboardPacked
    }

    public class RegionChangedEventArgs : EventArgs
    {
        public RegionChangedEventArgs(Rectangle region)
        {
            Region = region;
        }

        public Rectangle Region { get; private set; }
    }

    public delegate void RegionChangedEventHandler(object sender, RegionChangedEventArgs e);

    public class DisplayForm : Form
    {
        public const int MIN_SCREEN_WIDTH = 16;
        public const int MIN_SCREEN_HEIGHT = 16;
        private const int GRIP = 8;

        private WindowBorderType _borderType = WindowBorderType.None;
        private TopMostType _topmostType = TopMostType.NoTopMost;
        private ScreenModeType _mode = ScreenModeType.Normal;
        private Image _normalTileBackImage;
        private Point _dragStart;
        private Rectangle _boundsAtDrag;
        private bool _dragging, _sizing;

        public DisplayForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            BackColor = Color.Black;
            MinimumSize = new Size(MIN_SCREEN_WIDTH, MIN_SCREEN_HEIGHT);
            KeyPreview = true;
            DoubleBuffered = true;
            IsWindowCanEditable = true;
        }

        public event RegionChangedEventHandler ScreenRegionChanged;
        public event MouseEventHandler ScreenEditMouseDownEvent;
        public event EventHandler WindowBorderStyleChangedEvent;

        public int ScreenNo { get; set; }
        public bool IsCyclePreview { get; set; }
        public bool IsKeepLastFrameAfterStop { get; set; }
        public bool IsMouseCanChangeLoation { get; set; }
        public bool IsMouseCanChangeSize { get; set; }
        public bool IsLockScreenMode { get; set; }
        public bool IsWindowCanEditable { get; set; }
        public bool IsDrawEffectVerticalSync { get; private set; }
        public bool IsPreventVideoStuck { get; private set; }
        public bool IsNormalRender { get; private set; }
        public ScreenModeType ScreenMode { get { return _mode; } }

        public WindowBorderType WndBorderType
        {
            get { return _borderType; }
            set
            {
                if (_borderType == value)
                    return;
                _borderType = value;
                Invalidate();
                if (WindowBorderStyleChangedEvent != null)
                    WindowBorderStyleChangedEvent(this, EventArgs.Empty);
            }
        }

        public TopMostType TopmostType
        {
            get { return _topmostType; }
            set
            {
                _topmostType = value;
                ApplyTopMost();
            }
        }

        /// <summary>Tiled as the background while the window is in Normal (layout) mode.</summary>
        public Image NormalTileBackImage
        {
            get { return _normalTileBackImage; }
            set
            {
                _normalTileBackImage = value;
                if (_mode == ScreenModeType.Normal)
                    BackgroundImage = value;
            }
        }

        public void SetPreviewProperty(bool isVsyncDrawEffect, bool isPreventVideoStuck, bool isNormalRender)
        {
            IsDrawEffectVerticalSync = isVsyncDrawEffect;
            IsPreventVideoStuck = isPreventVideoStuck;
            IsNormalRender = isNormalRender;
        }

        /// <summary>Switches the window's mode; locked windows keep theirs.</summary>
        public void EnterScreenMode(ScreenModeType mode)
        {
            if (IsLockScreenMode)
                return;
            _mode = mode;
            BackgroundImage = mode == ScreenModeType.Normal ? _normalTileBackImage : null;
            BackgroundImageLayout = ImageLayout.Tile;
            ApplyTopMost();
            Invalidate();
        }

        /// <summary>A display window keeps the pixel region its screen settings give it: a font change does not rescale it.</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
        }

        private void ApplyTopMost()
        {
            if (_topmostType == TopMostType.Normal)
                TopMost = true;
            else if (_topmostType == TopMostType.Playing)
                TopMost = _mode == ScreenModeType.Play || _mode == ScreenModeType.Basic;
            else
                TopMost = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = _borderType == WindowBorderType.Thick ? 3 : _borderType == WindowBorderType.Thin ? 1 : 0;
            if (width > 0)
                using (Pen pen = new Pen(Color.White, width))
                    e.Graphics.DrawRectangle(pen, width / 2, width / 2, ClientSize.Width - width, ClientSize.Height - width);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (IsWindowCanEditable && ScreenEditMouseDownEvent != null)
                ScreenEditMouseDownEvent(this, e);
            if (e.Button != MouseButtons.Left)
                return;
            _dragStart = Control.MousePosition;
            _boundsAtDrag = Bounds;
            _sizing = IsMouseCanChangeSize && e.X >= ClientSize.Width - GRIP && e.Y >= ClientSize.Height - GRIP;
            _dragging = !_sizing && IsMouseCanChangeLoation;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point p = Control.MousePosition;
            int dx = p.X - _dragStart.X, dy = p.Y - _dragStart.Y;
            if (_dragging)
                Location = new Point(_boundsAtDrag.X + dx, _boundsAtDrag.Y + dy);
            else if (_sizing)
                Size = new Size(Math.Max(MIN_SCREEN_WIDTH, _boundsAtDrag.Width + dx), Math.Max(MIN_SCREEN_HEIGHT, _boundsAtDrag.Height + dy));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool changed = (_dragging || _sizing) && Bounds != _boundsAtDrag;
            _dragging = _sizing = false;
            base.OnMouseUp(e);
            if (changed && ScreenRegionChanged != null)
                ScreenRegionChanged(this, new RegionChangedEventArgs(Bounds));
        }
    }
}
