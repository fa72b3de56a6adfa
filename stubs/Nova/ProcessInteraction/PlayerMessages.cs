// Replacement for the inter-process message data of Nova.ProcessInteraction: the texts GallaRex sends and reads in WM_COPYDATA messages ('|'-separated fields, written and parsed for real).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using SelmeTro.Player;
using SelmeTro.UI;

namespace Nova.ProcessInteraction
{
    internal static class MessageText
    {
        public const char SEP = '|';

        public static string Join(params object[] fields)
        {
            string[] s = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                s[i] = Convert.ToString(fields[i], CultureInfo.InvariantCulture);
            return string.Join(SEP.ToString(), s);
        }

        public static string[] Split(string text, int count)
        {
            if (text == null)
                return null;
            string[] parts = text.Split(SEP);
            return parts.Length == count ? parts : null;
        }
    }

    public class Md5CodecEventArgs : EventArgs
    {
        private readonly bool _md5Code, _enableCheck;
        private readonly int _cacuSize;

        public Md5CodecEventArgs(bool md5CodeInPlayProgram, bool enableMd5Check, int md5CacuSize)
        {
            _md5Code = md5CodeInPlayProgram;
            _enableCheck = enableMd5Check;
            _cacuSize = md5CacuSize;
        }

        public override string ToString() { return MessageText.Join(_md5Code, _enableCheck, _cacuSize); }
    }

    public class FileOperInfoEventArgs : EventArgs
    {
        private readonly bool _canEdit, _inSpecDir;
        private readonly string _specificDir;

        public FileOperInfoEventArgs(bool fileCanEdit, bool fileInSpecDir, string specificDir)
        {
            _canEdit = fileCanEdit;
            _inSpecDir = fileInSpecDir;
            _specificDir = specificDir;
        }

        public override string ToString() { return MessageText.Join(_canEdit, _inSpecDir, _specificDir); }
    }

    public class PlayLogInfoEventArgs : EventArgs
    {
        private readonly string _path, _folderPrefix;
        private readonly int _validDays;

        public PlayLogInfoEventArgs(string playLogPath, string screenFolderPrefix, int validDays)
        {
            _path = playLogPath;
            _folderPrefix = screenFolderPrefix;
            _validDays = validDays;
        }

        public override string ToString() { return MessageText.Join(_path, _folderPrefix, _validDays); }
    }

    /// <summary>What each screen plays: one line per screen, "name|playlist ok|window:media>next;...".</summary>
    public class PlayInfoEventArgs : EventArgs
    {
        private readonly List<ScreenPlayInfo> _screens;

        public PlayInfoEventArgs(List<ScreenPlayInfo> screens)
        {
            _screens = screens;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (_screens == null)
                return "";
            foreach (ScreenPlayInfo s in _screens)
            {
                PagePlayInfo page = s.IsHasBasicPage ? s.BasicPage : null;
                sb.Append(page == null ? "" : page.PageName).Append(MessageText.SEP).Append(s.IsCurPlaylistOK).Append(MessageText.SEP);
                if (page != null)
                    foreach (WindowPlayInfo w in page.PlayWindowList)
                        sb.Append(w.WindowName).Append(':').Append(w.CurrentMediaName).Append('>').Append(w.NextMediaName).Append(';');
                sb.Append('\n');
            }
            return sb.ToString();
        }
    }

    public class PlayerPropertyArgs : EventArgs
    {
        public PlayerPropertyArgs(bool isPreventVideoStuck, bool isVsyncDrawEffect, bool isNormalRender)
        {
            IsPreventVideoStuck = isPreventVideoStuck;
            IsVsyncDrawEffect = isVsyncDrawEffect;
            IsNormalRender = isNormalRender;
        }

        public bool IsPreventVideoStuck { get; private set; }
        public bool IsVsyncDrawEffect { get; private set; }
        public bool IsNormalRender { get; private set; }

        public override string ToString() { return MessageText.Join(IsPreventVideoStuck, IsVsyncDrawEffect, IsNormalRender); }

