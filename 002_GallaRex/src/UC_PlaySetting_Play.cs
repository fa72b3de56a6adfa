/*
 * A settings panel that maps each playback option to a check box or radio button and exposes it as
 * a bool property, so the host reads and writes options through the properties rather than the
 * controls. The two radio buttons also write a static draw type on MediaItemPlayer, so switching
 * scroll mode affects global player state at once. IsOperateSystemVsyncDraw is write-only and both
 * disables and forces the effect check box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Nova.Players;

namespace GallaRex
{
    /// <summary>
    /// 播放设置，用户控件
    /// </summary>
    public partial class UC_PlaySetting_Play : UserControl
    {
        #region 成员变量

        /// <summary>
        /// 是否使用的高级播放模式[默认高级模式]
        /// </summary>
        bool _bAdvancedMode = true;

        #endregion

        #region 构造函数

        /// <summary>
        /// 初始化UC_PlaySetting_Play类的新实例
        /// </summary>
        public UC_PlaySetting_Play()
        {
            InitializeComponent();
        }

        #endregion

        #region 控件事件响应函数

        /// <summary>
        /// UC_PlaySetting_Play加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UC_PlaySetting_Play_Load(object sender, EventArgs e)
        {
            // Takes the font family from the control but size and style (bold, 9pt from the
            // designer) from the anti-stuck box. One Font instance is then shared by all five
            // controls.
            Font FontOfControl = new Font(this.Font.Name, checkBox_VideoPreventStuck.Font.Size, checkBox_VideoPreventStuck.Font.Style);
            this.checkBox_VideoPreventStuck.Font = FontOfControl;
            this.checkBox_EffectVSync.Font = FontOfControl;
            this.checkBox_NormalRender.Font = FontOfControl;
            this.checkBox_SyncPlay.Font = FontOfControl;
            this.label_ScrollDrawType.Font = FontOfControl;
        }

        /// <summary>
        /// 滚动绘制模式改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_AdvancedMode_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the advanced button has this handler. Checking either button toggles the
            // advanced one, so both directions arrive here. If neither is checked, neither the
            // field nor the static draw type changes.
            if (this.radioButton_AdvancedMode.Checked)
            {
                this._bAdvancedMode = true;
                // PictureScrollDrawType is static, so this choice applies to every
                // MediaItemPlayer, not just one tied to this panel.
                MediaItemPlayer.PictureScrollDrawType = PictureDrawType.BufferDraw;
            }
            else if (this.radioButton_RegularMode.Checked)
            {
                this._bAdvancedMode = false;
                MediaItemPlayer.PictureScrollDrawType = PictureDrawType.UnBufferDraw;
            }
        }

        #endregion

        #region 属性

        /// <summary>
        /// 获取或设置播放时是否启用视频防卡死功能
        /// </summary>
        public bool IsPreventVideoStuck
        {
            set
            {
                this.checkBox_VideoPreventStuck.Checked = value;
            }
            get
            {
                return this.checkBox_VideoPreventStuck.Checked;
            }
        }

        /// <summary>
        /// 获取或设置播放时是使用图片与文字的抗切割线能力
        /// </summary>
        public bool IsEffectVSyncDraw
        {
            set
            {
                this.checkBox_EffectVSync.Checked = value;
            }
            get
            {
                return this.checkBox_EffectVSync.Checked;
            }
        }

        /// <summary>
        /// 获取或设置播放时视频渲染模式
        /// </summary>
        public bool IsNormalRender
        {
            set
            {
                this.checkBox_NormalRender.Checked = value;
            }
            get
            {
                return this.checkBox_NormalRender.Checked;
            }
        }

        /// <summary>
        /// 获取或设置播放时视频渲染模式模式是否可以设置
        /// </summary>
        public bool IsCanChangeRender
        {
            set
            {
                // Only greys the box out; its Checked value, and so IsNormalRender, keeps its last
                // state.
                this.checkBox_NormalRender.Enabled = value;
            }
            get
            {
                return this.checkBox_NormalRender.Enabled;
            }
        }

        /// <summary>
        /// 获取或设置播放时视频、音频时间同步
        /// </summary>
        public bool IsSyncPlayMedia
        {
            set
            {
                this.checkBox_SyncPlay.Checked = value;
            }
            get
            {
                return this.checkBox_SyncPlay.Checked;
            }
        }

        /// <summary>
        /// 操作系统判断是否支持该功能
        /// </summary>
        public bool IsOperateSystemVsyncDraw
        {
            set
            {
                //true 表示操作系统支持绘制垂直同步标记
                this.checkBox_EffectVSync.Enabled = !value;
                if (value)
                {
                    this.label_Note2.Visible = false;
                    this.checkBox_EffectVSync.Checked = true;
                }
            }
        }

        /// <summary>
        /// 获取或设置是否使用高级播放模式（默认是高级模式）
        /// </summary>
        public bool IsAdvancedMode
        {
            // The field starts true to match the designer's preselected advanced button. It
            // changes only through the handler.
            get { return this._bAdvancedMode; }
            set
            {
                // Assigning the already-selected mode raises no CheckedChanged, so the static draw
                // type stays unset until the selection actually changes.
                if (value)
                {
                    this.radioButton_AdvancedMode.Checked = true;
                }
                else
                {
                    this.radioButton_RegularMode.Checked = true;
                }
            }
        }

        #endregion

    }
}
