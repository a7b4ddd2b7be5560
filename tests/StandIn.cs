/*
 * Runs a python3 script from the stubs folder as a child process for the tests, telling it to link
 * a pty at a path inside a fresh temporary folder or, when a port is given, to listen on that
 * loopback port. The constructor then polls up to 100 times at 50 ms, about five seconds, for the
 * link file to appear or a TCP connect to succeed. RepoRoot finds the stubs folder and FreePort
 * picks a port for callers. Dispose stops the process and removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace PrinoZa.Tests
{
    /// <summary>
    /// Starts a Python stand-in from stubs/ that answers on a pty linked in a temporary folder, or,
    /// given a port, on that loopback port; and stops it again. "{folder}" in the arguments stands
    /// for that folder.
    /// </summary>
    public class StandIn : IDisposable
    {
        private readonly Process process;

        public StandIn(string script, string arguments, int port = 0)
        {
            // The "N" format gives 32 hex digits with no hyphens, so each instance gets its own
            // folder name.
            Folder = Path.Combine(Path.GetTempPath(), "standin" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            PortName = Path.Combine(Folder, "tty");
            // Only a positive port selects TCP mode; zero or a negative value falls back to the
            // pty link.
            string where = port > 0 ? " --port " + port : " --link " + PortName;
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(RepoRoot, "stubs", script) + "\"" + where + " " + arguments.Replace("{folder}", Folder))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The constructor returns after the last try whether or not the script is ready.
            for (int i = 0; i < 100 && !(port > 0 ? Answers(port) : File.Exists(PortName)); i++)
            {
                Thread.Sleep(50);
            }
        }

        private static bool Answers(int port)
        {
            try
            {
                // A completed connect counts as ready, and the test connection is closed at once.
                new System.Net.Sockets.TcpClient("127.0.0.1", port).Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 makes the system choose a free port, which is read before Stop releases it
            // for the caller.
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                {
                    // The separator is trimmed first, because GetDirectoryName of a path ending in
                    // a separator returns that same folder rather than its parent.
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                }
                return dir;
            }
        }

        public string Folder { get; private set; }
        public string PortName { get; private set; }

        public void Dispose()
        {
            // Waiting for the exit before deleting lets the process finish with the folder that
            // holds the pty link.
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(Folder, true);
        }
    }
}
