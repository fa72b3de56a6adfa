/*
 * Lets the user choose a page size, either from one of the given screens or as a custom width and
 * height. The constructor adds one combo entry per screen, in list order, and selects the first;
 * PageSize later maps the selected combo index back to the stored list by position. The two radio
 * buttons share one handler that enables only the inputs of the checked mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// 设置页面大小的窗口。
    /// </summary>
    public partial class Form_SetPageSize : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 页面大小。
        /// </summary>
        public Size PageSize
        {
            // Worked example: for screens A (1920 by 1080) and B (640 by 480) with the second
            // entry selected, screen mode returns 640 by 480.
            get
            {
                if (radioButton_AsScreenSize.Checked == true)
                {
                    // 按照屏幕大小。
                    if (comboBox_ScreenSize.SelectedIndex != -1)
                    {
                        // The combo index can index the list directly because the constructor adds
                        // items in the list's order.
                        return new Size(_screenInfList[comboBox_ScreenSize.SelectedIndex].Width, _screenInfList[comboBox_ScreenSize.SelectedIndex].Height);
                    }
                    else
                    {
                        // Reached when no entry is selected, such as after a null or empty list.
                        return new Size(320,240);
                    }
                }
                else
                {
                    // 设置自定义大小。
                    return new Size((Int32)this.numericUpDown_Width.Value, (Int32)this.numericUpDown_Height.Value);
                }
            }
        }

        /// <summary>
        /// 屏幕信息列表。
        /// </summary>
        private List<ScreenInfo> _screenInfList = null;
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="screenInfoList">屏幕信息列表。</param>
        public Form_SetPageSize(List<ScreenInfo> screenInfoList)
        {
            InitializeComponent();
            // On a null or empty list the combo stays empty with SelectedIndex -1, so screen mode
            // falls back to 320 by 240.
            if(screenInfoList != null && screenInfoList.Count > 0)
            {
                this.comboBox_ScreenSize.Items.Clear();
                for(int i = 0;i < screenInfoList.Count;i++)
                {
                    // Builds entries such as "Left(1920,1080)" from name, width and height.
                    string text = screenInfoList[i].Name + "(" + screenInfoList[i].Width.ToString() + "," + screenInfoList[i].Height.ToString() + ")";
                    this.comboBox_ScreenSize.Items.Add(text);
                }
                this.comboBox_ScreenSize.SelectedIndex = 0;
            }
            // Stored even when null; PageSize reads it only when an entry is selected.
            _screenInfList = screenInfoList;
        }



        /// <summary>
        /// 当“同显示屏大小”的RadioButton被点击时处理。
        /// </summary>
        /// <param name="sender">事件的发送者。</param>
        /// <param name="e">事件参数。</param>
        private void radioButton_AsScreenSize_Click(object sender, EventArgs e)
        {
            // Both buttons share one handler because the enabled state depends only on which
            // button is checked, not on which was clicked.
            this.radioButton_CustomSize_Click(sender, e);
        }

        /// <summary>
        /// 当“自定义大小”的RadioButton被点击时处理。
        /// </summary>
        /// <param name="sender">事件的发送者。</param>
        /// <param name="e">事件参数。</param>
        private void radioButton_CustomSize_Click(object sender, EventArgs e)
        {
            // Exactly one input group is enabled: the combo in screen mode, or the width and
            // height fields (range 20 to 65535, default 200) in custom mode.
            this.comboBox_ScreenSize.Enabled = this.radioButton_AsScreenSize.Checked;
            this.numericUpDown_Width.Enabled = this.radioButton_CustomSize.Checked;
            this.numericUpDown_Height.Enabled = this.radioButton_CustomSize.Checked;
        }

        /// <summary>
        /// 当窗口被加载时处理。
        /// </summary>
        /// <param name="sender">事件的发送者。</param>
        /// <param name="e">事件参数。</param>
        private void Form_SetPageSize_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }
    }
}
