/*
 * Builds a tree of elements from an HTML string, then finds or strips elements whose tag text
 * contains hard-coded substrings and writes the result back into the caller's string. The input is
 * wrapped in a synthetic root tag and scanned piece by piece by GetTag; GetHtmlElement turns each
 * piece into an element and makes each non-end element the current parent. An end tag climbs the
 * open chain through ProcessUplinkChild, which lifts the children of unclosed elements up to their
 * parent until it reaches the matching start. MakeHtml and MakeText then fill each element's inner
 * and outer HTML and text from the leaves up. The element list and index map are shared between
 * parses, and Clear resets them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO.Compression;

namespace zalveren
{
    public class Z4Html
    {
        /// <summary>
        /// Kinds of piece GetTag produces; TAG_Z_FORCE_DWORD is the unset marker set by the
        /// STRUCT_TAG constructor, and GetTag turns any piece it leaves unclassified into
        /// TAG_1_TEXT.
        /// </summary>
        public enum ENUM_TAG
        {
            TAG_0_START,
            TAG_1_TEXT,
            TAG_2_END,
            TAG_3_COMMENT,
            TAG_4_SCRIPT,
            TAG_Z_FORCE_DWORD = 0x0fffffff
        }

        /// <summary>
        /// One scanned piece of the source; after GetTag, m_nStartPos and m_nEndPos are inclusive
        /// positions of its first and last character in the caller's unwrapped string.
        /// </summary>
        public class STRUCT_TAG
        {
            /// <summary>
            /// Exact source text of the piece, including its brackets, or the whole run of text for
            /// a text piece.
            /// </summary>
            public string m_strFullHtml;
            public ENUM_TAG m_enumTag;
            /// <summary>
            /// Upper-cased tag name; comments get "!" and text pieces get "_!_TEXT_".
            /// </summary>
            public string m_strTag;
            /// <summary>
            /// Full text of the matching end tag, set by ProcessUplinkChild; while it is null,
            /// appending it in MakeHtml adds nothing.
            /// </summary>
            public string m_strEndTag;
            public int m_nStartPos;
            public int m_nEndPos;
            public bool m_bSingle;
            /// <summary>
            /// End minus start, one less than the character count, so callers add 1: "&lt;b&gt;" at
            /// 0..2 gives 2.
            /// </summary>
            public int Length{  get { return m_nEndPos-m_nStartPos;}}
        
            public STRUCT_TAG()
            {
                m_nStartPos = -1;
                m_nEndPos = -1;
                m_bSingle = false;
                m_enumTag = ENUM_TAG.TAG_Z_FORCE_DWORD;

            }
        }



        /// <summary>
        /// Node of the parse tree; m_sEndTag is set only when a matching end tag closed it.
        /// </summary>
        public class HTML_ELEMENT
        {
            // tag
            public STRUCT_TAG m_sTag;
			public STRUCT_TAG m_sEndTag;

            /// <summary>
            /// Sequence number taken from the counter in GetHtmlElement and used as the key in
            /// m_hashElement; elements made from matched end tags are set to -1.
            /// </summary>
            public int m_nIndex;
            // inner text
            public string m_strInnerHtml;
            /// <summary>
            /// Filled by MakeText: only text pieces contribute characters.
            /// </summary>
            public string m_strInnerText;
            // outter text
            public string m_strOutterHtml;
            /// <summary>
            /// Filled by MakeHtml, which also overwrites m_strInnerHtml; before that,
            /// m_strInnerHtml holds the tag name.
            /// </summary>
            public string m_strOutterText;

            // attribute
            public string m_strName="";
            public string m_strID="";
            public string m_strValue="";
			public string m_strType = "";

			public bool m_bChecked;
			public bool m_bSelected;

            /// <summary>
            /// Attributes filled by MakeAttribute; a repeated key overwrites the earlier value, and
            /// the default NameValueCollection compares keys without regard to case.
            /// </summary>
            NameValueCollection m_hashAttr = new NameValueCollection();
            public HTML_ELEMENT m_pParent;
            public List<HTML_ELEMENT> m_vectorChild;
            ///////////////////////////////////////////////////////
            // constructor
            public HTML_ELEMENT(HTML_ELEMENT pParent, int nIndex )
            {
                m_nIndex = nIndex;
                m_pParent = null;
                m_vectorChild = new List<HTML_ELEMENT>();
				
				// The child is not added to pParent here; GetHtmlElement adds it only for pieces
				// that are not end tags.
				if( pParent != null )
                {
					m_pParent = pParent;
                }
            }

            /// <summary>
            /// Reads attributes from the start tag text with a four-step state machine: step 0
            /// collects a key, step 1 stores it and picks quoted or unquoted mode, step 2 collects
            /// the value up to its closer, and step 3 stores the pair and starts over.
            /// </summary>
            public void MakeAttribute()
            {
                if (m_sTag.m_enumTag != ENUM_TAG.TAG_0_START)
                    return;

                try
                {
                    int nPos;
                    string strKey;
                    string strValue;
                    string strBuffer;
                    int nChange;
                    int nStep;
                    bool stop;


                    // Starts after '<', the tag name and one separator. For "<input name='a'>" the
                    // tag name has 5 characters, so nPos = 7, at 'n'; the scan stores name=a and
                    // ends at '>'.
                    nPos = 1 + m_sTag.m_strTag.Length + 1;
                    nChange  = 0;
                    nStep = 0;
                    strKey = "";
                    strValue = "";
                    strBuffer = "";
                    stop = true;

                    while(stop && nPos < m_sTag.m_strFullHtml.Length)
                    {
                        char ch;
                        
                        ch = m_sTag.m_strFullHtml[nPos];
                        // A line break ends the scan, so attributes after a newline inside the tag
                        // are not read.
                        if( ch == '\0' || ch == '\n')
                            break;

                        char nextCh;

						// At the end of the string, '\n' stands for "no quote follows".
						nextCh = '\n';
						
						if( (nPos+1) < m_sTag.m_strFullHtml.Length )
							nextCh = m_sTag.m_strFullHtml[nPos + 1];

                        if (nStep == 0)
                        {
                           if ( ch == ' ' || ch == '=' || ch == '>' )
                           {
                                // Separators before a key are skipped; a non-empty key ends at the
                                // first space, '=' or '>'.
                                if ( strBuffer == "" )
                                {
                                    nPos++;
                                    continue;
                                }
                                else
                                {
                                    nStep = 1;
                                }
                            }
                            else
                            {
                                strBuffer += ch;
                            }
                        }

                        if (nStep == 1)
                        {
                            strKey = strBuffer;
                            strBuffer = "";

                            // The quote must come right after the character that ended the key, as
                            // in name='a'; nPos moves onto the quote so the value starts after it.
                            if (nextCh == '\'') {
                                nChange = 2;
                                nPos++;
                            }
                            else if (nextCh == '\"') {
                                nChange = 1;
                                nPos++;
                            }
                            else { // includes ' '
                                // A key that ends at '>' gets an empty value: continue revisits
                                // the same position with step 3, which stores the pair before nPos
                                // advances.
                                if (ch == '>') {
                                    nStep = 3;
                                    continue;
                                }

                                nChange = 0;
                            }

                            nStep = 2;
                        }
                        else if (nStep == 2)
                        {
                            {
                                // nChange selects the closer: 0 for a space or '>', 1 for a double
                                // quote, 2 for a single quote; the closer itself is not added to
                                // the value.
                                switch(nChange)
                                {
                                case 0:
                                    if (ch == ' ' || ch == '>') {
                                        nStep = 3;
                                        strValue = strBuffer;
                                    }
                                    break;
                                case 1:
                                    if (ch == '\"') {
                                        nStep = 3;
                                        strValue = strBuffer;
                                    }
                                    break;
                                case 2:
                                    if (ch == '\'') {
                                        nStep = 3;
                                        strValue = strBuffer;
                                    }
                                    break;
                                }
                            }

                            if (nStep == 2) {
                                strBuffer += ch;
                            }
                        }

                        if (nStep == 3)
                        {
                            m_hashAttr[strKey] = strValue;
                            strKey = "";
                            strBuffer = "";
                            strValue = "";
                            nStep = 0;
                        }

                        nPos++;
                    }
                    // Empty strings when the attribute is absent, so callers can compare them
                    // without null checks.
                    m_strName = m_hashAttr["name"] ?? "";
                    m_strID = m_hashAttr["id"] ?? "";
                }
                catch (System.Exception ex)
                {
                    // Any exception is written to the console; attributes stored before it stay in
                    // m_hashAttr.
                    Console.Write(ex.Message);
                }
            }
            /// <summary>
            /// Walks from this element itself up through every parent and compares upper-cased tag
            /// names; the ref argument is only read.
            /// </summary>
            public bool IsOneOfParentMatchTag(ref string l_endTag)
            {
                for (HTML_ELEMENT pParent = this; pParent != null; pParent = pParent.m_pParent)
                {
                    if (pParent.m_sTag.m_strTag == l_endTag)
                        return true;
                }
                return false;
            }
            public bool IsTagEqual(HTML_ELEMENT pEl)
            {
                return (m_sTag.m_strTag == pEl.m_sTag.m_strTag);
            }

            /// <summary>
            /// Returns null for an index past the last child.
            /// </summary>
            HTML_ELEMENT GetChild(int i)
            {
                if (m_vectorChild.Count <= i)
                    return null;
                return m_vectorChild[i];
            }
        }

        // member variables
        public List<HTML_ELEMENT> m_vectorElement = new List<HTML_ELEMENT>();
        /// <summary>
        /// Elements keyed by m_nIndex, for GetElement(int).
        /// </summary>
        SortedList<int, HTML_ELEMENT> m_hashElement = new SortedList<int, HTML_ELEMENT>();
        /// <summary>
        /// Elements keyed by their name attribute; a later element with the same name, or with no
        /// name, replaces the earlier one under that key.
        /// </summary>
        SortedList<string, HTML_ELEMENT> slElement = new SortedList<string, HTML_ELEMENT>();
        public HTML_ELEMENT m_pRoot;

        /// <summary>
        /// Case-insensitive check that the first six characters spell "script"; a NUL character
        /// counts as the end of the text.
        /// </summary>
        bool IsScript(string l_str)
        {
            if (l_str[0] == '\0' || (l_str[0] != 's' && l_str[0] != 'S')) {
                return false;
            }
            if (l_str[1] == '\0' || (l_str[1] != 'c' && l_str[1] != 'C')) {
                return false;
            }
            if (l_str[2] == '\0' || (l_str[2] != 'r' && l_str[2] != 'R')) {
                return false;
            }
            if (l_str[3] == '\0' || (l_str[3] != 'i' && l_str[3] != 'I')) {
                return false;
            }
            if (l_str[4] == '\0' || (l_str[4] != 'p' && l_str[4] != 'P')) {
                return false;
            }
            if (l_str[5] == '\0' || (l_str[5] != 't' && l_str[5] != 'T')) {
                return false;
            }
            
            return true;		
        }

        /// <summary>
        /// Scans from iPos for "&lt;/script" and returns the position of the '&gt;' after it, which
        /// GetTag uses as the inclusive end of the script piece.
        /// </summary>
        int FindEndScrpitTag(string l_data, int iPos)
        {
            char[] data = l_data.ToCharArray();

        	// An unclosed script runs to the end of the caller's text, short of the root end tag.
        	while (iPos + 1 < data.Length - _Text_ROOT_EL_E_.Length && data[iPos] != '\0') {
        		if (data[iPos] == '<' && data[iPos+1] == '/' && IsScript(l_data.Substring(iPos + 2))) {
        			while (true) {
        				iPos++;
        				
                        if (data[iPos] == '\0')
        					break;
        				
                        if (data[iPos] == '>')
        					break;
        			}
        			break;
        		}	
        		iPos++;
        	}

        	return iPos;
        }

        /// <summary>
        /// ASCII letters only, so '&lt;' followed by any other letter never starts a tag.
        /// </summary>
        bool IsCharAZ(char l_char)
        {
            if (('A' <= l_char && l_char <= 'Z') || ('a' <= l_char && l_char <= 'z')) {
                return true;
            }
        
        	return false;
        }
        
        /// <summary>
        /// '&lt;' starts a tag only when a letter, '!' or '/' follows, so "a &lt; b" stays part of
        /// the text.
        /// </summary>
        bool IsTagStart(string l_data, int iPos)
        {
            char[] data = l_data.ToCharArray();

        	if (data[iPos] == '<') {
        		if (IsCharAZ(data[iPos+1])  /* A - z */
        			  || '!' == data[iPos+1]  /* !     */
        			  || '/' == data[iPos+1]) /* /     */
        		{
        			return true;
        		}
        	}
        	
        	return false;
        }

        /// <summary>
        /// Returns the position of the next tag start; GetTag subtracts 1 to get the last character
        /// of a text run.
        /// </summary>
        int FindTag(string l_data, int iPos)
        {
            char[] data = l_data.ToCharArray();

            if (iPos > l_data.Length) {
                return iPos;
            }

            while (data[iPos] != '\0') {
                if (IsTagStart(l_data, iPos)) {						
                    break;
                }

                iPos++;
            }

            return iPos;
        }

        /// <summary>
        /// Climbs from the current element toward the element that end tag closes. Each unmatched
        /// element on the way hands its children to its own parent, where they are appended after
        /// their former parent. Example "&lt;div&gt;&lt;b&gt;x&lt;/div&gt;": x has no children, B
        /// hands x to DIV so DIV holds [B, x], and DIV takes the end tag and returns its parent as
        /// the new current. A match exists because GetHtmlElement demotes unmatched end tags to
        /// text.
        /// </summary>
        HTML_ELEMENT ProcessUplinkChild(HTML_ELEMENT pCu, HTML_ELEMENT endElement)
        {
            if (pCu.IsTagEqual(endElement))//TAG가 같다면 끝까지 올라간 것
            {
				pCu.m_sTag.m_strEndTag = endElement.m_sTag.m_strFullHtml;
				pCu.m_sEndTag = endElement.m_sTag;
				return pCu.m_pParent;	// new current. Find parent!
            }

            pCu.m_pParent.m_vectorChild.AddRange(pCu.m_vectorChild);

			foreach (HTML_ELEMENT pChild in pCu.m_vectorChild)
            {
				//부모 변경
				pChild.m_pParent = pCu.m_pParent;
            }

            pCu.m_vectorChild.Clear();
			
			return ProcessUplinkChild(pCu.m_pParent, endElement);
        }

        /// <summary>
        /// Reads the next piece at nPos and wraps it in an element; returns null when GetTag
        /// reports the end of input.
        /// </summary>
        HTML_ELEMENT GetHtmlElement(HTML_ELEMENT pParent, string strHtml, ref int nPos, ref int nIndex, bool bAttr)
        {
            HTML_ELEMENT pCu;
            STRUCT_TAG sTag;

            sTag = new STRUCT_TAG();
            pCu = null;

            if (GetTag(ref strHtml, ref nPos, ref sTag))
            {

                pCu = new HTML_ELEMENT(pParent, nIndex);
                
                if (sTag.m_enumTag == ENUM_TAG.TAG_2_END) {
                    //현재 process트리에 닫히지않은 TAG가 없다면 (잘못 만들어진 내용이라는 것)
					if (pParent.IsOneOfParentMatchTag(ref sTag.m_strTag) == false) {
						//잘못된 TAG이므로 닫히지 않은 TAG로 만들어 버림.
						sTag.m_enumTag = ENUM_TAG.TAG_1_TEXT;
						nIndex++;
					}
				}
				else
					nIndex++;
				
				// Matched end tags are also added to the flat list, but never attached as
				// children.
				m_vectorElement.Add(pCu);

                pCu.m_strInnerHtml = sTag.m_strTag;
				
                pCu.m_sTag = sTag;

                if( bAttr )
                    pCu.MakeAttribute();

                m_hashElement[pCu.m_nIndex] = pCu;
                slElement[pCu.m_strName] = pCu;

                // Only matched end tags get index -1; every other piece is attached to the current
                // parent.
                if (sTag.m_enumTag != ENUM_TAG.TAG_2_END)
                {
                    if (pParent != null)
                    {
                        pParent.m_vectorChild.Add(pCu);
                    }
                }
                else
                {
                    if (pCu != null)
                    {
                        pCu.m_nIndex = -1;
                    }
                }
            }

            return pCu;
        }
        /// <summary>
        /// Returns the synthetic root; after the root's own end tag closes it, the current parent
        /// becomes null and nPos lies past the string, so GetTag's index check fails and the loop
        /// ends.
        /// </summary>
        HTML_ELEMENT _Parser(string strHtml, bool bAttr)
        {
            int nPos;
            int nIndex;
            string strNewHtml;
            HTML_ELEMENT pRoot;
            HTML_ELEMENT pElement;

            // insert root tag
            nPos = 0;
            nIndex = 0;
            // Example: "<p>hi</p>" becomes "<R_!_ROOT_!_><p>hi</p></R_!_ROOT_!_>", so elements
            // left open are closed by the root end tag.
            strNewHtml = _Text_ROOT_EL_S_ + strHtml + _Text_ROOT_EL_E_;

            // make root tag
            pRoot = GetHtmlElement(null, strNewHtml, ref nPos, ref nIndex, bAttr);

            HTML_ELEMENT returnRoot = pRoot;
            pElement = GetHtmlElement(pRoot, strNewHtml, ref nPos, ref nIndex, bAttr);

            while (pElement != null)
            {
                // An end tag moves the current parent back up the open chain; any other piece,
                // text and comments included, becomes the current parent for what follows.
                if (pElement.m_sTag.m_enumTag == ENUM_TAG.TAG_2_END ) {
                    // 2. '</A' or '</'
                    pRoot = ProcessUplinkChild(pElement.m_pParent, pElement);
                }
                else {
                    pRoot = pElement;
                }
                pElement = GetHtmlElement(pRoot, strNewHtml, ref nPos, ref nIndex, bAttr);
            }

            return returnRoot;
        }

        /// <summary>
        /// The start tag's length is subtracted from every position in GetTag, and the end tag's
        /// length bounds the comment and script scans.
        /// </summary>
        private const string _Text_ROOT_EL_S_ = "<R_!_ROOT_!_>";
        private const string _Text_ROOT_EL_E_ = "</R_!_ROOT_!_>";

        /// <summary>
        /// Works from the leaves up: an element's outer HTML is its own text, then its children's
        /// outer HTML in order, then its end tag text. For "&lt;b&gt;x&lt;/b&gt;", B gets
        /// "&lt;b&gt;" + "x" + "&lt;/b&gt;". Because children of unclosed elements are lifted, the
        /// result follows the source order.
        /// </summary>
        string MakeHtml(HTML_ELEMENT pEl)
        {
            if (pEl.m_vectorChild.Count <= 0)
            {
                pEl.m_strInnerHtml = "";
                pEl.m_strOutterHtml = pEl.m_sTag.m_strFullHtml;//<TAG>
                pEl.m_strOutterHtml += pEl.m_sTag.m_strEndTag;//</TAG>
                return pEl.m_strOutterHtml;
            }

            string strHtml;

            strHtml = "";
            foreach (HTML_ELEMENT pChild in pEl.m_vectorChild)
            {
                strHtml += MakeHtml(pChild);//child 까지 똑같이 해주면서 strHtml에 그 child의 Html(inner Html)을 추가시킴
            }

            pEl.m_strInnerHtml = strHtml;
            pEl.m_strOutterHtml = pEl.m_sTag.m_strFullHtml;
            pEl.m_strOutterHtml += strHtml;
            pEl.m_strOutterHtml += pEl.m_sTag.m_strEndTag;

            return pEl.m_strOutterHtml;
        }

        /////////////////////////////////////////////////////////////////
        // Make Text
        string MakeText(HTML_ELEMENT pEl)
        {
            if (pEl.m_vectorChild.Count <= 0)
            {
                pEl.m_strInnerText = "";
                pEl.m_strOutterText = "";

                if (pEl.m_sTag.m_enumTag == ENUM_TAG.TAG_1_TEXT)
                {
                    pEl.m_strOutterText = pEl.m_sTag.m_strFullHtml;
                }

                return pEl.m_strOutterText;
            }

            string strHtml;
            
            strHtml = "";
            foreach (HTML_ELEMENT pChild in pEl.m_vectorChild)
            {
                strHtml += MakeText(pChild);
            }

            //본인이 Text일때만 m_strOutterText에 본인 Text도 합침
            pEl.m_strInnerText = strHtml;
            pEl.m_strOutterText = "";

            // Text pieces can hold children, because any following piece becomes their child, so
            // their own text goes before their children's.
            if (pEl.m_sTag.m_enumTag == ENUM_TAG.TAG_1_TEXT)
            {
                pEl.m_strOutterText = pEl.m_sTag.m_strFullHtml;
            }

            pEl.m_strOutterText += strHtml;

            return pEl.m_strOutterText;
        }
        /////////////////////////////////////////////////////////////////
        // Get Tag
        bool GetTag(ref string l_data, ref int iPos, ref STRUCT_TAG l_tag)
        {
            try
            {
                if (l_data[iPos] == '\0')
                {
                    return false;
                }
            }
            catch (IndexOutOfRangeException e)
            {
                Console.Write("ckas4html::bool GetTag" + e.Message);
                return false;
            }

            string strBuffer = "";
            bool bForSet = false;

            l_tag.m_enumTag = ENUM_TAG.TAG_Z_FORCE_DWORD ;
            // Script is tested first, so "<script" never becomes a plain start tag; "</" needs a
            // letter after it, and other '<' pieces fall through to text.
            if (l_data[iPos] == '<') {
                if (IsScript(l_data.Substring(iPos + 1))) {
                    l_tag.m_enumTag = ENUM_TAG.TAG_4_SCRIPT;
                }
                else if( l_data[iPos+1] == '/' && IsCharAZ(l_data[iPos + 2])) {
                    l_tag.m_enumTag = ENUM_TAG.TAG_2_END;
                }
                else if (IsCharAZ(l_data[iPos+1])) {
                    l_tag.m_enumTag = ENUM_TAG.TAG_0_START;
                }
                else if (l_data[iPos+1] == '!') {
                    l_tag.m_enumTag = ENUM_TAG.TAG_3_COMMENT;
                }
            }
            // 첫 문자가 '<'이 아니면 Text라고 스킵 지정
            if( l_tag.m_enumTag == ENUM_TAG.TAG_Z_FORCE_DWORD )
            {
                l_tag.m_enumTag = ENUM_TAG.TAG_1_TEXT;
            }

            l_tag.m_nStartPos = iPos;

            switch( l_tag.m_enumTag )
            {
            case ENUM_TAG.TAG_3_COMMENT:
                // "<!--" ends at "-->", "<!-" ends at "->", and any other "<!" ends at the first
                // '>'. m_nEndPos points at the last character of the closer. An unclosed "<!--" or
                // "<!-" runs to the end of the caller's text, short of the root end tag.
                if (l_data[l_tag.m_nStartPos + 2] == '-' && l_data[l_tag.m_nStartPos + 3] == '-') {
                    bool stop = false;
                    while (iPos < l_data.Length - _Text_ROOT_EL_E_.Length && l_data[iPos] != '\0' && (l_data[iPos+1] != '\0' && l_data[iPos+2] != '\0')) {
                        if (l_data[iPos] == '-' && l_data[iPos+1] == '-' && l_data[iPos+2] == '>') {
                            l_tag.m_nEndPos = iPos+2;
                            // After "-->", iPos moves to the character following it, unless that
                            // character is NUL.
                            if (l_data[iPos + 3] != '\0') {
                                iPos += 3;
                            }
                            else {
                                iPos += 2;
                            }
                            stop = true;
                            break;
                        }
                        iPos++;
                    }
                    if (stop == false) {
                        l_tag.m_nEndPos = iPos - 1;
                    }
                }
                else if (l_data[l_tag.m_nStartPos + 2] == '-') {
                    bool stop = false;
                    while (iPos < l_data.Length - _Text_ROOT_EL_E_.Length && l_data[iPos] != '\0' && l_data[iPos+1] != '\0') {
                        if (l_data[iPos] == '-' && l_data[iPos+1] == '>') {
                            l_tag.m_nEndPos = iPos+1;
                            if (l_data[iPos + 2] != '\0') {
                                iPos += 2;
                            }
                            else {
                                iPos++;
                            }
                            stop = true;
                            break;
                        }
                        iPos++;
                    }
                    if (stop == false) {
                        l_tag.m_nEndPos = iPos - 1;
                    }
                }
                else {
                    // Any other "<!" piece, such as a doctype, ends at the first '>'.
                    while (l_data[iPos] != '\0' && l_data[iPos] != '>') {
                        iPos++;
                    }
                    l_tag.m_nEndPos = iPos;
                    if (l_data[iPos] != '\0')
                        iPos++;
                }
                break;
            case ENUM_TAG.TAG_0_START:
            case ENUM_TAG.TAG_2_END:
                // Start and end tags both run to the first '>'; m_nEndPos stays on the '>', and
                // iPos moves past it.
                while (l_data[iPos] != '\0' && l_data[iPos] != '>') {
                    iPos++;
                }
                l_tag.m_nEndPos = iPos;
                if (l_data[iPos] != '\0')
                    iPos++;
                break;
            case ENUM_TAG.TAG_1_TEXT:
                // The search starts one past iPos because the current character may be a '<' that
                // does not start a tag. For "a<b>" at 0, FindTag returns 1, so the text ends at 0
                // and iPos moves to 1.
                l_tag.m_nEndPos = FindTag(l_data, iPos + 1) - 1;
                iPos = l_tag.m_nEndPos + (((char)l_data[l_tag.m_nEndPos] == '\0')? 0 : 1);
                break;
            case ENUM_TAG.TAG_4_SCRIPT:
                // The script piece covers the whole element, from "<script" through "</script>",
                // body included.
                l_tag.m_nEndPos = FindEndScrpitTag(l_data, iPos);
                iPos = l_tag.m_nEndPos + (((char)l_data[l_tag.m_nEndPos] == '\0')? 0 : 1);
                break;
            }

            int nLength;
			
            // Bounds are inclusive, hence the +1.
            nLength = l_tag.m_nEndPos - l_tag.m_nStartPos + 1;

            l_tag.m_strFullHtml = l_data.Substring(l_tag.m_nStartPos, nLength);

            int nSpacePos;
			
            // First space or '>' in the piece, turned into a position in the full string so that
            // it can be compared with the bounds.
            nSpacePos = l_tag.m_strFullHtml.IndexOfAny(" >".ToCharArray());
            if( nSpacePos != -1 )
            {
                nSpacePos += l_tag.m_nStartPos;
            }
            switch( l_tag.m_enumTag)
            {
            case ENUM_TAG.TAG_0_START:
			case ENUM_TAG.TAG_4_SCRIPT:
                {
                int nTempLength;
                // The tag name runs from after '<' up to the first space or '>', else the closing position.
                // For "<DIV class=x>" at 0, the space is at 4: 4-0-1 = 3 gives "DIV".
                nTempLength = (nSpacePos == -1 ? l_tag.m_nEndPos : nSpacePos)
                                        - l_tag.m_nStartPos - 1;
                l_tag.m_strTag = l_tag.m_strFullHtml.Substring(1, nTempLength);
                }
                break;
            case ENUM_TAG.TAG_2_END:
                {
                int nTempLength;
                // Same as above, but skipping "</": for "</DIV>" at 0 the '>' is at 5, so 5-0-2 =
                // 3 gives "DIV".
                nTempLength = (nSpacePos == -1 ? l_tag.m_nEndPos : nSpacePos)
                                        - l_tag.m_nStartPos - 2;
                l_tag.m_strTag = l_tag.m_strFullHtml.Substring(2, nTempLength);
                }
                break;
            case ENUM_TAG.TAG_3_COMMENT:
                // The "!" name lets RemoveAllUnnecessaryElement treat comments as a tag type to
                // evict.
                l_tag.m_strTag = "!";
                break;
            default:
                l_tag.m_strTag = "_!_TEXT_";
                break;
            }
			//Trim은 공백/탭/줄바꿈 문자 모두 trim하는 것. 읽기 편하게 하려고 쓴 것.
			l_tag.m_strTag = l_tag.m_strTag.Trim("\n\r \t".ToCharArray());
            // Upper case lets callers compare names such as "IFRAME" whatever case the source
            // used.
            l_tag.m_strTag = l_tag.m_strTag.ToUpper();

            // Positions now index the caller's unwrapped string: "<p>" at 13..15 in the wrapped
            // text becomes 0..2, and the synthetic root itself gets negative positions.
            l_tag.m_nStartPos -= _Text_ROOT_EL_S_.Length;
            l_tag.m_nEndPos -= _Text_ROOT_EL_S_.Length;
			
            // tag의 setting 이후 m_strFullHtml이 0이면, 즉 크기가 0이면
			// 다시 Get Tag를 간다.
            if ( l_tag.m_strFullHtml.Length == 0 )
            {
                return GetTag(ref l_data, ref iPos, ref l_tag);
            }
            
            return true;
        }

        /////////////////////////////////////////////////////////////////
        // Parser
        public void Parser(string strHtml, bool bAttr)
        {
            m_pRoot = _Parser(strHtml, bAttr);
            MakeHtml(m_pRoot);
            MakeText(m_pRoot);
        }

        /// <summary>
        /// Empties the element list and the index map so the next parse starts from an empty list.
        /// </summary>
        public void Clear()
        {
            // remove hash
            m_vectorElement.Clear();
            m_hashElement.Clear();
        }

        /// <summary>
        /// The SortedList indexer throws KeyNotFoundException for an index that was never stored.
        /// </summary>
        public HTML_ELEMENT GetElement(int nIndex)
        {
            return m_hashElement[nIndex];
        }

        public HTML_ELEMENT GetElement(string pName)
        {
			if( slElement.ContainsKey(pName) == false )
				return null;
            return slElement[pName];
        }


        int GetSize()
        {
            return m_hashElement.Count;
        }

        HTML_ELEMENT GetRootHtml()
        {
            return m_pRoot;
        }

        /// <summary>
        /// Returns the first IFRAME or SCRIPT that points at a Synelin gallery or counter, or the
        /// first DIV with id "zsr" or "zgr".
        /// </summary>
        HTML_ELEMENT GetSynelinSourceElement(string strHtml)
        {
            // Reparses on every call so that element positions match the current strHtml, which
            // may have been shortened by an earlier removal.
            Clear();
            Parser(strHtml, true);

            foreach (HTML_ELEMENT pElement in m_vectorElement)
            {
                if (pElement.m_sTag.m_strTag == "IFRAME" || pElement.m_sTag.m_strTag == "SCRIPT")
                {
                    string strTemp;

                    strTemp = pElement.m_sTag.m_strFullHtml;
                    // Lower-cased so the substring test ignores the case of the source.
                    strTemp = strTemp.ToLower();

                    if (strTemp.IndexOf("www.synelin.co.kr/gallery") != -1 ||
                        strTemp.IndexOf("www.synelin.co.kr/counter") != -1)
                    {
                        return pElement;
                    }
                }

                // The id is compared case-sensitively, as MakeAttribute stored it.
                if (pElement.m_sTag.m_strTag == "DIV" && pElement.m_strID == "zsr")
                {
                    return pElement;
                }

                if (pElement.m_sTag.m_strTag == "DIV" && pElement.m_strID == "zgr")
                {
                    return pElement;
                }
            }

            return null;
        }

        /// <summary>
        /// Cuts the start tag text, then the end tag text, and keeps everything between them.
        /// Example "&lt;div id=zsr&gt;x&lt;/div&gt;": removing 12 characters at 0 leaves
        /// "x&lt;/div&gt;"; the end tag moves from 13..18 to 1..6, and removing 6 characters leaves
        /// "x".
        /// </summary>
        void RemoveElementOnText(HTML_ELEMENT pEl, ref string strHtml)
        {
            strHtml = strHtml.Remove(pEl.m_sTag.m_nStartPos, pEl.m_sTag.Length + 1);

			// The end tag lies after the start tag, so its positions move left by the number of
			// characters just removed.
			if( pEl.m_sEndTag != null ) {
				pEl.m_sEndTag.m_nStartPos -= pEl.m_sTag.Length + 1;
				pEl.m_sEndTag.m_nEndPos -= pEl.m_sTag.Length + 1;
				strHtml = strHtml.Remove(pEl.m_sEndTag.m_nStartPos, pEl.m_sEndTag.Length + 1);
			}

            // The stored positions no longer match the shortened string, so the parse state is
            // dropped.
            Clear();
        }

        public void RemoveAllSynelinSource_(ref string strHtml)
        {
            HTML_ELEMENT pEl = null;

            // Each pass removes one element and reparses; the loop ends once no element matches.
            do
            {
                pEl = GetSynelinSourceElement(strHtml);

                if (pEl != null)
                {
					RemoveElementOnText(pEl, ref strHtml);
                }
            } while (pEl != null);
        }

        /// <summary>
        /// Evicts whole IFRAME, SCRIPT, A, EMBED and comment elements whose text contains any
        /// listed substring, and OBJECT elements whose inner HTML does; in other elements the
        /// matched substring is cut out of the tag text. The edited tree is then written back into
        /// strHtml.
        /// </summary>
        public void RemoveAllUnnecessaryElement(ref string strHtml, string pCode, params string[] pExceptions)
        {
            Clear();

            string[] values =
            {
                ".auction.co.kr"
                , "gmarket.co.kr/challenge"
                , ".interpark."
                , ".11st."
                , ".onket."
                , ".gsestore."
                , "www.playauto."
                , "플레이오토"
                , "옥션"
                , "지마켓"
                , "셀러인사이드"
                , "www.sellerinside.com/mypage/counter.jsp"
                , "www.sellerinside.com/mypage/gallery.jsp"
                , "셀게이트"
                , "www.sellgate."
                , "저스트셀"
                , "www.justsell."
                , ".synelin."
                , "registered by zgr-for-gs"
                , ".helpseller."
                , ".sellermoon."
                , "'synelin'"
                , "z4itemsmgr"
            };

            // pCode picks one entry and appends "self" to it, so that entry then matches only
            // where the text continues with "self"; any other code leaves the list as it is.
            switch (pCode)
            {
                case "A":
                {
                    values[0] += "self";
                    break;
                }
                case "G":
                {
                    values[1] += "self";
                    break;
                }
                case "S":
                {
                    values[5] += "self";
                    break;
                }
                case "I":
                {
                    values[2] += "self";
                    break;
                }
                case "1":
                {
                	values[3] += "self";
                	break;
                }
                default:
                    break;
            }

			// Tag types removed whole; any other tag only has the matched substring cut out of its
			// text.
			List<string> removeTagList = new List<string>();

			removeTagList.Add("IFRAME");
			removeTagList.Add("SCRIPT");
			removeTagList.Add("A");
			removeTagList.Add("!");
			removeTagList.Add("EMBED");

            Parser(strHtml, true);
            List<HTML_ELEMENT> evictList = new List<HTML_ELEMENT>();
        
            foreach (HTML_ELEMENT pElement in m_vectorElement)
            {
                // it means it is an embedded flash
                if (pElement.m_sTag.m_strTag == "OBJECT") {
                    foreach (string value in values) {
                        if (pElement.m_strInnerHtml.IndexOf(value) != -1) {
                            evictList.Add(pElement);
                        }
                    }
                }

                // Matching runs on a lower-case copy, and the position found there is used to cut
                // both the copy and the original text.
                string fullHtml = pElement.m_sTag.m_strFullHtml.ToLower();

                foreach (string value in values) {
                    int pos = fullHtml.IndexOf(value);
                    
                    if (pos != -1) {
						// especial case
						if (removeTagList.IndexOf(pElement.m_sTag.m_strTag) != -1)
						{
							bool need = true;
							
							// An element is kept when its text holds any of the caller's exception
							// strings together with the hard-coded marker; the break below then
							// stops checking further substrings for it.
							foreach (string exceptValue in pExceptions)
							{
								if (fullHtml.Contains(exceptValue) && fullHtml.Contains(".synelin."))
								{
									need = false;
									break;
								}				
							}

							if (need == false)
								break;
						}

						// Eviction is recorded here and done after the loop, because removing from
						// m_vectorElement inside foreach would throw.
						if (removeTagList.IndexOf(pElement.m_sTag.m_strTag) != -1) {
		                    evictList.Add(pElement);
                            break;
                        }
                        // remove search value
                        pElement.m_sTag.m_strFullHtml = pElement.m_sTag.m_strFullHtml.Remove(pos, value.Length);
                        // The copy is cut the same way so that later positions found in it still
                        // line up with the original.
                        fullHtml = fullHtml.Remove(pos, value.Length);
                    }
                }
            }

            foreach (HTML_ELEMENT pEl in evictList) {
                m_vectorElement.Remove(pEl);
                m_hashElement.Remove(pEl.m_nIndex);
                
                // delete reference
                if (pEl.m_pParent != null) {
                    // Removing the element from its parent's children drops its start tag, end tag
                    // and whole subtree from the rebuilt HTML.
                    pEl.m_pParent.m_vectorChild.Remove(pEl);
                }
            }

            // The result is the root's inner HTML, so the synthetic root tags never reach the
            // caller. With no children and nothing evicted, strHtml is returned unchanged.
            if (m_pRoot.m_vectorChild.Count != 0 || evictList.Count != 0) {
                // MakeHtml rebuilds the tree from the edited m_strFullHtml values.
                strHtml = MakeHtml(m_pRoot);
                strHtml = m_pRoot.m_strInnerHtml;
            }
        }

    }	// End Of class
	
	
}	// End Of Namespace
