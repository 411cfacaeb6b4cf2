/*
 * Parses an HTML string into a flat, document-ordered list of pieces (tags, end tags, comments,
 * scripts, textareas and text runs) and into a shallow tree under a synthetic root element.
 * Analasys calls GetHtmlElement in a loop, numbers each piece by its position in m_listHE and
 * hangs it under the root, nesting earlier siblings when a matching end tag arrives. The lookup
 * methods scan m_listHE by tag and by a case-insensitive substring of each piece's source. The
 * MakeDataTable overloads build string-typed DataTables from table, row and cell pieces. Analasys
 * must run first, since the lookups and GetHtml/GetText read the lists and root it fills.
 */
namespace zalveren
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class z4html3
    {
        /// <summary>
        /// Every parsed piece in source order; a piece's Index equals its position here.
        /// </summary>
        private List<z4htmlElement> m_listHE;
        private string m_sourceHtml;
        /// <summary>
        /// Synthetic container for the tree; only Analasys sets it, so GetHtml, GetText and
        /// GetRootChild need a parsed instance.
        /// </summary>
        private z4htmlElement m_root;
        /// <summary>
        /// Static counter shared by all instances, bumped once per GetHtmlElement call.
        /// </summary>
        private static int debugindex = 0;
        public static string TRHTML = "TRHTML";

        public z4html3()
        {
            this.m_listHE = new List<z4htmlElement>();
        }

        public static z4html3 CreateByString(string pHtml)
        {
            return CreateByString(ref pHtml);
        }

        public static z4html3 CreateByString(ref string pHtml)
        {
            z4html3 z4html = new z4html3();
            z4html.Analasys(ref pHtml);
            return z4html;
        }

        /// <summary>
        /// Runs until pos reaches the end of the input; GetHtmlElement always advances pos past the
        /// piece it returns.
        /// </summary>
        public void Analasys(ref string pHtml)
        {
            new List<string>();
            this.m_sourceHtml = pHtml;
            this.m_root = new z4htmlElement();
            int pos = 0;
            while (true)
            {
                if (this.m_sourceHtml.Length <= pos)
                {
                    break;
                }
                // pos is passed by ref and moved to the first character after this piece.
                z4htmlElement item = this.GetHtmlElement(ref this.m_sourceHtml, ref pos);
                item.Index = this.m_listHE.Count;
                this.m_listHE.Add(item);
                switch (item.EeHtmlElementType)
                {
                    case e_Z4HtmlElementType.NONE:
                        continue;

                    case e_Z4HtmlElementType.COMMENT:
                    case e_Z4HtmlElementType.SCRIPT:
                    case e_Z4HtmlElementType.COMMON:
                    case e_Z4HtmlElementType.TEXTAREA:
                        item.Parent = this.m_root;
                        this.m_root.Child.Add(item);
                        continue;

                    // Text goes inside the last root child whenever that child, whatever its type,
                    // has no end tag yet; otherwise it becomes a root child.
                    case e_Z4HtmlElementType.TEXT:
                        if ((this.m_root.Child.Count != 0) && (this.m_root.Child[this.m_root.Child.Count - 1].EndTagElement == null))
                        {
                            item.Parent = this.m_root.Child[this.m_root.Child.Count - 1];
                            this.m_root.Child[this.m_root.Child.Count - 1].Child.Add(item);
                            continue;
                        }
                        item.Parent = this.m_root;
                        this.m_root.Child.Add(item);
                        continue;

                    // An end tag closes the latest root child with an equal Tag, pulling every
                    // root child after it down into it. Example: root children [table, tr, td,
                    // "x"] and "</td>" finds td at 2, moves "x" under td and sets td's end tag; a
                    // later "</tr>" finds tr at 1 and moves td under tr.
                    case e_Z4HtmlElementType.END:
                    {
                        int index = this.FindLastIndexOfTag(this.m_root.Child, item);
                        if (index != -1)
                        {
                            if (index != (this.m_root.Child.Count - 1))
                            {
                                // Number of siblings after the match; with 4 children and a match
                                // at 1 this is 2.
                                int count = (this.m_root.Child.Count - index) - 1;
                                List<z4htmlElement> collection = this.m_root.Child.GetRange(index + 1, count);
                                this.m_root.Child.RemoveRange(index + 1, count);
                                this.m_root.Child[index].Child.AddRange(collection);
                                foreach (z4htmlElement child in collection)
                                {
                                    child.Parent = this.m_root.Child[index];
                                }
                            }
                            // The matched end tag stays in m_listHE but is not added to any child
                            // list; it is only linked as the opener's EndTagElement.
                            this.m_root.Child[index].EndTagElement = item;
                        }
                        else
                        {
                            // An end tag with no opener left among the root children is kept as a
                            // plain root child.
                            item.Parent = this.m_root;
                            this.m_root.Child.Add(item);
                        }
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Header columns come from the first table whose source contains pTableCol, body rows from
        /// the first table whose source contains pTableBody. Returns null when no header table or
        /// header row is found, and the empty-bodied table when no body table matches.
        /// </summary>
        public System.Data.DataTable MakeDataTable(string pTableCol, string pTableBody, bool bTRHTML)
        {
            z4htmlElement[] tables = this.GetElementByTagWithExpression("table", pTableCol);
            if (tables.Length == 0)
            {
                return null;
            }
            System.Data.DataTable table = this.MakeDataTableColum(tables[0]);
            if (table == null)
            {
                return null;
            }
            tables = this.GetElementByTagWithExpression("table", pTableBody);
            if (tables.Length == 0)
            {
                return table;
            }
            // Rows without td cells, such as header rows made only of th, are skipped below.
            z4htmlElement[] rows = tables[0].GetTag("tr");
            if (bTRHTML)
            {
                // Added after the header columns, so data cells keep positions 0 to n-1 and the
                // TRHTML column is last.
                table.Columns.Add(TRHTML, typeof(string));
            }
            for (int i = 0; i < rows.Length; i++)
            {
                z4htmlElement[] cells = rows[i].GetTag("td");
                if (cells.Length != 0)
                {
                    DataRow row = table.NewRow();
                    if (bTRHTML)
                    {
                        // Stores the row's source text in the TRHTML column.
                        row[TRHTML] = rows[i].SourceLine;
                    }
                    // Cells are written by position; td cells beyond the header columns are
                    // skipped.
                    for (int j = 0; (j < cells.Length) && (j < (table.Columns.Count - (bTRHTML ? 1 : 0))); j++)
                    {
                        row[j] = Z4Utility.HtmlDecode(cells[j].GetText(true).Trim());
                    }
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        /// <summary>
        /// Picks the pIndex-th table (all tables when pTableExress is null, otherwise those whose
        /// source contains it), uses row 0 for headers and fills later rows. pHtmlCol names one
        /// column that receives cell HTML instead of decoded text. With bGetInvalidTDS, rows whose
        /// td count differs from the header count are re-read through GetTagSubChild(pEXTD).
        /// </summary>
        public System.Data.DataTable MakeDataTable(string pTableExress, int pIndex, int? pHtmlCol, bool bGetInvalidTDS, string pEXTD)
        {
            DataRow row;
            int col;
            z4htmlElement[] tables = null;
            tables = (pTableExress == null) ? this.GetElementByTag("table") : this.GetElementByTagWithExpression("table", pTableExress);
            if (tables.Length <= pIndex)
            {
                return null;
            }
            z4htmlElement tableElement = tables[pIndex];
            z4htmlElement[] rows = tableElement.GetTag("tr");
            // The tbody fallback is tried only when pHtmlCol is exactly -1; null or any other
            // value returns null on a table without direct tr hits.
            if (rows.Length == 0)
            {
                if (pHtmlCol == -1)
                {
                    rows = tableElement.GetTag("tbody");
                    if (rows.Length != 0)
                    {
                        rows = rows[0].GetTag("tr");
                    }
                }
                if (rows.Length == 0)
                {
                    return null;
                }
            }
            System.Data.DataTable table = new System.Data.DataTable("htmlTable");
            // th cells are preferred for headers; td cells are used when the first row has none.
            z4htmlElement[] headers = rows[0].GetTag("th");
            if (headers.Length == 0)
            {
                headers = rows[0].GetTag("td");
                if (headers.Length == 0)
                {
                    return null;
                }
            }
            foreach (z4htmlElement header in headers)
            {
                table.Columns.Add(header.GetText(true).Trim(), typeof(string));
            }
            int count = table.Columns.Count;
            for (int i = 1; i < rows.Length; i++)
            {
                z4htmlElement[] cells = rows[i].GetTag("td");
                // A row with no td still reaches the branch below when bGetInvalidTDS is set,
                // since 0 never equals a nonzero header count.
                if ((cells.Length != 0) || bGetInvalidTDS)
                {
                    // Only rows with exactly one cell per header are taken as regular rows.
                    if (cells.Length == count)
                    {
                        row = table.NewRow();
                        for (int j = 0; j < cells.Length; j++)
                        {
                            if (pHtmlCol == j)
                            {
                                row[j] = cells[j].GetHtml(true);
                            }
                            else
                            {
                                row[j] = Z4Utility.HtmlDecode(cells[j].GetText(true).Trim());
                            }
                        }
                        table.Rows.Add(row);
                    }
                    else if (bGetInvalidTDS)
                    {
                        cells = rows[i].GetTagSubChild(pEXTD);
                        // More sub-cells than headers: a new row takes the first count cells and
                        // the surplus goes to columns ex0, ex1 and on. Example: 3 headers and 5
                        // sub-cells put cells 3 and 4 into ex0 and ex1.
                        if (cells.Length > count)
                        {
                            row = table.NewRow();
                            for (col = 0; col < count; col++)
                            {
                                row[col] = Z4Utility.HtmlDecode(cells[col].GetText(true).Trim());
                            }
                            for (col = 0; col < (cells.Length - count); col++)
                            {
                                string columnName = "ex" + col.ToString();
                                if (!table.Columns.Contains(columnName))
                                {
                                    table.Columns.Add(columnName, typeof(string));
                                }
                                // The surplus columns read the cells beyond the header count.
                                row[columnName] = Z4Utility.HtmlDecode(cells[count + col].GetText(true).Trim());
                            }
                            table.Rows.Add(row);
                        }
                        else if (cells.Length < count)
                        {
                            row = table.Rows[table.Rows.Count - 1];
                            for (col = 0; col < cells.Length; col++)
                            {
                                string columnName = "ex" + col.ToString();
                                if (!table.Columns.Contains(columnName))
                                {
                                    table.Columns.Add(columnName, typeof(string));
                                }
                                row[columnName] = Z4Utility.HtmlDecode(cells[col].GetText(true).Trim());
                            }
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Like the previous overload, but headers come from row pColumTRIndex and only later rows
        /// whose td count equals the header count are kept; rows before the header row are ignored.
        /// </summary>
        public System.Data.DataTable MakeDataTable(string pTableExress, int pIndex, int pColumTRIndex)
        {
            z4htmlElement[] tables = null;
            tables = (pTableExress == null) ? this.GetElementByTag("table") : this.GetElementByTagWithExpression("table", pTableExress);
            if (tables.Length <= pIndex)
            {
                return null;
            }
            z4htmlElement tableElement = tables[pIndex];
            z4htmlElement[] rows = tableElement.GetTag("tr");
            if (rows.Length <= pColumTRIndex)
            {
                return null;
            }
            System.Data.DataTable table = new System.Data.DataTable("htmlTable");
            z4htmlElement[] headers = rows[pColumTRIndex].GetTag("th");
            if (headers.Length == 0)
            {
                headers = rows[pColumTRIndex].GetTag("td");
                if (headers.Length == 0)
                {
                    return null;
                }
            }
            foreach (z4htmlElement header in headers)
            {
                // A repeated header text gets the header piece's Index appended, e.g. a second
                // "Name" header at Index 47 becomes "Name47", so Columns.Add does not meet a
                // duplicate name.
                if (table.Columns.Contains(header.GetText(true).Trim()))
                {
                    table.Columns.Add(header.GetText(true).Trim() + header.Index, typeof(string));
                }
                else
                {
                    table.Columns.Add(header.GetText(true).Trim(), typeof(string));
                }
            }
            int count = table.Columns.Count;
            for (int i = 1 + pColumTRIndex; i < rows.Length; i++)
            {
                z4htmlElement[] cells = rows[i].GetTag("td");
                if (cells.Length == count)
                {
                    DataRow row = table.NewRow();
                    for (int j = 0; j < cells.Length; j++)
                    {
                        row[j] = Z4Utility.HtmlDecode(cells[j].GetText(true).Trim());
                    }
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        /// <summary>
        /// Scans backward so the most recent open element with the same Tag wins; returns -1 when
        /// none matches. Any root child, including text and unmatched end tags, takes part in the
        /// comparison.
        /// </summary>
        private int FindLastIndexOfTag(List<z4htmlElement> pListEl, z4htmlElement pEndTag)
        {
            for (int i = pListEl.Count - 1; i >= 0; i--)
            {
                if (pListEl[i].Tag.CompareTo(pEndTag.Tag) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Finds one substring from iPos, ignoring case under the current culture. When the text is
        /// missing or iPos is past the end, returns Length-1 if bEnd is set, so an unterminated
        /// construct runs to the last character, and -1 otherwise.
        /// </summary>
        private int FindNearestPosInAny(ref string pContents, int iPos, bool bEnd, string pStrs)
        {
            if (pContents.Length <= iPos)
            {
                if (bEnd)
                {
                    return (pContents.Length - 1);
                }
                return -1;
            }
            int nearest = int.MaxValue;
            int found = pContents.IndexOf(pStrs, iPos, StringComparison.CurrentCultureIgnoreCase);
            if ((found != -1) && (found < nearest))
            {
                nearest = found;
            }
            if (nearest == int.MaxValue)
            {
                nearest = bEnd ? (pContents.Length - 1) : -1;
            }
            return nearest;
        }

        /// <summary>
        /// Returns the next '&lt;' followed by '!', '/', an ASCII letter or '?'; a '&lt;' followed
        /// by anything else, or as the last character, is skipped as ordinary text. Falls back to
        /// Length-1 or -1 by bEnd when none is found.
        /// </summary>
        private int FindNextTag(ref string pContents, int iStatrPos, bool bEnd)
        {
            if (pContents.Length <= iStatrPos)
            {
                if (bEnd)
                {
                    return (pContents.Length - 1);
                }
                return -1;
            }
            while ((iStatrPos = pContents.IndexOf('<', iStatrPos)) != -1)
            {
                if (((iStatrPos != -1) && ((pContents.Length - iStatrPos) > 1)) && (((pContents[iStatrPos + 1] == '!') || (pContents[iStatrPos + 1] == '/')) || this.IsCharAZQ(pContents[iStatrPos + 1])))
                {
                    return iStatrPos;
                }
                iStatrPos++;
            }
            if (bEnd)
            {
                return (pContents.Length - 1);
            }
            return -1;
        }

        /// <summary>
        /// Exact, case-sensitive Tag match in document order; end tags are excluded.
        /// </summary>
        public z4htmlElement[] GetElementByTag(string pTag)
        {
            List<z4htmlElement> list = new List<z4htmlElement>();
            for (int i = 0; i < this.m_listHE.Count; i++)
            {
                if ((this.m_listHE[i].EeHtmlElementType != e_Z4HtmlElementType.END) && (this.m_listHE[i].Tag == pTag))
                {
                    list.Add(this.m_listHE[i]);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Tries the double-quoted, single-quoted and unquoted attribute forms and concatenates the
        /// hits in that order, not in document order. The unquoted form is a substring test, so
        /// "id=ab" also hits a piece containing id=abc.
        /// </summary>
        public List<z4htmlElement> GetElementByTagNAttr(string pTag, string pAttrName, string pAttrValue)
        {
            List<z4htmlElement> collection = new List<z4htmlElement>();
            // Matching ignores case, because GetElementByTagWithExpression lowercases both sides.
            collection.AddRange(this.GetElementByTagWithExpression(pTag, pAttrName + "=\"" + pAttrValue + "\""));
            collection.AddRange(this.GetElementByTagWithExpression(pTag, pAttrName + "='" + pAttrValue + "'"));
            collection.AddRange(this.GetElementByTagWithExpression(pTag, pAttrName + "=" + pAttrValue));
            return collection;
        }

        public List<z4htmlElement> GetElementByTagNId(string pTag, string pIDName)
        {
            return this.GetElementByTagNAttr(pTag, "id", pIDName);
        }

        public z4htmlElement[] GetElementByTagWithExpression(string pTag, string pEx)
        {
            List<z4htmlElement> list = new List<z4htmlElement>();
            for (int i = 0; i < this.m_listHE.Count; i++)
            {
                // Tag must match exactly; only the expression test ignores case.
                if (((this.m_listHE[i].EeHtmlElementType != e_Z4HtmlElementType.END) && (this.m_listHE[i].Tag == pTag)) && this.m_listHE[i].SourceLine.ToLower().Contains(pEx.ToLower()))
                {
                    list.Add(this.m_listHE[i]);
                }
            }
            return list.ToArray();
        }

        public string GetHtml()
        {
            return this.m_root.GetHtml(true);
        }

        /// <summary>
        /// Reads one piece starting at pPos and moves pPos past it. A '&lt;' with at least one
        /// following character is classified by what follows; anything else becomes a text run up
        /// to the next tag start.
        /// </summary>
        protected z4htmlElement GetHtmlElement(ref string pHtml, ref int pPos)
        {
            debugindex++;
            e_Z4HtmlElementType eEe = e_Z4HtmlElementType.NONE;
            int endPos = -1;
            if (((pHtml.Length - pPos) > 1) && (pHtml[pPos] == '<'))
            {
                // A piece starting "<!" ends at the first '>' found from two characters further
                // on.
                if (pHtml[pPos + 1] == '!')
                {
                    eEe = e_Z4HtmlElementType.COMMENT;
                    endPos = this.FindNearestPosInAny(ref pHtml, pPos + 2, true, ">");
                }
                else if (pHtml[pPos + 1] == '/')
                {
                    eEe = e_Z4HtmlElementType.END;
                    endPos = this.FindNearestPosInAny(ref pHtml, pPos + 2, true, ">");
                }
                else if (this.IsScript(ref pHtml, pPos))
                {
                    eEe = e_Z4HtmlElementType.SCRIPT;
                    endPos = this.FindNearestPosInAny(ref pHtml, pPos + 2, true, "</script");
                    // "</script" is 8 characters long, so this search starts right after it and
                    // finds the closing '>'.
                    endPos = this.FindNearestPosInAny(ref pHtml, endPos + 8, true, ">");
                }
                else if (this.IsTextArea(ref pHtml, pPos))
                {
                    eEe = e_Z4HtmlElementType.TEXTAREA;
                    endPos = this.FindNearestPosInAny(ref pHtml, pPos + 2, true, "</textarea");
                    endPos = this.FindNearestPosInAny(ref pHtml, endPos + 8, true, ">");
                }
                else if (this.IsCharAZQ(pHtml[pPos + 1]))
                {
                    eEe = e_Z4HtmlElementType.COMMON;
                    endPos = this.FindNearestPosInAny(ref pHtml, pPos + 2, true, ">");
                }
            }
            string pText = null;
            if (eEe != e_Z4HtmlElementType.NONE)
            {
                // Endpoints are inclusive, so the piece covers pPos through the '>' (or the last
                // character when none was found).
                pText = pHtml.Substring(pPos, (endPos - pPos) + 1);
                pPos = endPos + 1;
            }
            else
            {
                // Anything not recognised as a tag, including a '<' followed by a space or digit,
                // starts a text run.
                eEe = e_Z4HtmlElementType.TEXT;
                endPos = this.FindNextTag(ref pHtml, pPos, false);
                if (endPos == -1)
                {
                    pText = pHtml.Substring(pPos);
                    pPos = pHtml.Length;
                }
                else
                {
                    // The text stops just before the next tag. Example: "ab<b>" at pPos 0 finds
                    // the tag at 2, takes "ab" and leaves pPos at 2.
                    endPos--;
                    pText = pHtml.Substring(pPos, (endPos - pPos) + 1);
                    pPos = endPos + 1;
                }
            }
            return z4htmlElement.MakeElement(ref pText, eEe);
        }

        /// <summary>
        /// pName is matched as a case-insensitive substring anywhere in an input's source. The
        /// value is then read with case-sensitive tests: double-quoted first, single-quoted next,
        /// else from "value=" up to the next space.
        /// </summary>
        public string GetInputValue(string pName, int pIndex)
        {
            z4htmlElement[] inputs = this.GetElementByTagWithExpression("input", pName);
            if (inputs.Length <= pIndex)
            {
                return null;
            }
            if (inputs[pIndex].SourceLine.Contains("value=\""))
            {
                return z4str.GetStrBetween(inputs[pIndex].SourceLine, "value=\"", "\"");
            }
            if (inputs[pIndex].SourceLine.Contains("value='"))
            {
                return z4str.GetStrBetween(inputs[pIndex].SourceLine, "value='", "'");
            }
            return z4str.GetStrBetween(inputs[pIndex].SourceLine, "value=", " ");
        }

        /// <summary>
        /// Concatenates matches for the three quoting forms of name; the unquoted form is a
        /// substring test, so a longer name with the same prefix also matches.
        /// </summary>
        public z4htmlElement[] GetInput(string pName)
        {
            List<z4htmlElement> collection = new List<z4htmlElement>();
            collection.AddRange(this.GetElementByTagWithExpression("input", "name=\"" + pName + "\""));
            collection.AddRange(this.GetElementByTagWithExpression("input", "name='" + pName + "'"));
            collection.AddRange(this.GetElementByTagWithExpression("input", "name=" + pName));
            return collection.ToArray();
        }

        /// <summary>
        /// Only ASCII letters and '?' count, so "&lt;?xml" is read as a tag start while "&lt;1" or
        /// "&lt; " are read as text.
        /// </summary>
        private bool IsCharAZQ(char l_char)
        {
            if (('A' <= l_char) && (l_char <= 'Z'))
            {
                return true;
            }
            if (('a' <= l_char) && (l_char <= 'z'))
            {
                return true;
            }
            if (l_char == '?')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive check that "&lt;script" starts at pPos; a longer name such as
        /// "&lt;scripts" also passes.
        /// </summary>
        private bool IsScript(ref string l_str, int pPos)
        {
            if (((l_str[pPos] != 0) && (l_str[pPos] == '<')) && ((l_str[1 + pPos] != 0) && ((l_str[1 + pPos] == 's') || (l_str[1 + pPos] == 'S'))))
            {
                if ((l_str[2 + pPos] == 0) || ((l_str[2 + pPos] != 'c') && (l_str[2 + pPos] != 'C')))
                {
                    return false;
                }
                if ((l_str[3 + pPos] == 0) || ((l_str[3 + pPos] != 'r') && (l_str[3 + pPos] != 'R')))
                {
                    return false;
                }
                if ((l_str[4 + pPos] == 0) || ((l_str[4 + pPos] != 'i') && (l_str[4 + pPos] != 'I')))
                {
                    return false;
                }
                if ((l_str[5 + pPos] == 0) || ((l_str[5 + pPos] != 'p') && (l_str[5 + pPos] != 'P')))
                {
                    return false;
                }
                if ((l_str[6 + pPos] == 0) || ((l_str[6 + pPos] != 't') && (l_str[6 + pPos] != 'T')))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive check that "&lt;textarea" starts at pPos, in the same way as IsScript.
        /// </summary>
        private bool IsTextArea(ref string l_str, int pPos)
        {
            if (((l_str[pPos] != 0) && (l_str[pPos] == '<')) && ((l_str[1 + pPos] != 0) && ((l_str[1 + pPos] == 't') || (l_str[1 + pPos] == 'T'))))
            {
                if ((l_str[2 + pPos] == 0) || ((l_str[2 + pPos] != 'e') && (l_str[2 + pPos] != 'E')))
                {
                    return false;
                }
                if ((l_str[3 + pPos] == 0) || ((l_str[3 + pPos] != 'x') && (l_str[3 + pPos] != 'X')))
                {
                    return false;
                }
                if ((l_str[4 + pPos] == 0) || ((l_str[4 + pPos] != 't') && (l_str[4 + pPos] != 'T')))
                {
                    return false;
                }
                if ((l_str[5 + pPos] == 0) || ((l_str[5 + pPos] != 'a') && (l_str[5 + pPos] != 'A')))
                {
                    return false;
                }
                if ((l_str[6 + pPos] == 0) || ((l_str[6 + pPos] != 'r') && (l_str[6 + pPos] != 'R')))
                {
                    return false;
                }
                if ((l_str[7 + pPos] == 0) || ((l_str[7 + pPos] != 'e') && (l_str[7 + pPos] != 'E')))
                {
                    return false;
                }
                if ((l_str[8 + pPos] == 0) || ((l_str[8 + pPos] != 'a') && (l_str[8 + pPos] != 'A')))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same three-form name search as GetInput, for select elements.
        /// </summary>
        public z4htmlElement[] GetSelect(string pName)
        {
            List<z4htmlElement> collection = new List<z4htmlElement>();
            collection.AddRange(this.GetElementByTagWithExpression("select", "name=\"" + pName + "\""));
            collection.AddRange(this.GetElementByTagWithExpression("select", "name='" + pName + "'"));
            collection.AddRange(this.GetElementByTagWithExpression("select", "name=" + pName));
            return collection.ToArray();
        }

        public string GetText()
        {
            return this.m_root.GetText(true);
        }

        /// <summary>
        /// Builds an empty table whose string columns are named after the trimmed text of the first
        /// row's th cells, or its td cells when it has no th; returns null when there are no rows
        /// or no such cells.
        /// </summary>
        protected DataTable MakeDataTableColum(z4htmlElement tagTable)
        {
            System.Data.DataTable table = new System.Data.DataTable("htmlTable");
            z4htmlElement[] rows = tagTable.GetTag("tr");
            if (rows.Length == 0)
            {
                return null;
            }
            z4htmlElement[] headers = rows[0].GetTag("th");
            if (headers.Length == 0)
            {
                headers = rows[0].GetTag("td");
                if (headers.Length == 0)
                {
                    return null;
                }
            }
            foreach (z4htmlElement header in headers)
            {
                table.Columns.Add(header.GetText(true).Trim(), typeof(string));
            }
            return table;
        }

        /// <summary>
        /// Exposes the root's child list as Analasys left it.
        /// </summary>
        public List<z4htmlElement> GetRootChild()
        {
            return this.m_root.Child;
        }
    }
}
