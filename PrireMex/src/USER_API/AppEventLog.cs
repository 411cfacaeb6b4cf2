/*
 * Appends time-stamped lines to a per-day log file under the application's base directory.
 * WriteLog adds a type and source prefix and writes through Log only when the environment config
 * enables logging.
 */
using System;

namespace USER_API
{
    class AppEventLog
    {
        /// <summary>
        /// 프로그램 로그 (파일 기록)
        /// </summary>
        /// <param name="strMsg"></param>
        public static void Log(string strMsg)
        {
            // Any failure is swallowed, so logging never throws to its caller.
            try
            {
                string fpath = AppDomain.CurrentDomain.BaseDirectory;   //경로
                string kind = fpath + @"APPLOG\" + "LOG";               //로그 파일 명칭 및 경로
                string exe = ".LOG";                                    //로그 파일 확장명
                DateTime now = DateTime.Now;
                string datae = now.ToString("yyyyMMdd");                //날짜 폴더 관리
                // Yields the base directory plus APPLOG\LOG, the eight-digit day and .LOG, giving
                // one file per calendar day.
                string logpath = string.Format("{0}{1}{2}", kind, datae, exe);

                // 디렉토리가 존재하지 않는 경우 해당 디렉토리를 생성시켜준다.
                string dirPath = System.IO.Path.GetDirectoryName(logpath);
                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(dirPath);
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                    // A fresh DirectoryInfo is built because the old one keeps its cached Exists
                    // value after Create.
                    dirInfo = new System.IO.DirectoryInfo(dirPath);
                }

                if (dirInfo.Exists)
                {
                    System.IO.StreamWriter SW;
                    SW = System.IO.File.AppendText(logpath);                //로그에 텍스트 추가

                    // "hh" is the 12-hour hour with no AM/PM marker.
                    string log = string.Format("{0}: {1}", now.ToString("hh:mm:ss"), strMsg);
                    SW.WriteLine(log);
                    SW.Close();
                }
            }
            catch (Exception){ }
        }

        public static void SetLogConfig()
        { 
            
        }

        public static void WriteLog(LOGMSG_TYPE msgType, System.Type sourceName, string writeMsg)
        {
            // sourceName is dereferenced only when logging is enabled.
            if (EnvironmentConfig.Instance.WriteLog)
                Log(string.Format("[{0}] {1}: {2}", msgType, sourceName.Name, writeMsg));
        }
    }
}
