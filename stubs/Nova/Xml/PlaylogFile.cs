// Replacement for Nova.Xml / Nova.Xml.Files: the page-playlist play-log XML file (written for real with System.Xml) and page properties.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Nova.Xml
{
    /// <summary>An XML document bound to a file; CloseXmlFile writes it back.</summary>
    public class XmlFile
    {
        [Flags]
        public enum XmlFileFlag
        {
            None = 0,
            FileNotExist_OP_New = 1
        }

        protected readonly XmlDocument Document = new XmlDocument();
        protected readonly string FilePath;

        /// <summary>Opens <paramref name="filePath"/>, or starts a new document with <paramref name="rootName"/> when the
        /// file is missing or empty. <paramref name="ok"/> is false when the file exists but is not a document with that root.</summary>
        protected XmlFile(string filePath, string rootName, out bool ok)
        {
            FilePath = filePath;
            ok = true;
            try
            {
                if (File.Exists(filePath) && new FileInfo(filePath).Length > 0)
                {
                    Document.Load(filePath);
                    ok = Document.DocumentElement != null && Document.DocumentElement.Name == rootName;
                }
                else
                {
                    Document.AppendChild(Document.CreateXmlDeclaration("1.0", "utf-8", null));
                    Document.AppendChild(Document.CreateElement(rootName));
                }
            }
            catch (XmlException)
            {
                ok = false;
            }
        }

        public bool CloseXmlFile()
        {
            try
            {
                Document.Save(FilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

namespace Nova.Xml.Files
{
    using Nova.Xml;

    public enum PageType
    {
        NormalPage,
        GlobalPage,
        FixedPage
    }

    public enum PlayResultType
    {
        Unknown,
        PlaySuccess,
        NormalEnd,
        PlayFail,
        PlayerERROR,
        PlayTimeOut,
        MoreThanPlayDuration,
        StopForPlayDurationArrived,
        StopForNewCommand,
        ResourceLost,
        Match,
        Mismatch,
        NoPlaySchedual,
        StopFrame
    }

    /// <summary>The properties of one page of a play program.</summary>
    [Serializable]
    public class PagePropertyInfo
    {
        private List<string> _backMusicList = new List<string>();

        public string Name { get; set; }
        public string BackgroundImagePath { get; set; }
        public List<string> BackMusicList { get { return _backMusicList; } }
        public string CustomObjString { get; set; }
    }

    /// <summary>One played media item in the play log. A play whose step the caller does not classify counts as a success
    /// (GallaRex then keeps it only when it ran over 500 ms, so a media's start is not logged, its end is).</summary>
    public class PlaylogItemInfo
    {
        public PlaylogItemInfo()
        {
            PlayResType = PlayResultType.PlaySuccess;
        }

        public PageType CurPageType { get; set; }
        public TimeSpan MediaDuration { get; set; }
        public string MediaName { get; set; }
        public int PageID { get; set; }
        public string PageName { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime StopTime { get; set; }
        public int WindowID { get; set; }
        public string WindowName { get; set; }
        public Rectangle WindowRect { get; set; }
        public PlayResultType PlayResType { get; set; }
    }

    /// <summary>A day's play log of one screen: root "PlaylogFile", one "Item" element per played media.</summary>
    public class PagePlaylistLogFile : XmlFile
    {
        public const string ROOT = "PlaylogFile";

        public PagePlaylistLogFile(string filePath, XmlFileFlag flag, out bool ok)
            : base(filePath, ROOT, out ok)
        {
        }

        public void AddPlaylogItem(PlaylogItemInfo item)
        {
            XmlElement e = Document.CreateElement("Item");
            CultureInfo inv = CultureInfo.InvariantCulture;
            e.SetAttribute("PageType", item.CurPageType.ToString());
            e.SetAttribute("PageID", item.PageID.ToString(inv));
            e.SetAttribute("PageName", item.PageName ?? "");
            e.SetAttribute("WindowID", item.WindowID.ToString(inv));
            e.SetAttribute("WindowName", item.WindowName ?? "");
            e.SetAttribute("WindowRect", string.Format(inv, "{0},{1},{2},{3}", item.WindowRect.X, item.WindowRect.Y, item.WindowRect.Width, item.WindowRect.Height));
            e.SetAttribute("MediaName", item.MediaName ?? "");
            e.SetAttribute("MediaDuration", item.MediaDuration.ToString());
            e.SetAttribute("StartTime", item.StartTime.ToString("yyyy-MM-dd HH:mm:ss.fff", inv));
            e.SetAttribute("StopTime", item.StopTime.ToString("yyyy-MM-dd HH:mm:ss.fff", inv));
            e.SetAttribute("Result", item.PlayResType.ToString());
            Document.DocumentElement.AppendChild(e);
        }

        internal void ImportItem(XmlElement item)
        {
            Document.DocumentElement.AppendChild(Document.ImportNode(item, true));
        }
    }

    /// <summary>Rescues the items of a damaged play log into a new file.</summary>
    public static class PlaylistLogFileRepair
    {
        /// <summary>Copies every complete "Item" element found in <paramref name="damagedFile"/> into a fresh log
        /// <paramref name="repairedFile"/>. False when the damaged file can't be read.</summary>
        public static bool RepairPlaylistLogFile(string damagedFile, string repairedFile)
        {
            string text;
            try
            {
                text = File.ReadAllText(damagedFile);
            }
            catch (Exception)
            {
                return false;
            }
            bool ok;
            PagePlaylistLogFile fresh = new PagePlaylistLogFile(repairedFile, XmlFile.XmlFileFlag.FileNotExist_OP_New, out ok);
            if (!ok)
                return false;
            XmlDocument doc = new XmlDocument();
            int pos = 0;
            while ((pos = text.IndexOf("<Item ", pos, StringComparison.Ordinal)) >= 0)
            {
                int end = text.IndexOf("/>", pos, StringComparison.Ordinal);
                if (end < 0)
                    break;
                try
                {
                    doc.LoadXml(text.Substring(pos, end + 2 - pos));
                    fresh.ImportItem(doc.DocumentElement);
                }
                catch (XmlException)
                {
                }
                pos = end + 2;
            }
            return fresh.CloseXmlFile();
        }
    }
}
