using System;
using System.Windows.Forms;

namespace sollavex
{
    internal static class Program
    {
        /// <summary>
        /// The running main window; the docks reach the transmit queue and the device through it.
        /// </summary>
        public static Form1 main;

        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            main = new Form1();
            Application.Run(main);
        }
    }
}
