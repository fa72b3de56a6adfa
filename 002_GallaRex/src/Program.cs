/*
 * Application entry point. It creates FormMain from the command-line arguments, routes UI-thread
 * and other unhandled exceptions to FormMain's handlers, and runs the message loop.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace GallaRex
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

            // The argument (restart tag, language or a program file) is read by FormMain's constructor.
            FormMain frmMain = new FormMain(args);
            // Subscribed after FormMain is constructed, so exceptions thrown by its constructor do
            // not reach these handlers.
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { frmMain.UIException(sender, e.Exception, e.Exception.ToString()); };
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e) { frmMain.NonUIException(sender, e.ExceptionObject as Exception, e.ExceptionObject.ToString()); };
            Application.Run(frmMain);
        }
    }
}
