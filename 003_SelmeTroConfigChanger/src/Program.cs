/*
 * Starts the Windows Forms message loop on FormMain, passing the command-line arguments only when
 * at least one is present; the form does its work on load and closes itself.
 */
using System;
using System.Windows.Forms;

namespace SelmeTroConfigChanger
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] param)
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            if (param != null && param.Length > 0)
                System.Windows.Forms.Application.Run(new FormMain(param));
            else
                System.Windows.Forms.Application.Run(new FormMain());

        }
    }
}
