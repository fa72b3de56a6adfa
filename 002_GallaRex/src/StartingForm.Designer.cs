namespace GallaRex
{
    partial class StartingForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartingForm));
            this.panel_Main = new System.Windows.Forms.Panel();
            this.label_StartUpInfo = new System.Windows.Forms.Label();
            this.timer_Update = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // panel_Main
            // 
            this.panel_Main.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.panel_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_Main.Location = new System.Drawing.Point(2, 2);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(351, 292);
            this.panel_Main.TabIndex = 0;
            // 
            // label_StartUpInfo
            // 
            this.label_StartUpInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_StartUpInfo.Location = new System.Drawing.Point(6, 294);
            this.label_StartUpInfo.Name = "label_StartUpInfo";
            this.label_StartUpInfo.Size = new System.Drawing.Size(347, 30);
            this.label_StartUpInfo.TabIndex = 1;
            this.label_StartUpInfo.Text = "正在启动";
            this.label_StartUpInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timer_Update
            // 
            this.timer_Update.Enabled = true;
            this.timer_Update.Interval = 200;
            this.timer_Update.Tick += new System.EventHandler(this.timer_Update_Tick);
            //
            // StartingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(354, 323);
            this.Controls.Add(this.label_StartUpInfo);
            this.Controls.Add(this.panel_Main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StartingForm";
            this.Text = "StartingForm";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.StartingForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartingForm_FormClosing);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel panel_Main;
        private System.Windows.Forms.Label label_StartUpInfo;
        private System.Windows.Forms.Timer timer_Update;

        public System.Drawing.Image StartingImg
        {
            set
            {
                panel_Main.BackgroundImage = (System.Drawing.Image)value.Clone();
            }
        }

        public string StartingImage
        {
            set
            {                
                if (System.IO.File.Exists(value))
                {
                    System.Drawing.Image img = System.Drawing.Image.FromFile(value);
                    if (img != null)
                    {
                        panel_Main.BackgroundImage = (System.Drawing.Image)img.Clone();
                    }
                }                
            }
        }

        private string _startingInf = "正在启动";
        public string StartingInfo
        {
            set
            {
                _startingInf = value;
                label_StartUpInfo.Text = value;
                label_StartUpInfo.Refresh();
            }
        }

        private int _circleCnt;                
    }
}
