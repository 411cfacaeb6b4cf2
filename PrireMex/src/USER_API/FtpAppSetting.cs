namespace USER_API
{
    /// <summary>
    /// FTP APPLICATION IN CODE SETTING
    /// </summary>
    class FtpAppSetting
    {
        /// <summary>
        /// 암호화 SGL 사용여부
        /// </summary>
        public static bool USE_DBLOCK = true;

        /// <summary>
        /// 파일 전송시, Thread Update 표시
        /// </summary>
        public static bool TRANSFER_UPDATE_THREAD = true;

        /// <summary>
        /// Lazily created without locking, same single-thread assumption as EnvironmentConfig.
        /// </summary>
        private static FtpAppSetting m_instance;

        public static FtpAppSetting Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new FtpAppSetting();
                }
                return m_instance;
            }
        }

        private bool m_useSmallSizeThumbNail; //< 썸네일 크기조절 여부

        /// <summary>
        /// 썸네일 크기 조절
        /// </summary>
        public bool UseSmallSizeThumbNail
        {
            get { return m_useSmallSizeThumbNail; }
            set { m_useSmallSizeThumbNail = value; }
        }
    }
}
