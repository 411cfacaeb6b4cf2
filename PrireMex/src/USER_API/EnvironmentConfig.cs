/*
 * Holds the application's settings in fields with defaults and saves them as key/value rows of a
 * DataTable in LocalDB\envirmentConfig.xml under the application's base directory. The constructor
 * builds the schema: one column per ENVIRMENTFIELD name, with FIELD_KEY as primary key, so a
 * setting is found by its key. LoadEnvirmentConfig reads the XML into that table and copies each
 * known key into its field, leaving defaults for missing keys. SaveEnvirmentConfig first writes
 * every field back into the table, inserting or updating rows, and then rewrites the whole file.
 * Flags and modes are stored as fixed word tokens, numbers as decimal text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace USER_API
{
    /// <summary>
    /// MainForm의 Environment 설정 클래스
    /// </summary>
    class EnvironmentConfig
    {
        #region Configure Field.
        private static EnvironmentConfig m_instance;

        /// <summary>
        /// Created on first access and reused afterwards; the constructor is public too, so a
        /// separately built instance has its own table.
        /// </summary>
        public static EnvironmentConfig Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new EnvironmentConfig();
                }
                return m_instance;
            }
        }

        private string m_dbfilePath = string.Empty;

        private FTPTRANSFERMODE m_transferMode = FTPTRANSFERMODE.FTP_AUTO_MODE; //< 파일전송 모드
        private bool m_deleteFileSendRecycleBin;  //< 파일 삭제시, 휴지통으로 파일 이동 여부
        private bool m_firstShowSiteMap = true;   //< 처음 프로그램 띄울시, SiteMap을 보여줄 것인지 여부
        private bool m_hiddenFileShow;            //< 히든 파일 보여주기 여부
        private bool m_writeLogFile = true;       //< 로그 파일 작성 여부
        /// <summary>
        /// -1 is the default and round-trips through the file as "-1".
        /// </summary>
        private int m_keepConnectionTime = -1;    //< 너무 오래 놔두면 자동으로 ftp 연결이 끊길 수 있으니, 설정
        private int m_saveThumbNailPeriod = 7;    //< 이미지 파일 캐쉬 관리 주기
        private FTPUILAYOUT m_uiLayout;
        private int m_sessionCount = 2;           //< ftp 접속시, 생성하는 세션 갯수
        private int m_retryConnectionCount = 3;   //< 서버 접속 시도 회수 (0 ~ 무한)
        private int m_retryTransferCount = 3;     //< 파일 다운로드시, 재시도 회수 (0 ~ 무한)
        private string m_asciiTypeList = ".C/.CGI/.CPP/.CAP/.H/.HTM/.HTML/.PL/.PH/.PHP/.PHP3/.PHTML/.PY/.SQL/.TXT"; //< ascii 파일 리스트
        private string m_anonymousPass = string.Empty;//< Anonymous접속시, 사용되는 비밀번호
        private OVERLAPMODE m_overlapMode = OVERLAPMODE.SHOW_DIALOG;//< 파일전송시 파일 중복 선택 옵션
        private int m_ftpBlockSize = 6;           //< FTP File 전송시, Buffer 크기
        private LANGUAGEPACK m_useLanguage;
        /// <summary>
        /// Key/value table in memory; a save copies all fields into it and writes it out whole.
        /// </summary>
        private DataTable m_envDatabase;

        /// <summary>
        /// 가장 마지막으로 접속했던 Site 정보
        /// </summary>
        public string LastSite
        {
            get { return m_lastConnectSite; }
            set { m_lastConnectSite = value; }
        }
        private string m_lastConnectSite = string.Empty;

        /// <summary>
        /// 이미지 호스팅 FTP 서버({0}은 사용자 아이디)와 포트
        /// </summary>
        public string ImageHostFtpServer
        {
            get { return m_imageHostFtpServer; }
            set { m_imageHostFtpServer = value; }
        }
        /// <summary>
        /// Default host template; "{0}" stays literal here and is saved and loaded as it stands.
        /// </summary>
        private string m_imageHostFtpServer = "{0}.img.hosting.example";

        public int ImageHostFtpPort
        {
            get { return m_imageHostFtpPort; }
            set { m_imageHostFtpPort = value; }
        }
        /// <summary>
        /// 21 is the standard FTP control port; it is saved as text and parsed back with int.Parse.
        /// </summary>
        private int m_imageHostFtpPort = 21;
        #endregion

        #region EnvironmentConfig Method
        public EnvironmentConfig()
        {
            // Built by plain concatenation, which relies on BaseDirectory ending in a path
            // separator.
            m_dbfilePath = AppDomain.CurrentDomain.BaseDirectory + "LocalDB\\envirmentConfig.xml";

            m_envDatabase = new DataTable();
            // Has to run before any load or save, since Rows.Find in _SetReadXML and
            // _AddFieldValue needs the FIELD_KEY primary key.
            _CreateSchema();
        }

        /// <summary>
        /// FTP 모드
        /// </summary>
        public FTPTRANSFERMODE FtpTransMode
        {
            get
            {
                return m_transferMode;
            }
            set
            {
                m_transferMode = value;
            }
        }

        /// <summary>
        /// 환경변수 설정시, 파일 삭제 옵션
        /// </summary>
        public bool FileDeleteSendRecycleBin
        {
            get
            {
                return m_deleteFileSendRecycleBin;
            }
            set
            {
                m_deleteFileSendRecycleBin = value;
            }
        }

        /// <summary>
        /// Local Directory에서 Hidden File 보여주기 여부
        /// </summary>
        public bool HiddenFileShow
        {
            get
            {
                return m_hiddenFileShow;
            }
            set
            {
                m_hiddenFileShow = value;
            }
        }

        /// <summary>
        /// Log 파일 기록 여부
        /// </summary>
        public bool WriteLog
        {
            get
            {
                return m_writeLogFile;
            }
            set
            {
                m_writeLogFile = value;
            }
        }

        /// <summary>
        /// FTP 서버 연결 시간
        /// </summary>
        public int KeepConnectionTime
        {
            get
            {
                return m_keepConnectionTime;
            }
            set
            {
                m_keepConnectionTime = value;
            }
        }

        /// <summary>
        /// 최초에 SiteMap을 보여줄 것인지 여부
        /// </summary>
        public bool FirstShowSiteMap
        {
            get
            {
                return m_firstShowSiteMap;
            }
            set
            {
                m_firstShowSiteMap = value;
            }
        }

        /// <summary>
        /// 프로그램의 하단에 보여줄 수있는 Tab4개의 UI Layout
        /// </summary>
        public FTPUILAYOUT UiLayout
        {
            get
            {
                return m_uiLayout;
            }
            set
            {
                m_uiLayout = value;
            }
        }

        /// <summary>
        /// File Ascii Type List
        /// </summary>
        public string AsciiList
        {
            get
            {
                return m_asciiTypeList;
            }
            set
            {
                m_asciiTypeList = value;
            }
        }

        /// <summary>
        /// Ftp Anonymouse 패스워드
        /// </summary>
        public string AnonymousPass
        {
            get
            {
                return m_anonymousPass;
            }
            set
            {
                m_anonymousPass = value;
            }
        }

        /// <summary>
        /// FTP 파일 캐쉬 삭제 주기
        /// </summary>
        public int SaveThumbNailPeriod
        {
            get
            {
                return m_saveThumbNailPeriod;
            }
            set
            {
                m_saveThumbNailPeriod = value;
            }
        }

        /// <summary>
        /// 설정된 세션(기본 2개)
        /// </summary>
        public int SessionCount
        {
            get
            {
                return m_sessionCount;
            }
            set
            {
                m_sessionCount = value;
            }
        }

        /// <summary>
        /// 연결시도 횟수
        /// </summary>
        public int RetryConnection
        {
            get { return m_retryConnectionCount; }
            set { m_retryConnectionCount = value; }
        }

        /// <summary>
        /// 파일 전송시도 횟수
        /// </summary>
        public int RetryTransfer
        {
            get { return m_retryTransferCount; }
            set { m_retryTransferCount = value; }
        }

        /// <summary>
        /// 파일 Overlap Mode
        /// </summary>
        public OVERLAPMODE OverlapMode
        {
            get { return m_overlapMode; }
            set { m_overlapMode = value; }
        }

        /// <summary>
        /// Ftp Source나, Result 버퍼 크기
        /// </summary>
        public int FtpBlockSize
        {
            get
            {
                return m_ftpBlockSize;
            }
            set
            {
                m_ftpBlockSize = value;
            }
        }

        /// <summary>
        /// 해당 프로그램의 언어
        /// </summary>
        public LANGUAGEPACK language
        {
            get { return m_useLanguage; }
        }


        /// <summary>
        /// 환경변수 Open
        /// </summary>
        public void LoadEnvirmentConfig()
        {
            try
            {
                // A missing file is not an error; every field keeps its default.
                if (File.Exists(m_dbfilePath))
                {
                    m_envDatabase.ReadXml(m_dbfilePath);
                    // If _SetReadXML throws partway, for example on a number int.Parse rejects,
                    // keys applied before it keep their loaded values and later keys keep their
                    // defaults; the exception is only logged.
                    _SetReadXML();
                }
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, this.GetType(), "[LoadEnvirmentConfig]" + e.Message);
            }
        }


        /// <summary>
        /// 환경변수를 저장한다.
        /// </summary>
        public void SaveEnvirmentConfig()
        {
            // Fields are copied into the table first so the file reflects current values. There is
            // no catch here, so write errors reach the caller, unlike on load.
            _InsertDataBase();
            m_envDatabase.WriteXml(m_dbfilePath);
        }


        /// <summary>
        /// Datatable Schema를 생성
        /// </summary>
        private void _CreateSchema()
        {
            m_envDatabase.TableName = "envirment_table";

            // Names are looked up by index, so this relies on ENVIRMENTFIELD values running from 0
            // to count-1.
            int enumCount = Enum.GetValues(typeof(ENVIRMENTFIELD)).Length;
            for (int i = 0; i < enumCount; i++)
            {
                string fieldEnum = Enum.GetName(typeof(ENVIRMENTFIELD), i);
                m_envDatabase.Columns.Add(fieldEnum);
            }
            // With the key column as primary key, Rows.Find(key) returns at most one row per
            // setting.
            m_envDatabase.PrimaryKey = new DataColumn[] { m_envDatabase.Columns[ENVIRMENTFIELD.FIELD_KEY.ToString()] };
        }

        /// <summary>
        /// Environment xml을 Reader로 읽은 뒤,
        /// Datatable을 맴버변수로 설정
        /// </summary>
        private void _SetReadXML()
        {
            // In each block below, a missing row leaves the field at its current value.
            DataRow dataRow = null;
            string dataValue = "";

            // 파일 삭제 Mode
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.FILE_DELETE_MODE.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                // Only the exact token "RECYCLEBIN" enables recycle-bin deletion; any other text,
                // including the saved "NOTRECYCLEBIN", turns it off.
                if (dataValue == "RECYCLEBIN")
                {
                    m_deleteFileSendRecycleBin = true;
                }
                else
                {
                    m_deleteFileSendRecycleBin = false;
                }
            }

            // Hidden File Show 설정
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.HIDDEN_FILE_SHOW.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                if (dataValue == "SHOW")
                {
                    m_hiddenFileShow = true;
                }
                else
                {
                    m_hiddenFileShow = false;
                }
            }

            // 최초 Site Map Show여부
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.SITEMAP_SHOW.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                // Inverted test: only "NOTSHOW" hides the site map, so unknown text keeps it
                // shown, matching the default true.
                if (dataValue == "NOTSHOW")
                {
                    m_firstShowSiteMap = false;
                }
                else
                {
                    m_firstShowSiteMap = true;
                }
            }

            // Log Write 여부
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.WRITE_LOG.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                // Has to match the token _InsertDataBase writes; any other text disables logging.
                if (dataValue == "WRTIELOG")
                {
                    m_writeLogFile = true;
                }
                else
                {
                    m_writeLogFile = false;
                }
            }

            // 썸네일 날짜
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.THUMBNAIL_SAVE_DAY.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                // int.Parse throws on non-numeric text, which ends the load early (see
                // LoadEnvirmentConfig).
                m_saveThumbNailPeriod = int.Parse(dataValue);
            }

            // UI Layout 정보 얻기
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.UI_LAYOUT.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                // Anything other than "HORIZONTAL" selects the vertical layout.
                if (dataValue == "HORIZONTAL")
                {
                    m_uiLayout = FTPUILAYOUT.LAYOUT_HORIZONTAL;
                }
                else
                {
                    m_uiLayout = FTPUILAYOUT.LAYOUT_VERTICAL;
                }
            }

            // File 전송 형태
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.FILE_TRANSFER_TYPE.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                // Unknown text, including the saved "AUTO", maps to auto mode.
                if (dataValue == "ASCII")
                {
                    m_transferMode = FTPTRANSFERMODE.FTP_ASCII_MODE;
                }
                else if (dataValue == "BINARY")
                {
                    m_transferMode = FTPTRANSFERMODE.FTP_BINARY_MODE;
                }
                else
                {
                    m_transferMode = FTPTRANSFERMODE.FTP_AUTO_MODE;
                }
            }

            // Ascii 아스키 파일 리스트
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.FILE_ASCII_LIST.ToString());
            if (dataRow != null)
            {
                // Kept as one slash-separated string, such as ".TXT/.SQL".
                m_asciiTypeList = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
            }

            // FTP 세션 크기
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.FTP_SESSION_COUNT.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                // No range check; any integer the text parses to is accepted as the session count.
                m_sessionCount = Int32.Parse(dataValue);
            }


            // FTP 세션 유지 Time
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.FTP_CONNECTION_KEEP.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                m_keepConnectionTime = int.Parse(dataValue);
            }

            // FTP 연결시도 회수
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.FTP_RETRY_CONNECTION.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                m_retryConnectionCount = int.Parse(dataValue);
            }

            // FTP 파일 재전송 회수
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.FTP_RETRY_TRANSFER.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                m_retryTransferCount = int.Parse(dataValue);
            }

            // FTP Overlap Mode
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.EXISTS_FILE_WORK.ToString());
            if (dataRow != null)
            {
                dataValue = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
                // Stored as the enum's integer value; Enum.ToObject does not check the range, so a
                // number outside OVERLAPMODE gives an undefined value rather than an error.
                m_overlapMode = (OVERLAPMODE)Enum.ToObject(typeof(OVERLAPMODE), int.Parse(dataValue));
            }


            // FTP Anonymous 상태시 패스워드
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.FTP_ANONYMOUS_PASS.ToString());
            if (dataRow != null)
            {
                m_anonymousPass = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
            }


            // 가장 마지막으로 접속했던 정보
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.LAST_SITE.ToString());
            if (dataRow != null)
            {
                m_lastConnectSite = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
            }

            // 이미지 호스팅 FTP 서버와 포트
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.IMAGEHOST_FTP_SERVER.ToString());
            if (dataRow != null)
            {
                m_imageHostFtpServer = dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
            }
            dataRow = m_envDatabase.Rows.Find(ENVIRMENTKEY.IMAGEHOST_FTP_PORT.ToString());
            if (dataRow != null)
            {
                // Parsed like the other numbers; bad text throws here, after every other key has
                // already been applied.
                m_imageHostFtpPort = int.Parse(dataRow[ENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString());
            }
        }


        /// <summary>
        /// Writes each field as text under its ENVIRMENTKEY name through _AddFieldValue, so new
        /// keys are added and existing rows updated in place.
        /// </summary>
        private void _InsertDataBase()
        {
            string dataValue = "";

            // 파일 삭제 형태
            dataValue = (m_deleteFileSendRecycleBin == true) ? "RECYCLEBIN" : "NOTRECYCLEBIN";
            _AddFieldValue(ENVIRMENTKEY.FILE_DELETE_MODE.ToString(), dataValue);

            // Hidden File Show
            dataValue = (m_hiddenFileShow == true) ? "SHOW" : "NOTSHOW";
            _AddFieldValue(ENVIRMENTKEY.HIDDEN_FILE_SHOW.ToString(), dataValue);

            // 처음 시작시 SiteMap 설정
            dataValue = (m_firstShowSiteMap == true) ? "SHOW" : "NOTSHOW";
            _AddFieldValue(ENVIRMENTKEY.SITEMAP_SHOW.ToString(), dataValue);

            // Log File 쓰기 여부
            dataValue = (m_writeLogFile) ? "WRTIELOG" : "NOWRITE";
            // These tokens and the reader's "WRTIELOG" check have to stay in step.
            _AddFieldValue(ENVIRMENTKEY.WRITE_LOG.ToString(), dataValue);

            // ThumbNail 보관 주기
            _AddFieldValue(ENVIRMENTKEY.THUMBNAIL_SAVE_DAY.ToString(), m_saveThumbNailPeriod.ToString());

            // UiLayout 형태
            dataValue = (m_uiLayout == FTPUILAYOUT.LAYOUT_VERTICAL) ? "VERTICAL" : "HORIZONTAL";
            // Only LAYOUT_VERTICAL writes "VERTICAL"; every other layout is saved as "HORIZONTAL",
            // which the reader maps back to horizontal.
            _AddFieldValue(ENVIRMENTKEY.UI_LAYOUT.ToString(), dataValue);

            // FTP 파일 전송 형태
            if (m_transferMode == FTPTRANSFERMODE.FTP_ASCII_MODE)
            {
                dataValue = "ASCII";
            }
            else if (m_transferMode == FTPTRANSFERMODE.FTP_BINARY_MODE)
            {
                dataValue = "BINARY";
            }
            else if (m_transferMode == FTPTRANSFERMODE.FTP_AUTO_MODE)
            {
                dataValue = "AUTO";
            }
            // If the mode matches none of the three branches, dataValue still holds the layout
            // token from above, which the reader maps to auto mode.
            _AddFieldValue(ENVIRMENTKEY.FILE_TRANSFER_TYPE.ToString(), dataValue);

            // FTP Ascii File 리스트
            _AddFieldValue(ENVIRMENTKEY.FILE_ASCII_LIST.ToString(), m_asciiTypeList);

            // FTP MultiSession
            _AddFieldValue(ENVIRMENTKEY.FTP_SESSION_COUNT.ToString(), m_sessionCount.ToString());

            // Ftp Connection 유지 Time
            _AddFieldValue(ENVIRMENTKEY.FTP_CONNECTION_KEEP.ToString(), m_keepConnectionTime.ToString());

            // 서버 연결 신도 회수
            _AddFieldValue(ENVIRMENTKEY.FTP_RETRY_CONNECTION.ToString(), m_retryConnectionCount.ToString());

            // 파일 전송 재시도 횟수
            _AddFieldValue(ENVIRMENTKEY.FTP_RETRY_TRANSFER.ToString(), m_retryTransferCount.ToString());

            // FTP Overlap Mode
            _AddFieldValue(ENVIRMENTKEY.EXISTS_FILE_WORK.ToString(), ((int)m_overlapMode).ToString());

            // FTP Anonymous 인 경우, Password
            _AddFieldValue(ENVIRMENTKEY.FTP_ANONYMOUS_PASS.ToString(), m_anonymousPass);

            // 사용언어 설정
            _AddFieldValue(ENVIRMENTKEY.LANGUAGE_PACK.ToString(), m_useLanguage.ToString());

            // 최종접속했던 Site 정보
            _AddFieldValue(ENVIRMENTKEY.LAST_SITE.ToString(), m_lastConnectSite);

            // 이미지 호스팅 FTP 서버와 포트
            _AddFieldValue(ENVIRMENTKEY.IMAGEHOST_FTP_SERVER.ToString(), m_imageHostFtpServer);
            // Saved as decimal text, so 21 becomes "21".
            _AddFieldValue(ENVIRMENTKEY.IMAGEHOST_FTP_PORT.ToString(), m_imageHostFtpPort.ToString());
        }

        /// <summary>
        /// Field 값을 변경한다
        /// </summary>
        /// <param name="fieldKey">field 정보</param>
        /// <param name="value">field 데이타</param>
        private void _AddFieldValue(string fieldKey, string value)
        {
            // Insert or update by primary key: an existing row only has its value replaced, and a
            // new key gets a new row, so repeated saves never duplicate a setting.
            DataRow pk = m_envDatabase.Rows.Find(fieldKey);
            if (pk == null)
            {
                pk = m_envDatabase.NewRow();
                pk[ENVIRMENTFIELD.FIELD_KEY.ToString()] = fieldKey;
                pk[ENVIRMENTFIELD.FIELD_VALUE.ToString()] = value;
                m_envDatabase.Rows.Add(pk);
            }
            else
            {
                pk[ENVIRMENTFIELD.FIELD_VALUE.ToString()] = value;
            }
        }
        #endregion
    }
}
