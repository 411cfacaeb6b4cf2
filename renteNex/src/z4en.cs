using System;
using System.Collections.Generic;

namespace renteNex
{
    /// <summary>
    /// 각 타입별로 enum <-> string 변환 테이블이 생긴다!!!!
    /// 물리적으로 메모리를 많이 잡아먹을 수도 있다 ㅜㅜ
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class z4en<T>
    {
        //값, 숫자
        private static Dictionary<string, T> m_dicStrToEnum = new Dictionary<string, T>();
        private static string[] m_aForStr = null;

        /// <summary>
        /// The tables are built once per closed type T, when the type is first used.
        /// </summary>
        static z4en()
        {
            Init();
        }

        /// <summary>
        /// Calling Init again adds duplicate keys to the dictionary and throws ArgumentException.
        /// </summary>
        protected static void Init()
        {
            string[] str_values = Enum.GetNames(typeof(T));

            m_aForStr = new string[str_values.Length];
            str_values.CopyTo(m_aForStr, 0);

            foreach (string str_val in str_values)
            {
                m_dicStrToEnum.Add(str_val, (T)Enum.Parse(typeof(T), str_val));
            }
        }

        /// <summary>
        /// String To Enum
        /// </summary>
        /// <param name="pT"></param>
        /// <returns></returns>
        public static T StE(string pT)
        {
            return m_dicStrToEnum[pT];
        }

        /// <summary>
        /// Enum To String
        /// </summary>
        /// <param name="pT"></param>
        /// <returns></returns>
        public static string EtS(T pT)
        {
            // Indexes the names array by the numeric value. This only works for enums numbered
            // 0..n-1 in declaration order with an int underlying type; otherwise it gives a wrong
            // name or an exception.
            return m_aForStr[(int)(object)pT];
        }

        /// <summary>
        /// Is Enum Of String
        /// </summary>
        /// <param name="pT"></param>
        /// <param name="pS"></param>
        /// <returns></returns>
        public static bool IsE(T pT, string pS)
        {
            // Comparison is ordinal and case-sensitive.
            return (pS == EtS(pT));
        }

    }
}
