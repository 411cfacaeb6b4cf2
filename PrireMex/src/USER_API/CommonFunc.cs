/*
 * Static helpers for display strings: a transfer rate with a unit, a whole-number percentage, a
 * test of whether text starts with an ASCII letter, and two builders of slash-separated navigation
 * keys. The two key builders catch any exception, log it through AppEventLog and return an empty
 * string.
 */
using System;

namespace USER_API
{
    public class CommonFunc
    {
        public static string GetTransferRate(long TransferRate)
        {
            decimal dTransferRate = (decimal) TransferRate;
            // Zero or negative rates fall through to an empty string. For example, 1572864 is
            // above 1048576 and gives "1.5 MBps". 1500 gives 1500/1024 rounded to "1.5 KBps", and
            // 800 gives "800 Bps".
            if (dTransferRate > 0)
            {
                if (dTransferRate > 1024 * 1024)
                {
                    decimal bs = Math.Round(dTransferRate / (1024 * 1024), 1);
                    return bs.ToString() + " MBps";
                }
                else if (dTransferRate > 1000)
                {
                    decimal bs = Math.Round(dTransferRate / 1024, 1);
                    return bs.ToString() + " KBps";
                }
                else
                {
                    return (Math.Round(dTransferRate, 2)).ToString() + " Bps";
                }
            }

            return "";
        }

        /// <summary>
        /// FTP 전송시 전송율을 값을 백분율로 계산하여 돌려줍니다.
        /// </summary>
        /// <param name="Current">현재 전송된 Byte 값</param>
        /// <param name="Maximum">파일 Byte 값</param>
        /// <returns>전송율을 값</returns>
        public static long GetPercentage(long Current, long Maximum)
        {
            long progress = 0;
            // If Current is above Maximum, or Maximum is zero, the result is 0. Otherwise the
            // ratio is scaled to 100 and truncated, so 1 of 3 gives 33.
            if (Current <= Maximum)
            {
                if (Maximum != 0)
                    progress = (long)(((Current * 1.0) / (Maximum * 1.0)) * 100);
            }
            return progress;
        }

        public static bool IsEnglish(string stringValue)
        {
            try
            {
                bool IsEng = false;
                // Only the first character is tested. An empty string throws on chars[0] and a
                // null throws on ToCharArray, and both land in the catch as false.
                char[] chars = stringValue.ToCharArray();

                if ((('a' <= chars[0]) && (chars[0] <= 'z')) || (('A' <= chars[0]) && (chars[0] <= 'Z')))
                {
                    IsEng = true;
                }
                return IsEng;
            }
            catch
            {
                return false;
            }
        }

        public static string ConvertNaviPathFormat(string fullPath)
        {
            try
            {
                string[] hostNameGroup = fullPath.Split('/');
                string currentHostName = "";

                // Segments are rejoined with '/', but empty segments met while the result is still
                // empty are absorbed, so leading slashes drop out. For example, "/a/b" becomes
                // "ROOT/a/b", while "a//b" keeps its inner empty segment.
                for (int i = 0; i < hostNameGroup.Length; i++)
                {
                    if (currentHostName == "")
                        currentHostName = hostNameGroup[i];
                    else
                        currentHostName = currentHostName + "/" + hostNameGroup[i];
                }

                currentHostName = "ROOT/" + currentHostName;
                return currentHostName;
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(CommonFunc), e.Message);
                return "";
            }
        }

        public static string GetNewServerNaviKey(string oldKey, string newDisplayName)
        {
            try
            {
                string serverNaviKey = "";

                string[] naviNameGroup = oldKey.Split('/');
                string preTranslateNaviKey = "";

                // The last segment is dropped and newDisplayName put in its place, so
                // "ROOT/site/old" with "new" gives "ROOT/site/new".
                for (int i = 0; i < naviNameGroup.Length - 1; i++)
                {
                    if (preTranslateNaviKey == "")
                        preTranslateNaviKey = naviNameGroup[i];
                    else
                        preTranslateNaviKey = preTranslateNaviKey + "/" + naviNameGroup[i];
                }

                // When there are no earlier segments, as for "old" or "/old", the result is "/"
                // followed by newDisplayName rather than the bare name.
                if (preTranslateNaviKey == "")
                    preTranslateNaviKey = "/" + newDisplayName;
                else
                    preTranslateNaviKey = preTranslateNaviKey + "/" + newDisplayName;

                serverNaviKey = preTranslateNaviKey;

                return serverNaviKey;
            }
            catch (Exception e)
            {
                AppEventLog.WriteLog(LOGMSG_TYPE.MSG_ERROR, typeof(CommonFunc), e.Message);
                return "";
            }
        }
    }
}
