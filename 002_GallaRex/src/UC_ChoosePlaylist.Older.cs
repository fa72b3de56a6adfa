/*
 * Builds one tab per screen, each holding a file browser for that screen's play program file. The
 * browsers are kept in a list in screen order, so an index from the screen list reaches the
 * matching tab. SetPlaylist and GetPlaylist write and read the browser's path by that index.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GallaRex
{
    //选择播出列表窗口
    public partial class UC_ChoosePlaylist : UserControl
    {
        //浏览列表
        List<UC_BrowseFile> _screenBrowseUIList = new List<UC_BrowseFile>();

        /// <summary>
        /// 初始化选择播出列表窗口
        /// </summary>
        /// <param name="screenList">显示屏列表</param>
        public UC_ChoosePlaylist(List<ScreenInfo> screenList)
        {
            InitializeComponent();

            // A null screen list leaves the tab control empty. Every later SetPlaylist is then
            // ignored and every GetPlaylist returns an empty string.
            if (screenList != null)
            {
                for (int i = 0; i < screenList.Count; i++)
                {
                    string screenName = screenList[i].Name;
                    TabPage page = new TabPage(screenName);
                    page.BackColor = Color.FromArgb(218, 234, 255);

                    UC_BrowseFile browseFile = new UC_BrowseFile();
                    browseFile.Title = FormMain.GetLangInfoText("PleaseSelectPlayProgram", "请选择要播放的播放方案文件");
                    browseFile.Dock = DockStyle.Fill;
                    // The filter is a description and a pattern joined by a pipe. The pattern is a
                    // star, then the play-file extension, then a semicolon.
                    browseFile.FileFilter = FormMain.GetLangInfoText("PlayProgramTitle", "播放方案") + "|*" + FormMain.PLAYFILE_EXTENSION + ";";
                    

                    page.Controls.Add(browseFile);
                    this._screenBrowseUIList.Add(browseFile);

                    this.tabControl_Screen.TabPages.Add(page);
                }
            }

            
            
        }

        /// <summary>
        /// 设置屏幕某一个屏幕的播出文件路径
        /// </summary>
        /// <param name="screenIndex">屏幕索引号</param>
        /// <param name="path">播出文件路径</param>
        public void SetPlaylist(int screenIndex, string path)
        {
            // Indexes match the order of the screen list. With three screens, an index of 3 or
            // more is ignored.
            if (_screenBrowseUIList.Count > screenIndex)
            {
                _screenBrowseUIList[screenIndex].FilePath = path;
            }
 
        }

        /// <summary>
        /// 获取屏幕某一个制定索引号屏幕的播出文件路径。
        /// </summary>
        /// <param name="screenIndex">屏幕索引号</param>
        /// <returns></returns>
        public string GetPlaylist(int screenIndex)
        {
            // Uses the same bound as SetPlaylist: with three screens, index 3 returns an empty
            // string rather than throwing.
            if (_screenBrowseUIList.Count > screenIndex)
            {
                return _screenBrowseUIList[screenIndex].FilePath;
            }

            return "";
        }
    }
}
