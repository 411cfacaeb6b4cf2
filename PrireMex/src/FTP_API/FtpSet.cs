/*
 * Pairs a PowerTCP Ftp session with an FTPTRANSFERDISTINCTION value. Both properties read and
 * write their fields directly with no checks, so FtpSession stays null until it is assigned.
 */
using System.Windows.Forms;
using PrireMex;

namespace FTP_API
{
    internal class FtpSet
    {
        Dart.PowerTCP.Ftp.Ftp m_ftpSession;
        FTPTRANSFERDISTINCTION m_tranferDistinction;

        public Dart.PowerTCP.Ftp.Ftp FtpSession
        {
            get
            {
                return m_ftpSession;
            }

            set
            {
                m_ftpSession = value;
            }
        }

        public FTPTRANSFERDISTINCTION TrasferDistinction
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
    }
}
