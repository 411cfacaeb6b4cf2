/*
 * Attribute built from an e_sg value; GetCaption returns an enum member's first stored parameter,
 * as a string if it is one.
 */
using System;

namespace renteNex
{
    /// <summary>
    /// Enum에 사용할 Attribute
    /// </summary>
    public class ITEMAttribute : GEI
    {
        public ITEMAttribute(e_sg pESGCaption) : base(_st._s<e_sg>(pESGCaption))
        {
        }
        public static string GetCaption<T>(T pEnum)
        {
            string nDef = GetParameter<T>(pEnum, 0) as string;
            if (nDef != null)
                return nDef;
            else
            {
                // Any parameter that is not a string is taken as an e_sg and turned into text.
                e_sg nDef2 = (e_sg)GetParameter<T>(pEnum, 0);
                return _st._s<e_sg>(nDef2);
            }

        }
    }
}
