// Stand-in for Nova.Dispatch: the dispatcher that plays a program's timed playlists on a screen's player (keeps state, raises its events from the program it was given).
using System;
using System.Collections.Generic;
using Nova.FilePlayers;
using Nova.MediaItem;

namespace Nova.Dispatch
{
    public enum DispatcherStatusType
    {
        ToStop,
        Stop = ToStop,
        Stopped = ToStop,
        Inoperable = ToStop,
        Undispatch,
        Start = Undispatch,
        Started = Undispatch,
        Play = Undispatch,
        Playing = Undispatch,
        Played = Undispatch,
        ToPause,
        Pause = ToPause,
        Paused = ToPause,
        Pausing = ToPause,
        Break,
        Loaded,
        Frozen,
        RemoteDispatch,
        ArrangePlay
    }

    public enum PlaylistOperType
    {
        Start,
        Stop
    }

    /// <summary>When a timed playlist plays: a daily period.</summary>
    [Serializable]
    public abstract class PlaylistTimeInfo
    {
    }

    [Serializable]
    public class TimeSegmentInfoOfPlaylist : PlaylistTimeInfo
    {
        public TimeSpan StartTime { get; set; }
        public TimeSpan StopTime { get; set; }
    }

    /// <summary>One playlist of a program with the period it plays in and its media files.</summary>
    [Serializable]
    public class TimedPlaylistData
    {
        private List<FileMedia> _media = new List<FileMedia>();

        public string Name { get; set; }
        public PlaylistTimeInfo TimeInf { get; set; }
        public List<FileMedia> Media { get { return _media; } }
    }

    public class PlaylistDataDispatchInfo
    {
        public PlaylistDataDispatchInfo(TimedPlaylistData data, DateTime startTime, DateTime stopTime)
        {
            PlaylistData = data;
            StartTime = startTime;
            StopTime = stopTime;
        }

        public TimedPlaylistData PlaylistData { get; private set; }
        public DateTime StartTime { get; private set; }
        public DateTime StopTime { get; private set; }
    }

    public class DispatchStatusEventArgs : EventArgs
    {
        public DispatchStatusEventArgs(DispatcherStatusType type)
        {
            DispatchType = type;
        }

        public DispatcherStatusType DispatchType { get; private set; }
    }

    public delegate void DispatchStatusEventHandler(object sender, DispatchStatusEventArgs e);

    public class NextPlaylistEventArgs : EventArgs
    {
        public NextPlaylistEventArgs(object next)
        {
            NextPlaylistInfo = next;
        }

        public object NextPlaylistInfo { get; private set; }
    }

    public class PlaylistOperEventArgs : EventArgs
    {
        public PlaylistOperEventArgs(int screenIndex, object playlistInfo, PlaylistOperType operType)
        {
            ScreenIndex = screenIndex;
            PlaylistInfo = playlistInfo;
            OperType = operType;
        }

        public int ScreenIndex { get; private set; }
        public object PlaylistInfo { get; private set; }
        public PlaylistOperType OperType { get; private set; }
    }

    /// <summary>Plays the program's playlists in their periods on the screen's player.</summary>
    public class PlayProgramDispatcher
    {
        private readonly int _screenIndex;
        private readonly PlayerForPagePlaylistFile _player;
        private List<TimedPlaylistData> _program;
        private PlaylistDataDispatchInfo _current;
        private DispatcherStatusType _type = DispatcherStatusType.Stopped;

        public PlayProgramDispatcher(int screenIndex, PlayerForPagePlaylistFile player)
        {
            _screenIndex = screenIndex;
            _player = player;
        }

        public event EventHandler<PlaylistOperEventArgs> PlaylistOperEvent;
        public event EventHandler<NextPlaylistEventArgs> NextPlaylistEvent;
        public event DispatchStatusEventHandler DispatchStatusChangedEvent;

        public DispatcherStatusType DispatchType { get { return _type; } }
        public bool IsSyncPlayMedia { get; private set; }
        public bool IsPlayWindowVisible { get; private set; }

        public void LoadPlayProgram(List<TimedPlaylistData> program)
        {
            _program = program;
        }

        public void UnLoadPlayProgram()
        {
            Stop();
            _program = null;
        }

        public void EnabletSyncPlayMedia(bool enable)
        {
            IsSyncPlayMedia = enable;
        }

        public void SetPlayWindowVisible(bool visible)
        {
            IsPlayWindowVisible = visible;
        }

        /// <summary>Starts (or resumes) playing: the playlist whose period holds the current time, and reports the next one.</summary>
        public bool Start()
        {
            if (_program == null || _program.Count == 0)
                return false;
            if (_type == DispatcherStatusType.Paused)
            {
                _player.Play();
                SetType(DispatcherStatusType.Started);
                return true;
            }
            DateTime now = DateTime.Now;
            _current = null;
            PlaylistDataDispatchInfo next = null;
            foreach (TimedPlaylistData data in _program)
            {
                if (data == null)
                    continue;
                TimeSegmentInfoOfPlaylist seg = data.TimeInf as TimeSegmentInfoOfPlaylist;
                DateTime start = seg == null ? now.Date : now.Date + seg.StartTime;
                DateTime stop = seg == null ? now.Date.AddDays(1) : now.Date + seg.StopTime;
                if (_current == null && start <= now && now < stop)
                    _current = new PlaylistDataDispatchInfo(data, start, stop);
                else if (start > now && (next == null || start < next.StartTime))
                    next = new PlaylistDataDispatchInfo(data, start, stop);
            }
            if (_player != null)
            {
                // The player shows the playlist in its period (none outside every period).
                _player.LoadPage(_current == null ? "" : _current.PlaylistData.Name, _current == null ? new List<FileMedia>() : _current.PlaylistData.Media);
                _player.Play();
            }
            SetType(DispatcherStatusType.Started);
            if (_current != null && PlaylistOperEvent != null)
                PlaylistOperEvent(this, new PlaylistOperEventArgs(_screenIndex, _current, PlaylistOperType.Start));
            if (NextPlaylistEvent != null)
                NextPlaylistEvent(this, new NextPlaylistEventArgs(next));
            return true;
        }

        public void Pause()
        {
            if (_type != DispatcherStatusType.Started)
                return;
            if (_player != null)
                _player.Pause();
            SetType(DispatcherStatusType.Paused);
        }

        public void Stop()
        {
            if (_type == DispatcherStatusType.Stopped)
                return;
            if (_player != null)
                _player.Stop();
            SetType(DispatcherStatusType.Stopped);
            if (_current != null && PlaylistOperEvent != null)
                PlaylistOperEvent(this, new PlaylistOperEventArgs(_screenIndex, _current, PlaylistOperType.Stop));
            _current = null;
        }

        private void SetType(DispatcherStatusType type)
        {
            _type = type;
            if (DispatchStatusChangedEvent != null)
                DispatchStatusChangedEvent(this, new DispatchStatusEventArgs(type));
        }
    }
}
