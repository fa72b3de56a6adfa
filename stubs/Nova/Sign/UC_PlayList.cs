// Stand-in for Nova.Sign.UI: the sign (subtitle) playlist editor and its player (shares the program editor stand-in; renders nothing).
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nova.FilePlayers;
using Nova.Players;
using SelmeTro.UI;

namespace Nova.Sign.UI
{
    public class SignPlaylistPlayer : PlayerForPagePlaylistFile
    {
        public SignPlaylistPlayer(Form screen) : base(screen) { }
    }

    public class UC_PlayList : PlayProgramEditorBase
    {
        public UC_PlayList(DisplayForm screen, bool isFormLoaded)
            : base(screen, new SignPlaylistPlayer(screen))
        {
        }

        public override PlayProgramEidtorType PlayEditorType { get { return PlayProgramEidtorType.PlayList; } }
        public SignPlaylistPlayer SignPlayListPlayer { get { return (SignPlaylistPlayer)Player; } }
        public override bool IsPlaying { get { return Player.StateOfPlayer == PlayerState.Play || Player.StateOfPlayer == PlayerState.Pause; } }
        public bool IsUpdatePreviewWinSize { get; set; }
        public bool SelectSignVisible { get; set; }
        public bool IsPlayInWinCE { get; set; }

        /// <summary>Plays the sign's media (those of all its playlists) as one page, or resumes it.</summary>
        public override bool StartPlay()
        {
            if (!IsPlayProgramHasMedia())
                return false;
            if (Player.StateOfPlayer != PlayerState.Pause)
                Player.LoadPage(PlayProgramData[0].Name, PlayProgramData.SelectMany(p => p.Media).ToList());
            Player.Play();
            return true;
        }

        public override void PausePlay()
        {
            if (Player.StateOfPlayer == PlayerState.Play)
                Player.Pause();
        }

        public override void StopPlay()
        {
            Player.Stop();
        }

        /// <summary>Repaints the playing sign.</summary>
        public void RefreshPlay()
        {
            Player.InvalidatePlayScreen();
        }

        public void UpdateFont(Font font)
        {
            Font = font;
        }
    }
}
