/*
 * Result record from FTPManager.ConnectFTP. WorkResult flags success, and WorkInfo carries either
 * the remote directory or the error message. WorkCode keeps its default of 0 there.
 */
namespace FTP_API
{
    public class FtpWorkRet
    {
        public FtpWorkRet()
        {
        }

        private bool _workResult;
        private string _workInfo;
        private int _workCode;

        public bool WorkResult
        {
            get { return _workResult; }
            set { _workResult = value; }
        }
        public string WorkInfo
        {
            get { return _workInfo; }
            set { _workInfo = value; }
        }
        public int WorkCode
        {
            get { return _workCode; }
            set { _workCode = value; }
        }
    }
}
