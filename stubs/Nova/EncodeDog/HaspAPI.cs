// Stand-in for Nova.EncodeDog.HaspAPI (the HASP dongle): no dongle is present, so logging in fails and nothing can be read.
using System;

namespace Nova.EncodeDog
{
    public class HaspAPI
    {
        public const int VENDORCODE_POS = 0;

        public bool IsLoggedIn { get; private set; }

        public bool Loginhasp(int vendorCodeIndex)
        {
            IsLoggedIn = false;
            return false;
        }

        public bool ReadHaspFromReadOnlyMemory(int offset, int length, ref byte[] data)
        {
            data = new byte[0];
            return false;
        }

        public void LogoutHasp()
        {
            IsLoggedIn = false;
        }
    }
}
