// Replacement for the PowerTCP FTP component (Dart.PowerTCP.Ftp), built on FluentFTP: one FTP session, written
// from its callers in PrireMex. FluentFTP does the protocol work; this class gives it the component's face.
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Dart.PowerTCP.Sockets;
using FluentFTP;
using FluentFTP.Exceptions;

namespace Dart.PowerTCP.Ftp
{
    /// <summary>
    /// One FTP session. Commands run on the caller's thread; BeginGet / BeginPut run on a thread of their own.
    /// Events are raised on the SynchronizingObject's thread when one is set.
    /// </summary>
    public class Ftp
    {
        private FtpClient m_client;
        private int m_busy;
        private volatile bool m_abortTransfer;
        private Thread m_transfer;
        private string m_lastRequest = string.Empty;
        private string m_lastRefused = string.Empty;

        public string Server { get; set; }
        public int ServerPort { get; set; } = 21;
        public string Username { get; set; }
        public string Password { get; set; }
        public bool Passive { get; set; }
        /// <summary>A tag for the caller; never sent to the server.</summary>
        public string Account { get; set; }
        public int BlockSize { get; set; } = 8192;
        public ISynchronizeInvoke SynchronizingObject { get; set; }
        /// <summary>The next get / put resumes: REST from the local length, or APPE after the remote length.</summary>
        public bool Restart { get; set; }
        public FileType FileType { get; set; } = FileType.Binary;

        public bool Connected
        {
            get { FtpClient client = m_client; return client != null && client.IsConnected; }
        }

        /// <summary>True while a command or a BeginGet / BeginPut runs.</summary>
        public bool Busy
        {
            get { return m_busy > 0; }
        }

        public event SegmentEventHandler Trace;
        public event FtpProgressEventHandler Progress;
        public event FileEventHandler EndGet;
        public event FileEventHandler EndPut;
        /// <summary>The callers subscribe to it; no method they call raises it.</summary>
#pragma warning disable 67
        public event InvokeEventHandler EndInvoke;
#pragma warning restore 67
        public event EventHandler ConnectedChanged;

        /// <summary>PWD; connects and logs in first when not connected.</summary>
        public string GetDirectory()
        {
            return Run(client =>
            {
                string text = Check(client.Execute("PWD")).Message;
                int start = text.IndexOf('"'), end = text.LastIndexOf('"');
                return end > start ? text.Substring(start + 1, end - start - 1).Replace("\"\"", "\"") : text;
            });
        }

        public Invoke Invoke(FtpCommand command, string argument)
        {
            return Run(client => ToInvoke(Check(client.Execute(command.ToString().ToUpperInvariant() + " " + argument))));
        }

        public Invoke Invoke(FtpCommand command)
        {
            return Run(client => ToInvoke(Check(client.Execute(command.ToString().ToUpperInvariant()))));
        }

        /// <summary>RNFR / RNTO; the result holds the RNTO reply.</summary>
        public Invoke Rename(string from, string to)
        {
            return Run(client =>
            {
                Check(client.Execute("RNFR " + from));
                return ToInvoke(Check(client.Execute("RNTO " + to)));
            });
        }

        /// <summary>Sends one command line and returns the whole reply, all its lines.</summary>
        public string SendCommand(string line)
        {
            return Run(client =>
            {
                FtpReply reply = Check(client.Execute(line));
                return (string.IsNullOrEmpty(reply.InfoMessages) ? "" : reply.InfoMessages + "\r\n") + reply.Code + " " + reply.Message;
            });
        }

        /// <summary>
        /// full: LIST, parsed into entries; else a name list (NLST). A wildcard (* or ?) in the last part of the
        /// spec lists its folder and keeps the matching names, whether or not the server knows wildcards.
        /// </summary>
        public Listing List(string spec, bool full)
        {
            return Run(client =>
            {
                string folder = spec;
                Regex mask = null;
                int slash = spec.LastIndexOf('/');
                if (spec.IndexOfAny(new[] { '*', '?' }, slash + 1) >= 0)
                {
                    folder = spec.Substring(0, slash + 1);
                    mask = new Regex("^" + Regex.Escape(spec.Substring(slash + 1)).Replace("\\*", ".*").Replace("\\?", ".") + "$");
                }
                Listing listing = new Listing();
                if (full)
                {
                    // The format shows in the lines; an empty listing takes it from the server's system type (SYST).
                    listing.Format = client.ServerOS == FtpOperatingSystem.Unix ? ListingFormat.Unix : client.ServerOS == FtpOperatingSystem.Windows ? ListingFormat.MSDOS : ListingFormat.Unknown;
                    foreach (FtpListItem item in client.GetListing(folder, FtpListOption.ForceList))
                    {
                        if (mask != null && !mask.IsMatch(item.Name))
                        {
                            continue;
                        }
                        string permissions = item.Input != null && Regex.IsMatch(item.Input, "^[-dlbcps][-rwxsStT]{9}") ? item.Input.Substring(0, 10) : "";
                        listing.Add(new ListEntry
                        {
                            Name = item.Name,
                            Size = item.Size,
                            Type = item.Type == FtpObjectType.Directory ? EntryType.Directory : EntryType.File,
                            Permissions = permissions,
                            TimeStamp = item.Modified == DateTime.MinValue ? "" : item.Modified.ToString()
                        });
                        listing.Format = permissions.Length == 10 ? ListingFormat.Unix : ListingFormat.MSDOS;
                    }
                }
                else
                {
                    foreach (string name in client.GetNameListing(folder))
                    {
                        if (mask == null || mask.IsMatch(Path.GetFileName(name)))
                        {
                            listing.Add(new ListEntry { Name = name });
                        }
                    }
                }
                return listing;
            });
        }

