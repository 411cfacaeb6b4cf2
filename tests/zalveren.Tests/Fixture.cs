/*
 * Shared fixture for the zalveren tests. Env's static constructor points ZalnoRel at the runner's
 * folder and initializes _st once; the constructor runs on the first use of Env, and Init exists
 * only to cause that use. Env also gives unique temp folders, free loopback ports, a driver for
 * modal forms and a control search. FtpServer and HttpServer run local servers for the transfer
 * tests and shut them down in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using renteNex;
using Xunit;

// Z4CommandLine, z4AsyncStarter, ZalnoRel and _st keep static state: run one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace zalveren.Tests
{
    public static class Env
    {
        static Env()
        {
            // The runner's AppDomain gives its base folder without the closing separator an exe's has.
            ZalnoRel.m_strDirExe = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            _st.Init();
        }

        public static void Init() { }

        public static string TempDir()
        {
            // A new Guid folder under the exe's tmp folder per call.
            string dir = Path.Combine(ZalnoRel.GetExeDir(), "tmp", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read back before the listener is
            // released.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Runs open (which shows a modal form) and hands the shown form of type TForm to onShown, then closes it.</summary>
        public static DialogResult Modal<TForm>(Func<DialogResult> open, Action<TForm> onShown) where TForm : Form
        {
            using (var t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // The WinForms timer ticks through the message loop that the modal dialog runs, so
                // it fires while open() blocks.
                t.Tick += (s, e) =>
                {
                    TForm f = Application.OpenForms.OfType<TForm>().FirstOrDefault(x => x.Visible);
                    if (f == null) return;
                    // Stopping first keeps later ticks from handing over the same form while
                    // onShown runs its own nested modal loops.
                    t.Stop();
                    // Closing in finally lets open() return even when onShown throws.
                    try { onShown(f); } finally { if (!f.IsDisposed) f.Close(); }
                };
                t.Start();
                return open();
            }
        }

        /// <summary>
        /// Depth-first and in order. The parent itself is not tested, and null is returned when
        /// nothing matches.
        /// </summary>
        public static Control Find(Control parent, Func<Control, bool> match)
        {
            foreach (Control c in parent.Controls)
            {
                if (match(c)) return c;
                Control inner = Find(c, match);
                if (inner != null) return inner;
            }
            return null;
        }
    }

    /// <summary>Debian's pyftpdlib on a free 127.0.0.1 port, serving a temporary folder as user z4.</summary>
    public sealed class FtpServer : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the folder exists before the
        /// server starts. With -w the user can write to it.
        /// </summary>
        public readonly string Dir = Env.TempDir();
        public readonly string Url;
        readonly Process m_p;

        public FtpServer()
        {
            int port = Env.FreePort();
            Url = "ftp://z4:pw@127.0.0.1:" + port + "/";
            var psi = new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + Dir + " -u z4 -P pw")
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            m_p = Process.Start(psi);
            // The output is read and thrown away so that the redirected pipes keep draining.
            m_p.ErrorDataReceived += delegate { };
            m_p.OutputDataReceived += delegate { };
            m_p.BeginErrorReadLine();
            m_p.BeginOutputReadLine();
            // Tries to connect up to 100 times, 100 ms apart, and returns at the first success. If
            // none succeeds the constructor still returns.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            m_p.Kill();
            m_p.WaitForExit();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>An HttpListener on 127.0.0.1 that answers every path with one body, and 404 for /missing.</summary>
    public sealed class HttpServer : IDisposable
    {
        readonly HttpListener m_l = new HttpListener();
        public readonly string Url = "http://127.0.0.1:" + Env.FreePort() + "/";

        public HttpServer(byte[] body)
        {
            m_l.Prefixes.Add(Url);
            m_l.Start();
            new Thread(() =>
            {
                try
                {
                    // Dispose closes the listener, which makes GetContext throw and ends this
                    // background thread through the catch.
                    while (true)
                    {
                        HttpListenerContext c = m_l.GetContext();
                        if (c.Request.Url.AbsolutePath == "/missing") c.Response.StatusCode = 404;
                        else c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { m_l.Close(); }
    }
}
