using System;
using System.IO;
using System.Data;

namespace USER_API
{
    /// <summary>
    /// Keeps StartPath and ImageHostLogin as key/value rows in LocalDB\AppConfig.xml under the
    /// application base folder.
    /// </summary>
    internal class AppConfig
    {
        #region =============== Property ==============
        /// <summary>
        /// 시작 경로
        /// </summary>
        public string StartPath
        {
            get { return m_startPath; }
            set { m_startPath = value; }
        }

        /// <summary>
        /// 이미지 호스트 로그인 아이디
        /// </summary>
        public string ImageHostLogin
        {
            get { return m_imageHostid; }
            set { m_imageHostid = value; }
        }
        #endregion

        #region ==================== Local Member 변수 ==================
        /// <summary>
        /// 환경설정 파일을 읽어 들여서 설정 데이터를 담기위한 데이터 테이블
        /// </summary>
        private DataTable m_appDatabase = new System.Data.DataTable();

        /// <summary>
        /// DB 파일 경로
        /// </summary>
        private string m_dbfilePath = string.Empty;

        /// <summary>
        /// 시작 경로
        /// </summary>
        private string m_startPath = string.Empty;

        /// <summary>
        /// 이미지 호스트 사용자 아이디
        /// </summary>
        private string m_imageHostid = string.Empty;
        #endregion

        public AppConfig()
        {
            m_dbfilePath = AppDomain.CurrentDomain.BaseDirectory + "LocalDB\\AppConfig.xml";
            _CreateSchema();
        }

        /// <summary>
        /// 데이터 테이블 스키마 생성
        /// </summary>
        private void _CreateSchema()
        {
            m_appDatabase.TableName = "app_table";

            // One column per APPENVIRMENTFIELD value; Enum.GetName by index assumes the values run
            // 0..n-1 with no gaps.
            int fieldCount = Enum.GetValues(typeof(APPENVIRMENTFIELD)).Length;

            for (int i = 0; i < fieldCount; i++)
            {
                string fieldName = Enum.GetName(typeof(APPENVIRMENTFIELD), i);
                m_appDatabase.Columns.Add(fieldName);
            }

            // FIELD_KEY as primary key enables Rows.Find, and a duplicate key fails on add or
            // read.
            m_appDatabase.PrimaryKey = new DataColumn[] { m_appDatabase.Columns[APPENVIRMENTFIELD.FIELD_KEY.ToString()] };
        }

        /// <summary>
        /// Application 설정값 읽기
        /// </summary>
        public void LoadAppConfig()
        {
            try
            {
                // A missing file leaves both settings as empty strings.
                if (File.Exists(m_dbfilePath) == true)
                {
                    m_appDatabase.ReadXml(m_dbfilePath);
                    _SetReadXML();
                }
            }
            catch (Exception excp)
            {
                // Read errors are only logged; values read before the error stay in place.
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(EnvironmentConfig), "[LoadAppConfig]" + excp.Message);
            }
        }

        /// <summary>
        /// AppConfig.xml 에서 읽어 들인 값을 설정 데이터

        /// 테이블에서 자체 보관하는 Member 변수에 가진다
        /// </summary>
        private void _SetReadXML()
        {
            DataRow row = null;

            row = m_appDatabase.Rows.Find(APPENVIRMENTKEY.START_PATH.ToString());
            if (row != null)
            {
                m_startPath = row[APPENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
            }

            row = m_appDatabase.Rows.Find(APPENVIRMENTKEY.IMAGE_HOSTID.ToString());
            if (row != null)
            {
                m_imageHostid = row[APPENVIRMENTFIELD.FIELD_VALUE.ToString()].ToString();
            }
        }

        /// <summary>
        /// Application 설정값의 파일형태로 저장
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                _AddFieldValue(APPENVIRMENTKEY.START_PATH.ToString(), m_startPath);
                _AddFieldValue(APPENVIRMENTKEY.IMAGE_HOSTID.ToString(), m_imageHostid);
                // Write errors are logged and not rethrown to the caller.
                m_appDatabase.WriteXml(m_dbfilePath);
            }
            catch (Exception excp)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(AppConfig), "[SaveConfig]" + excp.Message);
            }
        }

        /// <summary>
        /// 설정 값 셋팅
        /// </summary>
        /// <param name="fieldKey">설정 키</param>
        /// <param name="value">설정 값</param>
        private void _AddFieldValue(string fieldKey, string value)
        {
            DataRow row = m_appDatabase.Rows.Find(fieldKey);
            // Adds a row the first time a key is saved and updates it in place afterwards, so keys
            // never duplicate.
            if (row == null)
            {
                row = m_appDatabase.NewRow();
                row[APPENVIRMENTFIELD.FIELD_KEY.ToString()] = fieldKey;
                row[APPENVIRMENTFIELD.FIELD_VALUE.ToString()] = value;
                m_appDatabase.Rows.Add(row);
                return;
            }

            row[APPENVIRMENTFIELD.FIELD_VALUE.ToString()] = value;
        }
    }
}
