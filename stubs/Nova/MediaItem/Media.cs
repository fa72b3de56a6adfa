// Stand-in for Nova.MediaItem: the media items of a play program (plain data the editor and players hand around).
using System;
using IOPath = System.IO.Path;

namespace Nova.MediaItem
{
    public enum MediaType
    {
        File,
        Picture,
        Video,
        Audio,
        Text,
        Url,
        URL = Url
    }

    public interface IMedia
    {
        MediaType Type { get; }
    }

    /// <summary>How long a media item plays.</summary>
    [Serializable]
    public class MediaDuration
    {
        public TimeSpan TimeSpan { get; set; }
    }

    [Serializable]
    public class BasicMedia : IMedia
    {
        private MediaDuration _playDuration = new MediaDuration();

        public BasicMedia(MediaType type, string name)
        {
            Type = type;
            Name = name;
        }

        public MediaType Type { get; private set; }
        public string Name { get; set; }
        public string BackImagePath { get; set; }
        public MediaDuration PlayDuration { get { return _playDuration; } }
    }

    [Serializable]
    public class FileMedia : BasicMedia
    {
        public FileMedia(MediaType type, string path)
            : base(type, IOPath.GetFileName(path))
        {
            Path = path;
        }

        public string Path { get; set; }
    }

    [Serializable]
    public class StaticFileMedia : FileMedia
    {
        public StaticFileMedia(MediaType type, string path) : base(type, path) { }

        public string MusicPath { get; set; }
    }

    [Serializable]
    public class URLMedia : BasicMedia
    {
        public URLMedia(string url) : base(MediaType.Url, url)
        {
            UrlAddress = url;
        }

        public string UrlAddress { get; set; }
    }
}
