/*
 * Keeps a set of values of T as one comma-joined string of their ToString names. Add, Remove and
 * Contain test membership through GEI.EG_Is and GEI.EG_Remove, and GetAll splits the string and
 * turns each name back into a T with GEI.GetEnum. The string can be seeded whole through the
 * constructor and is returned unchanged by ToString.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

namespace renteNex
{
    public class EnumGroupT<T>
    {
        String m_strList = String.Empty;
        public EnumGroupT(String pStr)
        {
            m_strList = pStr;
        }
        public EnumGroupT()
        {
        }
        public void Add(T pT)
        {
            if (!Contain(pT))
            {
                // Each add puts a comma before the name, so Add(A) then Add(B) on an empty group
                // gives ",A,B".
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
            if (Contain(pT))
            {
                m_strList = GEI.EG_Remove(m_strList, pT.ToString());
            }
        }
        public void Clear()
        {
            m_strList = String.Empty;
        }
        /// <summary>
        /// Matches whole member names only.
        /// </summary>
        public bool Contain(T pT)
        {
            return GEI.EG_Is(m_strList, pT.ToString());
        }
        public int GetEnumCount()
        {
            Type enumType = typeof(T);
            FieldInfo[] fieldInfoArr= enumType.GetFields();

            // For an enum, GetFields returns each member plus the public value__ backing field, so
            // an enum with three members yields four fields and returns 3.
            return fieldInfoArr.Length-1;
        }
        public List<T> GetAll()
        {
            List<T> arrEnum = new List<T>();
            // RemoveEmptyEntries drops the empty piece in front of the leading comma that Add
            // writes.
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
