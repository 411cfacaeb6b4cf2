/*
 * Holds one entry cancelled from the queue table. FtpQueueCancel.CancelSelectedQueue fills one
 * object for each checked row: it takes the key from FILE_KEY and copies the row's SERVER_NAME
 * value into both the session id and the server name.
 */
using System.Resources;

using UI_API;
using FTP_API;
using USER_API;


using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

namespace USER_API
{
    internal class AbortedTransferFiles
    {
        private string m_serverName = string.Empty;
        private string m_fileKey = string.Empty;
        private string m_ftpSessionId = string.Empty;

        
        public string ServerName
        {
            get { return m_serverName; }
            set { m_serverName = value; }
        }

        public string FileKey
        {
            get { return m_fileKey; }
            set { m_fileKey = value; }
        }

        public string FtpSessionId
        {
            get { return m_ftpSessionId; }
            set { m_ftpSessionId = value; }
        }
    }
}
