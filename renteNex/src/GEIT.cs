/*
 * Reads custom attributes off enum members: the member is found as the public field named by the
 * value's ToString, and its first attribute of type AC is returned. The parameter methods fetch
 * that attribute, which must derive from GEI, and hand index or value on to its own GetParameter,
 * SetParameter or GetParameters.
 */
using System.Reflection;
using System;

namespace renteNex
{
    public class GEIT
    {
        public static AC GetAttrClass<AC,ET>(ET peT) where AC : class
        {
            System.Type enumType = typeof(ET);
            // A value whose ToString matches no field name, such as an undefined number, makes
            // GetField return null.
            FieldInfo fi = enumType.GetField(peT.ToString());
            {
                foreach (var attr in fi.GetCustomAttributes(false))
                {
                    if (attr is AC)
                    {
                        return attr as AC;
                    }
                }
            }

            // For a class constraint default(AC) is null, so a member without the attribute yields
            // null.
            return default(AC);
        }

        public static bool IsHasAttrClass<AC, ET>(ET peT) where AC : class
        {
            System.Type enumType = typeof(ET);
            FieldInfo fi = enumType.GetField(peT.ToString());
            {
                foreach (var attr in fi.GetCustomAttributes(false))
                {
                    if (attr is AC)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        public static object GetParameter<AC, ET>(ET peT, int pIdx) where AC : GEI
        {
            // If the member has no AC attribute, ec is null and the call below throws.
            AC ec = GetAttrClass<AC, ET>(peT);

            return ec.GetParameter(pIdx);
        }
        public static void SetParameter<AC, ET>(ET peT, int pIdx, object pVal) where AC : GEI
        {
            AC ec = GetAttrClass<AC, ET>(peT);
            ec.SetParameter(pIdx, pVal);
        }

        public static object[] GetParameters<EC, ET>(ET peT) where EC : GEI
        {
            EC ec = GetAttrClass<EC, ET>(peT);
            return ec.GetParameters();
        }


    }
}
