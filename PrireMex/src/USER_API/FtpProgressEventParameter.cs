/*
 * Packs an FTP progress event's arguments and an FTP session id into one object. The class only
 * stores the two values; it checks neither of them, and the id starts as an empty string.
 */
using System;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using System.Windows.Forms;

using Dart.PowerTCP.Sockets;
using Dart.PowerTCP.Ftp;

using System.Resources;

using USER_API;
using FTP_API;
using UI_API;

namespace USER_API
{
    /// <summary>
    /// FTP 전송 여부 체크 진행률을 파악 하기 위한 Param 클래스
    /// </summary>
    internal class FtpProgressEventParameter
    {
        private string m_ftpSessionID = string.Empty;
        private FtpProgressEventArgs m_progressEvent;

        public FtpProgressEventArgs EventArgs
        {
            get { return m_progressEvent; }
            set { m_progressEvent = value; }
        }

        public string FtpSessionId
        {
            get { return m_ftpSessionID; }
            set { m_ftpSessionID = value; }
        }
    }
}
