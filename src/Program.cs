using System;
using System.Windows.Forms;

namespace FenvaNex
{
    static class Program
    {
        /// <summary>
        /// Starts the configuration window, which connects the control unit and opens the race screen.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
