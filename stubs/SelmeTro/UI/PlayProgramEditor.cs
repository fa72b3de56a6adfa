// Stand-in for the SelmeTro.UI program editor (IPlayProgramEditor, UC_PlayProgram): lists a program's timed playlists, loads/saves them as a plain XML file and drives the screen's player and dispatcher (no media editing or rendering).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Nova.Dispatch;
using Nova.FilePlayers;
using Nova.MediaItem;
using Nova.Resource.Language;

namespace SelmeTro.UI
{
    public enum PlayProgramEidtorType
    {
        General,
        Regular = General,
        Normal = General,
        NormalType = General,
        LedProgramEdit = General,
        PlayProgram_Universe = General,
        ChannelPlaylist = General,
        PlayList,
        Sign = PlayList,
        GeneralSign = PlayList,
        SignType = PlayList,
        SignProgramEdit = PlayList,
        PlayProgram_Sign = PlayList,
        PagePlaylist = PlayList,
        None
    }

    public interface IPlayProgramEditor
    {
        PlayProgramEidtorType PlayEditorType { get; }
        string PlayProgramName { get; }
        bool IsPlayProgramChanged { get; }
        bool IsPlayProgramOnDisk { get; }
        bool IsPreviewing { get; }
        List<TimedPlaylistData> PlayProgramData { get; }
        bool IsPlaying { get; }
        bool IsShowPlayMenuInScreenFrm { get; set; }
        bool IsPlayProgramEmtpy();
        bool IsPlayProgramHasMedia();
        bool LoadPlayProgram(string path);
        bool LoadPlayProgram(string path, bool isPermanence, string mediaDir);
        bool SavePlayProgram(string path, bool md5Code);
        bool StartPlay();
        void PausePlay();
        void StopPlay();
        void StopPreview();
    }

    /// <summary>What the regular and the sign editor share: the program (timed playlists of media files) and its file.</summary>
    public abstract class PlayProgramEditorBase : UserControl, IPlayProgramEditor
    {
        public static string LastError = "";

        protected readonly DisplayForm Screen;
        protected readonly PlayerForPagePlaylistFile Player;
        private readonly ListBox _list = new ListBox();
        private List<TimedPlaylistData> _program = new List<TimedPlaylistData>();
        private string _fileName = "";

        protected PlayProgramEditorBase(DisplayForm screen, PlayerForPagePlaylistFile player)
        {
            Screen = screen;
            Player = player;
            _list.Name = "listBox_Playlists";
            _list.Dock = DockStyle.Fill;
            Controls.Add(_list);
        }

        public abstract PlayProgramEidtorType PlayEditorType { get; }
        public List<TimedPlaylistData> PlayProgramData { get { return _program; } }
        public PlayerForPagePlaylistFile TimeSegmentPlyer { get { return Player; } }
        public object ToolStripClicker { get; set; }
        public bool IsShowPlayMenuInScreenFrm { get; set; }
        public bool IsPlayProgramChanged { get; protected set; }
        public bool IsPlayProgramOnDisk { get { return _fileName.Length > 0 && File.Exists(_fileName); } }
        public string PlayProgramName { get { return _fileName; } }
        public bool IsPreviewing { get { return Player.StateOfPlayer == Nova.Players.PlayerState.Previewing; } }
        public abstract bool IsPlaying { get; }

        public bool IsPlayProgramEmtpy()
        {
            return _program.Count == 0;
        }

        public bool IsPlayProgramHasMedia()
        {
            foreach (TimedPlaylistData data in _program)
                if (data.Media.Count > 0)
                    return true;
            return false;
        }

        /// <summary>A new program: one playlist for the whole day, no media.</summary>
        public void CreateSimplyNewPlayProgram()
        {
            _program = new List<TimedPlaylistData>();
            _program.Add(new TimedPlaylistData { Name = "Playlist1" });
            _fileName = "";
            IsPlayProgramChanged = false;
            ShowProgram();
        }

        public bool LoadPlayProgram(string path)
        {
            return LoadPlayProgram(path, false, null);
        }

        /// <summary>Reads the program file into this editor (see <see cref="ReadPlayProgramFile"/>).</summary>
        public bool LoadPlayProgram(string path, bool isPermanence, string mediaDir)
        {
            List<TimedPlaylistData> program;
            Rectangle region;
            if (!ReadPlayProgramFile(path, mediaDir, out program, out region))
                return false;
            _program = program;
            _fileName = path;
            IsPlayProgramChanged = false;
            ShowProgram();
            return true;
        }

