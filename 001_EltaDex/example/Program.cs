/*
 * Builds a small window that hosts a UC_OperCondition panel and two buttons, then runs it until
 * closed. Print writes the panel's current properties to the console; Notice opens
 * Form_LinkExcelSetupFile modally over the window and prints the DialogResult it returns.
 */
using System;
using System.Windows.Forms;
using EltaDex;

namespace EltaDexExample
{
    /// <summary>Calls the library as a program does: shows the filter panel, prints its choice, shows the notice dialog.</summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms controls and modal dialogs need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "EltaDex", ClientSize = new System.Drawing.Size(460, 120) };
            UC_OperCondition panel = new UC_OperCondition { Location = new System.Drawing.Point(8, 8) };
            Button print = new Button { Name = "button_Print", Text = "Print", Location = new System.Drawing.Point(8, 88) };
            Button notice = new Button { Name = "button_Notice", Text = "Notice", Location = new System.Drawing.Point(92, 88) };
            print.Click += delegate
            {
                // HH:mm:ss prints only the 24-hour time, so any date part of StartTime and
                // StopTime is dropped.
                Console.WriteLine("IsAllMedia={0} MediaKeyString={1} IsAllDay={2} StartTime={3:HH:mm:ss} StopTime={4:HH:mm:ss}",
                    panel.IsAllMedia, panel.MediaKeyString, panel.IsAllDay, panel.StartTime, panel.StopTime);
            };
            notice.Click += delegate
            {
                // A form shown with ShowDialog is hidden, not disposed, when it closes, so the
                // using block disposes it.
                using (Form_LinkExcelSetupFile dialog = new Form_LinkExcelSetupFile())
                    Console.WriteLine("Notice: " + dialog.ShowDialog(form));
            };
            form.Controls.AddRange(new Control[] { panel, print, notice });
            Application.Run(form);
        }
    }
}
