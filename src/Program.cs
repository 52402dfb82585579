using System;
using System.Windows.Forms;

namespace ListItemEditor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // CatchException sends UI-thread exceptions to Application.ThreadException. It must be
            // called before any form is created, or it throws.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Shown as Form1.Run shows a command's failure, and the window stays.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            Application.EnableVisualStyles();
            // This must also run before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
