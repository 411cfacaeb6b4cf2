/*
 * Tags enum members with an e_Z4STR_SE_TYPE flag set, kept as the GEI's first parameter. GetSEType
 * reads it back and gives NONE for untagged members, and IsHasSeType tests that all the given
 * flags are present.
 */
namespace renteNex
{
    public class z4stringEnumAttribute : GEI //필요할 때 자식 클래스 만들어서 사용
    {
        public z4stringEnumAttribute(e_Z4STR_SE_TYPE pSETYPE) : base(pSETYPE) { }

        public static e_Z4STR_SE_TYPE GetSEType<TE>(TE pSE)
        {
            if (false == GEIT.IsHasAttrClass<z4stringEnumAttribute, TE>(pSE))
            {
                return e_Z4STR_SE_TYPE.NONE;
            }
            return (e_Z4STR_SE_TYPE)GEI.GetParameter<TE>(pSE, 0);
        }

        public static bool IsHasSeType<TE>(TE pENUM, e_Z4STR_SE_TYPE pSEType)
        {
            return (GetSEType(pENUM) & pSEType) == pSEType;
        }
    }
}
