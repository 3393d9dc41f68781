using System;
using System.Windows.Forms;

namespace AdministratorPanel
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {           
            Application.EnableVisualStyles();
            // This must run before any window is created; false selects GDI text rendering.
            Application.SetCompatibleTextRenderingDefault(false);
            // The message loop, and so the program, ends when this form closes.
            Application.Run(new LoginForm());
            
        }     
    }
}
