using System;
using System.Windows.Forms;
using Updater.Forms;

namespace Updater
{
    internal static class Program
    {
        /// <summary>
        /// Started by the main program as "Updater.exe mt" (or "ft"); the argument names the
        /// product to update.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdaterProgress(args));
        }
    }
}
