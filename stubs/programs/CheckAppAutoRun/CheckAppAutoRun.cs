// Stand-in for CheckAppAutoRun.exe, GallaRex's run-at-logon check: "CheckAppAutoRun <name> "<exe path>"" exits 1 when the user's Run key holds a value <name>, else 0.
using Microsoft.Win32;

namespace CheckAppAutoRun
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                return args.Length > 0 && key != null && key.GetValue(args[0]) != null ? 1 : 0;
        }
    }
}
