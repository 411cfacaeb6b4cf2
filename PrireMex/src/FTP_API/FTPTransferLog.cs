/*
 * Holds one lazily created shared instance that records whether an upload or a download is in
 * progress and collects log message strings in an ArrayList. Callers add messages with InsertLog
 * and read them through LogList, which hands out the live list held in the field; LogReset empties
 * that list, and TypeReset clears both work flags.
 */
using System.Collections;


namespace FTP_API
{
    #region FTPTransferLog Class
    // Main Form LogTag로의 Log 전환 작업 지원 클래스(Singlton)
    class FTPTransferLog
    {
        static FTPTransferLog m_instance;

        bool m_uploadWork;
        bool m_downloadWork;
        ArrayList m_errorList = new ArrayList();

        #region Property
        public static FTPTransferLog Instance
        {
            get
            {
                // The instance is created on the first read of Instance, with both flags false and
                // an empty list.
                if (m_instance == null)
                {
                    m_instance = new FTPTransferLog();
                }
                return m_instance;
            }
        }

        public bool UPLOAD
        {
            get { return m_uploadWork; }
            set { m_uploadWork = value; }
        }
        public bool DOWNLOAD
        {
            get { return m_downloadWork; }
            set { m_downloadWork = value; }
        }

        public ArrayList LogList
        {
            get { return m_errorList; }
        }
        #endregion

        public void InsertLog(string logMsg)
        {
            try { m_errorList.Add(logMsg); }
            catch { }
        }

        public void TypeReset()
        {
            try
            {
                m_uploadWork = false;
                m_downloadWork = false;
            }
            catch { }
        }

        public void LogReset()
        {
            try { m_errorList.Clear(); }
            catch { }
        }
    }
    #endregion  
}
