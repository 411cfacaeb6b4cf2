/*
 * Builds, once per enum type T, dictionaries mapping member names to values and values back to
 * names; Default creates the shared instance on first access.
 */
using System;
using System.Collections.Generic;

namespace renteNex
{
    /// <summary>
    /// Enum이 Class화 된 형태의 책임이다. Enum의 기능을 확장하기 위해 사용한다.
    /// enum식 특징은 그대로 유지하면서 다른 기능을 부여할 수 있다.
    /// </summary>
    public class z4EnumConverter<T>
    {
        private Dictionary<string, T> m_sdStrToEnum = new Dictionary<string, T>();
        private Dictionary<T, string> m_sdEnumToStr = new Dictionary<T, string>();
        protected z4EnumConverter()
        {
            string[] strNames = Enum.GetNames(typeof(T));

            for (int i = 0; i < strNames.Length; i++)
            {
                // Pairs the i-th name from Enum.GetNames, which is ordered by value, with the
                // number i, so lookups match the enum only when its members are numbered 0, 1, 2
                // in turn, and the cast needs an int-based enum.
                m_sdStrToEnum.Add(strNames[i], (T)(object)i);
                m_sdEnumToStr.Add((T)(object)i, strNames[i]);
            }
        }

        private static z4EnumConverter<T> _default;

        public static z4EnumConverter<T> Default
        {
            get
            {
                if (z4EnumConverter<T>._default == null)
                {
                    z4EnumConverter<T>._default = new z4EnumConverter<T>();
                }
                return z4EnumConverter<T>._default;
            }
        }

        public T Get(string pValue)
        {
            if (m_sdStrToEnum.ContainsKey(pValue) == false)
            {
                throw new Exception(string.Format("enum-{0}에 '{1}'이 정의 되어 있지 않습니다.", typeof(T), pValue));
            }
            return m_sdStrToEnum[pValue];
        }

        public string Get(T pEnum)
        {

            // A value with no entry throws KeyNotFoundException.
            return m_sdEnumToStr[pEnum];
        }



    }


}
