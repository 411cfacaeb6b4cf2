// Replacement for the PowerTCP FTP component (Dart.PowerTCP.Ftp), built on FluentFTP: the result, listing,
// enum and event types that the callers in PrireMex use, written from those callers.
using System;
using System.Collections;
using Dart.PowerTCP.Sockets;

namespace Dart.PowerTCP.Ftp
{
    public enum FtpCommand { MKD, Mkd = MKD, CWD, Cwd = CWD, CDUP, RMD, DELE, SITE, NOOP, SYST }

    /// <summary>Binary and Image are both TYPE I.</summary>
    public enum FileType { Ascii, Binary, Image = Binary }

    public enum FtpFileStatus { Progress = 0, Successful }

    public enum EntryType { File, Directory }

    /// <summary>The callers name one format under several names; a Unix "ls -l" listing answers to all of
    /// Unix, UnixLs, UNIX and POSIX, a DOS listing to MSDOS and Win32.</summary>
    public enum ListingFormat { Unknown, None = Unknown, Unix, UnixLs = Unix, UNIX = Unix, POSIX = Unix, MSDOS, Win32 = MSDOS }

    /// <summary>A server reply: its code and its text.</summary>
    public class Response
    {
        internal Response(int code, string text)
        {
            Code = code;
            Text = text;
        }

        public int Code { get; }
        public string Text { get; }
    }

    /// <summary>The result of one command.</summary>
    public class Invoke
    {
        internal Invoke(Response response)
        {
            Response = response;
        }

        public Response Response { get; }
    }

    /// <summary>One line of a listing.</summary>
    public class ListEntry
    {
        public string Name { get; internal set; }
        public long Size { get; set; }
        public EntryType Type { get; internal set; }
        public string Permissions { get; internal set; } = "";
        public string TimeStamp { get; internal set; } = "";
    }

    /// <summary>The entries (ListEntry) of a LIST or name list.</summary>
    public class Listing : ArrayList
    {
        public ListingFormat Format { get; internal set; }
    }

    /// <summary>The two file names of a transfer, as they were passed to BeginGet / BeginPut.</summary>
    public class FtpFile
    {
        internal FtpFile(string remoteFileName, string localFileName)
        {
            RemoteFileName = remoteFileName;
            LocalFileName = localFileName;
        }

        public string RemoteFileName { get; }
        public string LocalFileName { get; }
    }

    public class FileEventArgs : EventArgs
    {
        internal FileEventArgs(FtpFile file, Exception exception)
        {
            File = file;
            Exception = exception;
        }

        public FtpFile File { get; }
        public Exception Exception { get; }
    }

    public class FtpProgressEventArgs : EventArgs
    {
        internal FtpProgressEventArgs(FtpFileStatus status, string fileName, long position, long length, long transferRate)
        {
            Status = status;
            FileName = fileName;
            Position = position;
            Length = length;
            TransferRate = transferRate;
        }

        public FtpFileStatus Status { get; }
        public string FileName { get; }
        public long Position { get; }
        public long Length { get; }
        /// <summary>Bytes per second since the transfer started.</summary>
        public long TransferRate { get; }
    }

    public class SegmentEventArgs : EventArgs
    {
        internal SegmentEventArgs(Segment segment)
        {
            Segment = segment;
        }

        public Segment Segment { get; }
    }

    public class InvokeEventArgs : EventArgs
    {
        public Exception Exception { get; internal set; }
        public string Request { get; internal set; }
        public Response Response { get; internal set; }
    }

    public delegate void SegmentEventHandler(object sender, SegmentEventArgs e);
    public delegate void FtpProgressEventHandler(object sender, FtpProgressEventArgs e);
    public delegate void FileEventHandler(object sender, FileEventArgs e);
    public delegate void InvokeEventHandler(object sender, InvokeEventArgs e);
}

namespace Dart.PowerTCP.Sockets
{
    /// <summary>One command sent (Sent true) or one reply line received (Sent false) on the control connection.</summary>
    public class Segment
    {
        private readonly string m_text;

        internal Segment(bool sent, string text)
        {
            Sent = sent;
            m_text = text;
        }

        public bool Sent { get; }

        public override string ToString()
        {
            return m_text;
        }
    }
}
