using System;
using System.Collections.Generic;

namespace GallaRex
{
    /// <summary>
    /// 播放文件信息
    /// </summary>
    [Serializable]
    public class PlayFileInfo
    {
        public bool IsHasFile;
        /// <summary>
        /// Both path fields start as empty strings, not null, and the flags start false.
        /// </summary>
        public string FilePathName = "";
        public bool IsOnDisk;
        /// <summary>
        /// 检查当前文件是否改变
        /// </summary>
        public bool IsChanged;
        /// <summary>
        /// The backup path is empty until it is set.
        /// </summary>
        public string FileBackUpPath = "";
        /// <summary>
        /// 当前UI面板是否处于播放状态
        /// </summary>
        public bool IsPlaying;
    }
    /// <summary>
    /// 保存当前UI的播放信息，用于程序自动化维护时自动恢复
    /// </summary>
    [Serializable]
    public class CurrentUIPlayInfo
    {
        /// <summary>
        /// 保存的播放UI是否为播放列表模式
        /// </summary>
        public bool IsPlaylistUIMode = true;
        /// <summary>
        /// 保存当前和播放列表相关的播放信息列表
        /// </summary>
        public List<PlayFileInfo> PlaylistInfoOfScreen = new List<PlayFileInfo>();
        /// <summary>
        /// 保存当前和日程表相关的播放信息
        /// </summary>
        public PlayFileInfo SchedualFilePlayInfo = new PlayFileInfo();
    }
}
