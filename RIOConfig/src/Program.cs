using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace RIOConfig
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
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RIOConfig());
        }

        /// <summary>
        /// Opens a document or folder with the desktop's opener. Mono on Linux (6.8) finds xdg-open
        /// for a file that is not a program, then never runs it, so there xdg-open is run here.
        /// </summary>
        internal static void ShellOpen(string path)
        {
            bool linux = Environment.OSVersion.Platform == PlatformID.Unix;
            Process.Start(linux ? "xdg-open" : path, linux ? "\"" + path + "\"" : string.Empty);
        }
    }
}