        /// <summary>Null when the text is not three booleans.</summary>
        public static PlayerPropertyArgs FromString(string text)
        {
            string[] p = MessageText.Split(text, 3);
            bool preventVideoStuck, vsyncDrawEffect, normalRender;
            if (p == null || !bool.TryParse(p[0], out preventVideoStuck) || !bool.TryParse(p[1], out vsyncDrawEffect) || !bool.TryParse(p[2], out normalRender))
                return null;
            return new PlayerPropertyArgs(preventVideoStuck, vsyncDrawEffect, normalRender);
        }
    }

    /// <summary>Parses the texts other programs send in messages (same format as the event args' ToString).</summary>
    public static class PlayerDataParser
    {
        public static bool DeserializeMd5Info(string text, out bool md5Code, out bool enableCheck, out int cacuSize)
        {
            string[] p = MessageText.Split(text, 3);
            md5Code = enableCheck = false;
            cacuSize = 0;
            return p != null && bool.TryParse(p[0], out md5Code) && bool.TryParse(p[1], out enableCheck)
                && int.TryParse(p[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out cacuSize);
        }

        /// <summary>Rectangles as "x,y,w,h" separated by '|'; null when one is malformed.</summary>
        public static List<Rectangle> DeserializeRectList(string text)
        {
            List<Rectangle> list = new List<Rectangle>();
            if (string.IsNullOrEmpty(text))
                return list;
            foreach (string r in text.Split(MessageText.SEP))
            {
                string[] v = r.Split(',');
                int x, y, w, h;
                if (v.Length != 4 || !int.TryParse(v[0], out x) || !int.TryParse(v[1], out y) || !int.TryParse(v[2], out w) || !int.TryParse(v[3], out h))
                    return null;
                list.Add(new Rectangle(x, y, w, h));
            }
            return list;
        }

        public static bool DeserializeFileOperInfo(string text, out bool canEdit, out bool inSpecDir, out string specificDir)
        {
            string[] p = MessageText.Split(text, 3);
            canEdit = inSpecDir = false;
            specificDir = p == null ? null : p[2];
            return p != null && bool.TryParse(p[0], out canEdit) && bool.TryParse(p[1], out inSpecDir);
        }

        /// <summary>"screen|fileName|isPermanence|playlistFilePath".</summary>
        public static bool DeserializePlaylistFile(string text, out int screenIndex, out string fileName, out bool isPermanence, out string playlistFilePath)
        {
            string[] p = MessageText.Split(text, 4);
            screenIndex = -1;
            isPermanence = false;
            fileName = p == null ? null : p[1];
            playlistFilePath = p == null ? null : p[3];
            return p != null && int.TryParse(p[0], out screenIndex) && bool.TryParse(p[2], out isPermanence);
        }

        /// <summary>The text of PlayLogInfoEventArgs: "path|prefix|validDays".</summary>
        public static bool DeserializePlaylogInfo(string text, out string path, out int validDays)
        {
            string[] p = MessageText.Split(text, 3);
            validDays = 0;
            path = p == null ? null : p[0];
            return p != null && int.TryParse(p[2], out validDays);
        }

        /// <summary>"isRestart|hh:mm:ss".</summary>
        public static bool DeserializeRestartInfo(string text, out bool isRestart, out TimeSpan restartTime)
        {
            string[] p = MessageText.Split(text, 2);
            isRestart = false;
            restartTime = TimeSpan.Zero;
            return p != null && bool.TryParse(p[0], out isRestart) && TimeSpan.TryParse(p[1], CultureInfo.InvariantCulture, out restartTime);
        }

        /// <summary>"screen|file|ByCount or ByTime|factor|hh:mm:ss".</summary>
        public static bool DeserializeNotification(string text, out int screenIndex, out string playFilePath, out NotificationPlayType playType, out int factor, out TimeSpan duration)
        {
            string[] p = MessageText.Split(text, 5);
            screenIndex = factor = 0;
            playType = NotificationPlayType.ByCount;
            duration = TimeSpan.Zero;
            playFilePath = p == null ? null : p[1];
            return p != null && int.TryParse(p[0], out screenIndex) && Enum.TryParse(p[2], out playType)
                && int.TryParse(p[3], out factor) && TimeSpan.TryParse(p[4], CultureInfo.InvariantCulture, out duration);
        }
    }
}
