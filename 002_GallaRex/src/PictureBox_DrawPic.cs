/*
 * A PictureBox that paints with double buffering as usual, but while IsDoPaint is false it handles
 * WM_PAINT itself without drawing, raises DoPaintEvent so another drawer can render, and drops
 * background erase messages. Exceptions from the base paint, background and message handlers are
 * written to the trace output instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Nova.Players;

namespace GallaRex
{
    /// <summary>
    /// 能产生绘制事件的PictureBox控件，当绘图时，产生绘制事件
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class PictureBox_DrawPic: PictureBox
    {
        /// <summary>
        /// 构造函数，设置必要的属性
        /// </summary>
        public PictureBox_DrawPic()
            : base()
        {
            // UserPaint with AllPaintingInWmPaint routes erasing and painting through WM_PAINT,
            // OptimizedDoubleBuffer draws into an off-screen buffer, and ResizeRedraw repaints on
            // every resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        #region 响应绘制事件
        /// <summary>
        /// 当绘图时，产生该事件，事件产生的时间是dx绘图扩展下的事件
        /// </summary>
        public event EventHandler DoPaintEvent;
        /// <summary>
        /// 产生绘制事件，用于通知dx控件绘图
        /// </summary>
        private void InvokeDoPaintEvent()
        {
            if (DoPaintEvent != null)
            {
                DoPaintEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// When false, WndProc takes over painting: the control draws nothing itself and only
        /// raises DoPaintEvent on each paint message.
        /// </summary>
        public bool IsDoPaint = true;
        /// <summary>
        /// 重写绘图消息
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (Exception ee)
            {
                System.Diagnostics.Trace.WriteLine(@"@@@@@@@@-Panel_DrawPic-OnPaint出错！" + ee.Message);
            }
        }
        protected static int WM_ERASEBACKGROUND = 0x0014;
        /// <summary>
        /// 重写窗口消息处理函数
        /// </summary>
        /// <param name="m">传进来的消息</param>
        protected override void WndProc(ref Message m)
        {
            if (!IsDoPaint)
            {
                if (m.Msg == Panel_DrawD3D.WM_PAINT)//WM_PAINT
                {
                    Panel_DrawD3D.PAINTSTRUCT ps = new Panel_DrawD3D.PAINTSTRUCT();
                    // BeginPaint and EndPaint are called with nothing drawn between them, then
                    // DoPaintEvent fires and the message never reaches the base handler.
                    Panel_DrawD3D.BeginPaint(m.HWnd.ToInt32(), ref ps);
                    Panel_DrawD3D.EndPaint(m.HWnd.ToInt32(), ref ps);
                    this.InvokeDoPaintEvent();
                    return;
                }
                else if (m.Msg == WM_ERASEBACKGROUND)
                {
                    // Dropping the erase message keeps the base class from filling the background
                    // between paints.
                    return;
                }
            }
            try
            {
                // All other messages, and every message while IsDoPaint is true, go to the base
                // handler.
                base.WndProc(ref m);
            }
            catch (Exception ee)
            {
                Trace.WriteLine(@"@@@@@@@@-Panel_DrawPic-WndProc出现异常:" + ee.Message);
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                base.OnPaintBackground(e);
            }
            catch (Exception ee)
            {
                Trace.WriteLine(@"@@@@@@@@-Panel_DrawPic-OnPaintBackground出现异常:" + ee.Message);
            }
        }
        #endregion
    }
}
