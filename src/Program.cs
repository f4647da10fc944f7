using System;
using System.Windows.Forms;

namespace RemindMe
{
    static class Program
    {
        //starts the program with the main window
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RemindMe());
        }
    }
}
