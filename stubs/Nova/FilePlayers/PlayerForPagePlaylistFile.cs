// Stand-in for Nova.FilePlayers: the page-playlist player of a display window (keeps its state and raises its page and media events on a timer; renders nothing).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Nova.Algorithms.CheckCodes;
using Nova.MediaItem;
using Nova.Players;
using Nova.Xml.Files;

namespace Nova.FilePlayers
{
    public enum PageStatus
    {
        eNoPage,
        eBeforePagePlay,
        eEnabledOfPage,
        ePagePrepareFinish,
        ePlaying,
        eAudioPlaying,
        ePageFinish,
        PageCountIsZero,
        PageBackFileCorrect,
        BackgroundFileInvalid,
        BackMusicFileInvalid,
        BeginPlayAndEnd,
        EndPlayAndNext,
        StopPlay
    }

    /// <summary>One step of playing one media item.</summary>
    public class MediaPlayEventArgs : EventArgs
    {
        public IMedia plyItem;
        public SingleMissionProcess plyProcess;
        public DateTime PlayTime;
        public DateTime ProcessTime;
    }

    public class MediaInWindowOfPagePlayEventArgs : EventArgs
    {
        public MediaInWindowOfPagePlayEventArgs(int pageIndex, string pageName, int windowIndex, string windowName, Rectangle windowRegion, MediaPlayEventArgs mediaArgs)
        {
            PageIndex = pageIndex;
            PageName = pageName;
            WindowIndex = windowIndex;
            WindowName = windowName;
            WindowRegion = windowRegion;
            MediaPlayEventArgs = mediaArgs;
        }

        public int PageIndex { get; private set; }
        public string PageName { get; private set; }
        public int WindowIndex { get; private set; }
        public string WindowName { get; private set; }
        public Rectangle WindowRegion { get; private set; }
        public MediaPlayEventArgs MediaPlayEventArgs { get; private set; }
    }

    public class NextMediaInWindowOfPageEventArgs : EventArgs
    {
        public NextMediaInWindowOfPageEventArgs(int windowIndex, string windowName, Rectangle windowRegion, IMedia nextMedia)
        {
            WindowIndex = windowIndex;
            WindowName = windowName;
            WindowRegion = windowRegion;
            NextMedia = nextMedia;
        }

        public int WindowIndex { get; private set; }
        public string WindowName { get; private set; }
        public Rectangle WindowRegion { get; private set; }
        public IMedia NextMedia { get; private set; }
    }

    public class PreparePlayMediaOfPageEventArgs : EventArgs
    {
        public PreparePlayMediaOfPageEventArgs(BasicMedia media)
        {
            Media = media;
        }

        public BasicMedia Media { get; private set; }
    }

    public class PreparePlayBackMusicEventArgs : EventArgs
    {
    }

    public class PagePlayEventArgs : EventArgs
    {
        public PagePlayEventArgs(PageStatus status, PagePropertyInfo page, int playWindowCount)
        {
            PageStatus = status;
            PagePropertyInf = page;
            PlayWindowCount = playWindowCount;
        }

        public PageStatus PageStatus { get; private set; }
        public PagePropertyInfo PagePropertyInf { get; private set; }
        public int PlayWindowCount { get; private set; }
    }

    public class MouseEventInPlayScreenArgs : EventArgs
    {
        public MouseEventInPlayScreenArgs(Form screenForm, MouseEventArgs mouseArgs)
        {
            ScreenForm = screenForm;
            baseMouseArgs = mouseArgs;
        }

        public Form ScreenForm { get; private set; }
        public MouseEventArgs baseMouseArgs { get; private set; }
    }

    public delegate void MouseEventInPlayScreenEventHandler(object sender, MouseEventInPlayScreenArgs e);

    /// <summary>Plays the pages of a playlist on one display window. Here it keeps the play state and reports its page,
    /// then each media in turn for the media's own duration (<see cref="DEFAULT_MEDIA_DURATION"/> when it has none).</summary>
    public class PlayerForPagePlaylistFile : IDisposable
    {
        public static readonly TimeSpan DEFAULT_MEDIA_DURATION = TimeSpan.FromSeconds(2);

        private readonly Form _screen;
        private readonly Timer _mediaTimer = new Timer();
        private PlayerState _state = PlayerState.NotPlay;
        private string _pageName = "";
        private List<FileMedia> _media = new List<FileMedia>();
        private int _mediaIndex = -1;
        private DateTime _mediaStart;

        public PlayerForPagePlaylistFile(Form screen)
        {
            _screen = screen;
            if (_screen != null)
                _screen.MouseUp += Screen_MouseUp;
            _mediaTimer.Tick += MediaTimer_Tick;
        }

