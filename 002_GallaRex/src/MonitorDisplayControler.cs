/*
 * Copies screen regions onto registered WinForms controls from a background thread. Callers
 * register DisplayInfo entries through AddDisplay, which stores a Graphics for each entry's
 * control at the same index in a parallel list. StartMonitor launches MonitorThread, which on each
 * cycle walks the entries under _monitorObj. For each entry it either passes the region, the
 * control size, the arrow-cursor bitmap and the Graphics to ScreenCapture, or posts a Refresh to
 * the control. StopMonitor clears the run flag, waits, aborts if needed and repaints every
 * control, and Dispose adds release of the cursor bitmap.
 */
namespace GallaRex
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using Nova.NovaSystem;

    /// 显示信息类
    public class DisplayInfo
    {
        /// 显示控件
        public Control DisplayControl;
        /// 显示类名称，监视线程根据名称匹配
        public string Name = "";
        /// <summary>
        /// When true the monitor loop captures into this control; when false it only posts a
        /// Refresh. The default of true means a newly added entry is captured on the next cycle.
        /// </summary>
        public bool IsPause = true;
        /// 显示区域
        public Rectangle Region = new Rectangle(0, 0, 0, 0);
    }

    public class MonitorDisplayControler
    {
        /// <summary>
        /// Win32 resource id of the standard arrow cursor, passed to LoadCursor.
        /// </summary>
        private const int IDC_ARROW = 0x7F00;
        /// 扫描屏幕时，监视线程的休眠时间(单位ms)
        public const int MaxSleepTime = 500;
        /// <summary>
        /// Parallel to _displayInfoList: the Graphics at index i draws on the control of entry i,
        /// so both lists are changed together under _monitorObj.
        /// </summary>
        private List<Graphics> _displayGraphicsList = new List<Graphics>();
        /// <summary>
        /// Cycle length in ms. Up to MaxSleepTime it is a target period that capture time is
        /// subtracted from; above it, the loop sleeps in whole 500 ms chunks.
        /// </summary>
        private int _monitorPeriod = MaxSleepTime;
        private Thread _monitorThreader;
        private ScreenCapture _capture = new ScreenCapture();
        /// <summary>
        /// Arrow cursor bitmap built once in the constructor and handed to every capture call.
        /// </summary>
        private Image _cursorImage;
        /// 线程同步变量
        private object _monitorObj = new object();
        /// <summary>
        /// Indexes only match _displayGraphicsList while entries are added and removed through
        /// AddDisplay and RemoveDisplay; the setter replaces this list alone.
        /// </summary>
        private List<DisplayInfo> _displayInfoList = new List<DisplayInfo>();
        /// <summary>
        /// Set true by the monitor thread when it starts and cleared by StopMonitor; it is checked
        /// once per cycle and once per entry.
        /// </summary>
        private bool _bRun;

        /// 显示信息
        public List<DisplayInfo> DisplayInfoList
        {
            get
            {
                return _displayInfoList;
            }
            set
            {
                _displayInfoList = value;
            }
        }

        /// 监视控制器是否在运行
        public bool IsRun
        {
            get
            {
                return _bRun;
            }
            set
            {
                _bRun = value;
            }
        }

        /// 监视周期
        public int MonitorPeriod
        {
            get
            {
                return _monitorPeriod;
            }
            set
            {
                _monitorPeriod = value;
            }
        }

        public MonitorDisplayControler()
        {
            PrepareCursorBmp();
        }

        /// 添加到待监测视频输出的设备列表
        /// 要添加的显示信息
        public void AddDisplay(DisplayInfo displayInfo)
        {
            lock (_monitorObj)
            {
                // DisplayInfo does not override Equals, so this is a reference check. A repeated
                // add is ignored and no second Graphics is created.
                if (!_displayInfoList.Contains(displayInfo))
                {
                    _displayInfoList.Add(displayInfo);
                    _displayGraphicsList.Add(displayInfo.DisplayControl.CreateGraphics());
                }
            }
        }

        /// 从视频监测列表中移除监视的显示控件
        /// 要移除的显示信息
        public void RemoveDisplay(DisplayInfo displayInfo)
        {
            //如果监控的窗口有存在，移除
            if (_displayInfoList != null)
            {
                // The index is needed to fetch the matching Graphics before either list shrinks.
                int index = _displayInfoList.IndexOf(displayInfo);
                if (index < 0)
                {
                    return;
                }
                //先将引用存储
                DisplayInfo di = displayInfo;
                Graphics gp = _displayGraphicsList[index];
                //清空surface原有的显示
                _displayInfoList[index].DisplayControl.Refresh();

                //保护代码块，移除
                lock (_monitorObj)
                {
                    // Both removals are by reference and happen inside the lock, so the loop never
                    // sees the lists with different lengths.
                    _displayInfoList.Remove(di);
                    _displayGraphicsList.Remove(gp);
                }
                // Disposed after the lock is released; the loop can no longer reach it through the
                // list.
                gp.Dispose();
                gp = null;
            }
        }

        /// 启动视频输出监视达到目的控制视频输出监视的启动
        public void StartMonitor()
        {
            // A Thread object cannot be restarted, so a new one is built when none exists or the
            // previous one has stopped or been aborted.
            if (_monitorThreader == null ||
                (_monitorThreader.ThreadState & (System.Threading.ThreadState.Stopped | System.Threading.ThreadState.Aborted)) != 0)
            {
                _monitorThreader = new Thread(MonitorThread);
            }
            // Calling Start on a thread that is already running or sleeping would throw, so those
            // states are skipped.
            if (_monitorThreader.ThreadState != System.Threading.ThreadState.Running &&
                _monitorThreader.ThreadState != System.Threading.ThreadState.WaitSleepJoin)
            {
                _monitorThreader.Start();
            }
        }

        /// 停止视频输出监视达到目的控制视频输出监视的停止
        public void StopMonitor()
        {
            if (_monitorThreader != null &&
                _monitorThreader.ThreadState != System.Threading.ThreadState.Unstarted)
            {
                _bRun = false;
                // The loop exits at its next flag check. If that does not happen within
                // MaxSleepTime, for example during a 500 ms sleep chunk, the thread is aborted.
                if (_monitorThreader.Join(MaxSleepTime) == false)
                {
                    _monitorThreader.Abort();
                }
            }
            // Repaints each control so the last drawn capture is cleared.
            for (int i = 0; i < _displayInfoList.Count; i++)
            {
                _displayInfoList[i].DisplayControl.Refresh();
            }
        }

        public void Dispose()
        {
            StopMonitor();
            if (_cursorImage != null)
            {
                _cursorImage.Dispose();
                _cursorImage = null;
            }
        }

        /// 刷新显示监视线程
        private void MonitorThread()
        {
            //当前屏幕截取的耗时
            int time = 0;
            //休眠时间
            int sleepTime = 0;
            _bRun = true;
            while (_bRun)
            {
                //记录刷新前的时间
                time = Environment.TickCount;
                for (int i = 0; i < _displayInfoList.Count; i++)
                {
                    if (!_bRun)
                    {
                        break;
                    }
                    lock (_monitorObj)
                    {
                        // Count was read outside the lock, and RemoveDisplay may have shortened
                        // the list since then, so the index is checked again here.
                        if (i >= _displayInfoList.Count)
                        {
                            break;
                        }
                        DisplayInfo di = _displayInfoList[i];
                        if (di.IsPause)
                        {
                            try
                            {
                                //这里我们不是显示视频数据，而是从视频数据源抓取屏幕数据
                                _capture.CaptrueScreenRegionWithCursor(di.Region.X, di.Region.Y,
                                  di.Region.Width, di.Region.Height, di.DisplayControl.Width, di.DisplayControl.Height,
                                  _cursorImage, _displayGraphicsList[i]);
                            }
                            catch (Exception ex)
                            {
                                // A failed capture is only traced, and the loop moves on to the
                                // next entry.
                                Trace.WriteLine("$$^^MonitorThread:" + ex.ToString());
                            }
                        }
                        else
                        {
                            // BeginInvoke posts the repaint to the control's UI thread instead of
                            // touching the control from this thread.
                            di.DisplayControl.BeginInvoke(new MethodInvoker(di.DisplayControl.Refresh));
                        }
                    }
                }
                //截取耗时
                time = Environment.TickCount - time;
                //监控周期不超过MaxSleepTime时，休眠时间为周期-耗时(至少5ms)；否则按MaxSleepTime分段休眠
                if (_monitorPeriod <= MaxSleepTime)
                {
                    // With a period of 200 and a capture of 60 ms, the sleep is 140. With a
                    // capture of 198 ms the result is 2, which is raised to 5.
                    sleepTime = _monitorPeriod - time;

                    if (sleepTime < 5)
                    {
                        sleepTime = 5;
                    }
                    System.Threading.Thread.Sleep(sleepTime);
                }
                else
                {
                    // A period of 1200 gives 1200/500 = 2 sleeps, 1000 ms in total. Capture time
                    // is not subtracted on this path.
                    for (int i = 0; i < _monitorPeriod / MaxSleepTime; i++)
                    {
                        System.Threading.Thread.Sleep(MaxSleepTime);
                    }
                }
            }
        }

        private void PrepareCursorBmp()
        {
            // A zero instance handle with IDC_ARROW asks for the system arrow cursor.
            IntPtr ptrCursor = LoadCursor(System.IntPtr.Zero, IDC_ARROW);
            Icon cursorIcon = null;
            if (ptrCursor != System.IntPtr.Zero)
            {
                cursorIcon = Icon.FromHandle(ptrCursor);
            }
            if (_cursorImage != null)
            {
                _cursorImage.Dispose();
                _cursorImage = null;
            }
            // The bitmap holds the cursor image on its own, so the icon and cursor handle can be
            // released below.
            _cursorImage = cursorIcon.ToBitmap();

            DestroyCursor(ptrCursor);

            if (cursorIcon != null)
            {
                cursorIcon.Dispose();
                cursorIcon = null;
            }

        }

        /// <summary>
        /// Win32 imports used only by PrepareCursorBmp.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr LoadCursor(IntPtr hInstance, int lpCursorName);
     
        [DllImport("user32.dll")]
        static extern bool DestroyCursor(IntPtr hCursor);             
    }
}
