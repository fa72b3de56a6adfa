// Stand-ins for the SelmeTro.UI engine windows and controls GallaRex shows (progress, PPT, remote screens, recorder, notifications, emergency insert) and their data; plain controls that keep their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nova.FilePlayers;
using Nova.MediaItem;
using Nova.Resource.Language;
using SelmeTro.Player;

namespace SelmeTro.UI
{
    /// <summary>Which media kinds the editor may add.</summary>
    public static class FileMediaCreator
    {
        public static bool IsSupportAudio { get; set; }
        public static bool IsSupportFile { get; set; }
        public static bool IsSupportFlash { get; set; }
        public static bool IsSupportPic { get; set; }
        public static string FileDefaultDir { get; set; }
    }

    /// <summary>A base for the small windows: a label and the language update by the form's name.</summary>
    public class EngineForm : Form
    {
        protected readonly Label InfoLabel = new Label();

        public EngineForm()
        {
            InfoLabel.Dock = DockStyle.Fill;
            InfoLabel.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(InfoLabel);
            Name = GetType().Name;
            Text = Name;
        }

        public void UpdateLanguage(string langFile)
        {
            MultiLanguageUtils.UpdateLanguage(langFile, this);
        }
    }

    public class Form_ShowProcess : EngineForm
    {
        public Form_ShowProcess()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            Size = new Size(360, 100);
        }

