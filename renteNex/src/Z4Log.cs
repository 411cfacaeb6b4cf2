/*
 * Appends timestamped lines to per-channel files in one log directory per process run, created
 * under the executable's Log folder on first use, when run folders dated more than 30 days back
 * are also deleted. Every Write overload ends in WriteImp, which builds the line, gets the
 * directory through GetLogDir and appends while holding a ReaderWriterLock kept per file name in a
 * shared table. Exceptions go through the same path as marked blocks that recurse into inner
 * exceptions. Whole-file read/write helpers and a DataTable row dump use the same directory.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Data;
using System.Threading;

namespace renteNex
{
    public static class Z4Log
    {
        /// <summary>
        /// Line ending added by WriteImp and put in front of the z4exResult stack traces.
        /// </summary>
        public const string _NL_ = "\r\n";
        /// <summary>
        /// Maps a log file name to the ReaderWriterLock that orders appends to that file; entries
        /// are added but never removed.
        /// </summary>
        private static Hashtable hashLock = new Hashtable();
        /// <summary>
        /// ThreadStatic, so each thread has its own copy, starting false.
        /// </summary>
        [ThreadStatic]
        private static bool m_bInWriteException;
        #region const
        /// <summary>
        /// Empty until the first GetLogDir call, then fixed for the rest of the process.
        /// </summary>
        private static string m_strLogDir                   = string.Empty;

        /// <summary>
        /// Set on the first GetTimeStamp call and reused afterwards.
        /// </summary>
        private static string m_strTimeStamp                = string.Empty;
        
        
        #endregion
        ////////////////////////////////////////////////////////////////////////////////////////
        #region path method
        public static string GetFileNameWithLogDir(string pFileName)
        {
            // Plain concatenation works because GetLogDir returns a path ending in a backslash.
            return GetLogDir() + pFileName;
        }
        
        public static string GetLogDir()
        {

            // The directory is built and old folders pruned only on the first call; later calls
            // return the cached path.
            if (string.IsNullOrEmpty(m_strLogDir))
            {
                // The run folder name is 15 characters, an 8-digit date, a dot and a 6-digit time,
                // and the pruning below relies on that length.
                m_strLogDir = ZalnoRel.GetExeDir() + "Log\\" + DateTime.Now.ToString("yyyyMMdd.HHmmss") + "\\";
                

                // CreateDirectory also creates the Log folder if it is absent, so the
                // GetDirectories call below finds it.
                Directory.CreateDirectory(m_strLogDir);


                // 30일전 로그는 지운다...
                string[] sDirs = Directory.GetDirectories(ZalnoRel.GetExeDir() + "Log\\");
                string sDirName = string.Empty;
                DateTime dtDirName;
                foreach (string sDir in sDirs)
                {
                    try
                    {
                        // A name shorter than 15 characters throws here and is logged below; a
                        // name in another shape fails to parse and its folder is kept.
                        sDirName = sDir.Substring(sDir.Length - 15, 8); // 디렉토리명은 얘 20170808.123242
                        dtDirName = DateTime.MinValue;

                        if (DateTime.TryParseExact(sDirName, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out dtDirName))
                        {
                            // The folder date is midnight while the cutoff keeps the current time,
                            // so a folder dated day D is deleted from day D+30 onward, e.g. at
                            // 10:00 on D+30 the cutoff is 10:00 on D, later than D 00:00.
                            if (dtDirName < DateTime.Now.AddDays(-30))
                            {
                                Directory.Delete(sDir, true);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Logging goes back through Write and GetLogDir, but m_strLogDir is
                        // already set by now, so this loop does not run again.
                        WriteException(ex);
                    }

                }
            }

            return m_strLogDir;
            
        }
        #endregion
        
        ////////////////////////////////////////////////////////////////////////////////////////
        #region wite method
        public static void Write(z4exResult pEXRV, string strFormat, params object[] listObj)
        {
            // Uses the channel carried by the exception object.
            Write(pEXRV.Logch, strFormat, listObj);
        }




        /// <summary>
        /// A channel of "3" gives "3_.txt"; a null channel gives "0._.txt".
        /// </summary>
        public static string GetFileNameByLogChannel(LogChannel pLog)
        {
            StringBuilder sbLogFile = new StringBuilder();
            if (pLog == null)
            {
                sbLogFile.AppendFormat("0._.txt");
            }
            else
            {
                sbLogFile.AppendFormat("{0}_.txt", pLog.Channel);
            }

            return sbLogFile.ToString();
        }

        /// <summary>
        /// 일단 파일명은 채널_.yyyyMMddHHmmss.pprefxExt
        /// ex pLog.Channel "ch_" + ".20130509132415" + ".zhtml"
        /// </summary>
        /// <param name="pLog"></param>
        /// <param name="pprefxExt"></param>
        /// <returns></returns>
        public static string GetFileNameByLogChannelTimePost(LogChannel pLog, string pprefxExt)
        {
            StringBuilder sbLogFile = new StringBuilder();
            if (pLog == null)
            {
                sbLogFile.AppendFormat("0._.");
            }
            else
            {
                sbLogFile.AppendFormat("{0}_.", pLog.Channel);
            }

            // NS_14D yields a 14-digit yyyyMMddHHmmss stamp; no separator is added after it, so
            // pprefxExt has to bring its own leading dot.
            sbLogFile.Append(pelvazaUtility.DateFormat(DateTime.Now, pelvazaUtility.e_GDP.NS_14D));

            sbLogFile.Append(pprefxExt);
            return sbLogFile.ToString();
        }

        public static void Write(LogChannel nChannel, string strFormat, params object[] listObj)
        {
            // Only the file name is chosen here; WriteImp adds the directory.
            WriteImp(GetFileNameByLogChannel(nChannel), strFormat, listObj);
        }

        public static void Write(string strFormat, params object[] listObj)
        {
            Write(LogChannel.Default, strFormat, listObj);
        }

        /// <summary>
        /// The get-or-create step runs under the table's SyncRoot, so threads writing the same file
        /// name get the same lock object.
        /// </summary>
        private static void WriteImp(string strFileName, string strFormat, params object[] listObj)
        {
            ReaderWriterLock rwLock = null;
            lock (hashLock.SyncRoot)
            {
                if (hashLock.Contains(strFileName))
                {
                    rwLock = hashLock[strFileName] as ReaderWriterLock;
                }
                else
                {
                    rwLock = new ReaderWriterLock();
                    hashLock.Add(strFileName, rwLock);
                } 
            }

            try
            {
                // Each message begins with the time to the millisecond, e.g. "[14:05:09-123]".
                StringBuilder sbMsg = new StringBuilder(DateTime.Now.ToString("[HH:mm:ss-fff]"));
                // A format whose placeholders do not match listObj throws FormatException, which
                // the catch below turns into an exception log entry.
                sbMsg.AppendFormat(strFormat, listObj);
                // A message containing "try " gets no line ending, so the next write continues on
                // the same line.
                if (!strFormat.Contains("try "))
                {
                    sbMsg.Append(_NL_);
                }
                
                // The directory is resolved before the writer lock is taken, so first-call folder
                // creation and pruning run outside that lock.
                string strFilePath = GetLogDir() + strFileName;
                // Waits without limit; the finally releases the lock even when the append fails.
                rwLock.AcquireWriterLock(Timeout.Infinite);
                try
                {
                    // AppendAllText creates the file if it does not exist yet; code page 949 is
                    // used for every log file.
                    File.AppendAllText(strFilePath, sbMsg.ToString(), Encoding.GetEncoding(949));
                }
                finally
                {
                    rwLock.ReleaseWriterLock(); 
                }


            }
            catch (Exception ex)
            {
                // Failures raised while already logging an exception on this thread are not
                // logged again, so a failing channel does not recurse.
                if (!m_bInWriteException)
                {
                    m_bInWriteException = true;
                    try
                    {
                        WriteException(ex);
                    }
                    finally
                    {
                        // Cleared in finally so a later failure on this thread is logged again.
                        m_bInWriteException = false;
                    }
                }
            }
        }
        /// <summary>
        /// HHmmss
        /// </summary>
        /// <returns></returns>
        public static string GetTimeStamp()
        {
            // The first caller's HHmmss is returned for the rest of the process.
            if (string.IsNullOrEmpty(m_strTimeStamp))
            {
                m_strTimeStamp = DateTime.Now.ToString("HHmmss");
            }

            return m_strTimeStamp;
        }

        /// <summary>
        /// Keeps only folders whose path contains one of the last nDays dates, today first; nDays 3
        /// keeps today, yesterday and the day before. With nDays 0 nothing matches and every
        /// folder, the current run's included, is deleted; a negative nDays throws when the array
        /// is created.
        /// </summary>
        public static void CleanUpOldLog(int nDays)
        {
            DateTime dt = DateTime.Now;
            string[] sArrDate = new string[nDays];
            for (int i = 0; i < nDays; i++)
            {
                TimeSpan ts = new TimeSpan(i, 0, 0, 0);
                DateTime dt2 = dt - ts;
                sArrDate[i] = dt2.ToString("yyyyMMdd");
            }

            string[] sDirs = Directory.GetDirectories(ZalnoRel.GetExeDir() + "Log\\");
            foreach (var sDir in sDirs)
            {
                bool bStart = false;

                foreach (string sAd in sArrDate)
                {
                    // IndexOf searches the whole path, so a date found anywhere in it, the
                    // executable's own directory included, keeps the folder.
                    if(sDir.IndexOf(sAd)!=-1)
                    {
                        bStart = true;
                        break;
                    }
                }

                // Deletes recursively; failures are not caught here and reach the caller.
                if (!bStart)
                    Directory.Delete(sDir, true);
            }

        }
        #endregion

      
        ////////////////////////////////////////////////////////////////////////////////////////
        #region log method
        public static void WriteToText(string strFileName, string strContents, Encoding pEnc)
        {
            // Overwrites the whole file without taking the per-file lock; IOException is dropped
            // silently and any other exception is logged to the default channel.
            try
            {
                string strFilePath = GetLogDir() + strFileName;
                File.WriteAllText(strFilePath, strContents, pEnc);
            }
            catch (IOException)
            {
                
            }
            catch (Exception ex)
            {
                WriteException(ex);
            }
            
            
        }
        public static void WriteToText(string strFileName, string strContents)
        {
            WriteToText(strFileName, strContents, Encoding.GetEncoding(949));
        }
        /// <summary>
        /// Returns an empty string for a missing or unreadable file, the same result as an empty
        /// file.
        /// </summary>
        public static string ReadToText(string strFileName)
        {
            try
            {
                string strFilePath = GetLogDir() + strFileName;
                return File.ReadAllText(strFilePath, Encoding.GetEncoding(949));
            }
            catch (IOException)
            {

            }
            catch (Exception ex)
            {
                WriteException(ex);
            }

            return string.Empty;
        }

        public static void WriteException(Exception ex)
        {
            WriteException(LogChannel.Default, ex);
        }

        /// <summary>
        /// The markers and each detail line are separate writes, so lines from other writers to the
        /// same channel can fall between them.
        /// </summary>
        public static void WriteException(LogChannel pChannel, Exception ex)
        {
            Write(pChannel, "stackStart------------->");
            WriteExceptionImp(pChannel, ex);
            Write(pChannel, "<-------------stackEnd");
        }

        public static void WriteException(z4exResult pEXRV, Exception ex)
        {
            WriteException(pEXRV.Logch, ex);
        }

        /// <summary>
        /// Recurses into the inner exception before writing this one's message and stack, so for A
        /// wrapping B the order is A.ToString, B.ToString, B's message and stack, then A's message
        /// and stack.
        /// </summary>
        private static void WriteExceptionImp(LogChannel pChannel, Exception ex)
        {
            
            
            Write(pChannel,"->Exception object:{0}\r\n", ex.ToString());

            if (ex is z4exResult)
            {
                Write(pChannel, "\r\nz4exResult type start ------>");
                z4exResult pExRV = (z4exResult)ex;
                
                Write(pChannel, "z4exResult.R_ErrorMessage :{0}", pExRV.R_ErrorMessage);
                Write(pChannel, "z4exResult.R_StackTraceZ4{0}", _NL_+pExRV.R_StackTraceZ4);
                Write(pChannel, "z4exResult.R_StackTraceEx{0}", _NL_+pExRV.R_StackTraceEx);
                
                Write(pChannel, "\r\nz4exResult type end <------\r\n");
            }

            if (ex.InnerException != null)
            {
                WriteExceptionImp(pChannel, ex.InnerException);
            }

            Write(pChannel, "\r\nex.message:{0}", ex.Message);
            Write(pChannel, "\r\nex.stacktra\n{0}", ex.StackTrace);
        }

        #endregion

        #region DataTable Method
        ////////////////////////////////////////////////////////////////////////////////////////
        #region DataTable method

        //use datatable
        public static void WriteTable(LogChannel pChannel, DataTable pDT, params DataColumn[] pCols)
        {
            // pCols needs at least one column, and only the first one is checked against pDT;
            // every column used below has to belong to pDT.
            Write(pChannel, "-->Table Name:{0},  count={1}", pDT.TableName, pDT.Rows.Count);
            if (!pDT.Columns.Contains(pCols[0].ColumnName))
            {
                Write(pChannel, "can't find col:{0}<--", pCols[0].ColumnName);
                return;
            }
            StringBuilder sbLogText;
            for (int i = 0; i < pDT.Rows.Count; i++)
            {
                sbLogText = new StringBuilder();
                sbLogText.Append(i);
                sbLogText.Append(':');

                for (int j = 0; j < pCols.Length; j++)
                {

                    // Row 2 with ID 5 and NAME a logs "2:[ID:5]-[NAME:a]-".
                    sbLogText.AppendFormat("[{0}:{1}]-", pCols[j].ColumnName, pDT.Rows[i][pCols[j]]);
                }
                Write(pChannel, sbLogText.ToString());

            }

            Write(pChannel, "<-----------------");
        }

      

        #endregion 
        #endregion
    }
}
