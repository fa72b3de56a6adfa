/*
 * Builds one tab per screen, each holding a file browser for choosing that screen's play program
 * file, and reads or writes the chosen path by screen index. The browser list is filled in the
 * same order as screenList and the tabs, so a screen's index matches both its tab and its list
 * entry.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using Nova.Windows.Forms;
using Nova.Xml;
using Nova.Resource.Language;

namespace GallaRex
{
    public partial class UC_ChoosePlaylist : UserControl
    {
        /// <summary>
        /// One browser per screen, kept in the same order as the tabs added in the constructor.
        /// </summary>
        private List<UC_BrowseFile> _screenBrowseUIList = new List<UC_BrowseFile>();
        public UC_ChoosePlaylist(List<ScreenInfo> screenList)
        {
            InitializeComponent();
            // A null screenList leaves the control with no tabs and an empty browser list.
            if (screenList != null)
            {
                for (int i = 0; i < screenList.Count; i++)
                {
                    string screenName = screenList[i].Name;
                    TabPage tabPage = new TabPage(screenName);
                    tabPage.BackColor = Color.FromArgb(218, 234, 255);
                    //初始化每个分屏的UC选择界面
                    UC_BrowseFile ucBrowseFile = new UC_BrowseFile();
                    ucBrowseFile.Title = FormMain.GetLangInfoText("PleaseSelectPlayProgram", "请选择要播放的播放方案文件");
                    ucBrowseFile.Dock = DockStyle.Fill;
                    // The filter has one localized label and matches both extensions, giving the
                    // form label|*A;*B; where A and B are FormMain.PLAYFILE_EXTENSION and
                    // FormMain.SIGNPLAYFILE_EXTENSION.
                    ucBrowseFile.FileFilter = FormMain.GetLangInfoText("PlayProgramTitle", "播放方案")
                        + @"|*" + FormMain.PLAYFILE_EXTENSION + ";*"
                        + FormMain.SIGNPLAYFILE_EXTENSION + ";";                        
                    tabPage.Controls.Add(ucBrowseFile);
                    _screenBrowseUIList.Add(ucBrowseFile);
                    this.tabControl_Screen.TabPages.Add(tabPage);
                }
            }
        }

        public void SetPlaylist(int screenIndex,string path)
        {
            // An index at or past the number of screens is ignored here, and GetPlaylist returns
            // an empty string for it.
            if (_screenBrowseUIList.Count > screenIndex)
            {
                _screenBrowseUIList[screenIndex].FilePath = path;
            }
        }

        public string GetPlaylist(int screenIndex)
        {
            if (_screenBrowseUIList.Count > screenIndex)
            {
                return _screenBrowseUIList[screenIndex].FilePath;
            }
            return "";
        }
    }
}
