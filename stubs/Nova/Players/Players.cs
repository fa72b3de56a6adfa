// Stand-in for Nova.Players: the media player engine's shared settings, states and the no-response monitor (no rendering here).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WinControl = System.Windows.Forms.Control;

namespace Nova.Players
{
    public enum PlayerState
    {
        None,
        NotPlay,
        Loaded,
        Playing,
        Play = Playing,
        Previewing,
        Paused,
        Pause = Paused,
        Stopped,
        Stop = Stopped,
        Finished,
        Locked,
        Dispose,
        Invalid
    }

    /// <summary>Steps of playing one media item, reported with each media play event.</summary>
    public enum SingleMissionProcess
    {
        Prepare,
        ePrepareMissionFinish,
        eBeforeSingleMissionPlay,
        Update,
        NormalEnd,
        End,
        EndDelayWithNoNormal,
        Completed,
        Stopped,
        StopedForLoginERROR,
        StopedForPlayDurationArrived,
        StopForNewCommand,
        PlayDurationLapse,
        PlayResourceLost,
        PlayError,
        Error,
        ErrorDelayWithNoNormal,
        ErrorDelayWithNoNormalMatch,
        ErrorDelayWithNoNormalMismatch,
        Failed,
        Schedual,
        StopFrame,
        eStopLoop,
        Close,
        CurClose,
        ScreenInstantOver,
        NextAndStop
    }

    public enum PictureDrawType
    {
        BufferDraw,
        UnBufferDraw
    }

    public enum EffectName
    {
        项目动画_无效果,
        项目动画_淡入,
        项目动画_左移入,
        项目动画_右移入,
        项目动画_上移入,
        项目动画_下移入
    }

    public delegate void PlayStatusChangedEventHandle(object sender, PlayerState plyState);

    /// <summary>Settings shared by every media player.</summary>
    public static class MediaItemPlayer
    {
        private static readonly List<EffectName> _randomEffectSelectList = new List<EffectName>();

        public static string WeatherLang { get; set; }
        public static bool IsFahrenheitTemperature { get; set; }
        public static PictureDrawType PictureScrollDrawType { get; set; }
        /// <summary>Effects a player picks from when a media item asks for a random effect.</summary>
        public static List<EffectName> RandomEffectSelectList { get { return _randomEffectSelectList; } }
    }

    public class NoResponsePlayerEventArgs : EventArgs
    {
        public NoResponsePlayerEventArgs(Form player)
        {
            Player = player;
        }

        public Form Player { get; private set; }
    }

    public delegate void NoResponsePlayerEventHandler(object sender, NoResponsePlayerEventArgs e);

    /// <summary>Watches player windows; <see cref="ReportNoResponse"/> raises NoResponseEvent while monitoring.</summary>
    public class MediaItemPlayerMonitor
    {
        private bool _monitoring = true;

        public event NoResponsePlayerEventHandler NoResponseEvent;

        public bool IsMonitoring { get { return _monitoring; } }

        public void ReportNoResponse(Form player)
        {
            NoResponsePlayerEventHandler handler = NoResponseEvent;
            if (_monitoring && handler != null)
                handler(this, new NoResponsePlayerEventArgs(player));
        }

        public void StopMonitorPlayer()
        {
            _monitoring = false;
        }
    }

    /// <summary>The paint calls a Direct3D panel makes; here they only hand back the window's paint region.</summary>
    public static class Panel_DrawD3D
    {
        public const int WM_PAINT = 0x000F;

        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public int fErase;
            public int left, top, right, bottom;
            public int fRestore;
            public int fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        /// <summary>
        /// Unlike Win32 BeginPaint, which returns a device context and fills the struct with the
        /// region needing repaint, this stub returns the window handle itself, always reports the
        /// whole client area and leaves hdc unset; a handle of no control in this process gives
        /// IntPtr.Zero.
        /// </summary>
        public static IntPtr BeginPaint(int hWnd, ref PAINTSTRUCT ps)
        {
            WinControl ctrl = WinControl.FromHandle(new IntPtr(hWnd));
            if (ctrl == null)
                return IntPtr.Zero;
            ps.left = 0;
            ps.top = 0;
            ps.right = ctrl.ClientSize.Width;
            ps.bottom = ctrl.ClientSize.Height;
            return new IntPtr(hWnd);
        }

        /// <summary>
        /// Win32 EndPaint always returns nonzero; here it is false for a handle of no control in
        /// this process.
        /// </summary>
        public static bool EndPaint(int hWnd, ref PAINTSTRUCT ps)
        {
            return WinControl.FromHandle(new IntPtr(hWnd)) != null;
        }
    }
}
