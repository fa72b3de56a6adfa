// Stand-in for SelmeTro.Player: the emergency-insert player and the notification player of a display window (keep state, raise their events; render nothing).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nova.FilePlayers;
using Nova.MediaItem;

namespace SelmeTro.Player
{
    public enum EmergencyPlayState
    {
        Stop,
        Stopped = Stop,
        Play,
        Pause
    }

    /// <summary>Plays an emergency insert over a display window.</summary>
    public class EmergencyInsertPlayer : IDisposable
    {
        private readonly PlayerForPagePlaylistFile _realPlayer;
        private EmergencyPlayState _state = EmergencyPlayState.Stop;

        public EmergencyInsertPlayer(Form screen)
        {
            _realPlayer = new PlayerForPagePlaylistFile(screen);
        }

        public event EventHandler EmergencyInsertStartedEvent;
        public event EventHandler EmergencyInsertStoppedEvent;
        public event EventHandler EmergencyInsertPausedEvent;

        public PlayerForPagePlaylistFile RealPlayer { get { return _realPlayer; } }
        public EmergencyPlayState PlayState { get { return _state; } }
        public bool IsVideoPreventStuck { set { _realPlayer.IsVideoPreventStuck = value; } }
        public bool IsDrawEffectVerticalSync { set { _realPlayer.IsDrawEffectVerticalSync = value; } }
        public bool IsDShowRenderInNormalMode { set { _realPlayer.IsDShowRenderInNormalMode = value; } }
        /// <summary>The media the insert plays and for how long.</summary>
        public FileMedia InsertMedia { get; set; }
        public TimeSpan InsertDuration { get; set; }

        public bool StartEmergencyInsertPlay()
        {
            if (InsertMedia == null || !System.IO.File.Exists(InsertMedia.Path))
                return false;
            _realPlayer.Play();
            SetState(EmergencyPlayState.Play, EmergencyInsertStartedEvent);
            return true;
        }

        public void PauseEmergencyInsertPlay()
        {
            if (_state != EmergencyPlayState.Play)
                return;
            _realPlayer.Pause();
            SetState(EmergencyPlayState.Pause, EmergencyInsertPausedEvent);
        }

        public void StopEmergencyInsertPlay()
        {
            if (_state == EmergencyPlayState.Stop)
                return;
            _realPlayer.Stop();
            SetState(EmergencyPlayState.Stop, EmergencyInsertStoppedEvent);
        }

        public void Dispose()
        {
            _realPlayer.Dispose();
        }

        private void SetState(EmergencyPlayState state, EventHandler evt)
        {
            _state = state;
            if (evt != null)
                evt(this, EventArgs.Empty);
        }
    }

    public enum NotificationPlayModeType
    {
        Blended,
        Consecutively = Blended,
        Independent,
        Cycle,
        Times = Cycle,
        ByCount = Cycle,
        Duration,
        ByTime = Duration
    }

    /// <summary>How a notification file asks to be played: a number of times or for a time.</summary>
    public enum NotificationPlayType
    {
        ByCount,
        ByTime
    }

    /// <summary>A notification (a text media) to play in a region of a display window.</summary>
    public class NotificationInfo
    {
        public NotificationInfo(IMedia media, Rectangle region, NotificationPlayModeType playMode, int playTimes, TimeSpan duration)
        {
            Media = media;
            Region = region;
            PlayMode = playMode;
            PlayTimes = playTimes;
            Duration = duration;
        }

        public IMedia Media { get; private set; }
        public Rectangle Region { get; private set; }
        public NotificationPlayModeType PlayMode { get; private set; }
        public int PlayTimes { get; private set; }
        public TimeSpan Duration { get; private set; }
    }

    /// <summary>How far a notification has played.</summary>
    public class NotificationPlayInfo
    {
        public NotificationPlayInfo(int loopNumber, TimeSpan playedTime)
        {
            LoopNumber = loopNumber;
            PlayedTime = playedTime;
        }

        public int LoopNumber { get; private set; }
        public TimeSpan PlayedTime { get; private set; }
    }

    public delegate void NotificationPlayInfoEventHandler(object sender, NotificationInfo notifyInf, NotificationPlayInfo plyInf);

    /// <summary>The notifications of one display window. While one plays, its progress (loops of <see cref="LOOP_TIME"/>, time played) is
    /// reported every half second through NotificationPlayInfoEvent (<see cref="ReportProgress"/>).</summary>
    public class NotificationPlayer
    {
        /// <summary>How long one pass of a notification takes here (nothing is rendered).</summary>
        public static readonly TimeSpan LOOP_TIME = TimeSpan.FromSeconds(5);

        private readonly Form _screen;
        private readonly List<NotificationInfo> _list = new List<NotificationInfo>();
        private readonly List<NotificationInfo> _playing = new List<NotificationInfo>();
        private readonly Dictionary<NotificationInfo, DateTime> _started = new Dictionary<NotificationInfo, DateTime>();
        private readonly Timer _progress = new Timer { Interval = 500 };

        public NotificationPlayer(Form screen)
        {
            _screen = screen;
            _progress.Tick += delegate
            {
                foreach (NotificationInfo info in _playing.ToArray())
                {
                    TimeSpan played = DateTime.Now - _started[info];
                    ReportProgress(info, (int)(played.Ticks / LOOP_TIME.Ticks), played);
                }
            };
        }

        public event NotificationPlayInfoEventHandler NotificationPlayInfoEvent;

        public Form Screen { get { return _screen; } }
        public IList<NotificationInfo> PlayingNotifications { get { return _playing.AsReadOnly(); } }

        public void AddOneNotificaton(NotificationInfo info)
        {
            if (info != null && !_list.Contains(info))
                _list.Add(info);
        }

        public bool PlayNotification(NotificationInfo info)
        {
            if (info == null || !_list.Contains(info))
                return false;
            if (!_playing.Contains(info))
            {
                _playing.Add(info);
                _started[info] = DateTime.Now;
                _progress.Start();
            }
            return true;
        }

        /// <summary>Brings the playing notifications' window to the front again.</summary>
        public void ActivePlayingNotification()
        {
            if (_playing.Count > 0 && _screen != null && !_screen.IsDisposed)
                _screen.BringToFront();
        }

        public void ReportProgress(NotificationInfo info, int loopNumber, TimeSpan playedTime)
        {
            if (_playing.Contains(info) && NotificationPlayInfoEvent != null)
                NotificationPlayInfoEvent(this, info, new NotificationPlayInfo(loopNumber, playedTime));
        }

        public void RemoveOneNotification(NotificationInfo info)
        {
            _playing.Remove(info);
            _list.Remove(info);
        }

        public void StopAllNotification()
        {
            _playing.Clear();
        }

        public void ClearAllNotification()
        {
            _playing.Clear();
            _list.Clear();
        }
    }
}