        public void BeginGet(string remoteFileName, string localFileName, object state)
        {
            StartTransfer(remoteFileName, localFileName, true);
        }

        public void BeginPut(string localFileName, string remoteFileName, object state)
        {
            StartTransfer(remoteFileName, localFileName, false);
        }

        /// <summary>Stops the running transfer (its End event then carries an exception) and waits a little for it.</summary>
        public void AbortTransfer()
        {
            Thread transfer = m_transfer;
            if (transfer == null)
            {
                return;
            }
            m_abortTransfer = true;
            if (transfer != Thread.CurrentThread)
            {
                transfer.Join(10000);
            }
        }

        /// <summary>QUIT and disconnect.</summary>
        public void Close()
        {
            FtpClient client = m_client;
            m_client = null;
            if (client == null)
            {
                return;
            }
            try
            {
                client.Disconnect();
            }
            finally
            {
                client.Dispose();
                Raise(ConnectedChanged, EventArgs.Empty);
            }
        }

        /// <summary>Drops the connection without QUIT.</summary>
        public void Abort()
        {
            FtpClient client = m_client;
            m_client = null;
            if (client == null)
            {
                return;
            }
            client.Config.DisconnectWithQuit = false;
            client.Dispose();
            Raise(ConnectedChanged, EventArgs.Empty);
        }

        /// <summary>The connected, logged-in client; connects and logs in first when needed.</summary>
        private FtpClient Session()
        {
            FtpClient client = m_client;
            if (client == null || !client.IsConnected)
            {
                m_client = null;
                if (client != null)
                {
                    client.Dispose();
                }
                client = new FtpClient(Server, Username, Password, ServerPort);
                client.Config.LogDurations = false;
                client.Config.LogHost = false;
                client.Config.LogUserName = true;
                client.Config.LogPassword = true;
                client.LegacyLogger = OnLog;
                client.Config.DataConnectionType = Passive ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
                try
                {
                    client.Connect();
                }
                catch
                {
                    client.Dispose();
                    throw;
                }
                m_client = client;
                Raise(ConnectedChanged, EventArgs.Empty);
            }
            client.Config.DataConnectionType = Passive ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
            return client;
        }

        /// <summary>Runs one piece of work on the session, Busy meanwhile, with FluentFTP's errors turned into the component's.</summary>
        private T Run<T>(Func<FtpClient, T> work)
        {
            Interlocked.Increment(ref m_busy);
            m_lastRefused = string.Empty;
            try
            {
                return work(Session());
            }
            catch (Exception e)
            {
                Exception translated = Translate(e);
                if (translated == e)
                {
                    throw;
                }
                throw translated;
            }
            finally
            {
                Interlocked.Decrement(ref m_busy);
            }
        }

        /// <summary>A refused command: "Request: command" and "Response: code text"; a time-out: SocketException 10060.</summary>
        private Exception Translate(Exception e)
        {
            if (e is FtpCommandException)
            {
                return new Exception(m_lastRefused.Length > 0 ? m_lastRefused : "Request: " + m_lastRequest + "\r\nResponse: " + e.Message, e);
            }
            if (e is TimeoutException || e.InnerException is TimeoutException)
            {
                return new SocketException(10060);
            }
            return e;
        }

        /// <summary>A 4xx / 5xx reply (or none) throws.</summary>
        private FtpReply Check(FtpReply reply)
        {
            if (string.IsNullOrEmpty(reply.Code) || reply.Code[0] == '4' || reply.Code[0] == '5')
            {
                throw new Exception("Request: " + m_lastRequest + "\r\nResponse: " + reply.Code + " " + reply.Message);
            }
            return reply;
        }

