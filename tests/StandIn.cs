using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace PrinoZa.Tests
{
    /// <summary>
    /// Starts a Python stand-in from stubs/ that answers on a pty linked in a temporary folder,
    /// and stops it again. "{folder}" in the arguments stands for that folder.
    /// </summary>
    public class StandIn : IDisposable
    {
        private readonly Process process;

        public StandIn(string script, string arguments)
        {
            Folder = Path.Combine(Path.GetTempPath(), "standin" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            PortName = Path.Combine(Folder, "tty");
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(RepoRoot, "stubs", script) + "\" --link " + PortName + " " + arguments.Replace("{folder}", Folder))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            for (int i = 0; i < 100 && !File.Exists(PortName); i++)
            {
                Thread.Sleep(50);
            }
        }

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                }
                return dir;
            }
        }

        public string Folder { get; private set; }
        public string PortName { get; private set; }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(Folder, true);
        }
    }
}
