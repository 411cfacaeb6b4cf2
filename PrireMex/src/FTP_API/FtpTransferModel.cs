/*
 * Holds a session identifier and an FTPTRANSFERDISTINCTION value as plain get/set properties with
 * no validation.
 */
namespace FTP_API
{
    /// <summary>
    /// Ftp
    /// </summary>
    class FtpTransferModel
    {
        public string SessionId
        {
            get
            {
                return m_sessionId;
            }

            set
            {
                m_sessionId = value;
            }
        }

        public FTPTRANSFERDISTINCTION TransferDistinction
        {
            get
            {
                return m_tranferDistinction;
            }

            set
            {
                m_tranferDistinction = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, so SessionId can be read before it is set without a null
        /// check, unless a caller assigns null.
        /// </summary>
        private string m_sessionId = string.Empty;
        private FTPTRANSFERDISTINCTION m_tranferDistinction;
    }
}
