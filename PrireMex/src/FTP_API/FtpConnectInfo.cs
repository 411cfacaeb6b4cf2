/*
 * Holds the settings for one FTP connection as mutable properties. Unset values fall back to port
 * 21, passive mode on and a 30-second timeout. ConnectFTP copies the host name, IP, port, user,
 * password and passive flag into an Ftp object; the host name becomes its Account.
 * RemoteDirectory, LocalDirectory and TimeOut are not read by ConnectFTP.
 */
namespace FTP_API {
    class FtpConnectInfo    {
        public FtpConnectInfo()    {
        }

        private string      _hostName;
        private string      _hostIP;
        private int         _hostPort   = 21;
        private string      _userName;
        private string      _userPass;
        private bool        _passiveMode =true;
        private string      _remoteDirectory;
        private string      _localDirectory;
        private int         _timeOut    = 30;	// seconds

        public string HostName      {get {return _hostName;}    set {_hostName = value;}}
        public string HostIP        {get {return _hostIP;}      set {_hostIP = value;}}
        public int    HostPort      {get {return _hostPort;}    set {_hostPort = value;}}
        public string UserName      {get {return _userName;}    set {_userName = value;}}
        public string UserPass      {get {return _userPass;}    set {_userPass = value;}}
        public bool   PassiveMode   {get {return _passiveMode;} set {_passiveMode = value;}}
        public string RemoteDirectory {get {return _remoteDirectory;}   set {_remoteDirectory = value;}}
        public string LocalDirectory {get {return _localDirectory;}     set {_localDirectory = value;}}
        public int    TimeOut       {get {return _timeOut;}           set {_timeOut = value;}}
    }
}
