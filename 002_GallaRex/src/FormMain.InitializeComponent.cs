/*
 * Builds the main window's menus, toolbar, status bar, tray icon, context menus and timers and
 * wires each item to its FormMain handler; the timers, tray icon, image list and context menus go
 * into components so Dispose frees them.
 */
namespace GallaRex
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null until InitializeComponent runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStrip_Main = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_PagePlayProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_New = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_backUp = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_BackUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Export = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator_Recent = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_RencentPlyProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Control = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Play = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Pause = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Stop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_PlayAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PauseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_StopAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Preview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_RecordControl = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_DisplayPPT = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_VCD = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Notification = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_EmergencyInsertPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_RemoteScreenManage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Set = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DispWindowSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_StartSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_PlaySetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_MediaPreviewSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_LockSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_InternetSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_HumitureSensorSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_BackPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_ShowDispWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_GetTimeFromNet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_LEDStretchZone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_View = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PlayLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SchedualLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_LocalMAC = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SchedulingView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DrawPic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Word = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Excel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_NewPPT = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_NovaTest = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator_Tool = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_ToolManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PlugTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Language = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_HelpDoc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_RegisterCodec = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_UpdateSoftware = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_Skin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_DoYouKnow = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Lock = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip_Main = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_CurFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Info = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_SetTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_NetStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip_Main = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_New = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Open = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Save = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SaveAs = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Play = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Pause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Stop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Mini = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_ShowScreen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton_New = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem_Regular = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Sign = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton_Preview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Refresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_EditSign = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Schedul = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_RecordControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.saveFileDialog_Save = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog_Open = new System.Windows.Forms.OpenFileDialog();
            this.doubleBufferPanel_Main = new Nova.Control.DoubleBufferControl.DoubleBufferPanel();
            this.button_GetFocus = new System.Windows.Forms.Button();
            this._playProgramTab = new System.Windows.Forms.TabControl();
            this.timer_DeleteOverdueLog = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip_Screen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_SetScreenInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_AddScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip_UIMode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_CMS_PlaylistMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CMS_SchedualMode = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon_Main = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip_Main = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_ViewPlayInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_ShowHideDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_PlayParamSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_RestartSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_StopTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip_Play = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_ResumeEmerInsertPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PauseEmerInsertPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_StopEmerInsertStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem_CMS_Hide = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList_Icon = new System.Windows.Forms.ImageList(this.components);
            this.timer_UpdateMiniPlayInfo = new System.Windows.Forms.Timer(this.components);
            this.timer_AdjustTime = new System.Windows.Forms.Timer(this.components);
            this.eventLog1 = new System.Diagnostics.EventLog();
            this.timer_GCCollect = new System.Windows.Forms.Timer(this.components);
            this.timer_ReconnectServer = new System.Windows.Forms.Timer(this.components);
            this.timer_UpdateSignPlayInfo = new System.Windows.Forms.Timer(this.components);
            this.timer_WindowFront = new System.Windows.Forms.Timer(this.components);
            this.menuStrip_Main.SuspendLayout();
            this.statusStrip_Main.SuspendLayout();
            this.toolStrip_Main.SuspendLayout();
            this.doubleBufferPanel_Main.SuspendLayout();
            this.contextMenuStrip_Screen.SuspendLayout();
            this.contextMenuStrip_UIMode.SuspendLayout();
            this.contextMenuStrip_Main.SuspendLayout();
            this.contextMenuStrip_Play.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip_Main
            // 
            this.menuStrip_Main.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.menuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_PagePlayProgram,
            this.toolStripMenuItem_Control,
            this.toolStripMenuItem_Set,
            this.toolStripMenuItem_View,
            this.toolStripMenuItem_Tools,
            this.toolStripMenuItem_PlugTool,
            this.toolStripMenuItem_Language,
            this.toolStripMenuItem_Help,
            this.ToolStripMenuItem_Lock});
            this.menuStrip_Main.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Main.Name = "menuStrip_Main";
            this.menuStrip_Main.Size = new System.Drawing.Size(644, 25);
            this.menuStrip_Main.TabIndex = 1;
            this.menuStrip_Main.Text = "menuStrip1";
            this.menuStrip_Main.SizeChanged += new System.EventHandler(this.menuStrip_Main_SizeChanged);
            // 
            // toolStripMenuItem_PagePlayProgram
            // 
            this.toolStripMenuItem_PagePlayProgram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_New,
            this.toolStripMenuItem_Open,
            this.toolStripMenuItem_Save,
            this.toolStripMenuItem_SaveAs,
            this.toolStripSeparator_backUp,
            this.toolStripMenuItem_BackUp,
            this.toolStripSeparator23,
            this.toolStripMenuItem_Export,
            this.toolStripSeparator_Recent,
            this.toolStripMenuItem_RencentPlyProgram});
            this.toolStripMenuItem_PagePlayProgram.Name = "toolStripMenuItem_PagePlayProgram";
            this.toolStripMenuItem_PagePlayProgram.Size = new System.Drawing.Size(83, 21);
            this.toolStripMenuItem_PagePlayProgram.Text = "播放方案(&P)";
            // 
            // toolStripMenuItem_New
            // 
            this.toolStripMenuItem_New.Name = "toolStripMenuItem_New";
            this.toolStripMenuItem_New.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_New.Text = "新建(&N)";
            this.toolStripMenuItem_New.Click += new System.EventHandler(this.toolStripButton_New_Click);
            // 
            // toolStripMenuItem_Open
            // 
            this.toolStripMenuItem_Open.Name = "toolStripMenuItem_Open";
            this.toolStripMenuItem_Open.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_Open.Text = "打开(&O)";
            this.toolStripMenuItem_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
            // 
            // toolStripMenuItem_Save
            // 
            this.toolStripMenuItem_Save.Name = "toolStripMenuItem_Save";
            this.toolStripMenuItem_Save.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_Save.Text = "保存(&S)";
            this.toolStripMenuItem_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripMenuItem_SaveAs
            // 
            this.toolStripMenuItem_SaveAs.Name = "toolStripMenuItem_SaveAs";
            this.toolStripMenuItem_SaveAs.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_SaveAs.Text = "另存为(&A)";
            this.toolStripMenuItem_SaveAs.Click += new System.EventHandler(this.toolStripButton_SaveAs_Click);
            // 
            // toolStripSeparator_backUp
            // 
            this.toolStripSeparator_backUp.Name = "toolStripSeparator_backUp";
            this.toolStripSeparator_backUp.Size = new System.Drawing.Size(147, 6);
            // 
            // toolStripMenuItem_BackUp
            // 
            this.toolStripMenuItem_BackUp.Name = "toolStripMenuItem_BackUp";
            this.toolStripMenuItem_BackUp.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_BackUp.Text = "备份(&B)";
            this.toolStripMenuItem_BackUp.Click += new System.EventHandler(this.toolStripMenuItem_BackUp_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(147, 6);
            // 
            // toolStripMenuItem_Export
            // 
            this.toolStripMenuItem_Export.Name = "toolStripMenuItem_Export";
            this.toolStripMenuItem_Export.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_Export.Text = "导出到U盘(&E)";
            this.toolStripMenuItem_Export.Click += new System.EventHandler(this.toolStripMenuItem_Export_Click);
            // 
            // toolStripSeparator_Recent
            // 
            this.toolStripSeparator_Recent.Name = "toolStripSeparator_Recent";
            this.toolStripSeparator_Recent.Size = new System.Drawing.Size(147, 6);
            // 
            // toolStripMenuItem_RencentPlyProgram
            // 
            this.toolStripMenuItem_RencentPlyProgram.Name = "toolStripMenuItem_RencentPlyProgram";
            this.toolStripMenuItem_RencentPlyProgram.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_RencentPlyProgram.Text = "最近的清单(&L)";
            // 
            // toolStripMenuItem_Control
            // 
            this.toolStripMenuItem_Control.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Play,
            this.toolStripMenuItem_Pause,
            this.toolStripMenuItem_Stop,
            this.toolStripMenuItem_Preview,
            this.toolStripMenuItem_Refresh,
            this.toolStripSeparator5,
            this.toolStripMenuItem_PlayAll,
            this.toolStripMenuItem_PauseAll,
            this.toolStripMenuItem_StopAll,
            this.toolStripSeparator26,
            this.toolStripMenuItem_DisplayPPT,
            this.toolStripMenuItem_VCD,
            this.toolStripSeparator16,
            this.toolStripMenuItem_Notification,
            this.toolStripSeparator20,
            this.toolStripMenuItem_EmergencyInsertPlay,
            this.toolStripSeparator21,
            this.toolStripMenuItem_RemoteScreenManage,
            this.toolStripSeparator35,
            this.toolStripMenuItem_RecordControl});
            this.toolStripMenuItem_Control.Name = "toolStripMenuItem_Control";
            this.toolStripMenuItem_Control.Size = new System.Drawing.Size(60, 21);
            this.toolStripMenuItem_Control.Text = "控制(&C)";
            // 
            // toolStripMenuItem_Play
            // 
            this.toolStripMenuItem_Play.Name = "toolStripMenuItem_Play";
            this.toolStripMenuItem_Play.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_Play.Text = "播放(&S)";
            this.toolStripMenuItem_Play.Click += new System.EventHandler(this.toolStripMenuItem_Play_Click);
            // 
            // toolStripMenuItem_Pause
            // 
            this.toolStripMenuItem_Pause.Enabled = false;
            this.toolStripMenuItem_Pause.Name = "toolStripMenuItem_Pause";
            this.toolStripMenuItem_Pause.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_Pause.Text = "暂停(&U)";
            this.toolStripMenuItem_Pause.Click += new System.EventHandler(this.toolStripMenuItem_Pause_Click);
            // 
            // toolStripMenuItem_Stop
            // 
            this.toolStripMenuItem_Stop.Enabled = false;
            this.toolStripMenuItem_Stop.Name = "toolStripMenuItem_Stop";
            this.toolStripMenuItem_Stop.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_Stop.Text = "停止(&T)";
            this.toolStripMenuItem_Stop.Click += new System.EventHandler(this.toolStripMenuItem_Stop_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_Preview
            // 
            this.toolStripMenuItem_Preview.Image = global::GallaRex.Properties.Resources.preview;
            this.toolStripMenuItem_Preview.Name = "toolStripMenuItem_Preview";
            this.toolStripMenuItem_Preview.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_Preview.Text = "预览";
            // 
            // toolStripMenuItem_Refresh
            // 
            this.toolStripMenuItem_Refresh.Image = global::GallaRex.Properties.Resources.Refresh;
            this.toolStripMenuItem_Refresh.Name = "toolStripMenuItem_Refresh";
            this.toolStripMenuItem_Refresh.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_Refresh.Text = "刷新";
            this.toolStripMenuItem_Refresh.Click += new System.EventHandler(this.toolStripButton_Refresh_Click);
            // 
            // toolStripMenuItem_PlayAll
            // 
            this.toolStripMenuItem_PlayAll.Name = "toolStripMenuItem_PlayAll";
            this.toolStripMenuItem_PlayAll.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_PlayAll.Text = "播放全部";
            this.toolStripMenuItem_PlayAll.Click += new System.EventHandler(this.toolStripMenuItem_PlayAll_Click);
            // 
            // toolStripMenuItem_PauseAll
            // 
            this.toolStripMenuItem_PauseAll.Name = "toolStripMenuItem_PauseAll";
            this.toolStripMenuItem_PauseAll.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_PauseAll.Text = "暂停播放";
            this.toolStripMenuItem_PauseAll.Click += new System.EventHandler(this.toolStripMenuItem_PauseAll_Click);
            // 
            // toolStripMenuItem_StopAll
            // 
            this.toolStripMenuItem_StopAll.Name = "toolStripMenuItem_StopAll";
            this.toolStripMenuItem_StopAll.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_StopAll.Text = "停止全部";
            this.toolStripMenuItem_StopAll.Click += new System.EventHandler(this.toolStripMenuItem_StopAll_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_DisplayPPT
            // 
            this.toolStripMenuItem_DisplayPPT.Name = "toolStripMenuItem_DisplayPPT";
            this.toolStripMenuItem_DisplayPPT.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_DisplayPPT.Text = "PPT播放(&P)";
            this.toolStripMenuItem_DisplayPPT.Click += new System.EventHandler(this.toolStripMenuItem_PPT_Click);
            // 
            // toolStripMenuItem_VCD
            // 
            this.toolStripMenuItem_VCD.Enabled = false;
            this.toolStripMenuItem_VCD.Name = "toolStripMenuItem_VCD";
            this.toolStripMenuItem_VCD.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_VCD.Text = "播放VCD和DVD";
            this.toolStripMenuItem_VCD.Visible = false;
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_Notification
            // 
            this.toolStripMenuItem_Notification.Name = "toolStripMenuItem_Notification";
            this.toolStripMenuItem_Notification.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_Notification.Text = "通知(&N)";
            this.toolStripMenuItem_Notification.Click += new System.EventHandler(this.toolStripMenuItem_Notification_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_EmergencyInsertPlay
            // 
            this.toolStripMenuItem_EmergencyInsertPlay.Name = "toolStripMenuItem_EmergencyInsertPlay";
            this.toolStripMenuItem_EmergencyInsertPlay.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_EmergencyInsertPlay.Text = "紧急插播(&E)";
            this.toolStripMenuItem_EmergencyInsertPlay.Click += new System.EventHandler(this.toolStripMenuItem_EmergencyInsertPlay_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_RemoteScreenManage
            // 
            this.toolStripMenuItem_RemoteScreenManage.Name = "toolStripMenuItem_RemoteScreenManage";
            this.toolStripMenuItem_RemoteScreenManage.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_RemoteScreenManage.Text = "远程显示屏管理(&M)";
            this.toolStripMenuItem_RemoteScreenManage.Click += new System.EventHandler(this.toolStripMenuItem_RemoteScreenManage_Click);
            // 
            // toolStripMenuItem_Set
            // 
            this.toolStripMenuItem_Set.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DispWindowSetting,
            this.toolStripSeparator27,
            this.toolStripMenuItem_StartSetting,
            this.toolStripSeparator28,
            this.toolStripMenuItem_PlaySetting,
            this.toolStripMenuItem_MediaPreviewSetting,
            this.toolStripSeparator29,
            this.toolStripMenuItem_LockSetting,
            this.toolStripMenuItem_InternetSetting,
            this.toolStripMenuItem_HumitureSensorSetting,
            this.toolStripSeparator9,
            this.toolStripMenuItem_BackPlay,
            this.toolStripSeparator8,
            this.toolStripMenuItem_ShowDispWindow,
            this.toolStripSeparator22,
            this.toolStripMenuItem_GetTimeFromNet,
            this.toolStripSeparator25,
            this.toolStripMenuItem_LEDStretchZone});
            this.toolStripMenuItem_Set.Name = "toolStripMenuItem_Set";
            this.toolStripMenuItem_Set.Size = new System.Drawing.Size(59, 21);
            this.toolStripMenuItem_Set.Text = "设置(&S)";
            this.toolStripMenuItem_Set.DropDownOpened += new System.EventHandler(this.toolStripMenuItem_Set_DropDownOpened);
            // 
            // toolStripMenuItem_DispWindowSetting
            // 
            this.toolStripMenuItem_DispWindowSetting.Name = "toolStripMenuItem_DispWindowSetting";
            this.toolStripMenuItem_DispWindowSetting.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_DispWindowSetting.Text = "显示屏设置(&S)";
            this.toolStripMenuItem_DispWindowSetting.Click += new System.EventHandler(this.toolStripMenuItem_DispWindowSetting_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_StartSetting
            // 
            this.toolStripMenuItem_StartSetting.Name = "toolStripMenuItem_StartSetting";
            this.toolStripMenuItem_StartSetting.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_StartSetting.Text = "启动设置(&A)";
            this.toolStripMenuItem_StartSetting.Click += new System.EventHandler(this.toolStripMenuItem_StartSetting_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_PlaySetting
            // 
            this.toolStripMenuItem_PlaySetting.Name = "toolStripMenuItem_PlaySetting";
            this.toolStripMenuItem_PlaySetting.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_PlaySetting.Text = "播放设置(&P)";
            this.toolStripMenuItem_PlaySetting.Click += new System.EventHandler(this.toolStripMenuItem_PlaySetting_Click);
            // 
            // toolStripMenuItem_MediaPreviewSetting
            // 
            this.toolStripMenuItem_MediaPreviewSetting.Name = "toolStripMenuItem_MediaPreviewSetting";
            this.toolStripMenuItem_MediaPreviewSetting.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_MediaPreviewSetting.Text = "单媒体预览设置(&M)";
            this.toolStripMenuItem_MediaPreviewSetting.Click += new System.EventHandler(this.toolStripMenuItem_MediaPreviewSetting_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_LockSetting
            // 
            this.toolStripMenuItem_LockSetting.Name = "toolStripMenuItem_LockSetting";
            this.toolStripMenuItem_LockSetting.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_LockSetting.Text = "锁定设置(&L)";
            this.toolStripMenuItem_LockSetting.Click += new System.EventHandler(this.toolStripMenuItem_LockSetting_Click);
            // 
            // toolStripMenuItem_InternetSetting
            // 
            this.toolStripMenuItem_InternetSetting.Name = "toolStripMenuItem_InternetSetting";
            this.toolStripMenuItem_InternetSetting.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_InternetSetting.Text = "网络设置(&I)";
            this.toolStripMenuItem_InternetSetting.Click += new System.EventHandler(this.toolStripMenuItem_InternetSetting_Click);
            // 
            // toolStripMenuItem_HumitureSensorSetting
            // 
            this.toolStripMenuItem_HumitureSensorSetting.Name = "toolStripMenuItem_HumitureSensorSetting";
            this.toolStripMenuItem_HumitureSensorSetting.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_HumitureSensorSetting.Text = "温湿度探头设置";
            this.toolStripMenuItem_HumitureSensorSetting.Click += new System.EventHandler(this.toolStripMenuItem_HumitureSensorSetting_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_BackPlay
            // 
            this.toolStripMenuItem_BackPlay.Name = "toolStripMenuItem_BackPlay";
            this.toolStripMenuItem_BackPlay.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_BackPlay.Text = "后台播放(&B)";
            this.toolStripMenuItem_BackPlay.Click += new System.EventHandler(this.toolStripMenuItem_BackPlay_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_ShowDispWindow
            // 
            this.toolStripMenuItem_ShowDispWindow.Name = "toolStripMenuItem_ShowDispWindow";
            this.toolStripMenuItem_ShowDispWindow.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_ShowDispWindow.Text = "隐藏显示屏窗口(&H)";
            this.toolStripMenuItem_ShowDispWindow.Click += new System.EventHandler(this.toolStripMenuItem_ShowDispWindow_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_GetTimeFromNet
            // 
            this.toolStripMenuItem_GetTimeFromNet.Name = "toolStripMenuItem_GetTimeFromNet";
            this.toolStripMenuItem_GetTimeFromNet.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_GetTimeFromNet.Text = "网络对时";
            this.toolStripMenuItem_GetTimeFromNet.Click += new System.EventHandler(this.toolStripMenuItem_GetTimeFromNet_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(177, 6);
            // 
            // toolStripMenuItem_LEDStretchZone
            // 
            this.toolStripMenuItem_LEDStretchZone.Name = "toolStripMenuItem_LEDStretchZone";
            this.toolStripMenuItem_LEDStretchZone.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_LEDStretchZone.Text = "LED屏显示区域";
            this.toolStripMenuItem_LEDStretchZone.Click += new System.EventHandler(this.toolStripMenuItem_LEDStretchZone_Click);
            // 
            // toolStripMenuItem_View
            // 
            this.toolStripMenuItem_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_PlayLog,
            this.toolStripMenuItem_SchedualLog,
            this.toolStripSeparator24,
            this.toolStripMenuItem_LocalMAC,
            this.ToolStripMenuItem_SchedulingView});
            this.toolStripMenuItem_View.Name = "toolStripMenuItem_View";
            this.toolStripMenuItem_View.Size = new System.Drawing.Size(60, 21);
            this.toolStripMenuItem_View.Text = "查看(&V)";
            // 
            // ToolStripMenuItem_SchedulingView
            // 
            this.ToolStripMenuItem_SchedulingView.Image = global::GallaRex.Properties.Resources.SignSchedual;
            this.ToolStripMenuItem_SchedulingView.Name = "ToolStripMenuItem_SchedulingView";
            this.ToolStripMenuItem_SchedulingView.Size = new System.Drawing.Size(150, 22);
            this.ToolStripMenuItem_SchedulingView.Text = "排期视图";
            // 
            // toolStripSeparator35
            // 
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            this.toolStripSeparator35.Size = new System.Drawing.Size(147, 6);
            // 
            // toolStripMenuItem_RecordControl
            // 
            this.toolStripMenuItem_RecordControl.Image = global::GallaRex.Properties.Resources.Record;
            this.toolStripMenuItem_RecordControl.Name = "toolStripMenuItem_RecordControl";
            this.toolStripMenuItem_RecordControl.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_RecordControl.Text = "录制控制";
            this.toolStripMenuItem_RecordControl.Click += new System.EventHandler(this.toolStripMenuItem_RecordControl_Click);
            // 
            // toolStripMenuItem_PlayLog
            // 
            this.toolStripMenuItem_PlayLog.Name = "toolStripMenuItem_PlayLog";
            this.toolStripMenuItem_PlayLog.Size = new System.Drawing.Size(141, 22);
            this.toolStripMenuItem_PlayLog.Text = "播放日志(&G)";
            this.toolStripMenuItem_PlayLog.Click += new System.EventHandler(this.toolStripMenuItem_PlayLog_Click);
            // 
            // toolStripMenuItem_SchedualLog
            // 
            this.toolStripMenuItem_SchedualLog.Enabled = false;
            this.toolStripMenuItem_SchedualLog.Name = "toolStripMenuItem_SchedualLog";
            this.toolStripMenuItem_SchedualLog.Size = new System.Drawing.Size(141, 22);
            this.toolStripMenuItem_SchedualLog.Text = "调度日志";
            this.toolStripMenuItem_SchedualLog.Visible = false;
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(138, 6);
            // 
            // toolStripMenuItem_LocalMAC
            // 
            this.toolStripMenuItem_LocalMAC.Name = "toolStripMenuItem_LocalMAC";
            this.toolStripMenuItem_LocalMAC.Size = new System.Drawing.Size(141, 22);
            this.toolStripMenuItem_LocalMAC.Text = "本机MAC";
            this.toolStripMenuItem_LocalMAC.Click += new System.EventHandler(this.toolStripMenuItem_LocalMAC_Click);
            // 
            // toolStripMenuItem_Tools
            // 
            this.toolStripMenuItem_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DrawPic,
            this.toolStripMenuItem_Word,
            this.toolStripMenuItem_Excel,
            this.toolStripMenuItem_NewPPT,
            this.ToolStripMenuItem_NovaTest,
            this.toolStripSeparator10,
            this.toolStripSeparator_Tool,
            this.toolStripMenuItem_ToolManagement});
            this.toolStripMenuItem_Tools.Name = "toolStripMenuItem_Tools";
            this.toolStripMenuItem_Tools.Size = new System.Drawing.Size(59, 21);
            this.toolStripMenuItem_Tools.Text = "工具(&T)";
            // 
            // toolStripMenuItem_DrawPic
            // 
            this.toolStripMenuItem_DrawPic.Name = "toolStripMenuItem_DrawPic";
            this.toolStripMenuItem_DrawPic.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_DrawPic.Text = "画图(&D)";
            this.toolStripMenuItem_DrawPic.Click += new System.EventHandler(this.toolStripMenuItem_DrawPic_Click);
            // 
            // toolStripMenuItem_Word
            // 
            this.toolStripMenuItem_Word.Name = "toolStripMenuItem_Word";
            this.toolStripMenuItem_Word.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_Word.Text = "Word(&W)";
            this.toolStripMenuItem_Word.Click += new System.EventHandler(this.toolStripMenuItem_Word_Click);
            // 
            // toolStripMenuItem_Excel
            // 
            this.toolStripMenuItem_Excel.Name = "toolStripMenuItem_Excel";
            this.toolStripMenuItem_Excel.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_Excel.Text = "Excel(&E)";
            this.toolStripMenuItem_Excel.Click += new System.EventHandler(this.toolStripMenuItem_Excel_Click);
            // 
            // toolStripMenuItem_NewPPT
            // 
            this.toolStripMenuItem_NewPPT.Name = "toolStripMenuItem_NewPPT";
            this.toolStripMenuItem_NewPPT.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_NewPPT.Text = "PPT(&P)";
            this.toolStripMenuItem_NewPPT.Click += new System.EventHandler(this.toolStripMenuItem_NewPPT_Click);
            // 
            // ToolStripMenuItem_NovaTest
            // 
            this.ToolStripMenuItem_NovaTest.Name = "ToolStripMenuItem_NovaTest";
            this.ToolStripMenuItem_NovaTest.Size = new System.Drawing.Size(178, 22);
            this.ToolStripMenuItem_NovaTest.Text = "显示屏测试工具(&N)";
            this.ToolStripMenuItem_NovaTest.Click += new System.EventHandler(this.ToolStripMenuItem_NovaTest_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(175, 6);
            // 
            // toolStripSeparator_Tool
            // 
            this.toolStripSeparator_Tool.Name = "toolStripSeparator_Tool";
            this.toolStripSeparator_Tool.Size = new System.Drawing.Size(175, 6);
            // 
            // toolStripMenuItem_ToolManagement
            // 
            this.toolStripMenuItem_ToolManagement.Name = "toolStripMenuItem_ToolManagement";
            this.toolStripMenuItem_ToolManagement.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_ToolManagement.Text = "工具管理...(&M)";
            this.toolStripMenuItem_ToolManagement.Click += new System.EventHandler(this.toolStripMenuItem_AddTools_Click);
            // 
            // toolStripMenuItem_PlugTool
            // 
            this.toolStripMenuItem_PlugTool.Name = "toolStripMenuItem_PlugTool";
            this.toolStripMenuItem_PlugTool.Size = new System.Drawing.Size(61, 21);
            this.toolStripMenuItem_PlugTool.Text = "插件(&U)";
            // 
            // toolStripMenuItem_Language
            // 
            this.toolStripMenuItem_Language.Name = "toolStripMenuItem_Language";
            this.toolStripMenuItem_Language.Size = new System.Drawing.Size(96, 21);
            this.toolStripMenuItem_Language.Text = "语言(Lang)(&A)";
            // 
            // toolStripMenuItem_Help
            // 
            this.toolStripMenuItem_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_HelpDoc,
            this.toolStripSeparator11,
            this.toolStripMenuItem_RegisterCodec,
            this.toolStripSeparator14,
            this.toolStripMenuItem_UpdateSoftware,
            this.toolStripSeparator12,
            this.toolStripMenuItem_About,
            this.toolStripSeparator6,
            this.toolStripMenuItem_Skin,
            this.toolStripSeparator7,
            this.toolStripMenuItem_DoYouKnow});
            this.toolStripMenuItem_Help.Name = "toolStripMenuItem_Help";
            this.toolStripMenuItem_Help.Size = new System.Drawing.Size(59, 21);
            this.toolStripMenuItem_Help.Text = "帮助(&E)";
            // 
            // toolStripMenuItem_HelpDoc
            // 
            this.toolStripMenuItem_HelpDoc.Name = "toolStripMenuItem_HelpDoc";
            this.toolStripMenuItem_HelpDoc.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem_HelpDoc.Text = "说明文档";
            this.toolStripMenuItem_HelpDoc.Click += new System.EventHandler(this.toolStripMenuItem_HelpDoc_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem_RegisterCodec
            // 
            this.toolStripMenuItem_RegisterCodec.Name = "toolStripMenuItem_RegisterCodec";
            this.toolStripMenuItem_RegisterCodec.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem_RegisterCodec.Text = "重新注册解码器";
            this.toolStripMenuItem_RegisterCodec.Click += new System.EventHandler(this.toolStripMenuItem_RegisterCodec_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem_UpdateSoftware
            // 
            this.toolStripMenuItem_UpdateSoftware.Enabled = false;
            this.toolStripMenuItem_UpdateSoftware.Name = "toolStripMenuItem_UpdateSoftware";
            this.toolStripMenuItem_UpdateSoftware.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem_UpdateSoftware.Text = "升级软件";
            this.toolStripMenuItem_UpdateSoftware.Visible = false;
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(157, 6);
            this.toolStripSeparator12.Visible = false;
            // 
            // toolStripMenuItem_About
            // 
            this.toolStripMenuItem_About.Name = "toolStripMenuItem_About";
            this.toolStripMenuItem_About.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem_About.Text = "关于...";
            this.toolStripMenuItem_About.Click += new System.EventHandler(this.toolStripMenuItem_About_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(157, 6);
            this.toolStripSeparator6.Visible = false;
            // 
            // toolStripMenuItem_Skin
            // 
            this.toolStripMenuItem_Skin.Name = "toolStripMenuItem_Skin";
            this.toolStripMenuItem_Skin.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem_Skin.Text = "换肤";
            this.toolStripMenuItem_Skin.Visible = false;
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(157, 6);
            this.toolStripSeparator7.Visible = false;
            // 
            // toolStripMenuItem_DoYouKnow
            // 
            this.toolStripMenuItem_DoYouKnow.Enabled = false;
            this.toolStripMenuItem_DoYouKnow.Name = "toolStripMenuItem_DoYouKnow";
            this.toolStripMenuItem_DoYouKnow.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem_DoYouKnow.Text = "你知道吗？";
            this.toolStripMenuItem_DoYouKnow.Visible = false;
            // 
            // ToolStripMenuItem_Lock
            // 
            this.ToolStripMenuItem_Lock.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ToolStripMenuItem_Lock.Name = "ToolStripMenuItem_Lock";
            this.ToolStripMenuItem_Lock.Size = new System.Drawing.Size(62, 21);
            this.ToolStripMenuItem_Lock.Text = "锁定(&O)";
            this.ToolStripMenuItem_Lock.Click += new System.EventHandler(this.ToolStripMenuItem_Lock_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 52);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 52);
            // 
            // statusStrip_Main
            // 
            this.statusStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_CurFileName,
            this.toolStripStatusLabel_Info,
            this.toolStripStatusLabel_SetTime,
            this.toolStripStatusLabel_NetStatus});
            this.statusStrip_Main.Location = new System.Drawing.Point(0, 530);
            this.statusStrip_Main.Name = "statusStrip_Main";
            this.statusStrip_Main.Size = new System.Drawing.Size(644, 22);
            this.statusStrip_Main.SizingGrip = false;
            this.statusStrip_Main.TabIndex = 4;
            this.statusStrip_Main.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_CurFileName
            // 
            this.toolStripStatusLabel_CurFileName.Name = "toolStripStatusLabel_CurFileName";
            this.toolStripStatusLabel_CurFileName.Size = new System.Drawing.Size(601, 17);
            this.toolStripStatusLabel_CurFileName.Spring = true;
            this.toolStripStatusLabel_CurFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_Info
            // 
            this.toolStripStatusLabel_Info.Name = "toolStripStatusLabel_Info";
            this.toolStripStatusLabel_Info.Size = new System.Drawing.Size(28, 17);
            this.toolStripStatusLabel_Info.Text = "     ";
            // 
            // toolStripStatusLabel_SetTime
            // 
            this.toolStripStatusLabel_SetTime.Name = "toolStripStatusLabel_SetTime";
            this.toolStripStatusLabel_SetTime.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel_NetStatus
            // 
            this.toolStripStatusLabel_NetStatus.Image = global::GallaRex.Properties.Resources.NetAlert;
            this.toolStripStatusLabel_NetStatus.Name = "toolStripStatusLabel_NetStatus";
            this.toolStripStatusLabel_NetStatus.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel_NetStatus.Visible = false;
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStrip_Main
            // 
            this.toolStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_New,
            this.toolStripSplitButton_New,
            this.toolStripButton_Open,
            this.toolStripButton_Save,
            this.toolStripButton_SaveAs,
            this.toolStripSeparator3,
            this.toolStripButton_Play,
            this.toolStripButton_Pause,
            this.toolStripButton_Stop,
            this.toolStripButton_Preview,
            this.toolStripButton_Refresh,
            this.toolStripSeparator13,
            this.toolStripButton_EditSign,
            this.toolStripButton_Schedul,
            this.toolStripSeparator33,
            this.toolStripButton_RecordControl,
            this.toolStripSeparator37,
            this.toolStripButton_Mini,
            this.toolStripSeparator4,
            this.toolStripButton_ShowScreen});
            this.toolStrip_Main.Location = new System.Drawing.Point(0, 25);
            this.toolStrip_Main.Name = "toolStrip_Main";
            this.toolStrip_Main.Size = new System.Drawing.Size(644, 25);
            this.toolStrip_Main.TabIndex = 3;
            this.toolStrip_Main.Text = "toolStrip1";
            // 
            // toolStripButton_New
            // 
            this.toolStripButton_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_New.Image = global::GallaRex.Properties.Resources.NewSchedual;
            this.toolStripButton_New.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_New.Name = "toolStripButton_New";
            this.toolStripButton_New.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_New.Text = "新建";
            this.toolStripButton_New.Click += new System.EventHandler(this.toolStripButton_New_Click);
            // 
            // toolStripSplitButton_New
            // 
            this.toolStripSplitButton_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton_New.Image = global::GallaRex.Properties.Resources.New;
            this.toolStripSplitButton_New.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton_New.Name = "toolStripSplitButton_New";
            this.toolStripSplitButton_New.Size = new System.Drawing.Size(32, 22);
            this.toolStripSplitButton_New.Text = "新建";
            this.toolStripSplitButton_New.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Regular,
            this.toolStripMenuItem_Sign});
            this.toolStripSplitButton_New.ButtonClick += new System.EventHandler(this.toolStripButton_New_Click);
            // 
            // toolStripMenuItem_Regular
            // 
            this.toolStripMenuItem_Regular.Image = global::GallaRex.Properties.Resources.New;
            this.toolStripMenuItem_Regular.Name = "toolStripMenuItem_Regular";
            this.toolStripMenuItem_Regular.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_Regular.Text = "时段优先方案";
            this.toolStripMenuItem_Regular.Click += new System.EventHandler(this.toolStripButton_New_Click);
            // 
            // toolStripMenuItem_Sign
            // 
            this.toolStripMenuItem_Sign.Image = global::GallaRex.Properties.Resources.NewSign;
            this.toolStripMenuItem_Sign.Name = "toolStripMenuItem_Sign";
            this.toolStripMenuItem_Sign.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItem_Sign.Text = "页面优先方案";
            this.toolStripMenuItem_Sign.Click += new System.EventHandler(this.toolStripButton_New_Click);
            // 
            // toolStripButton_Open
            // 
            this.toolStripButton_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Open.Image = global::GallaRex.Properties.Resources.Open;
            this.toolStripButton_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Open.Name = "toolStripButton_Open";
            this.toolStripButton_Open.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Open.Text = "打开";
            this.toolStripButton_Open.Click += new System.EventHandler(this.toolStripButton_Open_Click);
            // 
            // toolStripButton_Save
            // 
            this.toolStripButton_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Save.Image = global::GallaRex.Properties.Resources.save２1;
            this.toolStripButton_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Save.Name = "toolStripButton_Save";
            this.toolStripButton_Save.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Save.Text = "保存";
            this.toolStripButton_Save.Click += new System.EventHandler(this.toolStripButton_Save_Click);
            // 
            // toolStripButton_SaveAs
            // 
            this.toolStripButton_SaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SaveAs.Image = global::GallaRex.Properties.Resources.saveas31;
            this.toolStripButton_SaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SaveAs.Name = "toolStripButton_SaveAs";
            this.toolStripButton_SaveAs.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_SaveAs.Text = "另存";
            this.toolStripButton_SaveAs.Click += new System.EventHandler(this.toolStripButton_SaveAs_Click);
            // 
            // toolStripButton_Play
            // 
            this.toolStripButton_Play.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Play.Image = global::GallaRex.Properties.Resources.Preview1;
            this.toolStripButton_Play.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Play.Name = "toolStripButton_Play";
            this.toolStripButton_Play.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Play.Text = "Play";
            this.toolStripButton_Play.Click += new System.EventHandler(this.toolStripMenuItem_Play_Click);
            // 
            // toolStripButton_Pause
            // 
            this.toolStripButton_Pause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Pause.Enabled = false;
            this.toolStripButton_Pause.Image = global::GallaRex.Properties.Resources.pausePreview1;
            this.toolStripButton_Pause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Pause.Name = "toolStripButton_Pause";
            this.toolStripButton_Pause.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Pause.Text = "Pause";
            this.toolStripButton_Pause.Click += new System.EventHandler(this.toolStripMenuItem_Pause_Click);
            // 
            // toolStripButton_Stop
            // 
            this.toolStripButton_Stop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Stop.Enabled = false;
            this.toolStripButton_Stop.Image = global::GallaRex.Properties.Resources.StopPreview2;
            this.toolStripButton_Stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Stop.Name = "toolStripButton_Stop";
            this.toolStripButton_Stop.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Stop.Text = "Stop";
            this.toolStripButton_Stop.Click += new System.EventHandler(this.toolStripMenuItem_Stop_Click);
            // 
            // toolStripButton_Preview
            // 
            this.toolStripButton_Preview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Preview.Image = global::GallaRex.Properties.Resources.preview;
            this.toolStripButton_Preview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Preview.Name = "toolStripButton_Preview";
            this.toolStripButton_Preview.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Preview.Text = "预览";
            // 
            // toolStripButton_Refresh
            // 
            this.toolStripButton_Refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Refresh.Image = global::GallaRex.Properties.Resources.Refresh;
            this.toolStripButton_Refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Refresh.Name = "toolStripButton_Refresh";
            this.toolStripButton_Refresh.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Refresh.Text = "刷新";
            this.toolStripButton_Refresh.Click += new System.EventHandler(this.toolStripButton_Refresh_Click);
            // 
            // toolStripButton_EditSign
            // 
            this.toolStripButton_EditSign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_EditSign.Image = global::GallaRex.Properties.Resources.EditSign;
            this.toolStripButton_EditSign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_EditSign.Name = "toolStripButton_EditSign";
            this.toolStripButton_EditSign.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_EditSign.Text = "编辑";
            // 
            // toolStripButton_Schedul
            // 
            this.toolStripButton_Schedul.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Schedul.Image = global::GallaRex.Properties.Resources.SignSchedual;
            this.toolStripButton_Schedul.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Schedul.Name = "toolStripButton_Schedul";
            this.toolStripButton_Schedul.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Schedul.Text = "排期";
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            this.toolStripSeparator33.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_RecordControl
            // 
            this.toolStripButton_RecordControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_RecordControl.Image = global::GallaRex.Properties.Resources.Record;
            this.toolStripButton_RecordControl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_RecordControl.Name = "toolStripButton_RecordControl";
            this.toolStripButton_RecordControl.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_RecordControl.Text = "录制";
            this.toolStripButton_RecordControl.Click += new System.EventHandler(this.toolStripMenuItem_RecordControl_Click);
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            this.toolStripSeparator37.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_Mini
            // 
            this.toolStripButton_Mini.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Mini.Image = global::GallaRex.Properties.Resources.Mini11;
            this.toolStripButton_Mini.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Mini.Name = "toolStripButton_Mini";
            this.toolStripButton_Mini.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Mini.Text = "Mini界面模式";
            this.toolStripButton_Mini.Click += new System.EventHandler(this.toolStripButton_Mini_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_ShowScreen
            // 
            this.toolStripButton_ShowScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ShowScreen.Image = global::GallaRex.Properties.Resources.mini1;
            this.toolStripButton_ShowScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ShowScreen.Name = "toolStripButton_ShowScreen";
            this.toolStripButton_ShowScreen.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_ShowScreen.Click += new System.EventHandler(this.toolStripMenuItem_ShowDispWindow_Click);
            // 
            // doubleBufferPanel_Main
            // 
            this.doubleBufferPanel_Main.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.doubleBufferPanel_Main.Controls.Add(this._playProgramTab);
            this.doubleBufferPanel_Main.Controls.Add(this.button_GetFocus);
            this.doubleBufferPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doubleBufferPanel_Main.Location = new System.Drawing.Point(0, 50);
            this.doubleBufferPanel_Main.Name = "doubleBufferPanel_Main";
            this.doubleBufferPanel_Main.Size = new System.Drawing.Size(644, 480);
            this.doubleBufferPanel_Main.TabIndex = 5;
            // 
            // _playProgramTab
            // 
            this._playProgramTab.ContextMenuStrip = this.contextMenuStrip_Screen;
            this._playProgramTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this._playProgramTab.ImageList = this.imageList_Icon;
            this._playProgramTab.Name = "_playProgramTab";
            this._playProgramTab.TabIndex = 0;
            // 
            // button_GetFocus
            // 
            this.button_GetFocus.Location = new System.Drawing.Point(30, 37);
            this.button_GetFocus.Name = "button_GetFocus";
            this.button_GetFocus.Size = new System.Drawing.Size(23, 23);
            this.button_GetFocus.TabIndex = 0;
            this.button_GetFocus.Text = "button1";
            this.button_GetFocus.UseVisualStyleBackColor = true;
            this.button_GetFocus.Visible = false;
            // 
            // timer_DeleteOverdueLog
            // 
            this.timer_DeleteOverdueLog.Interval = 1000;
            this.timer_DeleteOverdueLog.Tick += new System.EventHandler(this.timer_DeleteOverdueLog_Tick);
            // 
            // contextMenuStrip_Screen
            // 
            this.contextMenuStrip_Screen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_SetScreenInfo,
            this.toolStripSeparator15,
            this.toolStripMenuItem_AddScreen,
            this.toolStripMenuItem_DeleteScreen});
            this.contextMenuStrip_Screen.Name = "contextMenuStrip_Screen";
            this.contextMenuStrip_Screen.Size = new System.Drawing.Size(137, 76);
            this.contextMenuStrip_Screen.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Screen_Opening);
            // 
            // toolStripMenuItem_SetScreenInfo
            // 
            this.toolStripMenuItem_SetScreenInfo.Name = "toolStripMenuItem_SetScreenInfo";
            this.toolStripMenuItem_SetScreenInfo.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItem_SetScreenInfo.Text = "屏参数设置";
            this.toolStripMenuItem_SetScreenInfo.Click += new System.EventHandler(this.toolStripMenuItem_SetScreenInfo_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(133, 6);
            // 
            // toolStripMenuItem_AddScreen
            // 
            this.toolStripMenuItem_AddScreen.Name = "toolStripMenuItem_AddScreen";
            this.toolStripMenuItem_AddScreen.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItem_AddScreen.Text = "添加显示屏";
            this.toolStripMenuItem_AddScreen.Click += new System.EventHandler(this.toolStripMenuItem_AddScreen_Click);
            // 
            // toolStripMenuItem_DeleteScreen
            // 
            this.toolStripMenuItem_DeleteScreen.Name = "toolStripMenuItem_DeleteScreen";
            this.toolStripMenuItem_DeleteScreen.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItem_DeleteScreen.Text = "删除";
            this.toolStripMenuItem_DeleteScreen.Click += new System.EventHandler(this.toolStripMenuItem_DeleteScreen_Click);
            // 
            // contextMenuStrip_UIMode
            // 
            this.contextMenuStrip_UIMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_CMS_PlaylistMode,
            this.toolStripMenuItem_CMS_SchedualMode});
            this.contextMenuStrip_UIMode.Name = "contextMenuStrip_UIMode";
            this.contextMenuStrip_UIMode.Size = new System.Drawing.Size(125, 48);
            // 
            // toolStripMenuItem_CMS_PlaylistMode
            // 
            this.toolStripMenuItem_CMS_PlaylistMode.Checked = true;
            this.toolStripMenuItem_CMS_PlaylistMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem_CMS_PlaylistMode.Name = "toolStripMenuItem_CMS_PlaylistMode";
            this.toolStripMenuItem_CMS_PlaylistMode.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem_CMS_PlaylistMode.Text = "清单模式";
            // 
            // toolStripMenuItem_CMS_SchedualMode
            // 
            this.toolStripMenuItem_CMS_SchedualMode.Name = "toolStripMenuItem_CMS_SchedualMode";
            this.toolStripMenuItem_CMS_SchedualMode.Size = new System.Drawing.Size(124, 22);
            this.toolStripMenuItem_CMS_SchedualMode.Text = "排期模式";
            // 
            // notifyIcon_Main
            // 
            this.notifyIcon_Main.ContextMenuStrip = this.contextMenuStrip_Main;
            this.notifyIcon_Main.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon_Main.Icon")));
            // 
            // contextMenuStrip_Main
            // 
            this.contextMenuStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ViewPlayInfo,
            this.toolStripSeparator17,
            this.toolStripMenuItem_ShowHideDisplay,
            this.toolStripSeparator18,
            this.toolStripMenuItem_PlayParamSetting,
            this.toolStripMenuItem_RestartSetting});
            this.contextMenuStrip_Main.Name = "contextMenuStrip_Main";
            this.contextMenuStrip_Main.Size = new System.Drawing.Size(149, 104);
            this.contextMenuStrip_Main.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Main_Opening);
            // 
            // toolStripMenuItem_ViewPlayInfo
            // 
            this.toolStripMenuItem_ViewPlayInfo.Name = "toolStripMenuItem_ViewPlayInfo";
            this.toolStripMenuItem_ViewPlayInfo.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem_ViewPlayInfo.Text = "查看播放信息";
            this.toolStripMenuItem_ViewPlayInfo.Click += new System.EventHandler(this.toolStripMenuItem_ViewPlayInfo_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItem_ShowHideDisplay
            // 
            this.toolStripMenuItem_ShowHideDisplay.Name = "toolStripMenuItem_ShowHideDisplay";
            this.toolStripMenuItem_ShowHideDisplay.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem_ShowHideDisplay.Text = "隐藏播放窗口";
            this.toolStripMenuItem_ShowHideDisplay.Click += new System.EventHandler(this.toolStripMenuItem_ShowHideDisplay_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(145, 6);
            // 
            // toolStripMenuItem_PlayParamSetting
            // 
            this.toolStripMenuItem_PlayParamSetting.Name = "toolStripMenuItem_PlayParamSetting";
            this.toolStripMenuItem_PlayParamSetting.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem_PlayParamSetting.Text = "播放设置";
            this.toolStripMenuItem_PlayParamSetting.Click += new System.EventHandler(this.toolStripMenuItem_PlayParamSetting_Click);
            // 
            // toolStripMenuItem_RestartSetting
            // 
            this.toolStripMenuItem_RestartSetting.Name = "toolStripMenuItem_RestartSetting";
            this.toolStripMenuItem_RestartSetting.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem_RestartSetting.Text = "重启设置";
            this.toolStripMenuItem_RestartSetting.Click += new System.EventHandler(this.toolStripMenuItem_RestartSetting_Click);
            // 
            // timer_StopTimer
            // 
            this.timer_StopTimer.Interval = 10;
            this.timer_StopTimer.Tick += new System.EventHandler(this.timer_StopTimer_Tick);
            // 
            // contextMenuStrip_Play
            // 
            this.contextMenuStrip_Play.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_ResumeEmerInsertPlay,
            this.toolStripMenuItem_PauseEmerInsertPlay,
            this.toolStripMenuItem_StopEmerInsertStop,
            this.toolStripSeparator19,
            this.toolStripMenuItem_CMS_Hide});
            this.contextMenuStrip_Play.Name = "contextMenuStrip_Play";
            this.contextMenuStrip_Play.Size = new System.Drawing.Size(194, 98);
            this.contextMenuStrip_Play.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Play_Opening);
            // 
            // toolStripMenuItem_ResumeEmerInsertPlay
            // 
            this.toolStripMenuItem_ResumeEmerInsertPlay.Name = "toolStripMenuItem_ResumeEmerInsertPlay";
            this.toolStripMenuItem_ResumeEmerInsertPlay.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_ResumeEmerInsertPlay.Text = "恢复紧急插播(Ctrl+R)";
            this.toolStripMenuItem_ResumeEmerInsertPlay.Click += new System.EventHandler(this.toolStripMenuItem_ResumeEmerInsertPlay_Click);
            // 
            // toolStripMenuItem_PauseEmerInsertPlay
            // 
            this.toolStripMenuItem_PauseEmerInsertPlay.Name = "toolStripMenuItem_PauseEmerInsertPlay";
            this.toolStripMenuItem_PauseEmerInsertPlay.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_PauseEmerInsertPlay.Text = "暂停紧急插播(Ctrl+P)";
            this.toolStripMenuItem_PauseEmerInsertPlay.Click += new System.EventHandler(this.toolStripMenuItem_PauseEmerInsertPlay_Click);
            // 
            // toolStripMenuItem_StopEmerInsertStop
            // 
            this.toolStripMenuItem_StopEmerInsertStop.Name = "toolStripMenuItem_StopEmerInsertStop";
            this.toolStripMenuItem_StopEmerInsertStop.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_StopEmerInsertStop.Text = "停止紧急插播(Ctrl+T)";
            this.toolStripMenuItem_StopEmerInsertStop.Click += new System.EventHandler(this.toolStripMenuItem_StopEmerInsertStop_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(190, 6);
            // 
            // toolStripMenuItem_CMS_Hide
            // 
            this.toolStripMenuItem_CMS_Hide.Name = "toolStripMenuItem_CMS_Hide";
            this.toolStripMenuItem_CMS_Hide.Size = new System.Drawing.Size(193, 22);
            this.toolStripMenuItem_CMS_Hide.Text = "隐藏(Shift+H)";
            this.toolStripMenuItem_CMS_Hide.Click += new System.EventHandler(this.toolStripMenuItem_CMS_Hide_Click);
            // 
            // imageList_Icon
            // 
            this.imageList_Icon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Icon.ImageStream")));
            this.imageList_Icon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_Icon.Images.SetKeyName(0, "display.png");
            this.imageList_Icon.Images.SetKeyName(1, "display-Gray.png");
            // 
            // timer_UpdateMiniPlayInfo
            // 
            this.timer_UpdateMiniPlayInfo.Interval = 2000;
            this.timer_UpdateMiniPlayInfo.Tick += new System.EventHandler(this.timer_UpdateMiniPlayInfo_Tick);
            // 
            // timer_AdjustTime
            // 
            this.timer_AdjustTime.Interval = 60000;
            this.timer_AdjustTime.Tick += new System.EventHandler(this.timer_AdjustTime_Tick);
            // 
            // eventLog1
            // 
            this.eventLog1.SynchronizingObject = this;
            // 
            // timer_GCCollect
            // 
            this.timer_GCCollect.Tick += new System.EventHandler(this.timer_GCCollect_Tick);
            // 
            // timer_ReconnectServer
            // 
            this.timer_ReconnectServer.Interval = 5000;
            this.timer_ReconnectServer.Tick += new System.EventHandler(this.timer_ReconnectServer_Tick);
            // 
            // timer_UpdateSignPlayInfo
            // 
            this.timer_UpdateSignPlayInfo.Interval = 1000;
            this.timer_UpdateSignPlayInfo.Tick += new System.EventHandler(this.timer_UpdateSignMediaPlayInfo_Tick);
            // 
            // timer_WindowFront
            // 
            this.timer_WindowFront.Interval = 500;
            this.timer_WindowFront.Tick += new System.EventHandler(this.timer_WindowFront_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(644, 552);
            this.Controls.Add(this.doubleBufferPanel_Main);
            this.Controls.Add(this.toolStrip_Main);
            this.Controls.Add(this.menuStrip_Main);
            this.Controls.Add(this.statusStrip_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip_Main;
            this.Name = "FormMain";
            this.Text = "GallaRex";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.LocationChanged += new System.EventHandler(this.FormMain_LocationChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.menuStrip_Main.ResumeLayout(false);
            this.menuStrip_Main.PerformLayout();
            this.statusStrip_Main.ResumeLayout(false);
            this.statusStrip_Main.PerformLayout();
            this.toolStrip_Main.ResumeLayout(false);
            this.toolStrip_Main.PerformLayout();
            this.doubleBufferPanel_Main.ResumeLayout(false);
            this.contextMenuStrip_Screen.ResumeLayout(false);
            this.contextMenuStrip_UIMode.ResumeLayout(false);
            this.contextMenuStrip_Main.ResumeLayout(false);
            this.contextMenuStrip_Play.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
