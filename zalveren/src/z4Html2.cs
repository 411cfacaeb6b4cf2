/*
 * Turns an HTML string into z4HtmlElement2 objects by splitting it on angle brackets, so every tag
 * body and every text run between tags becomes one element whose Tag is its first word in lower
 * case. ParseImdiate builds a flat list and a name index and leaves out script blocks. Parse
 * instead nests each piece under the one before it. z4str holds substring helpers that scan
 * forward from a start index and then move that index past the match, so calls can be chained over
 * one source to pull out successive values, including string values in JSON-like text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace zalveren
{
    /// <summary>
    /// One piece of split HTML: Line keeps the raw text between brackets, and Name, Value and Id
    /// are filled only by CreateImediate.
    /// </summary>
    public class z4HtmlElement2
    {
        private string tag = string.Empty;
        private string name = string.Empty;
        private string value = string.Empty;
        private string id = string.Empty;
        private string line = string.Empty;
        /// <summary>
        /// Filled only by Parse, which nests elements; ParseImdiate leaves it empty.
        /// </summary>
        private List<z4HtmlElement2> listChild = new List<z4HtmlElement2>();

        public string Line
        {
            get { return line; }
            set { line = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public List<z4HtmlElement2> ListChild
        {
            get { return listChild; }
            set { listChild = value; }
        }

        public static z4HtmlElement2 Create(string pStr)
        {
            // Sets only Tag and Line. A piece starting with "!--" gets the tag "!--" whatever
            // follows it, so a comment's first word never becomes its tag. Split always returns at
            // least one entry, so Tag is always set.
            z4HtmlElement2 pOut = new z4HtmlElement2();

            string[] ss = pStr.Split(' ');
            if (ss.Length > 0)
                pOut.Tag = ss[0].ToLower();

            if (pStr.StartsWith("!--"))
                pOut.Tag = "!--";

            pOut.Line = pStr;

            return pOut;
        }

        public static z4HtmlElement2 CreateImediate(string pStr, bool bIgnoreScript)
        {
            // Blank pieces, such as whitespace between two tags, give null and the caller skips
            // them.
            if (pStr.Trim() == string.Empty)
                return null;

            z4HtmlElement2 pOut = new z4HtmlElement2();

            string[] ss = pStr.Split(' ');
            if (ss.Length > 0)
                pOut.Tag = ss[0].ToLower();

            // Any piece starting with "!", such as a comment or a doctype, gets the tag "!".
            if (pStr.StartsWith("!"))
                pOut.Tag = "!";

            pOut.Line = pStr;

            // Script tags, "!" pieces and everything read while inside a script block keep only
            // Tag and Line; no attributes are read from them.
            if (pOut.Tag.Contains("script"))
                return pOut;
            if (pOut.Tag.Contains("!"))
                return pOut;
            if (bIgnoreScript)
                return pOut;

            // Attribute names are matched in lower case, but the value is cut from the original
            // string, so its case is kept. The character right after "name=" is taken to be the
            // opening quote. For input name="q", fPos is 6, the closing-quote search starts at 13
            // and finds 13, and Substring(12, 1) gives q.
            if (pStr.ToLower().Contains("name="))
            {
                int fPos = pStr.ToLower().IndexOf("name=");
                if (fPos != -1 && fPos + 5 + 2 <= pStr.Length)
                {
                    // Starting two past the '=' steps over the opening quote, so the closing quote
                    // is searched from the value's second character on.
                    int fPos2 = pStr.ToLower().IndexOf("\"", fPos + 5 + 2);
                    if (fPos2 != -1)
                    {
                        pOut.Name = pStr.Substring(fPos + 6, (fPos2 - fPos - 5) - 1);
                    }
                }
            }

            // Same scheme with the six-letter "value=": the text starts at fPos + 7 and ends
            // before the next quote.
            if (pStr.ToLower().Contains("value="))
            {
                int fPos = pStr.ToLower().IndexOf("value=");
                if (fPos != -1 && fPos + 6 + 2 <= pStr.Length)
                {
                    int fPos2 = pStr.ToLower().IndexOf("\"", fPos + 6 + 2);
                    if (fPos2 != -1)
                    {
                        pOut.Value = pStr.Substring(fPos + 7, (fPos2 - fPos - 6) - 1);
                    }
                }
            }

            // Same again for "id=", with the text starting at fPos + 4.
            if (pStr.ToLower().Contains("id="))
            {
                int fPos = pStr.ToLower().IndexOf("id=");
                if (fPos != -1 && fPos + 3 + 2 <= pStr.Length)
                {
                    int fPos2 = pStr.ToLower().IndexOf("\"", fPos + 3 + 2);
                    if (fPos2 != -1)
                    {
                        pOut.Id = pStr.Substring(fPos + 4, (fPos2 - fPos - 3) - 1);
                    }
                }
            }

            return pOut;
        }
    }

    public class z4Html2
    {
        /// <summary>
        /// Top-level elements in document order.
        /// </summary>
        private List<z4HtmlElement2> listElements = new List<z4HtmlElement2>();
        /// <summary>
        /// Elements keyed by Name. Only ParseImdiate fills it, and a later element with the same
        /// name replaces the earlier one, so elements without a name all share the empty-string
        /// key.
        /// </summary>
        private SortedList<string, z4HtmlElement2> slElements = new SortedList<string, z4HtmlElement2>();
        public static z4Html2 ParseImdiate(string pHtml)
        {
            z4Html2 hp = new z4Html2();

            string[] sp = pHtml.Split(new char[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
            
            bool bIgnoreScript = false;
            for (int i = 0; i < sp.Length; i++)
            {
                z4HtmlElement2 he = z4HtmlElement2.CreateImediate(sp[i], bIgnoreScript);
                if (he == null)
                    continue;
                // The flag is raised before the add check and lowered after it, so the script tag,
                // its contents and the closing /script piece are all left out. For
                // "<p>hi<script>x()</script>" the list holds only p and hi.
                if (he.Tag.Equals("script"))
                    bIgnoreScript = true;

                if (he.Line.Trim() != string.Empty && (!bIgnoreScript))
                {
                    hp.listElements.Add(he);
                    hp.slElements[he.Name] = he; 
                }

                if (he.Tag.Equals("/script"))
                    bIgnoreScript = false;
            }

            return hp;
        }
        public static z4Html2 Parse(string pHtml)
        {
            z4Html2 hp = new z4Html2();

            // Splits the same way as ParseImdiate but builds a tree and leaves slElements empty.
            string[] sp = pHtml.Split(new char[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
            int aPos = 0;
            hp._recursive(sp, null, ref aPos);
            return hp;
        }

        private void _recursive(string[] pEls, z4HtmlElement2 pParent, ref int pIndex)
        {
            // Each piece becomes the only child of the piece before it: for ["html","body","p"],
            // html goes into listElements, body into html's ListChild and p into body's. Each
            // level steps i past the piece it took and recurses on the rest, and pIndex carries
            // the last consumed index back up, so the outer loops end once the innermost one has
            // reached the end of the array.
            for (int i = pIndex; i < pEls.Length; i++)
            {
                z4HtmlElement2 ce = z4HtmlElement2.Create(pEls[i]);
                i++;
                _recursive(pEls, ce, ref i);
                pIndex = i;
                if (pParent == null)
                    this.listElements.Add(ce);
                else
                    pParent.ListChild.Add(ce);
            }
        }

        public z4HtmlElement2 GetElementByName(string pName)
        {
            // Finds only elements indexed by ParseImdiate; an absent name gives null.
            if (this.slElements.ContainsKey(pName))
                return slElements[pName];

            return null;
        }
    }

    public static class z4str
    {
        /// <summary>
        /// 사이 문자열을 구한다.
        /// 
        /// 닫는태그가 없는 경우 &lt;left&gt; &lt;/right&gt; 까지
        /// 
        /// pLeft , pRight 이 쌍으로 존재하는 문자열로 구해야 할 경우에는 
        /// 
        /// GetSurroundByChar을 쓰자.
        /// </summary>
        public static string GetStrBetween(ref string pSource, string pLeft, string pRight, ref int pStart)
        {
            // On success, pStart moves just past pRight so the next call continues after this
            // match. On any miss, pStart becomes -1 and an empty string is returned. For "a[b]c"
            // with "[" and "]" from 0: fPos is 1, fPos2 is 3, the result is "b" and pStart becomes
            // 4.
            int fPos = -1;
            // An empty pLeft makes the text start at pStart itself.
            if (string.IsNullOrEmpty(pLeft))
                fPos = pStart;
            else
                fPos = pSource.IndexOf(pLeft, pStart);

            if (fPos == -1)
            {
                pStart = -1;
                return string.Empty;
            }

            int fPos2 = -1;
            // An empty pRight takes everything up to the end of pSource.
            if (string.IsNullOrEmpty(pRight))
                fPos2 = pSource.Length;
            else
                fPos2 = pSource.IndexOf(pRight, fPos + pLeft.Length);

            if (fPos2 == -1)
            {
                pStart = -1;
                return string.Empty;
            }

            pStart = fPos2 + pRight.Length;

            string rt = pSource.Substring(fPos + pLeft.Length, fPos2 - fPos - pLeft.Length);

            return rt;
        }
        public static string GetStrBetween(string pSource, string pLeft, string pRight, ref int pStart)
        {
            return GetStrBetween(ref pSource, pLeft, pRight, ref pStart);
        }
        public static string GetStrBetween(ref string pSource, string pLeft, string pRight)
        {
            // Overloads without pStart search from 0 and drop the end position.
            int tmp = 0;
            return GetStrBetween(ref pSource, pLeft, pRight, ref tmp);
        }
        public static string GetStrBetween(string pSource, string pLeft, string pRight)
        {
            return GetStrBetween(ref pSource, pLeft, pRight);
        }

        public static string GetStrFindBetween(ref string pSource, string pFind, string pLeft, string pRight, ref int pStart)
        {            
            // Finds pFind first and starts the left/right search just after it, so a marker can
            // choose which of several equal pairs is read. If pFind is missing, pStart becomes -1
            // and an empty string is returned.
            pStart = pSource.IndexOf(pFind, pStart);
            if (pStart == -1)
                return string.Empty;
            
            pStart = pStart + pFind.Length;            
            
            return GetStrBetween(ref pSource, pLeft, pRight, ref pStart);
        }
        public static string GetStrFindBetween(ref string pSource, string pFind, string pLeft, string pRight)
        {
            int tmp = 0;
            return GetStrFindBetween(ref pSource, pFind, pLeft, pRight, ref tmp);
        }

        public static string GetStringOneWord(ref string pSource, string pLeft, string pRight, ref int pStart)
        {
            return null;
        }

        /// <summary>
        /// {"test","test"}를 찾고 싶을 때
        /// 시작 찾고자하는 내용과 닫기 닫고자하는 내용을 넣으면 된다.
        /// 다만 시작 찾고자하는 내용은 쌍으로 존재해야되고 닫기 닫고자하는 내용은 닫기로 마감되어야한다.
        /// 위와 같이 중간에 쌍으로 잘못 되어있어도 잘구해지니,그것을 알고 사용하자.
        /// </summary>
        public static string GetSurroundByChar(ref string pSource, char pLeft, char pRight, ref int pPos)
        {
            // pPos must point at the opening character; that is not checked, and scanning starts
            // one after it. Each further pLeft raises leftCount, and each pRight either lowers it
            // or, at zero, ends the run. The result therefore spans from the opening character
            // through the matching closing one, and pPos is left on the closing one. For "{a{b}c}"
            // from 0, the whole string comes back. If no match is found, the result is null.
            int first = pPos;
            char[] cls = new char[] { pLeft, pRight };
            int leftCount = 0;
            while (true)
            {
                pPos = pSource.IndexOfAny(cls, pPos + 1);
                if (pPos == -1)
                    return null;
                if (pSource[pPos] == pRight)
                {
                    if (leftCount == 0)
                        return pSource.Substring(first, pPos - first + 1);
                    else
                        leftCount--;
                }
                else
                    leftCount++;
            }
        }

        public static DataTable MakeDataTableByJson(ref string pJSON)
        {
            return null;
        }

        public static int FindPosFirstAppear(ref string pText, int iStartPos, params string[] pFounders)
        {
            // Finders are tried in the order given, not by position in the text: the first finder
            // that occurs anywhere after iStartPos wins, even if another one occurs earlier. With
            // none found, or none given, the result is -1.
            int posFind = -1;
            foreach (string sfind in pFounders)
            {
                posFind = pText.IndexOf(sfind, iStartPos);
                if (posFind != -1)
                    return posFind;
            }

            return posFind;
        }
        public static int FindPosFirstAppear(ref string pText, int iStartPos, int  iLimitPos,  params string[] pFounders)
        {
            // Only the first finder is bound by iLimitPos; the rest are searched without the
            // limit. pFounders must hold at least one string.
            int posFind = pText.IndexOf(pFounders[0], iStartPos);
            
            if (posFind != -1 && posFind <= iLimitPos)
                return posFind;
            
            for (int i = 1; i < pFounders.Length; i++)
            {
                posFind = pText.IndexOf(pFounders[i], iStartPos);
                
                if (posFind != -1)
                    return posFind;
            }

            return posFind;
        }

        public static string GetStrRightAnyNearest(ref string pText, ref int iStart, int pLimitPos, string pLeft, params string[] pRights)
        {
            // Returns the text between the end of pLeft and the position chosen by the limited
            // FindPosFirstAppear, and moves iStart one past that position. For "k=12;x" with "k="
            // and ";" from 0: fLeft is 2, fRight is 4, the result is "12" and iStart becomes 5. If
            // either end is missing, it returns null and leaves iStart unchanged.
            int fLeft = pText.IndexOf(pLeft, iStart);

            // An empty pLeft reads from iStart itself.
            if (pLeft.Length == 0)
                fLeft = iStart;

            if (fLeft == -1)
                return null;
            
            fLeft += pLeft.Length;

            int fRight = FindPosFirstAppear(ref pText, fLeft, pLimitPos, pRights);
            if (fRight == -1)
                return null;

            iStart = fRight + 1;
            string rt = pText.Substring(fLeft, fRight - fLeft);

            return rt;
        }

        
        public static int FindPosFirstAppearJSON(ref string pText, int iStartPos, int iLimitPos, params string[] pFounders)
        {
            int posFind = -1;

                
            // When the first finder is the quote-comma pair that ends a string value, a match
            // counts only if the character after the comma is a quote or a digit, the start of the
            // next value. Any other match is treated as part of the string, and the scan goes on
            // past it up to iLimitPos. In "a",b","y", the first pair is skipped and the second is
            // returned.
            if (pFounders[0] == "\",")
            {
                 
                while (true)
                {
                    if(iStartPos >= iLimitPos)
                        break; 
                    
                    posFind = pText.IndexOf(pFounders[0], iStartPos); //"," 인지 찾음
                    char pc = pText[posFind + 2];

                    if (posFind != -1 && posFind < iLimitPos)    
                    {
                        if (pText[posFind + 2] == '"')
                            return posFind;

                        int tmp;
                        if (int.TryParse(pc.ToString(), out tmp))
                            return posFind;
                        

                        iStartPos = posFind + pFounders[0].Length;
                         
                    }
                    else
                    {
                        if (posFind == -1)
                            break;
                        if (posFind >= iLimitPos)
                            break;
                    }
                }

            }
            else if ((posFind = pText.IndexOf(pFounders[0], iStartPos)) != -1 && posFind < iLimitPos)
            {
                return posFind;
            }


            // If the first finder fails, the rest are tried in order from iStartPos without the
            // limit. In the quote-comma case, iStartPos may already have moved past the skipped
            // pairs.
            for (int i = 1; i < pFounders.Length; i++)
            {
                posFind = pText.IndexOf(pFounders[i], iStartPos);
                
                if (posFind != -1)
                    return posFind;
            }

            return posFind;
        }

        public static string GetStrRightAnyNearestJSON(ref string pText, ref int iStart, int pLimitPos, string pLeft, params string[] pRights)
        {
            // Same steps as GetStrRightAnyNearest, but the end is found by FindPosFirstAppearJSON,
            // so quote-comma pairs inside a value are stepped over.
            int fLeft = pText.IndexOf(pLeft, iStart);

            if (pLeft.Length == 0)
                fLeft = iStart;

            if (fLeft == -1)
                return null;

            fLeft += pLeft.Length;

            int fRight = FindPosFirstAppearJSON(ref pText, fLeft, pLimitPos, pRights);
            if (fRight == -1)
                return null;

            iStart = fRight + 1;
            string rt = pText.Substring(fLeft, fRight - fLeft);

            return rt;
        }

    }
}