        public event EventHandler<PreparePlayMediaOfPageEventArgs> GlobalPagePreparePlayMediaEvent;
        public event EventHandler<PreparePlayMediaOfPageEventArgs> BasicPagePreparePlayMediaEvent;
        public event EventHandler<MediaInWindowOfPagePlayEventArgs> GlobalMediaPlayEvent;
        public event EventHandler<MediaInWindowOfPagePlayEventArgs> BasicMediaPlayEvent;
        public event EventHandler<NextMediaInWindowOfPageEventArgs> GlobaPageNextMediaEvent;
        public event EventHandler<NextMediaInWindowOfPageEventArgs> BasicPageNextMediaEvent;
        public event EventHandler<PagePlayEventArgs> BasicPagePlayEvent;
        public event EventHandler<PagePlayEventArgs> GlobalPagePlayEvent;
        public event PlayStatusChangedEventHandle PlayerStatusChanged;
        public event MouseEventInPlayScreenEventHandler MouseUpOnScreenEvent;

        public bool IsVideoPreventStuck { get; set; }
        public bool IsDrawEffectVerticalSync { get; set; }
        public bool IsDShowRenderInNormalMode { get; set; }
        public Form Screen { get { return _screen; } }
        public PlayerState StateOfPlayer { get { return _state; } }

        /// <summary>The page (playlist) the next Play starts, and its media.</summary>
        public void LoadPage(string pageName, List<FileMedia> media)
        {
            Stop();
            _pageName = pageName;
            _media = media;
        }

        /// <summary>Starts the page at its first media, or resumes the paused media.</summary>
        public void Play()
        {
            bool resume = _state == PlayerState.Pause && _mediaIndex >= 0;
            SetState(PlayerState.Play);
            if (resume)
                _mediaTimer.Start();
            else if (_media.Count > 0)
            {
                ReportPage(false, new PagePlayEventArgs(PageStatus.PageBackFileCorrect, new PagePropertyInfo { Name = _pageName }, 1));
                StartMedia(0);
            }
        }

        public void Preview() { SetState(PlayerState.Previewing); }

        public void Pause()
        {
            _mediaTimer.Stop();
            SetState(PlayerState.Pause);
        }

        public void Stop()
        {
            _mediaTimer.Stop();
            bool played = _mediaIndex >= 0;
            _mediaIndex = -1;
            SetState(PlayerState.Stop);
            if (played)
                ReportPage(false, new PagePlayEventArgs(PageStatus.StopPlay, new PagePropertyInfo { Name = _pageName }, 0));
        }

