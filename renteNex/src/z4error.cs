/*
 * Reads texts for enum members from attributes by reflection: an e_Z4ErrorCode member carries a
 * text code and a list of e_Z4ErrorSolution members, each of which carries its own text code, and
 * both are resolved through _st._s when called.
 */
using System;
using System.Reflection;


namespace renteNex
{
    public class Z4ErrorSolutionAttribute : Attribute
    {
        private e_se m_eeStrError;
        public Z4ErrorSolutionAttribute(e_se pSE)
        {
            m_eeStrError = pSE;
        }
        public static string GetText(e_Z4ErrorSolution pSol)
        {
            Type iType = typeof(e_Z4ErrorSolution);
            // GetField looks up the member by name, so a value with no named member, or a member
            // without a custom attribute, fails here or on the next line.
            FieldInfo iMemberInfo = iType.GetField(pSol.ToString());
            Z4ErrorSolutionAttribute  my_attribute =
                iMemberInfo.GetCustomAttributes(false)[0] as Z4ErrorSolutionAttribute;
            return _st._s<e_se>(my_attribute.m_eeStrError);
        }
    }
    public class z4errorAttribute : Attribute
    {
        private e_se m_eeErrorCode;
        private e_Z4ErrorSolution[] m_z4ErrorSols;
        public z4errorAttribute(e_se pStrE, params e_Z4ErrorSolution[] pSols)
        {
            m_eeErrorCode = pStrE;
            m_z4ErrorSols = pSols;
        }
        public static string GetErrorName(e_Z4ErrorCode pEnum)
        {
            Type iType = typeof(e_Z4ErrorCode);
            FieldInfo iMemberInfo = iType.GetField(pEnum.ToString());
            z4errorAttribute my_attribute =
                iMemberInfo.GetCustomAttributes(false)[0] as z4errorAttribute;
            return _st._s<e_se>(my_attribute.m_eeErrorCode);
        }
        public static string GetSolution(e_Z4ErrorCode pEnum)
        {
            Type iType = typeof(e_Z4ErrorCode);
            FieldInfo iMemberInfo = iType.GetField(pEnum.ToString());
            z4errorAttribute my_attribute =
                iMemberInfo.GetCustomAttributes(false)[0] as z4errorAttribute;
            // Each solution line ends in CRLF: two solutions give "a\r\nb\r\n", and none gives an
            // empty string.
            string rv = string.Empty;
            foreach(e_Z4ErrorSolution item in my_attribute.m_z4ErrorSols)
                rv += Z4ErrorSolutionAttribute.GetText(item) + "\r\n";

            return rv;
        }
    }
}