        private static Invoke ToInvoke(FtpReply reply)
        {
            return new Invoke(new Response(int.Parse(reply.Code), reply.Message));
        }

        /// <summary>
        /// FluentFTP's log lines "Command:  ..." and "Response: ..." become Trace segments, one a line. The last
        /// 4xx / 5xx reply is kept with its command for the message of the exception that follows it.
        /// </summary>
        private void OnLog(FtpTraceLevel level, string message)
        {
            foreach (string line in message.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                bool sent = line.StartsWith("Command:");
                if (sent || line.StartsWith("Response:"))
                {
                    string text = line.Substring(line.IndexOf(':') + 1).Trim();
                    if (sent)
                    {
                        m_lastRequest = text;
                    }
                    else if (text.StartsWith("4") || text.StartsWith("5"))
                    {
                        m_lastRefused = "Request: " + m_lastRequest + "\r\nResponse: " + text;
                    }
                    Raise(Trace, new SegmentEventArgs(new Segment(sent, text)));
                }
            }
        }

        private void StartTransfer(string remoteFileName, string localFileName, bool get)
        {
            bool restart = Restart;
            FtpDataType type = FileType == FileType.Ascii ? FtpDataType.ASCII : FtpDataType.Binary;
            byte[] buffer = new byte[BlockSize > 0 ? BlockSize : 8192];
            m_abortTransfer = false;
            Interlocked.Increment(ref m_busy);
            Thread transfer = new Thread(() =>
            {
                Exception error = null;
                m_lastRefused = string.Empty;
                try
                {
                    FtpClient client = Session();
                    if (get)
                    {
                        long position = restart && File.Exists(localFileName) ? new FileInfo(localFileName).Length : 0;
                        long length = client.GetFileSize(remoteFileName, -1);
                        using (Stream remote = client.OpenRead(remoteFileName, type, position, length))
                        using (Stream local = new FileStream(localFileName, position > 0 ? FileMode.Append : FileMode.Create, FileAccess.Write))
                        {
                            Copy(remote, local, buffer, remoteFileName, position, length);
                        }
                    }
                    else
                    {
                        long position = restart ? Math.Max(client.GetFileSize(remoteFileName, 0), 0) : 0;
                        using (Stream local = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            local.Position = Math.Min(position, local.Length);
                            using (Stream remote = position > 0 ? client.OpenAppend(remoteFileName, type, false) : client.OpenWrite(remoteFileName, type, false))
                            {
                                Copy(local, remote, buffer, remoteFileName, local.Position, local.Length);
                            }
                        }
                    }
                    // FluentFTP leaves the transfer's closing reply (226) to be read once the stream is closed.
                    Check(client.GetReply());
                    Raise(Progress, new FtpProgressEventArgs(FtpFileStatus.Successful, remoteFileName, 0, 0, 0));
                }
                catch (Exception e)
                {
                    error = m_abortTransfer ? new Exception("Transfer aborted: " + remoteFileName, e) : Translate(e);
                }
                finally
                {
                    m_transfer = null;
                    Interlocked.Decrement(ref m_busy);
                }
                Raise(get ? EndGet : EndPut, new FileEventArgs(new FtpFile(remoteFileName, localFileName), error));
            });
            transfer.IsBackground = true;
            m_transfer = transfer;
            transfer.Start();
        }

        /// <summary>Copies block by block; Progress at the first block, then at most every 100 ms and at the end.</summary>
        private void Copy(Stream from, Stream to, byte[] buffer, string remoteFileName, long position, long length)
        {
            DateTime start = DateTime.Now, last = DateTime.MinValue;
            long moved = 0;
            int count;
            while ((count = from.Read(buffer, 0, buffer.Length)) > 0)
            {
                if (m_abortTransfer)
                {
                    throw new OperationCanceledException("Transfer aborted: " + remoteFileName);
                }
                to.Write(buffer, 0, count);
                position += count;
                moved += count;
                DateTime now = DateTime.Now;
                if ((now - last).TotalMilliseconds >= 100 || position == length)
                {
                    last = now;
                    double seconds = (now - start).TotalSeconds;
                    Raise(Progress, new FtpProgressEventArgs(FtpFileStatus.Progress, remoteFileName, position, length, seconds > 0 ? (long)(moved / seconds) : moved));
                }
            }
        }

        /// <summary>Raises an event on the SynchronizingObject's thread (queued, so a transfer never waits for it).</summary>
        private void Raise(Delegate handler, EventArgs e)
        {
            if (handler == null)
            {
                return;
            }
            ISynchronizeInvoke target = SynchronizingObject;
            if (target != null && target.InvokeRequired)
            {
                try
                {
                    target.BeginInvoke(handler, new object[] { this, e });
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }
            handler.DynamicInvoke(this, e);
        }
    }
}