        /// <summary>Reports a page that starts on the screen (global or basic page).</summary>
        public void ReportPage(bool globalPage, PagePlayEventArgs e)
        {
            EventHandler<PagePlayEventArgs> handler = globalPage ? GlobalPagePlayEvent : BasicPagePlayEvent;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>Reports a media item about to play, one that plays, and the one that follows it.</summary>
        public void ReportMedia(bool globalPage, MediaInWindowOfPagePlayEventArgs e, IMedia next)
        {
            BasicMedia media = e.MediaPlayEventArgs.plyItem as BasicMedia;
            EventHandler<PreparePlayMediaOfPageEventArgs> prepare = globalPage ? GlobalPagePreparePlayMediaEvent : BasicPagePreparePlayMediaEvent;
            if (prepare != null && media != null && e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.Prepare)
                prepare(this, new PreparePlayMediaOfPageEventArgs(media));
            EventHandler<MediaInWindowOfPagePlayEventArgs> play = globalPage ? GlobalMediaPlayEvent : BasicMediaPlayEvent;
            if (play != null)
                play(this, e);
            EventHandler<NextMediaInWindowOfPageEventArgs> nextEvt = globalPage ? GlobaPageNextMediaEvent : BasicPageNextMediaEvent;
            if (nextEvt != null)
                nextEvt(this, new NextMediaInWindowOfPageEventArgs(e.WindowIndex, e.WindowName, e.WindowRegion, next));
        }

        public void InvalidatePlayScreen()
        {
            if (_screen != null && !_screen.IsDisposed)
                _screen.Invalidate();
        }

        public void Dispose()
        {
            if (_screen != null)
                _screen.MouseUp -= Screen_MouseUp;
            _mediaTimer.Dispose();
            _state = PlayerState.Dispose;
        }

        /// <summary>Reports media <paramref name="index"/> as starting in the page's one window, and the one after it.</summary>
        private void StartMedia(int index)
        {
            _mediaIndex = index;
            _mediaStart = DateTime.Now;
            FileMedia media = _media[index];
            ReportMedia(false, MediaEvent(media, SingleMissionProcess.Prepare), _media[(index + 1) % _media.Count]);
            TimeSpan duration = media.PlayDuration.TimeSpan > TimeSpan.Zero ? media.PlayDuration.TimeSpan : DEFAULT_MEDIA_DURATION;
            _mediaTimer.Interval = (int)Math.Max(1, duration.TotalMilliseconds);
            _mediaTimer.Start();
        }

        /// <summary>The playing media has played its time: it is reported as ended and the next one starts.</summary>
        private void MediaTimer_Tick(object sender, EventArgs e)
        {
            _mediaTimer.Stop();
            if (_state != PlayerState.Play || _mediaIndex < 0)
                return;
            EventHandler<MediaInWindowOfPagePlayEventArgs> play = BasicMediaPlayEvent;
            if (play != null)
                play(this, MediaEvent(_media[_mediaIndex], SingleMissionProcess.End));
            if (_state == PlayerState.Play && _mediaIndex >= 0)
                StartMedia((_mediaIndex + 1) % _media.Count);
        }

        private MediaInWindowOfPagePlayEventArgs MediaEvent(FileMedia media, SingleMissionProcess process)
        {
            MediaPlayEventArgs args = new MediaPlayEventArgs { plyItem = media, plyProcess = process, PlayTime = _mediaStart, ProcessTime = DateTime.Now };
            Rectangle region = _screen == null ? Rectangle.Empty : new Rectangle(Point.Empty, _screen.ClientSize);
            return new MediaInWindowOfPagePlayEventArgs(0, _pageName, 0, "Window1", region, args);
        }

        private void SetState(PlayerState state)
        {
            if (_state == state)
                return;
            _state = state;
            PlayStatusChangedEventHandle handler = PlayerStatusChanged;
            if (handler != null)
                handler(this, state);
        }

        private void Screen_MouseUp(object sender, MouseEventArgs e)
        {
            MouseEventInPlayScreenEventHandler handler = MouseUpOnScreenEvent;
            if (handler != null)
                handler(this, new MouseEventInPlayScreenArgs(_screen, e));
        }
    }

    /// <summary>MD5 check of a media file against the code it should have.</summary>
    public static class MediaMd5Caculator
    {
        public static bool IsMd5CodeMatch(IMedia media, bool isBigFile)
        {
            return IsMd5CodeMatch(media, isBigFile, "");
        }

        /// <summary>True when the media's file exists and, if <paramref name="md5Code"/> is given, its MD5 equals it.
        /// Non-file media always match. <paramref name="isBigFile"/> hashes only the first MiB.</summary>
        public static bool IsMd5CodeMatch(IMedia media, bool isBigFile, string md5Code)
        {
            FileMedia fm = media as FileMedia;
            if (fm == null)
                return true;
            if (string.IsNullOrEmpty(fm.Path) || !File.Exists(fm.Path))
                return false;
            if (string.IsNullOrEmpty(md5Code))
                return true;
            return string.Equals(FileMd5(fm.Path, isBigFile), md5Code, StringComparison.OrdinalIgnoreCase);
        }

        internal static string FileMd5(string path, bool headOnly)
        {
            string md5;
            MD5Helper.CreateMD5(path, headOnly ? MD5Helper.CaculateMode.OnlyHead : MD5Helper.CaculateMode.AllFileInfo, 1 << 20, out md5);
            return md5;
        }
    }

    /// <summary>MD5 of a page's background image and music files taken together.</summary>
    public static class PageMd5Caculator
    {
        /// <summary>Hashes the existing files in order (relative paths taken from <paramref name="baseDir"/>);
        /// false when a named file is missing.</summary>
        public static bool GetPageMd5String(string backImagePath, List<string> backMusicList, bool isBigFile, string baseDir, ref string md5)
        {
            List<string> files = new List<string>();
            if (!string.IsNullOrEmpty(backImagePath))
                files.Add(backImagePath);
            if (backMusicList != null)
                files.AddRange(backMusicList);
            StringBuilder all = new StringBuilder();
            foreach (string f in files)
            {
                string path = string.IsNullOrEmpty(baseDir) || Path.IsPathRooted(f) ? f : Path.Combine(baseDir, f);
                if (!File.Exists(path))
                {
                    md5 = null;
                    return false;
                }
                all.Append(MediaMd5Caculator.FileMd5(path, isBigFile));
            }
            byte[] data = Encoding.ASCII.GetBytes(all.ToString());
            MD5Helper.CreateMD5(data, MD5Helper.CaculateMode.AllFileInfo, data.Length, out md5);
            return true;
        }
    }
}
