/*
 * Holds an ordered list of name/value form fields and renders it as an HTTP request body in
 * several formats. Fields come in through the constructors, the params-array AddParam, AddByString
 * for a query string, or AddByJson for a flat JSON object. SetParam, GetValue and DeleteElement
 * look entries up by case-sensitive name and act on the first match. Output can be URL-encoded
 * text, path-encoded text, multipart/form-data bytes with file contents read from disk, JSON
 * bytes, or plain lines. The list is the only state, and every output walks it in insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

////////////////////////////////////
namespace zalveren
{
    /// <summary>
    /// One form field: a name, its value text, and an IsFile flag marking that Value holds a file
    /// path for multipart output; Name and Value start as empty strings.
    /// </summary>
    class Z4HttpParameters4
    {
        private String m_strName = "";
        private String m_strValue = "";
        private Boolean m_bFile;
        public String Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }
        public String Name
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
    public class Z4HttpParameterMgr4
    {
        /// <summary>
        /// Insertion-ordered field list; duplicate names are allowed, and every lookup stops at the
        /// first match.
        /// </summary>
        private List<Z4HttpParameters4> m_arrayPostData = new List<Z4HttpParameters4>();
        /// <summary>
        /// Arguments are name/value pairs; an odd last item is ignored.
        /// </summary>
        public Z4HttpParameterMgr4(params object[] t)
        {           
            SetParam(t);
        }
        public Z4HttpParameterMgr4()
        {
            
        }
      
        public void Clear()
        {
            m_arrayPostData.Clear();
        }
        /// <summary>
        /// Appends without checking for an existing name, so adding "a" twice leaves two "a"
        /// entries, and GetValue then returns the first one.
        /// </summary>
        public void AddParam(String strName, String strValue,Boolean bFile)
        {
            Z4HttpParameters4 p = new Z4HttpParameters4();
            p.Name = strName;
            p.Value = strValue;
            p.IsFile = bFile;
            m_arrayPostData.Add(p);
        }
        /// <summary>
        /// Clears before appending, so SetParam("a", 1, "b", 2) leaves exactly the two entries a=1
        /// and b=2 whatever was there before.
        /// </summary>
        public void SetParam(params object[] t)
        {
            Clear();
            AddParam(t);
        }
        public void AddParam(params object[] t)
        {
            // Integer division pairs the items: with five items, i runs 0 and 1, taking t[0]/t[1]
            // and t[2]/t[3]. Each item goes through ToString, so a null item throws
            // NullReferenceException.
            for (int i = 0; i < t.Length / 2; i++)
            {
                AddParam(t[i * 2].ToString(), t[i * 2 + 1].ToString(),false);
            }           

        }
        public void AddParam(Z4HttpParameterMgr4 pPost)
        {
            // Shares the same parameter objects, so later SetParam on either manager changes both.
            m_arrayPostData.AddRange(pPost.m_arrayPostData);
        }
        /// <summary>
        /// Encodes names and values with HttpUtility.UrlEncode in the given encoding, so spaces
        /// become '+'; for example, name "a b" and value "x&amp;y" give "a+b=x%26y&amp;".
        /// </summary>
        public String GetUrlEncodedParams(Encoding pEnc)
        {
            StringBuilder strRet = new StringBuilder();
            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
                if (item.Name == String.Empty)
                    continue;
                strRet.Append(System.Web.HttpUtility.UrlEncode(item.Name, pEnc));
                strRet.Append("=");
                strRet.Append(System.Web.HttpUtility.UrlEncode(item.Value, pEnc));
                // Leaves a trailing '&' after the last pair; entries with an empty name are
                // dropped.
                strRet.Append("&");
            }

            return strRet.ToString();
        }
        /// <summary>
        /// UrlPathEncode takes no encoding and does not escape '&amp;' or '=', so those two are
        /// replaced by hand to keep the pair separators unambiguous; the ?? "" turns a null result
        /// into empty text.
        /// </summary>
        public String GetUrlPathEncodedParams()
        {
            StringBuilder strRet = new StringBuilder();
            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
                if (item.Name == String.Empty)
                    continue;
                strRet.Append((System.Web.HttpUtility.UrlPathEncode(item.Name) ?? "").Replace("&", "%26").Replace("=", "%3d"));
                strRet.Append("=");
                strRet.Append((System.Web.HttpUtility.UrlPathEncode(item.Value) ?? "").Replace("&", "%26").Replace("=", "%3d"));
                strRet.Append("&");
            }

            return strRet.ToString();
        }
        /// <summary>
        /// Builds a multipart/form-data body in memory; pBoundary is given without the leading
        /// dashes and must match the boundary declared in the request's Content-Type header.
        /// </summary>
        public Byte[] GetMultipartData(Encoding p_enc,String pBoundary)
        {
            System.IO.MemoryStream strm = new System.IO.MemoryStream();

            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
               
                StringBuilder sb = new StringBuilder();
                sb.Append("--");
                sb.Append(pBoundary);
                sb.Append("\r\n");
                // Each part is "--boundary", headers, a blank line, then the content and CRLF;
                // headers and text use p_enc.
                sb.AppendFormat("Content-Disposition: form-data; name=\"{0}\"",item.Name);

                // File parts put the whole Value path in the filename attribute, and the
                // Content-Type header goes on its own line after it.
                if (item.IsFile)
                {
                    var strfn = item.Value;
                    var strFileType = Z4Utility.GetFileExt(item.Value);
                    // The extension is matched as returned by GetFileExt, case-sensitive and
                    // without a dot; unknown types go as octet-stream.
                    switch (strFileType)
                    {
                        case ("gif"):
                            strFileType = "image/gif";
                            break;
                        case ("jpg"):
                            strFileType = "image/pjpeg";
                            break;
                        case ("bmp"):
                            strFileType = "image/bmp";
                            break;
                        default:
                            strFileType = "application/octet-stream";
                            break;
                    }
                    
                    sb.AppendFormat("; filename=\"{0}\"\r\nContent-Type: {1}",strfn,strFileType);
                }
                // The blank line ends the part headers, and the headers are encoded with p_enc and
                // written before any content bytes.
                sb.Append("\r\n\r\n");
                var b = p_enc.GetBytes(sb.ToString());
                
                strm.Write(b, 0, b.Length);
                
                sb = new StringBuilder();
                // When the file path is empty or missing, the path text itself is sent as the part
                // body.
                if(item.IsFile && item.Value.Length != 0 && System.IO.File.Exists(item.Value))
                {
                    // File bytes are written raw, not through p_enc, and the CRLF that ends the
                    // part then comes from the encoded builder.
                    var fsbyte = System.IO.File.ReadAllBytes(item.Value);
                    strm.Write(fsbyte, 0, (Int32)fsbyte.Length);
                }
                else
                    sb.Append(item.Value);
                sb.Append("\r\n");
                b = p_enc.GetBytes(sb.ToString());
                strm.Write(b, 0, b.Length);
                
                
                
            }      

            // Trailer Form BouRadry Form
            String szTrailer = "--" + pBoundary + "--\r\n";
            Byte[] bFooter = p_enc.GetBytes(szTrailer);
            strm.Write(bFooter, 0, bFooter.GetLength(0));



            // With no fields, the result holds only the closing "--boundary--" line.
            Byte[] b2 = strm.ToArray();
            
            return b2;
        }
        /// <summary>
        /// Builds one flat object: entries a = x"y and b = 1 give {"a":"x\"y","b":"1"}, encoded
        /// with p_End. Empty-name entries are included here, unlike in the URL outputs.
        /// </summary>
        public Byte[] GetJson(Encoding p_End)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('{');
            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
                // Values are always written as strings, with quotes and backslashes escaped.
                sb.AppendFormat("\"{0}\":\"{1}\",", JsonEscape(item.Name), JsonEscape(item.Value));
            }
            // Drops the trailing comma; an empty list gives "{}".
            if (m_arrayPostData.Count > 0)
                sb.Remove(sb.Length - 1, 1);
            sb.Append('}');
            return p_End.GetBytes(sb.ToString());
        }
        /// <summary>
        /// A null passes through unchanged, and AppendFormat writes a null argument as empty text,
        /// so a null value comes out as "".
        /// </summary>
        private static String JsonEscape(String s)
        {
            if (s == null)
                return s;
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
        public void AddByString(String pStr)
        {
            // Code page 949 is used as the default decoding.
            AddByString(pStr, Encoding.GetEncoding(949));
        }
        /// <summary>
        /// With pClear true the list is emptied first; in both cases parsing goes through the
        /// overload that uses code page 949.
        /// </summary>
        public void AddByString(string pStr,bool pClear)
        {
            if(pClear)
                Clear();
            AddByString(pStr);
        }
        /// <summary>
        /// Splits on '&amp;' and then on '=', and trims each side before UrlDecode with pDec. For
        /// example, "a=1&amp;b=x%20y&amp; =3" adds a = 1 and b = "x y" and skips the blank-name
        /// piece. A null pStr throws.
        /// </summary>
        public void AddByString(String pStr, Encoding pDec)
        {
            String strValue = pStr;

            String[] ary1 = strValue.Split('&');
            foreach (String item in ary1)
            {
                String[] ary2 = item.Split('=');
                // Pairs without exactly one '=' are skipped, so values containing '=' are lost;
                // repeated names are added again, not replaced.
                if (ary2.Length != 2)
                    continue;
                if (ary2[0].Trim().Length == 0)
                    continue;
                String strName = System.Web.HttpUtility.UrlDecode(ary2[0].Trim(), pDec);
                String strValue2 = System.Web.HttpUtility.UrlDecode(ary2[1].Trim(), pDec);
                
                AddParam(strName, strValue2,false);
            }
        }
        /// <summary>
        /// Updates the first entry with that name and returns. When none matches, pAdd true appends
        /// a new non-file entry and pAdd false leaves the list unchanged.
        /// </summary>
        public void SetParam(String pName, String pVal,bool pAdd)
        {
            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
                if (item.Name == pName)
                {
                    item.Value = pVal;
                    return;
                    
                }
            }
            if (pAdd)
                AddParam(pName, pVal, false);
            
        }
        /// <summary>
        /// Updates only the first matching name; returns false without adding when none exists.
        /// </summary>
        protected Boolean SetParamImp(String pName, String pVal)
        {
            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
                if (item.Name == pName)
                {
                    item.Value = pVal;
                    return true;
                    
                }
            }
            return false;
        }
        /// <summary>
        /// Both arguments go through ToString, and the result of SetParamImp is discarded, so an
        /// unknown name leaves the list as it was with no signal to the caller.
        /// </summary>
        public void SetParam(object pName, object pVal)
        {
            SetParamImp(pName.ToString(), pVal.ToString());
        }
        /// <summary>
        /// Plain, unencoded "name=value" lines, each ending in '\n' and including empty-name
        /// entries; for example, a=1 and b=2 give "a=1\nb=2\n".
        /// </summary>
        public String Body
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                foreach (Z4HttpParameters4 item in m_arrayPostData)
                {
                    sb.Append(item.Name);
                    sb.Append('=');
                    sb.Append(item.Value);
                    sb.Append('\n');
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Returns the first match's value, or pDef when no entry has that name.
        /// </summary>
        public String GetValue(String pName,String pDef)
        {
            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
                if (item.Name == pName)
                    return item.Value;
            }
            return pDef;
        }
        /// <summary>
        /// Returns null when the name is absent, so a caller can tell a missing field from one
        /// whose value is empty.
        /// </summary>
        public String GetValue(String pName)
        {
            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
                if (item.Name == pName)
                    return item.Value;
            }
            return null;
        }
        /// <summary>
        /// When no entry matches, the list is left unchanged.
        /// </summary>
        public void DeleteElement(String pName)
        {
            foreach (Z4HttpParameters4 item in m_arrayPostData)
            {
                if (item.Name == pName)
                {
                    // Safe against the enumeration exception only because of the break right after
                    // Remove; just the first match is deleted.
                    m_arrayPostData.Remove(item);
                    break;
                }
            }
        }
        /// <summary>
        /// Parses a query string into a new manager through the code-page-949 overload of
        /// AddByString.
        /// </summary>
        public static Z4HttpParameterMgr4 CreateByString(String pPost)
        {
            Z4HttpParameterMgr4 p = new Z4HttpParameterMgr4();
            p.AddByString(pPost);
            return p;
        }
        /// <summary>
        /// Braces are trimmed only at the ends, and quotes and spaces are trimmed from each side of
        /// every piece. For example, {"a":"1", "b"} adds a = 1 and b = "". An empty "{}" adds one
        /// entry with an empty name and value, which the URL outputs skip.
        /// </summary>
        public void AddByJson(String pJson,Boolean bClear)
        {
            if (bClear)
                Clear();
            // Flat parsing only: splits on ',' and ':', so values holding those characters are
            // cut, e.g. "a":"1:2" becomes a = 1.
            pJson = pJson.Trim("{}".ToCharArray());
            String[] ary1 = pJson.Split(',');
            foreach (String item in ary1)
            {
                String[] ary2 = item.Split(':');
                if (ary2.Length > 1)
                    AddParam(ary2[0].Trim(" \"".ToCharArray()),ary2[1].Trim(" \"".ToCharArray()),false);
                else if (ary2.Length > 0)
                    AddParam(ary2[0].Trim(" \"".ToCharArray()), String.Empty,false);
            }

        }
    }
}
