/*
 * Starts FormMain, passing only the first command-line argument, if one is given, to the
 * constructor that checks the handshake; otherwise the parameterless form runs without that check.
 */
using System;
using System.Windows.Forms;

namespace PPTToBitmap
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if ((args != null) && (args.Length > 0))
            {
                Application.Run(new FormMain(args[0]));
            }
            else
            {
                Application.Run(new FormMain());
            }
        }
    }
}
