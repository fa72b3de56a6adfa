/*
 * Groups four play-setting checkboxes with notes and exposes each check state as a bool property
 * for the host to read and write. Two setters change enabled state instead, and on Load the
 * checkboxes get one font in the control's own family.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GallaRex
{
	public class UC_PlaySetting_Play : UserControl
	{
		private IContainer components;

		private GroupPanel groupPanel_PlaySetting;

		private Label label_Note2;

		private Label label_Note3;

		private CheckBox checkBox_NormalRender;

		private CheckBox checkBox_EffectVSync;

		private Label label_Note1;

		private CheckBox checkBox_VideoPreventStuck;

		private Label label_OperateSystemSupport;

		private CheckBox checkBox_SyncPlay;

		public bool IsPreventVideoStuck
		{
			get
			{
				return this.checkBox_VideoPreventStuck.Checked;
			}
			set
			{
				this.checkBox_VideoPreventStuck.Checked = value;
			}
		}

		public bool IsEffectVSyncDraw
		{
			get
			{
				return this.checkBox_EffectVSync.Checked;
			}
			set
			{
				this.checkBox_EffectVSync.Checked = value;
			}
		}

		public bool IsNormalRender
		{
			get
			{
				return this.checkBox_NormalRender.Checked;
			}
			set
			{
				this.checkBox_NormalRender.Checked = value;
			}
		}

		/// <summary>
		/// Reads and writes Enabled, not Checked, so a disabled box still reports its value through
		/// IsNormalRender.
		/// </summary>
		public bool IsCanChangeRender
		{
			get
			{
				return this.checkBox_NormalRender.Enabled;
			}
			set
			{
				this.checkBox_NormalRender.Enabled = value;
			}
		}

		public bool IsSyncPlayMedia
		{
			get
			{
				return this.checkBox_SyncPlay.Checked;
			}
			set
			{
				this.checkBox_SyncPlay.Checked = value;
			}
		}

		public bool IsOperateSystemVsyncDraw
		{
			set
			{
				// True disables and checks the VSync box; false only re-enables it, leaving the
				// check state and a hidden note as they were.
				this.checkBox_EffectVSync.Enabled = !value;
				if (value)
				{
					// label_Note2 was added before label_OperateSystemSupport, so it lies over
					// that label at nearly the same spot; hiding it uncovers it.
					this.label_Note2.Visible = false;
					this.checkBox_EffectVSync.Checked = true;
				}
			}
		}

		public UC_PlaySetting_Play()
		{
			this.InitializeComponent();
		}

		private void UC_PlaySetting_Play_Load(object sender, EventArgs e)
		{
            // All four boxes share this one Font, which keeps the prevent-stuck box's size and
            // style (9pt bold from the designer).
            Font newFont = new Font(this.Font.Name, this.checkBox_VideoPreventStuck.Font.Size, this.checkBox_VideoPreventStuck.Font.Style);
            this.checkBox_VideoPreventStuck.Font = newFont;
            this.checkBox_EffectVSync.Font = newFont;
            this.checkBox_NormalRender.Font = newFont;
            this.checkBox_SyncPlay.Font = newFont;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupPanel_PlaySetting = new GroupPanel();
            this.checkBox_SyncPlay = new System.Windows.Forms.CheckBox();
            this.label_Note2 = new System.Windows.Forms.Label();
            this.label_Note3 = new System.Windows.Forms.Label();
            this.checkBox_NormalRender = new System.Windows.Forms.CheckBox();
            this.checkBox_EffectVSync = new System.Windows.Forms.CheckBox();
            this.label_Note1 = new System.Windows.Forms.Label();
            this.checkBox_VideoPreventStuck = new System.Windows.Forms.CheckBox();
            this.label_OperateSystemSupport = new System.Windows.Forms.Label();
            this.groupPanel_PlaySetting.SuspendLayout();
            this.SuspendLayout();
            // groupPanel_PlaySetting
            this.groupPanel_PlaySetting.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right));
            this.groupPanel_PlaySetting.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_PlaySetting.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_PlaySetting.Controls.Add(this.checkBox_SyncPlay);
            this.groupPanel_PlaySetting.Controls.Add(this.label_Note2);
            this.groupPanel_PlaySetting.Controls.Add(this.label_Note3);
            this.groupPanel_PlaySetting.Controls.Add(this.checkBox_NormalRender);
            this.groupPanel_PlaySetting.Controls.Add(this.checkBox_EffectVSync);
            this.groupPanel_PlaySetting.Controls.Add(this.label_Note1);
            this.groupPanel_PlaySetting.Controls.Add(this.checkBox_VideoPreventStuck);
            this.groupPanel_PlaySetting.Controls.Add(this.label_OperateSystemSupport);
            this.groupPanel_PlaySetting.Location = new System.Drawing.Point(5, 3);
            this.groupPanel_PlaySetting.Name = "groupPanel_PlaySetting";
            this.groupPanel_PlaySetting.Size = new System.Drawing.Size(344, 339);
            this.groupPanel_PlaySetting.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_PlaySetting.Style.BackColorGradientAngle = 90;
            this.groupPanel_PlaySetting.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_PlaySetting.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_PlaySetting.Style.BorderBottomWidth = 1;
            this.groupPanel_PlaySetting.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_PlaySetting.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_PlaySetting.Style.BorderLeftWidth = 1;
            this.groupPanel_PlaySetting.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_PlaySetting.Style.BorderRightWidth = 1;
            this.groupPanel_PlaySetting.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_PlaySetting.Style.BorderTopWidth = 1;
            this.groupPanel_PlaySetting.Style.Class = "";
            this.groupPanel_PlaySetting.Style.CornerDiameter = 4;
            this.groupPanel_PlaySetting.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_PlaySetting.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_PlaySetting.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_PlaySetting.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_PlaySetting.StyleMouseDown.Class = "";
            this.groupPanel_PlaySetting.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel_PlaySetting.StyleMouseOver.Class = "";
            this.groupPanel_PlaySetting.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel_PlaySetting.TabIndex = 8;
            this.groupPanel_PlaySetting.Text = "播放设置";
            // checkBox_SyncPlay
            this.checkBox_SyncPlay.AutoEllipsis = true;
            this.checkBox_SyncPlay.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_SyncPlay.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_SyncPlay.Location = new System.Drawing.Point(6, 285);
            this.checkBox_SyncPlay.Name = "checkBox_SyncPlay";
            this.checkBox_SyncPlay.Size = new System.Drawing.Size(340, 28);
            this.checkBox_SyncPlay.TabIndex = 15;
            this.checkBox_SyncPlay.Text = "播放时，按时间同步媒体";
            this.checkBox_SyncPlay.UseVisualStyleBackColor = false;
            // label_Note2
            this.label_Note2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.label_Note2.AutoEllipsis = true;
            this.label_Note2.BackColor = System.Drawing.Color.Transparent;
            this.label_Note2.Location = new System.Drawing.Point(22, 125);
            this.label_Note2.Name = "label_Note2";
            this.label_Note2.Size = new System.Drawing.Size(302, 58);
            this.label_Note2.TabIndex = 11;
            this.label_Note2.Text = "注:使能该功能后，播放图片特效时CPU利用率将增大；若图片特效没有垂直方向的移动或变化，可不启用该功能；";
            // label_Note3
            this.label_Note3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.label_Note3.AutoEllipsis = true;
            this.label_Note3.BackColor = System.Drawing.Color.Transparent;
            this.label_Note3.Location = new System.Drawing.Point(22, 213);
            this.label_Note3.Name = "label_Note3";
            this.label_Note3.Size = new System.Drawing.Size(302, 70);
            this.label_Note3.TabIndex = 13;
            this.label_Note3.Text = "注:若计算机显卡配置低，显存小于512M内存，可使用该模式来降低资源占用率，但可能会出现部分视频叠加透明文字会闪烁的问题（软件默认使用高级渲染模式)；";
            // checkBox_NormalRender
            this.checkBox_NormalRender.AutoEllipsis = true;
            this.checkBox_NormalRender.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_NormalRender.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_NormalRender.Location = new System.Drawing.Point(4, 182);
            this.checkBox_NormalRender.Name = "checkBox_NormalRender";
            this.checkBox_NormalRender.Size = new System.Drawing.Size(342, 28);
            this.checkBox_NormalRender.TabIndex = 12;
            this.checkBox_NormalRender.Text = "普通视频渲染模式";
            this.checkBox_NormalRender.UseVisualStyleBackColor = false;
            // checkBox_EffectVSync
            this.checkBox_EffectVSync.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.checkBox_EffectVSync.AutoEllipsis = true;
            this.checkBox_EffectVSync.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_EffectVSync.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_EffectVSync.Location = new System.Drawing.Point(4, 90);
            this.checkBox_EffectVSync.Name = "checkBox_EffectVSync";
            this.checkBox_EffectVSync.Size = new System.Drawing.Size(342, 28);
            this.checkBox_EffectVSync.TabIndex = 10;
            this.checkBox_EffectVSync.Text = "启用图片特效抗切割线绘制";
            this.checkBox_EffectVSync.UseVisualStyleBackColor = false;
            // label_Note1
            this.label_Note1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.label_Note1.AutoEllipsis = true;
            this.label_Note1.BackColor = System.Drawing.Color.Transparent;
            this.label_Note1.Location = new System.Drawing.Point(22, 34);
            this.label_Note1.Name = "label_Note1";
            this.label_Note1.Size = new System.Drawing.Size(302, 51);
            this.label_Note1.TabIndex = 9;
            this.label_Note1.Text = "注:使能该功能后，若播放过程中视频画面出现卡死（不动）的现象，软件能快速停止当前视频，切换到下一个媒体的播放.";
            // checkBox_VideoPreventStuck
            this.checkBox_VideoPreventStuck.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.checkBox_VideoPreventStuck.AutoEllipsis = true;
            this.checkBox_VideoPreventStuck.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_VideoPreventStuck.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_VideoPreventStuck.Location = new System.Drawing.Point(4, 1);
            this.checkBox_VideoPreventStuck.Name = "checkBox_VideoPreventStuck";
            this.checkBox_VideoPreventStuck.Size = new System.Drawing.Size(342, 28);
            this.checkBox_VideoPreventStuck.TabIndex = 8;
            this.checkBox_VideoPreventStuck.Text = "启用视频防卡死功能";
            this.checkBox_VideoPreventStuck.UseVisualStyleBackColor = false;
            // label_OperateSystemSupport
            this.label_OperateSystemSupport.AutoSize = true;
            this.label_OperateSystemSupport.BackColor = System.Drawing.Color.Transparent;
            this.label_OperateSystemSupport.Location = new System.Drawing.Point(19, 126);
            this.label_OperateSystemSupport.Name = "label_OperateSystemSupport";
            this.label_OperateSystemSupport.Size = new System.Drawing.Size(89, 12);
            this.label_OperateSystemSupport.TabIndex = 14;
            this.label_OperateSystemSupport.Text = "系统支持该功能";
            // UC_PlaySetting_Play
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupPanel_PlaySetting);
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.Name = "UC_PlaySetting_Play";
            this.Size = new System.Drawing.Size(354, 345);
            this.Load += new System.EventHandler(this.UC_PlaySetting_Play_Load);
            this.groupPanel_PlaySetting.ResumeLayout(false);
            this.groupPanel_PlaySetting.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