        public string ProcessInfo
        {
            get { return InfoLabel.Text; }
            set { InfoLabel.Text = value; }
        }
    }

    /// <summary>Plays a presentation on a chosen display window.</summary>
    public class Form_ConfigPlayPPT : EngineForm
    {
        private readonly ComboBox _screens = new ComboBox();
        private List<Form> _dspScreenList;

        public Form_ConfigPlayPPT(List<Form> screens)
        {
            _screens.Dock = DockStyle.Top;
            _screens.DropDownStyle = ComboBoxStyle.DropDownList;
            Controls.Add(_screens);
            Size = new Size(320, 120);
            DspScreenList = screens;
        }

        public List<Form> DspScreenList
        {
            get { return _dspScreenList; }
            set
            {
                _dspScreenList = value;
                _screens.Items.Clear();
                if (value != null)
                    foreach (Form f in value)
                        _screens.Items.Add(f.Text);
            }
        }
    }

    /// <summary>Manages remote display screens; with IsHideWhenUserClose a user close only hides it.</summary>
    public class Form_RemoteScreenManage : EngineForm
    {
        public Form_RemoteScreenManage()
        {
            IsHideWhenUserClose = true;
            Size = new Size(480, 320);
        }

        public bool IsHideWhenUserClose { get; set; }
        public bool IsBackFormOpen { get; private set; }

        /// <summary>Opens the background link to the remote screens (none are reachable here).</summary>
        public void OpenBackForm()
        {
            IsBackFormOpen = true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (IsHideWhenUserClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Sets the DVI scaling through the LED server program.</summary>
    public class Frm_DVIScale : EngineForm
    {
        public Frm_DVIScale(string serverPath)
        {
            ServerPath = serverPath;
            Size = new Size(320, 160);
            InfoLabel.Text = System.IO.File.Exists(serverPath) ? serverPath : "Not found: " + serverPath;
        }

        public string ServerPath { get; private set; }
    }

    public class TimeSegmentTimeInfo
    {
        public bool IsRegularSegment { get; set; }
        public string TimeSegment { get; set; }
        public int TimeSegmentIndex { get; set; }
    }

    public class DisplayTimeSegmentInfo
    {
        public string DisplayName { get; set; }
        public int DisplayIndex { get; set; }
        public Rectangle Region { get; set; }
        public List<TimeSegmentTimeInfo> TimeSegmentInfoList { get; set; }
    }

    public class TimeSegmentTimeArgs
    {
        public int Screenindex;
        public int SegmentIndex;
        public string SegmentTime;
        public int Result;
    }

    public class PlaySpeciSegmentArgs
    {
        public string Tag;
        public int Screenindex;
        public int SegmentIndex;
        public bool IsStartFromPause;
        public string PlayResult;
        public Nova.LCT.PlaySpeciCompletedHandler playCompleted;
    }

    /// <summary>The recorder's control window: asks GallaRex to play chosen playlists while recording.</summary>
    public class Form_RecordVideo : EngineForm
    {
        public delegate bool PlaySpeciPlaylistDelegate(object sender, ref PlaySpeciSegmentArgs args);
        public delegate void GetTimeSegmentTimeDelegate(object sender, ref TimeSegmentTimeArgs args);

        public Form_RecordVideo(object messageProxy, string serverPath)
        {
            MessageProxy = messageProxy;
            ServerPath = serverPath;
            RecordDelayTime = "250";
            ScanerCount = "2";
            LogPath = "";
            Size = new Size(480, 320);
        }

        public event PlaySpeciPlaylistDelegate PlaySpeciPlaylistEvent;
        public event GetTimeSegmentTimeDelegate GetTimeSegmentTimeEvent;

        public object MessageProxy { get; private set; }
        public string ServerPath { get; private set; }
        public int ScreenIndex { get; set; }
        public List<DisplayTimeSegmentInfo> DisplayTimeSegmentInfoList { get; set; }
        public string RecordDelayTime { get; set; }
        public bool IsWriteToLogFile { get; set; }
        public string LogPath { get; set; }
        public string ScanerCount { get; set; }

        /// <summary>Asks for the period of a playlist; -1 when nobody answers.</summary>
        public int RequestSegmentTime(int screenNo, int segmentIndex, out string segmentTime)
        {
            TimeSegmentTimeArgs args = new TimeSegmentTimeArgs { Screenindex = screenNo, SegmentIndex = segmentIndex, Result = -1 };
            if (GetTimeSegmentTimeEvent != null)
                GetTimeSegmentTimeEvent(this, ref args);
            segmentTime = args.SegmentTime;
            return args.Result;
        }

        /// <summary>Asks GallaRex to play a playlist; false when nobody plays it.</summary>
        public bool RequestPlaySegment(PlaySpeciSegmentArgs args)
        {
            return PlaySpeciPlaylistEvent != null && PlaySpeciPlaylistEvent(this, ref args);
        }
    }

    /// <summary>The schedule view of one screen.</summary>
    public class UC_ViewSchule : UserControl
    {
        public bool SelectSignVisible { get; set; }

        public void UpdateLanguage(string lang, string langFile)
        {
            MultiLanguageUtils.UpdateLanguage(langFile, this);
        }
    }

    public class WindowPlayInfo
    {
        public string WindowName { get; set; }
        public Rectangle WindowRect { get; set; }
        public string CurrentMediaName { get; set; }
        public string NextMediaName { get; set; }
    }

    public class PagePlayInfo
    {
        private readonly List<WindowPlayInfo> _windows = new List<WindowPlayInfo>();

        public bool IsPageEmpty { get; set; }
        public string PageName { get; set; }
        public List<WindowPlayInfo> PlayWindowList { get { return _windows; } }
    }

    /// <summary>What one screen plays now.</summary>
    public class ScreenPlayInfo
    {
        private readonly PagePlayInfo _basicPage = new PagePlayInfo();
        private readonly PagePlayInfo _globalPage = new PagePlayInfo();

        public bool IsPlaySchedualFile { get; set; }
        public bool IsHasCurrentPlaylist { get; set; }
        public bool IsCurPlaylistOK { get; set; }
        public bool IsHasNextPlaylist { get; set; }
        public bool IsHasBasicPage { get; set; }
        public bool IsHasGlobalPage { get; set; }
        public PagePlayInfo BasicPage { get { return _basicPage; } }
        public PagePlayInfo GlobalPage { get { return _globalPage; } }
    }

    /// <summary>Notification control of all screens: one notification player per display window.</summary>
    public class UC_NotifyOperOfScreen : UserControl
    {
        private readonly List<NotificationPlayer> _players = new List<NotificationPlayer>();
        private readonly ListBox _list = new ListBox();

        public UC_NotifyOperOfScreen(List<Form> screens)
        {
            _list.Dock = DockStyle.Fill;
            Controls.Add(_list);
            if (screens != null)
                for (int i = 0; i < screens.Count; i++)
                    InsertScreenForm(i, screens[i]);
        }

        public List<NotificationPlayer> NotifyPlayerlist { get { return _players; } }

        public void InsertScreenForm(int index, Form screen)
        {
            index = Math.Max(0, Math.Min(index, _players.Count));
            _players.Insert(index, new NotificationPlayer(screen));
            _list.Items.Insert(index, screen.Text);
        }

        public void RemoveAttachedScreenForm(Form screen)
        {
            int index = _players.FindIndex(p => p.Screen == screen);
            if (index < 0)
                return;
            _players[index].ClearAllNotification();
            _players.RemoveAt(index);
            _list.Items.RemoveAt(index);
        }

        public bool AddAndPlayOneNotification(int screenIndex, NotificationInfo info)
        {
            if (screenIndex < 0 || screenIndex >= _players.Count)
                return false;
            _players[screenIndex].AddOneNotificaton(info);
            return _players[screenIndex].PlayNotification(info);
        }

        public void UpdateLanguage(string langFile)
        {
            MultiLanguageUtils.UpdateLanguage(langFile, this);
        }
    }

    /// <summary>Emergency-insert control of one screen: the media file to insert and the play/pause/stop state.</summary>
    public class UC_EmergencyInsertPlayControl : UserControl
    {
        private readonly EmergencyInsertPlayer _player;
        private readonly TextBox _mediaPath = new TextBox();

        public UC_EmergencyInsertPlayControl(EmergencyInsertPlayer player)
        {
            _player = player;
            _mediaPath.Name = "textBox_MediaPath";
            _mediaPath.Dock = DockStyle.Top;
            Controls.Add(_mediaPath);
        }

        public event EventHandler ControStateChanged;

        public EmergencyPlayState ControlState { get { return _player.PlayState; } }

        /// <summary>Inserts <paramref name="media"/> for <paramref name="duration"/> and starts it.</summary>
        public bool AddAndPlayEmergencyInsert(FileMedia media, TimeSpan duration)
        {
            if (media == null)
                return false;
            _mediaPath.Text = media.Path;
            _player.InsertDuration = duration;
            return StartEmergencyInsert();
        }

        public bool StartEmergencyInsert()
        {
            if (_mediaPath.Text.Length == 0)
                return false;
            if (_player.InsertMedia == null || _player.InsertMedia.Path != _mediaPath.Text)
                _player.InsertMedia = new FileMedia(MediaType.File, _mediaPath.Text);
            bool ok = _player.StartEmergencyInsertPlay();
            OnStateChanged();
            return ok;
        }

        public void PauseEmergencyInsert()
        {
            _player.PauseEmergencyInsertPlay();
            OnStateChanged();
        }

        public void StopEmergencyInsert()
        {
            _player.StopEmergencyInsertPlay();
            OnStateChanged();
        }

        public void UpdateLanguage(string langFile)
        {
            MultiLanguageUtils.UpdateLanguage(langFile, this);
        }

        private void OnStateChanged()
        {
            if (ControStateChanged != null)
                ControStateChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>Lists the players it watches and the ones that reported an invalid state.</summary>
    public class UC_PlayErrorUC : UserControl
    {
        private readonly List<PlayerForPagePlaylistFile> _players = new List<PlayerForPagePlaylistFile>();
        private readonly ListBox _errors = new ListBox();

        public UC_PlayErrorUC()
        {
            _errors.Dock = DockStyle.Fill;
            Controls.Add(_errors);
        }

        public void AddCapturedPlayer(PlayerForPagePlaylistFile player)
        {
            if (player == null || _players.Contains(player))
                return;
            _players.Add(player);
            player.PlayerStatusChanged += Player_StatusChanged;
        }

        public void RemoveCapturedPlayer(PlayerForPagePlaylistFile player)
        {
            if (player != null && _players.Remove(player))
                player.PlayerStatusChanged -= Player_StatusChanged;
        }

        public void ClearCapturedPlayer()
        {
            foreach (PlayerForPagePlaylistFile p in _players.ToArray())
                RemoveCapturedPlayer(p);
            _errors.Items.Clear();
        }

        public void UpdateLanguage(string langFile)
        {
            MultiLanguageUtils.UpdateLanguage(langFile, this);
        }

        private void Player_StatusChanged(object sender, Nova.Players.PlayerState state)
        {
            PlayerForPagePlaylistFile p = (PlayerForPagePlaylistFile)sender;
            if (state == Nova.Players.PlayerState.Invalid)
                _errors.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " " + (p.Screen == null ? "" : p.Screen.Text));
        }
    }
}
