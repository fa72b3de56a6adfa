using System;
using System.Windows.Forms;

namespace Nova.UninstallSoft
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。参数为 "语言#握手码"，例如 "en#UninstallSoft"。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args != null && args.Length > 0)
                Application.Run(new FormMain(args[0]));
            else
                Application.Run(new FormMain());
        }
    }
}
