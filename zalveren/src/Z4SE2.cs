/*
 * Holds one named entry with a value and a description, which XmlSerializer writes as three XML
 * attributes; z4Stylist2 keeps lists of these in its setup file. A new instance starts with Name
 * "123" and empty Value and Desc.
 */
using System;
using System.Xml.Serialization;

namespace zalveren
{
    public class Z4SE2
    {
        private String m_strName = "";
        private String m_strValue = "";
        private String m_strDesc = "";
        public Z4SE2()
        {
            this.Name = "123";
            this.Value = "";
            this.Desc = "";
        }
        [XmlAttribute]
        public String Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        [XmlAttribute]
        public String Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }
        [XmlAttribute]
        public String Desc
        {
            get { return m_strDesc; }
            set { m_strDesc = value; }
        }
    }
}
