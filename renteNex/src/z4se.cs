/*
 * Holds one message-table entry: an enum code, its text, which may be a string.Format pattern, and
 * an extra text, all stored as XML attributes so lists of entries round-trip through
 * XmlSerializer, which needs the parameterless constructor.
 */
using System.Xml;
using System.Xml.Serialization;

namespace renteNex
{
    /// <summary>
    /// 문자열 토큰 클래스
    /// </summary>
    public class z4se<T>
    {
        #region field
        [XmlAttribute]
        public T EeString
        {
            get { return m_eeString; }
            set { m_eeString = value; }
        }

        [XmlAttribute]
        public string StrMsg
        {
            get { return m_strMsg; }
            set { m_strMsg = value; }
        }

        [XmlAttribute]
        public string StrEtc
        {
            get { return m_strEtc; }
            set { m_strEtc = value; }
        }

        private T m_eeString = default(T);
        private string m_strMsg = string.Empty;
        private string m_strEtc = string.Empty;
        #endregion

        public z4se(T pEnum, string pMsg, string pEtc)
        {
            this.EeString = pEnum;
            this.StrMsg = pMsg;
            this.StrEtc = pEtc;
        }
        public z4se()
        {
        }
    }
}
