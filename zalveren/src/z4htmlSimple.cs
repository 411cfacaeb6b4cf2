/*
 * Pulls the value attribute of a named tag out of raw HTML text with plain string searches.
 * GetInputValue starts at position 0, and _GetInputValueImp takes the tag text from _GetTagByName
 * and then looks for a double-quoted, then a single-quoted value. It returns an empty string when
 * either step finds nothing.
 */
using System;

namespace zalveren
{
    public class z4htmlSimple
    {
        /// <summary>
        /// Tries name="X", then name='X', then unquoted name=X, case-insensitively from pPos. On
        /// success it returns the text from the name attribute up to but not including the next
        /// '&gt;' and moves pPos to that '&gt;'; e.g. &lt;input name="id" value="abc"&gt; searched
        /// from 0 gives name="id" value="abc" and pPos 28. On failure pPos becomes -1.
        /// </summary>
        private static string _GetTagByName(string pName, ref System.String pSource, ref int pPos)
        {
            string sInputTag = string.Empty;
            int
                iTagStPos4name = pSource.IndexOf("name=\"" + pName + "\"", pPos,
                    StringComparison.CurrentCultureIgnoreCase);
            if (iTagStPos4name == -1)
                iTagStPos4name = pSource.IndexOf("name='" + pName + "'", pPos,
                    StringComparison.CurrentCultureIgnoreCase);
            if (iTagStPos4name == -1)
                iTagStPos4name = pSource.IndexOf("name=" + pName, pPos,
                    StringComparison.CurrentCultureIgnoreCase);
            if (iTagStPos4name == -1)
            {
                pPos = -1;
                return string.Empty;
            }
            else
            {
                int iTagEdPos = pSource.IndexOf(">", iTagStPos4name + 1,
                    StringComparison.CurrentCultureIgnoreCase);
                if (iTagEdPos == -1)
                {
                    pPos = -1;
                    return string.Empty;
                }
                else
                {
                    sInputTag = pSource.Substring(iTagStPos4name, (iTagEdPos - iTagStPos4name));
                    pPos = iTagEdPos;
                    return sInputTag;
                }
            }
        }

        /// <summary>
        /// pStartPos is taken by value, so the position moved by _GetTagByName never reaches the
        /// caller.
        /// </summary>
        private static string _GetInputValueImp(string pName,
            ref System.String pSource, System.Int32 pStartPos)
        {
            string inputTag = _GetTagByName(pName, ref pSource, ref pStartPos);
            if (inputTag.IndexOf("value=\"", StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                string ret = Z4Utility.GetFindStringBetweenDelF_NOCASE(ref inputTag, "v", "alue=\"", "\"");
                return ret;
            }
            else if (inputTag.IndexOf("value='", StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                string ret = Z4Utility.GetFindStringBetweenDelF_NOCASE(ref inputTag, "v", "alue='", "'");
                return ret;
            }
            return string.Empty;
        }

        public static string GetInputValue(string pName, ref System.String pSource)
        {
            return _GetInputValueImp(pName, ref pSource, 0);
        }
    }
}
