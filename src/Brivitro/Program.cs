using System;
using System.Windows.Forms;
using System.Threading;

namespace Brivitro
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // MainForm is built on its own thread while the login window runs, so it can be
            // prepared in the background. Not under Mono: a window built on a second thread breaks
            // its font library for the whole process, which then crashes at random.
            Thread thread = new Thread(new ThreadStart(() => { if (Type.GetType("Mono.Runtime") == null) { new MainForm(false); } }));

            // WinForms controls need an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Priority = ThreadPriority.Lowest;
            // A background thread won't keep the process alive once the login loop ends.
            thread.IsBackground = true;
            thread.Start();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LoginForm loginForm = new LoginForm(thread);
            Application.Run(loginForm);
        }
    }
}
