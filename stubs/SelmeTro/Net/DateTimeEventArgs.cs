// Replacement for SelmeTro.Net.DateTimeEventArgs: the time carried by a remote set-time request.
using System;

namespace SelmeTro.Net
{
    public class DateTimeEventArgs : EventArgs
    {
        public DateTimeEventArgs(DateTime time)
        {
            Time = time;
        }

        public DateTime Time { get; private set; }
    }
}
