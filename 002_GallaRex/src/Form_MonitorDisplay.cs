/*
 * Shows a resizable grid with one display window per monitored screen, plus controls for the
 * column count, the refresh period and a "monitor all" check box. Three lists are kept
 * index-aligned: screen infos, derived display infos and their window controls. Add and remove
 * calls that arrive off the UI thread re-enter themselves through Invoke, change all three lists
 * together, then re-lay the grid and resync the check box. StartMonitor and StopMonitor pass a
 * screen's display info to the controller. A user close saves the settings and hides the form, and
 * any other close reason disposes the resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace GallaRex
{
    public class Form_MonitorDisplay : Office2007Form
    {
        #region 委托

        private delegate void CoperateDelegate();
        private delegate void RefreshDelegate(List<ScreenInfo> screenInfoList, bool[] playStateList);
        /// <summary>
        /// Delegate shapes that let the public methods call themselves again through Invoke, on the
        /// thread that owns the form.
        /// </summary>
        private delegate void screenInfoDelegate(ScreenInfo screenInfo);
        private delegate void screenInfoListDelegate(List<ScreenInfo> screenInfoList);

        #endregion

        #region 成员变量

        /// <summary>
        /// 屏幕监控控制器
        /// </summary>
        private MonitorDisplayControler _monitorDisplay = null;

        #region 状态显示相关

        /// <summary>
        /// 屏幕集合
        /// </summary>
        private List<ScreenInfo> _screenInfoList = new List<ScreenInfo>();

        /// <summary>
        /// 屏幕显示信息集合
        /// </summary>
        private List<DisplayInfo> _displayInfoList = new List<DisplayInfo>();

        /// <summary>
        /// 屏幕状态显示窗口集合
        /// </summary>
        private List<UC_SingleDisplayWindow> _displayList = new List<UC_SingleDisplayWindow>();

        /// <summary>
        /// 每行最大的图片数
        /// </summary>
        public int PicCol
        {
            get { return _picCol; }
            set { _picCol = value; }
        }
        /// <summary>
        /// Upper limit on grid columns. Defaults to 3, but the constructor replaces it and the
        /// column box changes it at run time; InitDisplayList clamps values of 0 or less to one
        /// column.
        /// </summary>
        private int _picCol = 3;

        /// <summary>
        /// 刷新频率（毫秒）
        /// </summary>
        public int RefreshPeriod
        {
            get { return _refreshPeriod; }
            set { _refreshPeriod = value; }
        }
        /// <summary>
        /// Period in milliseconds handed to the controller's MonitorPeriod. The refresh box limits
        /// user entries to 33–10000.
        /// </summary>
        private int _refreshPeriod = 500;

        /// <summary>
        /// 显示列数
        /// </summary>
        private int _showCols = 3;

        /// <summary>
        /// 显示单元的大小
        /// </summary>
        private Size _displaySize = new Size(0, 0);

        /// <summary>
        /// 显示单元的最小大小
        /// </summary>
        private Size _ucMinSize = new Size(192, 192);

        /// <summary>
        /// 显示面板的最小大小
        /// </summary>
        private Size _minScrollSize = new Size(192, 192);

        /// <summary>
        /// 用于控制监控开关的线程锁对象
        /// </summary>
        private object _monitorObj = new object();

        #endregion

        #endregion  // end 成员变量

        #region 构造函数

        /// <summary>
        /// Precondition: monitorInfo's MaxColCount and RefreshPeriod must lie within the numeric
        /// boxes' ranges (1–100 and 33–10000), because setting NumericUpDown.Value outside its
        /// range throws ArgumentOutOfRangeException.
        /// </summary>
        public Form_MonitorDisplay(DisplayMonitorInfo monitorInfo)
        {
            InitializeComponent();
            _monitorDisplay = new MonitorDisplayControler();

            _picCol = monitorInfo.MaxColCount;
            _refreshPeriod = monitorInfo.RefreshPeriod;
            // The period is set on the controller before the Load handler calls StartMonitor, so
            // monitoring begins at the configured rate.
            _monitorDisplay.MonitorPeriod = _refreshPeriod;

            numericUpDown_PicCol.Value = _picCol;
            numericUpDown_RefreshPeriod.Value = _refreshPeriod;
        }

        #endregion // end 构造函数

        #region 公共方法

        /// <summary>
        /// Builds one display window for the screen, links the new DisplayInfo to the window's
        /// DisplayControl and appends to the three lists in the same order, which keeps a shared
        /// index valid across all of them.
        /// </summary>
        public void AddMonitorDisplay(ScreenInfo screenInfo)
        {
            if (InvokeRequired)
            {
                screenInfoDelegate screenInfoDel = new screenInfoDelegate(AddMonitorDisplay);
                Invoke(screenInfoDel, new object[] { screenInfo });
                return;
            }

            // The region size only sets the window's first size; InitDisplayList below replaces it
            // with the grid cell size.
            DisplayInfo newDisplayInfo = ScreenInfoToDisplayInfo(screenInfo);
            UC_SingleDisplayWindow newDisplay = CreateDisplay(newDisplayInfo.Name, newDisplayInfo.Region.Width, newDisplayInfo.Region.Height,newDisplayInfo.IsPause);

            _displayList.Add(newDisplay);
            newDisplayInfo.DisplayControl = newDisplay.DisplayControl;
            _displayInfoList.Add(newDisplayInfo);
            _screenInfoList.Add(screenInfo);

            InitDisplayList();
            IsAllMonitorChecked();
        }

        /// <summary>
        /// Precondition: screenInfo must already be in the list. IndexOf returns -1 otherwise, and
        /// the list indexer then throws ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveMonitorDisplay(ScreenInfo screenInfo)
        {
            if (InvokeRequired)
            {
                screenInfoDelegate screenInfoDel = new screenInfoDelegate(RemoveMonitorDisplay);
                Invoke(screenInfoDel, new object[] { screenInfo });
                return;
            }

            int index = _screenInfoList.IndexOf(screenInfo);
            UC_SingleDisplayWindow display = _displayList[index];
            _displayList.RemoveAt(index);

            if (display != null)
            {
                // Disposing a WinForms control also removes it from its parent's Controls
                // collection, so the panel drops the window without a separate Remove call.
                display.Dispose();
                display = null;
            }

            _displayInfoList.Remove(_displayInfoList[index]);
            _screenInfoList.Remove(screenInfo);

            InitDisplayList();
            IsAllMonitorChecked();
        }

        /// <summary>
        /// Same steps as AddMonitorDisplay for each screen, but the grid is laid out and the check
        /// box synced once, after the whole batch.
        /// </summary>
        public void AddAllMonitorDisplay(List<ScreenInfo> screenInfoList)
        {
            if (InvokeRequired)
            {
                screenInfoListDelegate screenListDel = new screenInfoListDelegate(AddAllMonitorDisplay);
                Invoke(screenListDel, new object[] { screenInfoList });
                return;
            }

            for (int i = 0; i < screenInfoList.Count; i++)
            {
                DisplayInfo newDisplayInfo = ScreenInfoToDisplayInfo(screenInfoList[i]);
                UC_SingleDisplayWindow newDisplay = CreateDisplay(newDisplayInfo.Name, newDisplayInfo.Region.Width, newDisplayInfo.Region.Height, newDisplayInfo.IsPause);

                _displayList.Add(newDisplay);
                newDisplayInfo.DisplayControl = newDisplay.DisplayControl;
                _displayInfoList.Add(newDisplayInfo);
                
                _screenInfoList.Add(screenInfoList[i]);
            }

            InitDisplayList();
            IsAllMonitorChecked();
        }

        public void RemoveAllMonitorDisplay(List<ScreenInfo> screenInfoList)
        {
            if (InvokeRequired)
            {
                screenInfoListDelegate screenListDel = new screenInfoListDelegate(RemoveAllMonitorDisplay);
                Invoke(screenListDel, new object[] { screenInfoList });
                return;
            }

            // Walks backwards so that RemoveAt does not shift the slots still to be visited. Every
            // display window goes, not only those named in screenInfoList.
            for (int i = _displayList.Count - 1; i >= 0; i--)
            {
                UC_SingleDisplayWindow display = _displayList[i];
                _displayList.RemoveAt(i);

                if (display != null)
                {
                    display.Dispose();
                    display = null;
                }
            }

            // With no windows left, InitDisplayList returns at once and IsAllMonitorChecked finds
            // nothing unmonitored, so the check box ends up checked.
            InitDisplayList();
            IsAllMonitorChecked();

            _displayInfoList.Clear();
            _screenInfoList.Clear();
        }

        /// <summary>
        /// Copies a changed screen's name, region and monitor flag onto its display info and
        /// window. It has no InvokeRequired check, so the caller decides the thread. _monitorObj is
        /// taken only here in this class.
        /// </summary>
        public void ModifyMonitorDisplayInfo(ScreenInfo screenInfo)
        {
            lock (_monitorObj)
            {
                int index = _screenInfoList.IndexOf(screenInfo);
                _displayInfoList[index].Name = screenInfo.Name;
                _displayInfoList[index].Region.Width = screenInfo.Width;
                _displayInfoList[index].Region.Height = screenInfo.Height;
                _displayInfoList[index].Region.X = screenInfo.X;
                _displayInfoList[index].Region.Y = screenInfo.Y;

                _displayList[index].IsMonitor = screenInfo.IsMonitor;
                _displayList[index].DisplayName = screenInfo.Name;
                // These sizes last only until the InitDisplayList call below, which resizes every
                // window to the grid cell.
                _displayList[index].Width = screenInfo.Width;
                _displayList[index].Height = screenInfo.Height;

                InitDisplayList();
                IsAllMonitorChecked();
            }
        }

        /// <summary>
        /// An unknown screen is ignored. Otherwise its DisplayInfo, which holds the window's
        /// DisplayControl, is handed to the controller and the grid is laid out again.
        /// </summary>
        public void StartMonitor(ScreenInfo screenInfo)
        {
            if (InvokeRequired)
            {
                screenInfoDelegate screenInfoDel = new screenInfoDelegate(StartMonitor);
                Invoke(screenInfoDel, new object[] { screenInfo });
                return;
            }

            int index = _screenInfoList.IndexOf(screenInfo);
            if (index != -1)
            {
                _monitorDisplay.AddDisplay(_displayInfoList[index]);

                InitDisplayList();
            }
        }

        /// <summary>
        /// Unlike StartMonitor, no relayout follows, because the set of windows does not change.
        /// </summary>
        public void StopMonitor(ScreenInfo screenInfo)
        {
            if (InvokeRequired)
            {
                screenInfoDelegate screenInfoDel = new screenInfoDelegate(StopMonitor);
                Invoke(screenInfoDel, new object[] { screenInfo });
                return;
            }

            int index = _screenInfoList.IndexOf(screenInfo);
            if (index != -1)
            {
                _monitorDisplay.RemoveDisplay(_displayInfoList[index]);
            }
        }

        /// <summary>
        /// 释放所有资源
        /// </summary>
        public void DisposeResource()
        {
            // Slots are set to null rather than removed, so _displayList keeps its count. The null
            // checks in InitDisplayList and IsAllMonitorChecked rely on this.
            if (_monitorDisplay != null)
            {
                _monitorDisplay.Dispose();
            }

            if (_displayList != null)
            {
                for (int i = 0; i < _displayList.Count; i++)
                {
                    if (_displayList[i] != null)
                    {
                        _displayList[i].Dispose();
                        _displayList[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// 更新语言包
        /// </summary>
        public void UpdateLanguage(string langFileName)
        {
            Nova.Resource.Language.MultiLanguageUtils.UpdateLanguage(langFileName, this);
        }

        #endregion // end 公共方法

        #region 私有方法

        #region 辅助方法

        /// <summary>
        /// 初始化显示列表
        /// </summary>
        private void InitDisplayList()
        {
            // Empty list: the scroll settings and _showCols are left as they were.
            if (_displayList.Count == 0)
            {
                return;
            }
            
            //将滚动条置于最上面作为起始位置
            panel_MonitorPanel.AutoScrollPosition = new Point(0, 0);
            
            #region 计算显示控件大小

            //计算显示列数
            _showCols = _displayList.Count < _picCol ? _displayList.Count : _picCol;
            //如果没有列出列数
            if (_showCols <= 0)
            {
                // Reached only when _picCol is 0 or less, since the list has at least one window
                // here. This prevents the divisions below by zero.
                _showCols = 1;
            }

            //计算显示框的宽度
            _displaySize.Width = panel_MonitorPanel.Width / _showCols;
            //如果显示框比较小
            if (_displaySize.Width < _ucMinSize.Width)
            {
                // Example with a 704×335 panel, 5 windows and _picCol 3: _showCols is 3, so the
                // width is 704/3 = 234, which stays above the 192 minimum.
                _displaySize.Width = _ucMinSize.Width;
            }

            //显示区行数
            int showRows = (_displayList.Count / _showCols);
            //如果有多余的
            if ((_displayList.Count % _showCols) != 0)
            {
                // Ceiling division. In the same example, 5/3 = 1 with remainder 2, so there are 2
                // rows, and the height 335/2 = 167 is raised to 192.
                showRows = showRows + 1;
            }
            //计算显示框的高度
            _displaySize.Height = panel_MonitorPanel.Height / showRows;
            //如果显示框比较小
            if (_displaySize.Height < _ucMinSize.Height)
            {
                _displaySize.Height = _ucMinSize.Height;
            }

            //显示区滚动面板最小大小
            _minScrollSize = new Size(_showCols * _ucMinSize.Width, showRows * _ucMinSize.Height);

            //当显示区面板不够大
            if (panel_MonitorPanel.Width < _minScrollSize.Width
                || panel_MonitorPanel.Height < _minScrollSize.Height)
            {
                //设置自动滚动
                panel_MonitorPanel.AutoScroll = true;
                // The scroll minimum is built from the minimum cell size, 3×192 by 2×192 = 576×384
                // in the example. The panel's 335 height is less than 384, so scrolling turns on.
                panel_MonitorPanel.AutoScrollMinSize = _minScrollSize;
            }
            else
            {
                panel_MonitorPanel.AutoScroll = false;
            }

            #endregion  // end 计算显示控件大小

            #region 设置显示列表的位置

            // Because the scroll position was reset to the origin above, these row/column
            // positions are true offsets within the scrolled content.
            int col = 0;
            int row = 0;

            //每个图片页面
            for (int i = 0; i < _displayList.Count; i++)
            {
                Point pos = new Point();
                pos.X = col * _displaySize.Width;
                pos.Y = row * _displaySize.Height;

                // Fills row-major. With 3 columns, windows 0–2 take row 0 and window 3 wraps to
                // column 0 of row 1.
                col = (col + 1) % _showCols;
                if (col == 0)
                {
                    row++;
                }

                // Repeated layouts reuse windows already in the panel, so a window is added only
                // once.
                if (!panel_MonitorPanel.Controls.Contains(_displayList[i]))
                {
                    panel_MonitorPanel.Controls.Add(_displayList[i]);
                }

                if (_displayList[i] != null)
                {
                    //显示区左上角的位置
                    _displayList[i].Left = pos.X;
                    _displayList[i].Top = pos.Y;
                    _displayList[i].Width = _displaySize.Width;
                    _displayList[i].Height = _displaySize.Height;
                }
            }

            #endregion // end 设置显示列表的位置
        }

        /// <summary>
        /// 创建指定名称和大小的监控显示实例
        /// </summary>
        /// <param name="width">监控显示实例的显示宽度</param>
        /// <param name="height">监控显示实例的显示高度</param>
        private UC_SingleDisplayWindow CreateDisplay(string displayScreenName, int width, int height,bool isMonitor)
        {
            // The window's monitor flag comes from DisplayInfo.IsPause, which
            // ScreenInfoToDisplayInfo copied from ScreenInfo.IsMonitor.
            UC_SingleDisplayWindow screen = new UC_SingleDisplayWindow();

            screen.DisplayName = displayScreenName;
            screen.Width = width;
            screen.Height = height;
            screen.IsMonitor = isMonitor;
            
            // Every window reports flag changes to one handler, which finds the window by its
            // index in _displayList.
            screen.IsMonitorChanged += new EventHandler(picBox_IsMonitorChanged);

            return screen;
        }

        /// <summary>
        /// Checked means every non-null window is monitored, and an empty list also counts as all
        /// monitored. Null slots are skipped.
        /// </summary>
        private void IsAllMonitorChecked()
        {
            bool ismonitorall = true;
            for (int i = 0; i < _displayList.Count; i++)
            {
                if (_displayList[i] != null)
                {
                    if (!_displayList[i].IsMonitor)
                    {
                        ismonitorall = false;
                    }
                }
            }

            checkBox_MonitorAll.Checked = ismonitorall;
        }
        
        #endregion // end 辅助方法

        #region 事件处理

        /// <summary>
        /// Copies the window's flag into the screen info's IsMonitor and the display info's
        /// IsPause, both with the same value. It then resyncs the check box.
        /// </summary>
        private void picBox_IsMonitorChanged(object sender, EventArgs e)
        {
            if (_displayList == null)
            {
                return;
            }

            int i = _displayList.IndexOf(sender as UC_SingleDisplayWindow);
            if (i < 0)
            {
                return;
            }

            UC_SingleDisplayWindow display = _displayList[i];
            if (_monitorDisplay == null)
            {
                return;
            }

            // Guards against the window list being longer than the info lists, so the parallel
            // indexing never reads past their end.
            if (i >= _displayInfoList.Count || i >= _screenInfoList.Count)
            {
                return;
            }
            if (display.IsMonitor)
            {
                _screenInfoList[i].IsMonitor = true;
                _displayInfoList[i].IsPause = true;
            }
            else
            {
                _screenInfoList[i].IsMonitor = false;
                _displayInfoList[i].IsPause = false;
            }

            IsAllMonitorChecked();
        }

        /// <summary>
        /// Region keeps the screen's position and size. IsPause takes the screen's IsMonitor value
        /// unchanged.
        /// </summary>
        private DisplayInfo ScreenInfoToDisplayInfo(ScreenInfo screenInfo)
        {
            DisplayInfo displayInfo = new DisplayInfo();
            displayInfo.Name = screenInfo.Name;
            displayInfo.IsPause = screenInfo.IsMonitor;
            displayInfo.Region = new Rectangle(screenInfo.X, screenInfo.Y, screenInfo.Width, screenInfo.Height);

            return displayInfo;
        }

        #endregion // end 事件处理

        #endregion  // end 私有方法

        #region UI 事件处理

        private void numericUpDown_PicCol_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called with null arguments when marshalled, since the handler does not read them.
        /// </summary>
        private void Form_MonitorDisplay_Load(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                EventHandler load = new EventHandler(Form_MonitorDisplay_Load);
                Invoke(load, new object[] { null, null });
                return;
            }

            _monitorDisplay.StartMonitor();
        }

        private void Form_MonitorDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close stops the controller, saves the column count and period into SysConfig,
            // resets FormMain.MonitorDisplayCount, then cancels the close and hides the form, so
            // the instance and its lists survive.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (_monitorDisplay != null)
                {
                    _monitorDisplay.StopMonitor();

                    // Creates the settings object on first save, so the assignments below have a
                    // target.
                    if(SysConfig.sysData.MonitorInfo == null)
                    {
                        SysConfig.sysData.MonitorInfo = new DisplayMonitorInfo();
                    }

                    SysConfig.sysData.MonitorInfo.MaxColCount = _picCol;
                    SysConfig.sysData.MonitorInfo.RefreshPeriod = _refreshPeriod;
                    SysConfig.SaveInfo();
                }
                FormMain.MonitorDisplayCount = 0;

                e.Cancel = true;
                this.Hide();
            }
            else
            {
                // Any other close reason, such as application exit, lets the close go ahead after
                // the controller and windows are disposed.
                DisposeResource();
            }
        }

        /// <summary>
        /// First reapplies the scroll rule with the last computed minimum, which is all that
        /// happens when the list is empty. InitDisplayList then recomputes everything for the new
        /// panel size.
        /// </summary>
        private void Form_MonitorDisplay_SizeChanged(object sender, EventArgs e)
        {
            //当显示区面板不够大
            if (panel_MonitorPanel.Width < _minScrollSize.Width
                || panel_MonitorPanel.Height < _minScrollSize.Height)
            {
                //设置自动滚动
                panel_MonitorPanel.AutoScroll = true;
                panel_MonitorPanel.AutoScrollMinSize = _minScrollSize;
            }
            else
            {
                panel_MonitorPanel.AutoScroll = false;
            }

            InitDisplayList();
        }

        /// <summary>
        /// Checking turns monitoring on for every window, and each change goes through
        /// picBox_IsMonitorChanged. Unchecking only recomputes the state: if all windows are still
        /// monitored, the box checks itself again.
        /// </summary>
        private void checkBox_MonitorAll_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_MonitorAll.Checked)
            {
                if (_displayList == null)
                {
                    return;
                }

                for (int i = 0; i < _displayList.Count; i++)
                {
                    if (_displayInfoList[i] == null)
                    {
                        continue;
                    }

                    _displayList[i].IsMonitor = true;
                }

            }
            else
            {
                IsAllMonitorChecked();

            }
        }

        //列数文本修改
        private void numericUpDown_PicCol_TextChanged(object sender, EventArgs e)
        {
            //列数NumericUpDown为空
            if (numericUpDown_PicCol.Text.Trim().Length == 0)
            {
                // An empty column box is reset to "3", matching the field's default.
                numericUpDown_PicCol.Text = 3.ToString();
            }
        }

        //失去焦点生效
        private void numericUpDown_PicCol_Validated(object sender, EventArgs e)
        {
            // The decimal Value is cast to int; its minimum of 1 keeps _picCol positive. Applied
            // when focus leaves the box.
            _picCol = (int)numericUpDown_PicCol.Value;
            InitDisplayList();
        }

        //按下回车键生效
        private void numericUpDown_PicCol_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Applied on Enter as well (KeyUp), so the grid changes without leaving the box.
                _picCol = (int)numericUpDown_PicCol.Value;
                InitDisplayList();
            }
        }

        //刷新周期文本修改
        private void numericUpDown_RefreshPeriod_TextChanged(object sender, EventArgs e)
        {
            //刷新周期NumericUpDown为空
            if (numericUpDown_RefreshPeriod.Text.Trim().Length == 0)
            {
                // An empty period box is reset to "500", the default period.
                numericUpDown_RefreshPeriod.Text = 500.ToString();
            }
        }

        //按下回车键生效
        private void numericUpDown_RefreshPeriod_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The refresh box reacts on KeyDown, while the column box uses KeyUp. Either way
                // the new period goes straight to the controller.
                _refreshPeriod = (int)numericUpDown_RefreshPeriod.Value;
                if (_monitorDisplay != null)
                {
                    _monitorDisplay.MonitorPeriod = _refreshPeriod;
                }
            }
        }

        //失去焦点生效
        private void numericUpDown_RefreshPeriod_Validated(object sender, EventArgs e)
        {
            // Same update when focus leaves the box, which covers values changed by the spin
            // arrows.
            _refreshPeriod = (int)numericUpDown_RefreshPeriod.Value;
            if (_monitorDisplay != null)
            {
                _monitorDisplay.MonitorPeriod = _refreshPeriod;
            }
        }
        #endregion // end UI 事件处理

        #region 窗体设计器生成的代码

        private IContainer components = null;

        private Panel panel_MonitorPanel;
        private Label label_RefreshUnit;
        private NumericUpDown numericUpDown_RefreshPeriod;
        private Label label_RefreshPeriod;
        private CheckBox checkBox_MonitorAll;
        private Label label_MaxColCount;
        private NumericUpDown numericUpDown_PicCol;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created resources; the child controls are disposed by the
            // base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The monitor panel is anchored on all four sides, so resizing the form resizes it and
        /// triggers the SizeChanged relayout. The designer sets column minimum 1 with default 3,
        /// and refresh range 33–10000 ms with default 500.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_MonitorPanel = new Panel();
            this.label_RefreshUnit = new Label();
            this.numericUpDown_RefreshPeriod = new NumericUpDown();
            this.label_RefreshPeriod = new Label();
            this.checkBox_MonitorAll = new CheckBox();
            this.label_MaxColCount = new Label();
            this.numericUpDown_PicCol = new NumericUpDown();
            ((ISupportInitialize)(this.numericUpDown_RefreshPeriod)).BeginInit();
            ((ISupportInitialize)(this.numericUpDown_PicCol)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_MonitorPanel
            // 
            this.panel_MonitorPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.panel_MonitorPanel.BackColor = Color.FromArgb(194, 217, 247);
            this.panel_MonitorPanel.Location = new Point(0, 33);
            this.panel_MonitorPanel.Name = "panel_MonitorPanel";
            this.panel_MonitorPanel.Size = new Size(704, 335);
            this.panel_MonitorPanel.TabIndex = 0;
            // 
            // label_RefreshUnit
            // 
            this.label_RefreshUnit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label_RefreshUnit.AutoEllipsis = true;
            this.label_RefreshUnit.Location = new Point(684, 376);
            this.label_RefreshUnit.Name = "label_RefreshUnit";
            this.label_RefreshUnit.Size = new Size(17, 12);
            this.label_RefreshUnit.TabIndex = 10;
            this.label_RefreshUnit.Text = "ms";
            // 
            // numericUpDown_RefreshPeriod
            // 
            this.numericUpDown_RefreshPeriod.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.numericUpDown_RefreshPeriod.Location = new Point(595, 372);
            this.numericUpDown_RefreshPeriod.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDown_RefreshPeriod.Minimum = new decimal(new int[] { 33, 0, 0, 0 });
            this.numericUpDown_RefreshPeriod.Name = "numericUpDown_RefreshPeriod";
            this.numericUpDown_RefreshPeriod.Size = new Size(83, 21);
            this.numericUpDown_RefreshPeriod.TabIndex = 9;
            this.numericUpDown_RefreshPeriod.Value = new decimal(new int[] { 500, 0, 0, 0 });
            this.numericUpDown_RefreshPeriod.TextChanged += new EventHandler(this.numericUpDown_RefreshPeriod_TextChanged);
            this.numericUpDown_RefreshPeriod.Validated += new EventHandler(this.numericUpDown_RefreshPeriod_Validated);
            this.numericUpDown_RefreshPeriod.KeyDown += new KeyEventHandler(this.numericUpDown_RefreshPeriod_KeyDown);
            // 
            // label_RefreshPeriod
            // 
            this.label_RefreshPeriod.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label_RefreshPeriod.AutoEllipsis = true;
            this.label_RefreshPeriod.Location = new Point(503, 372);
            this.label_RefreshPeriod.Name = "label_RefreshPeriod";
            this.label_RefreshPeriod.Size = new Size(86, 21);
            this.label_RefreshPeriod.TabIndex = 8;
            this.label_RefreshPeriod.Text = "刷新周期：";
            this.label_RefreshPeriod.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // checkBox_MonitorAll
            // 
            this.checkBox_MonitorAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.checkBox_MonitorAll.AutoEllipsis = true;
            this.checkBox_MonitorAll.Location = new Point(0, 374);
            this.checkBox_MonitorAll.Name = "checkBox_MonitorAll";
            this.checkBox_MonitorAll.Size = new Size(131, 16);
            this.checkBox_MonitorAll.TabIndex = 7;
            this.checkBox_MonitorAll.Text = "监控全部";
            this.checkBox_MonitorAll.UseVisualStyleBackColor = true;
            this.checkBox_MonitorAll.CheckedChanged += new EventHandler(this.checkBox_MonitorAll_CheckedChanged);
            // 
            // label_MaxColCount
            // 
            this.label_MaxColCount.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label_MaxColCount.AutoEllipsis = true;
            this.label_MaxColCount.Location = new Point(439, 6);
            this.label_MaxColCount.Name = "label_MaxColCount";
            this.label_MaxColCount.Size = new Size(210, 19);
            this.label_MaxColCount.TabIndex = 12;
            this.label_MaxColCount.Text = "横向最大显示屏数：";
            this.label_MaxColCount.TextAlign = ContentAlignment.MiddleRight;
            // 
            // numericUpDown_PicCol
            // 
            this.numericUpDown_PicCol.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.numericUpDown_PicCol.Location = new Point(655, 6);
            this.numericUpDown_PicCol.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_PicCol.Name = "numericUpDown_PicCol";
            this.numericUpDown_PicCol.Size = new Size(50, 21);
            this.numericUpDown_PicCol.TabIndex = 11;
            this.numericUpDown_PicCol.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.numericUpDown_PicCol.TextChanged += new EventHandler(this.numericUpDown_PicCol_TextChanged);
            this.numericUpDown_PicCol.Validated += new EventHandler(this.numericUpDown_PicCol_Validated);
            this.numericUpDown_PicCol.KeyUp += new KeyEventHandler(this.numericUpDown_PicCol_KeyUp);
            // 
            // Form_MonitorDisplay
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(704, 394);
            this.Controls.Add(this.label_MaxColCount);
            this.Controls.Add(this.numericUpDown_PicCol);
            this.Controls.Add(this.label_RefreshUnit);
            this.Controls.Add(this.numericUpDown_RefreshPeriod);
            this.Controls.Add(this.label_RefreshPeriod);
            this.Controls.Add(this.checkBox_MonitorAll);
            this.Controls.Add(this.panel_MonitorPanel);
            this.DoubleBuffered = true;
            this.Name = "Form_MonitorDisplay";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "监控";
            this.Load += new EventHandler(this.Form_MonitorDisplay_Load);
            this.SizeChanged += new EventHandler(this.Form_MonitorDisplay_SizeChanged);
            this.FormClosing += new FormClosingEventHandler(this.Form_MonitorDisplay_FormClosing);
            ((ISupportInitialize)(this.numericUpDown_RefreshPeriod)).EndInit();
            ((ISupportInitialize)(this.numericUpDown_PicCol)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
