/*
 * Keeps a process-wide, case-insensitive table of command-line switches. Parse fills it from
 * /key:value arguments, Add sets entries directly, and the getters look them up by string, generic
 * key or eCL member. LoadSetDefault first reads saved settings from z4commandline.xml into a
 * second table through Load. It then walks the eCL members and writes either a default or a saved
 * value into the switch table, depending on each member's GEI-described type. Both tables are
 * static, so their state lasts for the process, and a later write replaces an earlier one with the
 * same lowercased key.
 */
using System;
using System.Collections.Generic;
using renteNex;
//////////////////////////////////////
namespace zalveren
{
    class Z4CommnadLineElement
    {
        private String m_strKey = "";
        private String m_strValue = "";
        public String Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }
        public String Key
        {
            get { return m_strKey; }
            set { m_strKey = value; }
        }
    }
    public static class Z4CommandLine
    {
        /// <summary>
        /// Switch table keyed by the lowercased switch name; SortedList lookups are exact, so every
        /// write and read here lowercases the key first.
        /// </summary>
        static SortedList<String, Z4CommnadLineElement> m_slCEL = new SortedList<string, Z4CommnadLineElement>();
        /// <summary>
        /// Saved settings filled by Load and keyed by eCL member; the string values are interpreted
        /// per switch type in LoadSetDefault.
        /// </summary>
        static SortedList<eCL, String> m_slSetValue = new SortedList<eCL, string>();
        public static void Add(eCL pKey, String pValue)
        {
            Z4CommnadLineElement c = new Z4CommnadLineElement();
            c.Key = pKey.ToString().ToLower();
            c.Value = pValue;
            // Replaces any existing entry under the same lowercased name, so the last Add or
            // parsed argument wins.
            m_slCEL[pKey.ToString().ToLower()] = c;
        }
        public static void Parse(String[] args)
        {
            foreach (String argument in args)
            {
                try
                {
                    // An empty or whitespace-only argument throws at strTmp[0]; the empty catch
                    // below skips it and parsing goes on with the next argument.
                    String strTmp = argument.Trim();
                    if (strTmp[0] == '/')
                        strTmp = strTmp.Substring(1);
                    int iIdx = strTmp.IndexOf(':');
                    Z4CommnadLineElement c = new Z4CommnadLineElement();
                    // Only the key comes from GetStringBetweenDel, which takes strTmp by ref;
                    // Value is read from strTmp after that call. Without ':', the whole text is
                    // the key and Value stays empty.
                    if (iIdx != -1)
                    {
                        c.Key = Z4Utility.GetStringBetweenDel(ref strTmp, "", ":");
                        c.Value = strTmp;
                    }
                    else
                    {
                        c.Key = strTmp;
                    }
                    // Stored under the lowercased key while c.Key keeps its original case.
                    m_slCEL[c.Key.ToLower()] = c;

                }
                catch
                {
                }
 
            }
        }
        static Z4CommnadLineElement GetKey(String key)
        {
            // Both sides are lowercased, so lookups ignore case; a missing key returns null
            // instead of throwing.
            if (m_slCEL.IndexOfKey(key.ToLower()) == -1)
            {
                return null;
            }
            else
                return m_slCEL[key.ToLower()];
        }
        public static bool IsExist(String key)
        {
            if (GetKey(key) == null)
                return false;
            else
                return true;
        }
        public static bool IsExist(String key, String invalue)
        {
            // This is a substring test on the value. A missing key reads as "", so the result is
            // false, except when invalue is "", which IndexOf finds at 0.
            if (GetValue(key).IndexOf(invalue) != -1)
                return true;
            return false;
        }
        public static String GetValue(String key)
        {
            Z4CommnadLineElement c = GetKey(key);
            if (c != null)
                return c.Value;
            return "";
        }
        /// <summary>
        /// The key is turned into text with ToString, so an enum passes its member name.
        /// </summary>
        public static String GetValueT<T>(T key)
        {
            return GetValue(key.ToString());
        }
        public static Boolean IsExitT<T>(T key)
        {
            return IsExist(key.ToString());
        }
        public static String GetValue(eCL pEnum)
        {
            return GetValue(pEnum.ToString());
        }
        public static bool IsExist(eCL pEnum)
        {
            return IsExist(pEnum.ToString());
        }
        public static T GetValueT<T>(eCL pEnum)
        {
            String  c =GetValue(pEnum);
            // Converts the stored text to a member of enum T. An absent switch gives "", and
            // Enum.Parse throws ArgumentException for that or for any text that is neither a name
            // nor a number of T.
            return (T)Enum.Parse(typeof(T), c);
            
        }
        public static bool LoadSetDefault()
        {
            // Without a non-empty saved file, nothing is applied and the switch table stays as
            // Parse and Add left it.
            if (!Load())
                return false;
            try
            {
                String[] list = Enum.GetNames(typeof(eCL));
                foreach (String liststr in list)
                {
                    var c = (eCL)Enum.Parse(typeof(eCL), liststr);
                    Object info = GEI.GetParameter(c, 0);
                    // Members whose first GEI parameter is a bool are skipped; the others hold an
                    // e_CL_TYPE there and a default in parameter 1.
                    if (!(info is bool))
                    {
                        var clType = (e_CL_TYPE)GEI.GetParameter(c, 0);
                        switch (clType)
                        {
                            case e_CL_TYPE.IsExist: 
                                {
                                     // Flag switch: the default from parameter 1 is overridden by
                                     // the saved text, which must parse as a bool. True adds the
                                     // switch with an empty value; false removes it, so a saved
                                     // false drops a flag given on the command line.
                                     bool bVisible = (bool)GEI.GetParameter(c, 1);
                                    if (m_slSetValue.ContainsKey(c) == true)
                                    {
                                        bVisible = bool.Parse(m_slSetValue[c]);
                                    }

                                    if(bVisible == true)
                                        Add( c ,string.Empty);
                                    else
                                        m_slCEL.Remove(c.ToString().ToLower());
                                }break;
   
                            case e_CL_TYPE.Text:
                                {
                                    // The default is written first and then replaced by the saved
                                    // text when there is one.
                                    Add(c, GEI.GetParameter(c, 1).ToString());
                                    if (m_slSetValue.ContainsKey(c) == true)
                                        Add(c, m_slSetValue[c]);
                                }break;
                            case e_CL_TYPE.Combo:
                                {
                                    // Parameter 1 is an enum type whose first name is the default.
                                    // The saved value is an index into its names, so a saved "2"
                                    // selects the third name.
                                    Type t =(Type) GEI.GetParameter(c, 1);
                                    String[] Values = Enum.GetNames(t);
                                    Add( c, Values[0]);
                                    if (m_slSetValue.ContainsKey(c) == true)
                                        Add(c, Values[int.Parse(m_slSetValue[c])]);
                                }break;
                            default:
                                // An unknown type throws, which lands in the catch below.
                                throw new Exception("switch (clType)");

                        }
                    }
                    
                }



            }
            catch(Exception e)
            {
                Z4Log.Write("commandline 셋에 실패 했습니다. 기본값으로 셋합니다.");
                Z4Log.WriteException(e);
                // Switches added before the failure stay in the table; only the saved settings are
                // cleared.
                m_slSetValue.Clear();
                return false;
            }
            
            return true;
        }
        ///////
        public static bool Load()
        {
            try
            {
                // Fills the existing static dictionary. An empty result and an exception both
                // return false, the exception after it is logged.
                z4xml.XmlDeSerializeFromFileForDic(m_slSetValue, "z4commandline.xml");
                if (m_slSetValue.Count == 0)
                    return false;
            }
            catch (Exception e)
            {
                Z4Log.Write("commandline 로딩에 실패해 기본값으로 로딩 합니다.");
                Z4Log.WriteException(e);
                return false;
            }
            return true;
        }
    }
}
