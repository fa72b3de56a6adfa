/*
 * Borderless, topmost splash window showing a background image and a status line; a 200 ms timer
 * appends zero to six dots to the status text, and closing disposes the background image.
 */
namespace GallaRex
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 软件系统启动窗口
    /// </summary>
    public partial class StartingForm : Form
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="font">界面上的加载文字字型</param>
        public StartingForm(Font font)
        {
            this.InitializeComponent();
            // Keeps only the given font's name and size and always forces bold.
            label_StartUpInfo.Font = new Font(font.Name, font.Size, FontStyle.Bold);
        }

        /// <summary>
        /// 定时器，循环切换加载状态显示
        /// </summary>
        private void timer_Update_Tick(object sender, EventArgs e)
        {
            _circleCnt++;
            // The count runs 1 to 6 and then wraps: the seventh tick takes it to 7, which resets
            // it to 0 and shows no dots.
            if (_circleCnt > 6)
            {
                _circleCnt = 0;
            }

            // Rebuilds the text from the stored status on every tick, so dots never pile up across
            // ticks.
            label_StartUpInfo.Text = _startingInf;
            for (int cnt = 0; cnt < _circleCnt; cnt++)
            {
                label_StartUpInfo.Text += ".";
            }
            label_StartUpInfo.Refresh();
        }


        /// <summary>
        /// 窗口显示函数
        /// </summary>
        private void StartingForm_Shown(object sender, EventArgs e)
        {
            timer_Update.Enabled = true;
        }

        /// <summary>
        /// 窗口关闭函数
        /// </summary>
        private void StartingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Image imgTemp = panel_Main.BackgroundImage;
            // Detaches the image before disposing it, so the panel never keeps a disposed image.
            panel_Main.BackgroundImage = null;
            if (imgTemp != null)
            {
                imgTemp.Dispose();
                imgTemp = null;
            }
        }
    }
}
