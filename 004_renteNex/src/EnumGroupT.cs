using System;
using System.Reflection;
using System.Collections.Generic;

namespace renteNex
{
    /// <summary>
    /// Set of enum values stored as text, with each value prefixed by a comma, for example
    /// ",Retry,Update".
    /// </summary>
    public class EnumGroupT<T>
    {
        String m_strList = String.Empty;
        /// <summary>
        /// pStr is kept as given. It should follow the ",A,B" form, because Remove only strips
        /// values that have a leading comma.
        /// </summary>
        public EnumGroupT(String pStr)
        {
            m_strList = pStr;
        }
        public EnumGroupT()
        {
        }
        public void Add(T pT)
        {
            // The test is on a substring. If one member name contains another, such as "Update"
            // and "UpdateGroupOrder", adding the shorter name is skipped once the longer one is
            // present.
            if (!m_strList.Contains(pT.ToString()))
            {
                m_strList += "," + pT.ToString();
            }
        }
        public void Set(T pT, bool pExist)
        {
            if (pExist)
                Add(pT);
            else
                Remove(pT);
        }
        public void Remove(T pT)
        {
            if (m_strList.Contains(pT.ToString()))
            {
                m_strList = m_strList.Replace("," + pT.ToString(), "");
            }
        }
        public void Clear()
        {
            m_strList = String.Empty;
        }
        /// <summary>
        /// This check also matches on a substring, so it has the same name-overlap effect as Add.
        /// </summary>
        public bool Contain(T pT)
        {
            return m_strList.Contains(pT.ToString());
        }
        public int GetEnumCount()
        {
            Type enumType = typeof(T);
            FieldInfo[] fieldInfoArr= enumType.GetFields();

            // GetFields on an enum also returns the instance field value__, so one is subtracted.
            // For example, three members give four fields and a count of 3.
            return fieldInfoArr.Length-1;
        }
        public List<T> GetAll()
        {
            List<T> arrEnum = new List<T>();
            // RemoveEmptyEntries drops the empty entry created by the leading comma.
            String[] arrStr = m_strList.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            foreach (String s in arrStr)
            {
                arrEnum.Add(GEI.GetEnum<T>(s));
            }

            return arrEnum;
        }
        public override string ToString()
        {
            return m_strList;
        }
    }
}