        /// <summary>Reads a program file's playlists, with their media, and its display region; media paths that aren't rooted are
        /// taken from <paramref name="mediaDir"/> (else the file's folder). A media's optional Duration is how long it plays.</summary>
        public static bool ReadPlayProgramFile(string path, string mediaDir, out List<TimedPlaylistData> program, out Rectangle region)
        {
            program = new List<TimedPlaylistData>();
            region = Rectangle.Empty;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(path);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "PlayProgram")
            {
                LastError = "Not a play program: " + path;
                return false;
            }
            int[] r = Array.ConvertAll(doc.DocumentElement.GetAttribute("Region").Split(','), s => int.TryParse(s, out int v) ? v : 0);
            if (r.Length == 4)
                region = new Rectangle(r[0], r[1], r[2], r[3]);
            string baseDir = string.IsNullOrEmpty(mediaDir) ? Path.GetDirectoryName(Path.GetFullPath(path)) : mediaDir;
            foreach (XmlElement pl in doc.DocumentElement.SelectNodes("Playlist"))
            {
                TimedPlaylistData data = new TimedPlaylistData { Name = pl.GetAttribute("Name") };
                if (pl.HasAttribute("Start") && pl.HasAttribute("Stop"))
                    data.TimeInf = new TimeSegmentInfoOfPlaylist
                    {
                        StartTime = TimeSpan.Parse(pl.GetAttribute("Start"), CultureInfo.InvariantCulture),
                        StopTime = TimeSpan.Parse(pl.GetAttribute("Stop"), CultureInfo.InvariantCulture)
                    };
                foreach (XmlElement m in pl.SelectNodes("Media"))
                {
                    string file = m.GetAttribute("Path");
                    FileMedia media = new FileMedia(MediaType.File, Path.IsPathRooted(file) ? file : Path.Combine(baseDir, file));
                    if (m.HasAttribute("Duration"))
                        media.PlayDuration.TimeSpan = TimeSpan.Parse(m.GetAttribute("Duration"), CultureInfo.InvariantCulture);
                    data.Media.Add(media);
                }
                program.Add(data);
            }
            return true;
        }

        /// <summary>Writes the program file; with <paramref name="md5Code"/> each existing media file gets its MD5.</summary>
        public bool SavePlayProgram(string path, bool md5Code)
        {
            if (!SavePlayProgramAsFile(_program, Screen == null ? Rectangle.Empty : Screen.Bounds, path, md5Code))
                return false;
            _fileName = path;
            IsPlayProgramChanged = false;
            return true;
        }

        /// <summary>Writes a program's playlists (and the display region) to a file, making its folder when missing.
        /// Media in the file's own folder are written by name, so the program finds them wherever that folder is (a backup, a disk).</summary>
        public static bool SavePlayProgramAsFile(List<TimedPlaylistData> program, Rectangle region, string path, bool md5Code)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("PlayProgram");
            root.SetAttribute("Region", region.X + "," + region.Y + "," + region.Width + "," + region.Height);
            doc.AppendChild(root);
            foreach (TimedPlaylistData data in program)
            {
                XmlElement pl = doc.CreateElement("Playlist");
                pl.SetAttribute("Name", data.Name ?? "");
                TimeSegmentInfoOfPlaylist seg = data.TimeInf as TimeSegmentInfoOfPlaylist;
                if (seg != null)
                {
                    pl.SetAttribute("Start", seg.StartTime.ToString());
                    pl.SetAttribute("Stop", seg.StopTime.ToString());
                }
                foreach (FileMedia media in data.Media)
                {
                    XmlElement m = doc.CreateElement("Media");
                    m.SetAttribute("Path", Path.GetDirectoryName(Path.GetFullPath(media.Path)) == folder ? Path.GetFileName(media.Path) : media.Path);
                    if (media.PlayDuration.TimeSpan > TimeSpan.Zero)
                        m.SetAttribute("Duration", media.PlayDuration.TimeSpan.ToString());
                    if (md5Code && File.Exists(media.Path))
                        m.SetAttribute("Md5", MediaMd5Code(media.Path));
                    pl.AppendChild(m);
                }
                root.AppendChild(pl);
            }
            try
            {
                // Callers save into folders that may not exist yet (a dated backup folder, say).
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                doc.Save(path);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
            return true;
        }

        public void StartPreview()
        {
            if (IsPlayProgramHasMedia())
                Player.Preview();
        }

