using System;
using System.Windows.Forms;

namespace FOSDET
{
    /// <summary>
    /// Entry point class that starts the main form.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FOSDETForm());
        }
    }
}
