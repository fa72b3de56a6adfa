/*
 * Serializable settings for one display window, kept as entries of SysConfigData.ScreenList and
 * saved with it. A fresh entry is a visible 200 by 200 window at (0,0) with no border, not
 * topmost. It also records the editor type, the last received playlist and the received media
 * folder.
 */
using System;
using SelmeTro.UI;

namespace GallaRex
{
    [Serializable]
    public class ScreenInfo
    {
        public int X = 0;
        public int Y = 0;

        public int Width = 200;

        public int Height = 200;

        public bool IsLocked = false;
        public string Name = "";
        public WindowBorderType BorderType = WindowBorderType.None;

        public TopMostType TopmostType = TopMostType.NoTopMost;

        public bool IsVisible = true;

        //显示屏编辑器类型
        public PlayProgramEidtorType PlayEditorType = PlayProgramEidtorType.None;

        //上次收到播放单
        public string LastNetRecvPlayProgram = "";

        //收到媒体文件夹
        public string RecvMediaDir = "";

        //是否推送显示器
        public bool IsMonitor = true;

    }

}
