/*
 * Collects HTTP POST fields and serializes them either as a URL-encoded string or as a
 * multipart/form-data body, where a file field embeds the bytes of a local file. Fields form an
 * ordered list in which names may repeat, and lookups, updates and deletes act on the first match.
 * A separate single-row DataTable is loaded by FromJson, edited by SetJsonParam and written back
 * by ToJson. That table is independent of the field list, and Clear leaves it alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace zalveren
{
    /// <summary>
    /// When IsFile is true, Value is a local file path.
    /// </summary>
    public class Z4HttpPostDataElement
    {
        string m_strName = "";
        string m_strValue = "";
        bool m_bFile = false;

        public string Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        public bool IsFile
        {
            get { return m_bFile; }
            set { m_bFile = value; }
        }
    }

    public class Z4HttpPostData
    {
        /// <summary>
        /// The closing line in GetMultipartData is a separate literal and has to stay equal to "--"
        /// + this value + "--".
        /// </summary>
        internal const string g_strHttpBoundary = "---------------------------7d81671e51057";
        //http://en.wikipedia.org/wiki/MIME

        List<Z4HttpPostDataElement> m_arrayPostData = new List<Z4HttpPostDataElement>();
        /// <summary>
        /// Row 0 holds the loaded object, and the table stays null until FromJson runs.
        /// </summary>
        DataTable m_tbJson = null;

        //Constructors

        public Z4HttpPostData(params string[] t)
        {
            // Arguments are read as name/value pairs, and an odd trailing argument is ignored. For
            // example, ("a","1","b") adds only a=1.
            for (var i = 0; i < t.Length / 2; i++)
            {
                AddParam(t[i * 2], t[i * 2 + 1], false);
            }

        }
        public Z4HttpPostData()
        {
        }

        public void Clear()
        {
            m_arrayPostData.Clear();
        }
        public void AddParam(string strName, string strValue, bool bFile)
        {
            Z4HttpPostDataElement e = new Z4HttpPostDataElement();
            e.Name = strName;
            e.Value = strValue;
            e.IsFile = bFile;
            m_arrayPostData.Add(e);
        }


        public string GetUrlEncodedParams()
        {
            StringBuilder sb = new StringBuilder();

            foreach (Z4HttpPostDataElement e in m_arrayPostData)
            {
                // Fields with an empty name are skipped. Names and values are encoded with code
                // page 949, and every pair ends with '&', so a=1 and b=2 give "a=1&b=2&".
                if (e.Name != String.Empty)
                {
                    sb.Append(HttpUtility.UrlEncode(e.Name, Encoding.GetEncoding(949)));
                    sb.Append("=");
                    sb.Append(HttpUtility.UrlEncode(e.Value, Encoding.GetEncoding(949)));
                    sb.Append("&");
                }
            }

            return sb.ToString();
        }
        /// <summary>
        /// Each field becomes one part: a boundary line, a Content-Disposition header, a blank
        /// line, then the value or the file bytes followed by CRLF. A file field also gets a
        /// filename, which is the full Value path, and a Content-Type taken from the extension,
        /// where anything but gif, jpg or bmp becomes application/octet-stream.
        /// </summary>
        public byte[] GetMultipartData(Encoding p_enc)
        {
            MemoryStream ms = new MemoryStream();

            foreach (Z4HttpPostDataElement e in m_arrayPostData)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("--");
                sb.Append(g_strHttpBoundary);
                sb.Append("\r\n");

                sb.AppendFormat("Content-Disposition: form-data; name=\"{0}\"", e.Name);

                if (e.IsFile)
                {
                    string fileName = e.Value;
                    string fileType = Z4Utility.GetFileExt(e.Value);
                    switch (fileType)
                    {
                        case "gif":
                            fileType = "image/gif";
                            break;
                        case "jpg":
                            fileType = "image/pjpeg";
                            break;
                        case "bmp":
                            fileType = "image/bmp";
                            break;
                        default:
                            fileType = "application/octet-stream";
                            break;
                    }


                    sb.AppendFormat("; filename=\"{0}\"\r\nContent-Type: {1}",
                    fileName, fileType);
                }


                sb.Append("\r\n\r\n");

                byte[] tmp = p_enc.GetBytes(sb.ToString());
                ms.Write(tmp, 0, tmp.Length);

                sb = new StringBuilder();
                // A file field whose path is empty or does not exist sends the path text itself as
                // its content.
                if (e.IsFile && e.Value.Length != 0 && File.Exists(e.Value))
                {
                    byte[] C = File.ReadAllBytes(e.Value);
                    ms.Write(C, 0, C.Length);
                }
                else
                {
                    sb.Append(e.Value);
                }
                sb.Append("\r\n");
                tmp = p_enc.GetBytes(sb.ToString());
                ms.Write(tmp, 0, tmp.Length);
            }

            {
                string endHeader = "-----------------------------7d81671e51057--\r\n";
                byte[] tmp = p_enc.GetBytes(endHeader);
                ms.Write(tmp, 0, tmp.Length);
            }
            return ms.ToArray();

        }

        /// <summary>
        /// Only pieces with exactly one '=' and a non-blank name are kept, trimmed and decoded with
        /// code page pPage. For example, "a=1&amp;b&amp;c=x=y" adds only a=1.
        /// </summary>
        public void AddByString( string pStr, int pPage)
        {
            string[] arrString;
            string strName, strValue;
            arrString = pStr.Split(new Char[] { '&' });
            foreach (string strS in arrString)
            {
                string[] t = strS.Split(new Char[] { '=' });
                if (t.Length == 2 && t[0].Trim().Length > 0)
                {
                    strName = HttpUtility.UrlDecode(t[0].Trim(), Encoding.GetEncoding(pPage));
                    strValue = HttpUtility.UrlDecode(t[1].Trim(), Encoding.GetEncoding(pPage));
                    AddParam(strName, strValue, false);
                }
            }
        }
        /// <summary>
        /// Updates the first field with this name, or appends a non-file field when none matches.
        /// </summary>
        public void SetParam(string pName, string pVal, bool pAdd)
        {
            foreach (Z4HttpPostDataElement e in m_arrayPostData)
            {
                if (e.Name == pName)
                {
                    e.Value = pVal;
                    return; ;
                }
            }

            AddParam(pName, pVal, false);
        }
        /// <summary>
        /// Never appends, and the result tells whether a matching field existed.
        /// </summary>
        public bool SetParam(string pName, string pVal)
        {
            foreach (Z4HttpPostDataElement e in m_arrayPostData)
            {
                if (e.Name == pName)
                {
                    e.Value = pVal;
                    return true;
                }
            }
            return false;


        }

        /// <summary>
        /// Lists every field as an unencoded name=value line, including empty names and file paths.
        /// </summary>
        public string Body
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (Z4HttpPostDataElement e in m_arrayPostData)
                {
                    sb.Append(e.Name);
                    sb.Append('=');
                    sb.Append(e.Value);
                    sb.Append('\n');
                }

                return sb.ToString();

            }
        }
        public string GetValue(string pName, string pDef)
        {
            foreach (Z4HttpPostDataElement e in m_arrayPostData)
            {
                if (e.Name == pName)
                {
                    return e.Value;
                }
            }

            return pDef;
        }
        public string GetValue(string pName)
        {
            foreach (Z4HttpPostDataElement e in m_arrayPostData)
            {
                if (e.Name == pName)
                {
                    return e.Value;
                }
            }

            return null;
        }
        /// <summary>
        /// Returning right after Remove stops the foreach from going on over the changed list.
        /// </summary>
        public void DeleteElement(string pName)
        {
            foreach (Z4HttpPostDataElement e in m_arrayPostData)
            {
                if (e.Name == pName)
                {
                    m_arrayPostData.Remove(e);
                    return;
                }
            }


        }
        public static Z4HttpPostData CreateByString(string pPost)
        {
            Z4HttpPostData postData = new Z4HttpPostData();
            postData.AddByString(pPost, 949);
            return postData;
        }

        /// <summary>
        /// Writes row 0 as one object, with int columns unquoted and every other column quoted as
        /// its ToString text. For example, id (int) 5 and name "x" give {"id":5,"name":"x"}.
        /// Returns an empty string when no rows are loaded.
        /// </summary>
        public string ToJson()
        {
            StringBuilder sb = new StringBuilder();
            if (m_tbJson != null && m_tbJson.Rows.Count > 0)
            {
                sb.Append('{');
                for (var j = 0; j < m_tbJson.Columns.Count; j++)
                {
                    if (j != 0)
                    {
                        sb.Append(',');
                    }
                    sb.Append('"');
                    sb.Append(m_tbJson.Columns[j].ColumnName);
                    sb.Append("\":");
                    if (m_tbJson.Columns[j].DataType != typeof(int))
                    {
                        sb.Append('"');
                    }
                    sb.Append(m_tbJson.Rows[0][j].ToString());
                    if (m_tbJson.Columns[j].DataType != typeof(int))
                    {
                        sb.Append('"');
                    }
                }
                sb.Append('}');
            }
            return sb.ToString();
        }
        public void FromJson(string pStr)
        {
            // Text without ":[{" is taken as a single object and wrapped in brackets before
            // parsing.
            if (!pStr.Contains(":[{"))
            {
                pStr = "[" + pStr + "]";
            }
            m_tbJson = Z4Utility.MakeDataTableByJSON(ref pStr);
        }
        /// <summary>
        /// Does nothing until a table with rows is loaded, and pCol must name an existing column.
        /// </summary>
        public void SetJsonParam(string pCol, object pVal)
        {
            if (m_tbJson != null && m_tbJson.Rows.Count > 0)
            {
                m_tbJson.Rows[0][pCol] = pVal;
            }
        }
    }
}
