// Stand-in for Nova.LCT's play-result types: the answer sent back to the recorder when a chosen playlist has played.
using System;

namespace Nova.LCT
{
    public enum PlayState
    {
        Unable,
        Stop,
        Fail,
        Completed
    }

    public class PlaySpeciResultArgs : EventArgs
    {
        public bool IsSetPlayFlag { get; set; }
        public string PlayResult { get; set; }
        public string Tag { get; set; }
        public PlayState State { get; set; }
    }

    public delegate void PlaySpeciCompletedHandler(object sender, PlaySpeciResultArgs result);
}
