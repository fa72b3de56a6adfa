// Stand-in for SelmeTro.Net.TCPIPReceiver: the remote-command receiver (checks and keeps its listen settings; opens no socket here) and its command event types.
using System;
using System.Net;
using Nova.MediaItem;

namespace SelmeTro.Net
{
    public class ScreenIndexEventArgs : EventArgs
    {
        public ScreenIndexEventArgs(int screenIndex, bool isSuc)
        {
            ScreenIndex = screenIndex;
            IsSuc = isSuc;
        }

        public int ScreenIndex { get; private set; }
        public bool IsSuc { get; set; }
    }

    public delegate void ScreenCommandEventHandler(object sender, ScreenIndexEventArgs args);

    public class PlayPlayProgramEventArgs : EventArgs
    {
        public PlayPlayProgramEventArgs(int screenIndex, string playProgramPath, string mediaDir)
        {
            ScreenIndex = screenIndex;
            PlayProgramPath = playProgramPath;
            MediaDir = mediaDir;
        }

        public int ScreenIndex { get; private set; }
        public string PlayProgramPath { get; private set; }
        public string MediaDir { get; private set; }
    }

    public delegate void PlayPlayProgramEventHander(object sender, PlayPlayProgramEventArgs args);

    public class DateTimeEventArgs : EventArgs
    {
        public DateTimeEventArgs(DateTime time)
        {
            Time = time;
        }

        public DateTime Time { get; private set; }
    }

    public class ScreenShotEventArgs : EventArgs
    {
        public string ScreenShotFile { get; set; }
        public bool IsSuc { get; set; }
    }

    public class ScreenInfoEventArgs : EventArgs
    {
        public ScreenInfoEventArgs(int screenIndex)
        {
            ScreenIndex = screenIndex;
        }

        public int ScreenIndex { get; private set; }
        public string NowPlayName { get; set; }
        public bool IsSuc { get; set; }
    }

    public class EmergencyInsertEventArgs : EventArgs
    {
        public EmergencyInsertEventArgs(int screenIndex, FileMedia emerMedia, TimeSpan duration)
        {
            ScreenIndex = screenIndex;
            EmerMedia = emerMedia;
            Duration = duration;
        }

        public int ScreenIndex { get; private set; }
        public FileMedia EmerMedia { get; private set; }
        public TimeSpan Duration { get; private set; }
        public bool IsSuc { get; set; }
    }

    public delegate void EmergencyInsertEventHandler(object sender, EmergencyInsertEventArgs args);

    public enum RemoteNotificationPlayModeType
    {
        Consecutively,
        Independent
    }

    public enum PlayPosition
    {
        FullScreen,
        HorTop,
        HorBottom,
        VerLeft,
        VerRight,
        Left,
        Bottom,
        RightTop,
        RightBottom
    }

    /// <summary>How a remote notification asks to be shown.</summary>
    public class NotificationProperty
    {
        public RemoteNotificationPlayModeType PlayMode { get; set; }
        public PlayPosition PlayPosition { get; set; }
        public int WidthOrHeight { get; set; }
        public int PlayTimes { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public class SendNotifyEventArgs : EventArgs
    {
        public SendNotifyEventArgs(int screenIndex, IMedia textMedia, NotificationProperty prop)
        {
            ScreenIndex = screenIndex;
            TextMedia = textMedia;
            NotificationProp = prop;
        }

        public int ScreenIndex { get; private set; }
        public IMedia TextMedia { get; private set; }
        public NotificationProperty NotificationProp { get; private set; }
        public bool IsSuc { get; set; }
    }

    public delegate void SendNotifyEventHandler(object sender, SendNotifyEventArgs args);

    public class FileTransferInfoEventArgs : EventArgs
    {
        public FileTransferInfoEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }

    /// <summary>Receives play commands from the remote manager. Here InitReceive only checks and keeps its settings.</summary>
    public class TCPIPReceiver
    {
        public event ScreenCommandEventHandler StartPlayEvent;
        public event ScreenCommandEventHandler PausePlayEvent;
        public event ScreenCommandEventHandler StopPlayEvent;
        public event PlayPlayProgramEventHander StartPlayProgarmEvent;
        public event EventHandler<DateTimeEventArgs> SetTimeEvent;
        public event EventHandler<ScreenShotEventArgs> DoScreenShotEvent;
        public event EventHandler<ScreenInfoEventArgs> DoScreenInfoEvent;
        public event EmergencyInsertEventHandler EmerInsertEvent;
        public event SendNotifyEventHandler SendNotifyEvent;

        public bool IsReceiving { get; private set; }
        public string ListenIP { get; private set; }
        public int ListenPort { get; private set; }

        /// <summary>0 when the address and port are valid (then receiving), 1 for a bad address, 2 for a bad port.</summary>
        public int InitReceive(string ip, int port, string user, string password)
        {
            IPAddress addr;
            if (!IPAddress.TryParse(ip, out addr))
                return 1;
            if (port <= 0 || port > 65535)
                return 2;
            ListenIP = ip;
            ListenPort = port;
            IsReceiving = true;
            return 0;
        }

        public void EndReceive()
        {
            IsReceiving = false;
        }
    }
}
