/*
 * Stores an ordered list of arbitrary values on enum members as an attribute and reads them back
 * by reflection. A member's name selects its field, the field's first custom attribute is taken as
 * GEI, and a parameter is picked by position. The GetAsString overloads turn a picked parameter
 * into text: values of the five string enums go through _st._s, and anything else goes through
 * ToString. The EG_ helpers treat a comma-joined string of member names as a set.
 */
using System;
using System.Reflection;

namespace renteNex
{
    public class GEI : Attribute
    {
        object[] parameters;

        public object[] GetParameters()
        {
            return parameters;
        }

        public object GetParameter(int pIdx)
        {
            return parameters[pIdx];
        }

        /// <summary>
        /// Indexes at or past the end are ignored rather than growing the array, while a negative
        /// index still throws.
        /// </summary>
        public void  SetParameter(int pIdx, object pVal)
        {
            if (pIdx < parameters.Length)
            {
                parameters[pIdx] = pVal;
            }
        }
        public GEI(params object[] pParams)
        {
            parameters = pParams;
        }

        public static T GetEnum<T>(string pEnum)
        {
            object nEnumElem = Enum.Parse(typeof(T), pEnum);

            return (T)nEnumElem;
        }

        /// <summary>
        /// The member is found by its name, so a value with no single member name, such as an
        /// undefined number or a flag combination, finds no field and the call fails. Whatever
        /// attribute the field reports first is used, and it must be a GEI. An index past the last
        /// parameter returns string.Empty instead of throwing. For example, index 2 on a member
        /// declared with two parameters gives "".
        /// </summary>
        public static object GetParameter<T>(T pEnum, int pIndex)
        {
            Type t = typeof(T);

            FieldInfo fieldinfo = t.GetField(pEnum.ToString());

            GEI obj = fieldinfo.GetCustomAttributes(false)[0] as GEI; //Custom attribute는 ... sing. Mulitple은 따로 만들어줌.

            if (pIndex < obj.parameters.Length)
            {
                return obj.parameters[pIndex];
            }
            return string.Empty;
        }

        public static object GetObjParameterByCA(Type pT, string pEnumEL, int pIndex)
        {


			

			return null;
		}

        /// <summary>
        /// This is the same lookup as GetParameter&lt;T&gt;, but by type and member name and
        /// without the range check, so an out-of-range index throws.
        /// </summary>
        public static object GetObjParameter(Type pT, string pEnumEl, int pIndex)
        {
            FieldInfo fieldinfo = pT.GetField(pEnumEl);

            GEI obj = fieldinfo.GetCustomAttributes(false)[0] as GEI; //Custom attribute는 ... sing. Mulitple은 따로 만들어줌.

            return obj.parameters[pIndex];
        }

        public static int GetParameterLength<T>(T pEnum)
        {
            Type t = typeof(T);

            FieldInfo FieldInfo = t.GetField(pEnum.ToString());

            GEI obj = FieldInfo.GetCustomAttributes(false)[0] as GEI; //Custom attribute는 ... sing. Mulitple은 따로 만들어줌.

            return obj.parameters.Length;
        }

        /// <summary>
        /// GetParameter&lt;T&gt; returns string.Empty for a missing index, so this overload yields
        /// an empty string there rather than throwing.
        /// </summary>
        public static string GetAsString<T>(T peVal, int pIndex)
        {
            object param = GetParameter(peVal, pIndex);

            if (param is e_se) 
            {
                return _st._s((e_se)param);
            }
            else if (param is e_sg)
            {
                return _st._s((e_sg)param);
            }
            else if (param is e_sl)
            {
                return _st._s((e_sl)param);
            }
            else if (param is e_ss)
            {
                return _st._s((e_ss)param);
            }
            else if (param is e_sv)
            {
                return _st._s((e_sv)param);
            }

            return param.ToString();
        }

        public static string GetAsString(Type pT, string pEnumEl, int pIndex)
        {
            object param = GetObjParameter(pT, pEnumEl, pIndex);

			if (param is e_se) {
				return _st._s ((e_se)param);
			} else if (param is e_sg) {
				return _st._s ((e_sg)param);
			} else if (param is e_sl) {
				return _st._s ((e_sl)param);
			} else if (param is e_ss) {
				return _st._s ((e_ss)param);
			} else if (param is e_sv) {
				return _st._s ((e_sv)param);
			}

			return param.ToString ();
		}

		/// <summary>
		/// The type dispatch is the same, but pObj is passed on to _st._s as values for the
		/// looked-up string. A parameter that is not one of the five enums ignores pObj.
		/// </summary>
		public static string GetAsString(Type pT, string pEnumEl, int pIndex, params object[] pObj)
		{
			object param = GetObjParameter(pT, pEnumEl, pIndex);

			if (param is e_se) {
				return _st._s ((e_se)param, pObj);
			} else if (param is e_sg) {
				return _st._s ((e_sg)param, pObj);
			} else if (param is e_sl) {
				return _st._s ((e_sl)param, pObj);
			} else if (param is e_ss) {
				return _st._s ((e_ss)param, pObj);
			} else if (param is e_sv) {
				return _st._s ((e_sv)param, pObj);
			}


			return param.ToString();
        }

        #region z4stringEnumExt

        /// <summary>
        /// A trailing comma is added so the last name also ends in a comma before replacing. For
        /// example, removing "B" from "A,B,C" goes "A,B,C," then "A,C," and after trimming gives
        /// "A,C".
        /// </summary>
        public static string EG_Remove(string pSrc, string pENUM)
        {
            return (pSrc + ",").Replace("," + pENUM + ",", ",").TrimEnd(',');
        }

        public static string EG_Add(string pSrc, string pENUM)
        {
            return pSrc + ',' + pENUM;
        }

        /// <summary>
        /// Matches whole member names only.
        /// </summary>
        public static bool EG_Is(string pSrc, string pENUM)
        {
            // Names must be joined without spaces. EG_Is("A, B", "B") wraps the source to ",A, B,"
            // and finds no ",B,".
            return ("," + pSrc + ",").Contains("," + pENUM + ",");
        }

        /// <summary>
        /// NONE and each given name are stripped, then all commas and the outer spaces, and
        /// anything left is a name outside the allowed set. With names A and B, "A,NONE,B" reduces
        /// to empty and gives true. An empty pSrc also gives true.
        /// </summary>
        public static bool EG_IsOnly<T>(string pSrc, params T[] pENUMS)
        {
            string stdEpmty = pSrc.Replace("NONE", "");

            foreach(T pEnum in pENUMS)
            {
                stdEpmty = stdEpmty.Replace(pEnum.ToString(), "");
            }

            stdEpmty = stdEpmty.Replace(",", "").Trim();

            return stdEpmty.Length == 0;
        }

        public static T Convert<T>(string pVal)
        {
            return (T)Enum.Parse(typeof(T), pVal); 
        }
        #endregion
    }

    



}
