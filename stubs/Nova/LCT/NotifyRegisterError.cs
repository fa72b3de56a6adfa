// Stand-in for the register-error notice of Nova.LCT.Message.Client (raised when the LED server process drops the registration).
using System;

namespace Nova.LCT.Message.Client
{
    public class NotifyRegisterErrorEventArgs : EventArgs
    {
        public NotifyRegisterErrorEventArgs(string error)
        {
            Error = error;
        }

        public string Error { get; private set; }
    }

    public delegate void NotifyRegisterErrEventHandler(object sender, NotifyRegisterErrorEventArgs e);
}
