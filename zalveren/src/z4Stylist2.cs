/*
 * Loads a list of Z4SE2 name/value entries from an XML setup file and answers lookups by
 * e_Z4STYLIST2 name. LoadIni takes the file from the /setup switch or uses setup.xml, puts
 * relative names under the exe folder, and replaces the static list. GetString and GetInt read
 * from the list last loaded and return empty or zero until a load happens. SaveDefault writes a
 * starter file of nine entries.
 */
using System;
using System.Collections.Generic;
using renteNex;

namespace zalveren
{
    public class z4Stylist2
    {
      
        /// <summary>
        /// Replaced as a whole by LoadIni and searched in order by FindElement.
        /// </summary>
        static private List<Z4SE2> m_listZ4SElement = new List<Z4SE2>();
        static public String setupxml = "setup.xml";
        static public void SaveDefault(String p_fileName)
        {
            List<Z4SE2> list = new List<Z4SE2>();
            // The numbers 0 to 8 are cast straight to the enum, so the Name, Value and Desc of
            // each entry are all the member name for that number.
            for (int i = 0; i < 9; i++)
            {
                Z4SE2 ze = new Z4SE2();
                var ezStylist = (e_Z4STYLIST2)i;
                ze.Name = ezStylist.ToString();
                ze.Value = ezStylist.ToString();
                ze.Desc = ezStylist.ToString();
                list.Add(ze);                
            }
            // A name without a drive letter that is not rooted counts as relative and is put under
            // the exe folder; a name shorter than two characters throws IndexOutOfRangeException.
            if (p_fileName[1] != ':' && !System.IO.Path.IsPathRooted(p_fileName))
                p_fileName = ZalnoRel.GetExeDir() + p_fileName;
            Z4Utility.XmlSerializeToFile<List<Z4SE2>>(p_fileName, list);
        }
        static public void LoadIni()
        {
            String strfn = "setup.xml";
            // The /setup switch, matched case-insensitively by Z4CommandLine, overrides the
            // default file name.
            if (Z4CommandLine.IsExist(eCL.setup))
                strfn = Z4CommandLine.GetValue(eCL.setup);
            LoadIni(strfn);
        }
        static public void LoadIni(String p_fileName)
        {
            // Label passed to z4exC along with any exception raised in this method.
            String strfn = "static public void LoadIni(String p_fileName)";
            try
            {
                if (p_fileName[1] != ':' && !System.IO.Path.IsPathRooted(p_fileName))
                    p_fileName = ZalnoRel.GetExeDir() + p_fileName;
                

                // The field is assigned before the null check, so a null result still replaces the
                // previous list.
                m_listZ4SElement = Z4Utility.XmlDeSerializeFromFile<List<Z4SE2>>(p_fileName);
                z4exC.ThrowForTest(m_listZ4SElement == null, strfn, e_se.NOT_FIND_FILE, p_fileName);

                
            }
            catch (Exception p_E)
            {
                // Any exception from the block goes with the label to MakeContinueException, and
                // the exception it returns is thrown.
                throw z4exC.MakeContinueException(p_E, strfn);
            }

        }
        static public String GetString(e_Z4STYLIST2 p_enum)
        {
            Z4SE2 ze = FindElement(p_enum.ToString());
            if (ze != null)
                return ze.Value;
            return "";
        }
        static public int GetInt(e_Z4STYLIST2 p_enum)
        {
            Z4SE2 ze = FindElement(p_enum.ToString());
            // A missing entry or an empty value gives 0; any other text that is not an integer
            // makes int.Parse throw FormatException.
            if (ze != null && ze.Value != "")
                return int.Parse(ze.Value);
            return 0;
        }
        static private Z4SE2 FindElement(String p_name)
        {
            foreach (var item in m_listZ4SElement)
            {
                // Names are compared case-sensitively, and when names repeat, the first match
                // wins.
                if (item.Name == p_name)
                    return item;
            }
            return null;
        }
        
    }


    
}