        public void StopPreview()
        {
            if (IsPreviewing)
                Player.Stop();
        }

        public abstract bool StartPlay();
        public abstract void PausePlay();
        public abstract void StopPlay();

        public void UpdateLanguage(string lang, string langFile)
        {
            MultiLanguageUtils.UpdateLanguage(langFile, this);
        }

        public virtual void DisposeResource()
        {
            StopPlay();
            Player.Dispose();
        }

        private void ShowProgram()
        {
            _list.Items.Clear();
            foreach (TimedPlaylistData data in _program)
            {
                TimeSegmentInfoOfPlaylist seg = data.TimeInf as TimeSegmentInfoOfPlaylist;
                _list.Items.Add(data.Name + (seg == null ? "" : "  " + seg.StartTime + "-" + seg.StopTime) + "  (" + data.Media.Count + ")");
            }
        }

        private static string MediaMd5Code(string file)
        {
            string md5;
            Nova.Algorithms.CheckCodes.MD5Helper.CreateMD5(file, Nova.Algorithms.CheckCodes.MD5Helper.CaculateMode.AllFileInfo, 0, out md5);
            return md5;
        }
    }

    /// <summary>The regular program editor of one screen: plays through a dispatcher, with a second player for inserts.</summary>
    public class UC_PlayProgram : PlayProgramEditorBase
    {
        public static string DEFAULT_RSS_ADDR = "";
        public static string DEFAULT_STREAMING_ADDR = "";
        public static int MD5_CACUSIZE = 1024;

        private readonly PlayerForPagePlaylistFile _insertPlayer;
        private readonly PlayProgramDispatcher _dispatcher;

        public UC_PlayProgram(int screenIndex, DisplayForm screen)
            : base(screen, new PlayerForPagePlaylistFile(screen))
        {
            _insertPlayer = new PlayerForPagePlaylistFile(screen);
            _dispatcher = new PlayProgramDispatcher(screenIndex, Player);
        }

        public override PlayProgramEidtorType PlayEditorType { get { return PlayProgramEidtorType.General; } }
        public PlayerForPagePlaylistFile InsertSegmentPlayer { get { return _insertPlayer; } }
        public PlayProgramDispatcher PlayProgramDpter { get { return _dispatcher; } }
        public override bool IsPlaying { get { return _dispatcher.DispatchType != DispatcherStatusType.Stopped; } }

        public override bool StartPlay()
        {
            if (!IsPlayProgramHasMedia())
                return false;
            StopPreview();
            _dispatcher.LoadPlayProgram(PlayProgramData);
            return _dispatcher.Start();
        }

        public override void PausePlay()
        {
            _dispatcher.Pause();
        }

        public override void StopPlay()
        {
            _dispatcher.Stop();
        }

        /// <summary>The period of playlist <paramref name="segmentIndex"/> as "start-stop" ("" for an all-day playlist); 0, or -1 for no such playlist.</summary>
        public int GetTimeSegmentTime(int segmentIndex, out string segmentTime)
        {
            segmentTime = "";
            if (segmentIndex < 0 || segmentIndex >= PlayProgramData.Count || PlayProgramData[segmentIndex] == null)
                return -1;
            TimeSegmentInfoOfPlaylist seg = PlayProgramData[segmentIndex].TimeInf as TimeSegmentInfoOfPlaylist;
            if (seg != null)
                segmentTime = seg.StartTime + "-" + seg.StopTime;
            return 0;
        }

        /// <summary>Previews playlist <paramref name="segmentIndex"/> alone; <paramref name="playResult"/> tells why it could not.</summary>
        public bool StartSpeciPreview(int segmentIndex, object startMedia, bool isFromPause, out string playResult)
        {
            if (GetTimeSegmentTime(segmentIndex, out playResult) != 0)
            {
                playResult = "No playlist " + segmentIndex;
                return false;
            }
            playResult = "";
            if (!IsPlayProgramHasMedia())
            {
                playResult = "No media";
                return false;
            }
            Player.Preview();
            return true;
        }

        public override void DisposeResource()
        {
            base.DisposeResource();
            _insertPlayer.Dispose();
        }
    }

    public class UC_SelectFiles : UserControl
    {
        /// <summary>Folder where files received over the network are put.</summary>
        public static string NetRecvPath { get; set; }
    }

    public class UC_AngClockMedia : UserControl
    {
        public static bool IsEnableLunar { get; set; }
    }

    public class UC_DigitalClock : UserControl
    {
        public static bool IsEnableLunar { get; set; }
    }
}
