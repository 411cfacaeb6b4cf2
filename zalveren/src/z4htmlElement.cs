/*
 * Represents one node of a parsed HTML tree. Each node keeps the raw source fragment it came from,
 * its kind, a lowercase tag name, its children, and a separate node for its closing tag.
 * MakeElement turns a fragment into a node, and the caller links nodes through Child, Parent and
 * EndTagElement. GetHtml and GetText walk the children depth-first to rebuild markup or collect
 * text, and GetTag and GetTagSubChild find nodes by tag name. GetChecked and GetSelected pick an
 * element with a case-insensitive substring test on its raw fragment.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace zalveren
{
    public class z4htmlElement
    {
        private string m_sourceLine;
        private z4htmlElement m_parent;
        private List<z4htmlElement> m_child;
        private e_Z4HtmlElementType m_eeHtmlElementType;
        private string m_tag;
        /// <summary>
        /// The closing tag is held here, not in Child, so the walks append it after the children to
        /// rebuild markup in source order.
        /// </summary>
        private z4htmlElement m_endTagElement;
        private int m_index;

        /// <summary>
        /// A tag name ends at the first space or '&gt;'. Other whitespace is not a closer, so
        /// "&lt;div\n&gt;" yields the tag "div\n".
        /// </summary>
        private static char[] tagCloser = new char[] { ' ', '>' };

        public string SourceLine
        {
            get
            {
                return m_sourceLine;
            }
            set
            {
                m_sourceLine = value;
            }
        }

        public z4htmlElement Parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
            }
        }

        public List<z4htmlElement> Child
        {
            get
            {
                return m_child;
            }
            set
            {
                m_child = value;
            }
        }

        public e_Z4HtmlElementType EeHtmlElementType
        {
            get
            {
                return m_eeHtmlElementType;
            }
            set
            {
                m_eeHtmlElementType = value;
            }
        }

        public string Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }

        public z4htmlElement EndTagElement
        {
            get
            {
                return m_endTagElement;
            }
            set
            {
                m_endTagElement = value;
            }
        }

        public int Index
        {
            get
            {
                return m_index;
            }
            set
            {
                m_index = value;
            }
        }

        /// <summary>
        /// For COMMON and END, the tag is cut from the fragment after '&lt;' or '&lt;/' and
        /// lowercased, so a closer gets the same Tag as its opener. Comments, scripts and textareas
        /// get fixed tags. TEXT and any other kind not listed get an empty tag.
        /// </summary>
        public static z4htmlElement MakeElement(ref string pStr, e_Z4HtmlElementType pHTE)
        {
            z4htmlElement htmlEL = new z4htmlElement();
            htmlEL.SourceLine = pStr;
            htmlEL.EeHtmlElementType = pHTE;

            
            switch(pHTE)
            {
                case e_Z4HtmlElementType.COMMENT:
                    htmlEL.Tag = "!";
                    break;

                case e_Z4HtmlElementType.SCRIPT:
                    htmlEL.Tag = "script";
                    break;

                case e_Z4HtmlElementType.COMMON:
                    int nIndex = pStr.IndexOfAny(tagCloser);
                    // Example: "<DIV class=x>" gives nIndex 4 and Tag "div", while "<img" has no
                    // closer and gives "img". A fragment that starts with a space or '>' gives
                    // nIndex 0, and Substring throws.
                    if (nIndex == -1)
                        htmlEL.Tag = pStr.Substring(1).ToLower();
                    else
                        htmlEL.Tag = pStr.Substring(1, nIndex - 1).ToLower();
                    break;
                case e_Z4HtmlElementType.END:
                    int eIndex = pStr.IndexOfAny(tagCloser);
                    // The same cut, offset by two for '</': "</TD>" gives eIndex 4, then
                    // Substring(2, 2) and Tag "td".
                    if (eIndex == -1)
                        htmlEL.Tag = pStr.Substring(2).ToLower();
                    else
                        htmlEL.Tag = pStr.Substring(2, eIndex - 2).ToLower();
                    break;
                case e_Z4HtmlElementType.TEXTAREA:
                    htmlEL.Tag = "textarea";
                    break;
                default:
                    htmlEL.Tag = string.Empty;
                    break;
            }
            return htmlEL;
        }

        /// <summary>
        /// Child starts as an empty list because the walks read Child.Count and index Child without
        /// null checks. Assigning null through the setter would make them throw.
        /// </summary>
        public z4htmlElement()
        {
            Child = new List<z4htmlElement>();
        }

        /// <summary>
        /// With bOutter true, the result is wrapped in this node's own opening fragment and end
        /// tag; with false, only the children's markup is returned. Example: a div node with one
        /// text child "hi" and end tag "&lt;/div&gt;" gives "&lt;div&gt;hi&lt;/div&gt;" or "hi".
        /// </summary>
        public string GetHtml(bool bOutter)
        {
            StringBuilder sb = new StringBuilder();

            if ( bOutter )
            {
                sb.Append(SourceLine);
            }

            GetHtmlRecursive(sb, this.Child);

            if (bOutter && null != EndTagElement)
            {
                sb.Append(EndTagElement.SourceLine);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Appends each child's fragment, then its subtree, then its end tag, which reproduces
        /// source order when the tree was built from that source.
        /// </summary>
        protected void GetHtmlRecursive(StringBuilder pSB, List<z4htmlElement> pListChild)
        {
            for (int i = 0; i < pListChild.Count; i++)
            {
                pSB.Append(pListChild[i].SourceLine);

                if( pListChild[i].Child.Count != 0 )
                {
                    GetHtmlRecursive(pSB, pListChild[i].Child);
                }
                if (null != pListChild[i].EndTagElement)
                {
                    pSB.Append(pListChild[i].EndTagElement.SourceLine);
                }
            }
        }

        /// <summary>
        /// Collects only TEXT and TEXTAREA content, never end tags. HtmlDecode runs once, on the
        /// joined string, after all pieces are concatenated.
        /// </summary>
        public string GetText(bool bOutter)
        {
            StringBuilder sb = new StringBuilder();

            if (bOutter)
            {
                sb.Append(GetTextImp());
            }

            GetTextRecursive(sb, this.Child);

            return Z4Utility.HtmlDecode(sb.ToString());
        }

        protected void GetTextRecursive(StringBuilder pSB, List<z4htmlElement> pListChild)
        {
            for (int i = 0; i < pListChild.Count; i++)
            {
                pSB.Append(pListChild[i].GetTextImp());
                if (pListChild[i].Child.Count != 0)
                {
                    GetTextRecursive(pSB, pListChild[i].Child);
                }
            }
        }

        /// <summary>
        /// Only TEXT and TEXTAREA nodes yield text; every other kind returns empty, so their markup
        /// never reaches GetText.
        /// </summary>
        protected string GetTextImp()
        {
            if (e_Z4HtmlElementType.TEXT == EeHtmlElementType)
            {
                return SourceLine;
            }
            else if (e_Z4HtmlElementType.TEXTAREA == EeHtmlElementType)
            {
                // A TEXTAREA fragment holds the opening tag, the content and the closing tag
                // together, and the content lies between the first '>' and "</textarea". Example:
                // "<textarea name=a>abc</textarea>" gives s 16 and e 20, so Substring(17, 3)
                // returns "abc".
                int s = SourceLine.IndexOf('>');

                if (-1 != s)
                {
                    // A fragment that ends at its first '>' has no content.
                    if (s == SourceLine.Length - 1)
                    {
                        return string.Empty;
                    }

                    int e = SourceLine.IndexOf("</textarea", 0, StringComparison.CurrentCultureIgnoreCase);
                    if (-1 == e)
                    {
                        e = SourceLine.Length - 1;
                    }

                    return SourceLine.Substring(s + 1, e - s - 1);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Searches direct children only and compares with ==, so the match is case-sensitive. Tags
        /// are stored lowercase, so pass "td", not "TD". The result is an empty array, never null,
        /// when nothing matches.
        /// </summary>
        public z4htmlElement[] GetTag(string pTag)
        {
            List<z4htmlElement> pHTMLEL = new List<z4htmlElement>();

            for (int i = 0; i < this.Child.Count; i++)
            {
                if ( Child[i].Tag == pTag )
                {
                    pHTMLEL.Add(Child[i]);
                }
            }
            
            return pHTMLEL.ToArray();
        }

        public z4htmlElement[] GetTagSubChild(string pTag)
        {
            List<z4htmlElement> pHTMLEL = new List<z4htmlElement>();

            GetTagSubChild(pHTMLEL, ref pTag, this.Child);

            return pHTMLEL.ToArray();
        }

        /// <summary>
        /// Tests each node before descending into it, so results come in document order and a match
        /// nested inside another match is returned too. The node the search started from is never
        /// tested.
        /// </summary>
        protected void GetTagSubChild(List<z4htmlElement> rv, ref string pTag, List<z4htmlElement> pListChild)
        {
            for (int i = 0; i < pListChild.Count; i++)
            {
                if (pListChild[i].Tag == pTag)
                {
                    rv.Add(pListChild[i]);
                }

                if (pListChild[i].Child.Count != 0)
                {
                    GetTagSubChild(rv, ref pTag, pListChild[i].Child);
                }
            }
        }

        /// <summary>
        /// Returns the first element whose raw fragment contains "checked" anywhere, ignoring case,
        /// or null when none does or the array is empty.
        /// </summary>
        public static z4htmlElement GetChecked(z4htmlElement[] pHtmlEL)
        {
            for (int i = 0; i < pHtmlEL.Length; i++)
            {
                if ( -1 != pHtmlEL[i].SourceLine.IndexOf("checked", StringComparison.CurrentCultureIgnoreCase))
                {
                    return pHtmlEL[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Searches every option under pSelect, however deep, and returns the first whose fragment
        /// contains "selected". Null means no option is marked.
        /// </summary>
        public static z4htmlElement GetSelected(z4htmlElement pSelect)
        {
            z4htmlElement[] elements = pSelect.GetTagSubChild("option");

            for (int i = 0; i < elements.Length; i++)
            {
                if (-1 != elements[i].SourceLine.IndexOf("selected", StringComparison.CurrentCultureIgnoreCase))
                {
                    return elements[i];
                }
            }

            return null;
        }
    }
}
