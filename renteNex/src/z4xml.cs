/*
 * Wraps XmlSerializer for files, strings and dictionaries. File reads and writes put relative
 * names under the data directory and use drive-letter or rooted names as given.
 * XmlDeSerializeFromFile reports a missing file or malformed XML through a z4exResult, passing
 * whether the caller's flags include the matching case, and returns default(T) if that report does
 * not throw; other failures are rethrown through the same result. The dictionary helpers save keys
 * and values as two parallel list files and rebuild the dictionary by pairing them by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;


namespace renteNex
{
    /// <summary>
    /// XmlSerializeToString
    /// </summary>
    public class z4xml
    {
        #region file 입출력
        /// <summary>
        /// Writes tObj as XML, replacing any existing file. A relative name is placed under the
        /// data directory, while a drive-letter or rooted name is used as a full path. The
        /// name must therefore be at least two characters long.
        /// </summary>
        public static void XmlSerializeToFile<T>(string strFileName, T tObj)
        {
            string strFull = ZalnoRel.GetData2Dir() + strFileName;
            // A drive-letter path such as "C:\a.xml" or a rooted path is used as it is.
            if (strFileName[1] == ':' || Path.IsPathRooted(strFileName))
                strFull = strFileName;
            
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            Stream stream = File.Open(strFull, FileMode.Create);
            serializer.Serialize(stream, tObj);
            stream.Close();
        }
        /// <summary>
        /// Any failure, such as malformed XML or a type XmlSerializer rejects, returns default(T),
        /// which is null for reference types.
        /// </summary>
        public static T XmlDeSerializeFromString<T>(string strString)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                StringReader reader = new StringReader(strString);
                T tObj = (T)serializer.Deserialize(reader);
                return (tObj);
            }
            catch
            {
                return default(T);
            }
        }
        /// <summary>
        /// Passes no control flags to the full overload.
        /// </summary>
        public static T XmlDeSerializeFromFile<T>(string strFileName)
        {
            return XmlDeSerializeFromFile<T>(strFileName, e_Z4ExControl.NONE);
        }
        public static T XmlDeSerializeFromFile<T>(string strFileName, e_Z4ExControl pExCon)
        {
            #region constex - [T XmlDeSerializeFromFile<T>()]

            const string cons_RV = "T XmlDeSerializeFromFile<T>";
            const e_se e0 = e_se.CantLoadFile;
            const e_se e1 = e_se.XmlDocError;
            const e_se e2 = e_se.XmlToInstance;

            #endregion
            // Created before the try so the not-found check and both catch blocks report through
            // the same result.
            z4exResult rv = z4exResult.Create(cons_RV, e_se.Work_XmlDeserialize, strFileName);
            Stream stream = null;
            try
            {
                string xmlFileName = ZalnoRel.GetData2Dir() + strFileName;
                // strFileName[1] needs at least two characters; a one-character name throws
                // IndexOutOfRangeException, which reaches the general catch and ContinueException.
                if (strFileName[1] == ':' || Path.IsPathRooted(strFileName))
                    xmlFileName = strFileName;

                if (!File.Exists(xmlFileName))
                {
                    rv.ThrowNormal(Z4ExControl.Is(pExCon, e_Z4ExControl.FileNotFound), e0, xmlFileName);
                    // Reached only when ThrowNormal returns instead of throwing.
                    return default(T);
                }

                XmlSerializer deserializer = new XmlSerializer(typeof(T));
                stream = File.OpenRead(xmlFileName);
                return (T)deserializer.Deserialize(stream);
            }
            catch (InvalidOperationException ee)
            {
                // XmlSerializer wraps read errors in InvalidOperationException: an inner
                // XmlException means malformed XML and is reported as e1, and anything else means
                // the XML did not map onto T and is reported as e2.
                if (ee.InnerException != null && ee.InnerException.GetType() == typeof(XmlException))
                {
                    var x = (XmlException)ee.InnerException;
                    rv.ThrowNormal(Z4ExControl.Is(pExCon, e_Z4ExControl.XmlException), e1, strFileName, x.Message);
                }
                else
                    rv.ThrowNormal(Z4ExControl.Is(pExCon, e_Z4ExControl.XmlException), e2, strFileName, ee.Message);

                return default(T);
            }
            catch (Exception e)
            {
                // Any other exception from the try block, including one raised by the not-found
                // report, goes through ContinueException and is rethrown.
                throw rv.ContinueException(e);
            }
            finally
            {
                // stream is still null when the file was missing or the path check threw, so only
                // an opened file is closed.
                if (stream != null)
                    stream.Close();
            }
        }
        #endregion

        #region 문자열 변환
        private static SortedList<string, string> m_16S = new SortedList<string, string>();
        private static void GetRidOfInvalidChar(string  tRV)
        {
            if (m_16S.Count<0)
            {
                m_16S.Add("&#x0;", "@");
                m_16S.Add("&#x1;", "A");
                m_16S.Add("&#x2;", "B");
                m_16S.Add("&#x3;", "C");
                m_16S.Add("&#x4;", "D");
                m_16S.Add("&#x5;", "E");
                m_16S.Add("&#x6;", "F");
                m_16S.Add("&#x7;", "G");
                m_16S.Add("&#x8;", "H");
                m_16S.Add("&#xB;", "K");
                m_16S.Add("&#xC;", "L");
                m_16S.Add("&#xE;", "N");
                m_16S.Add("&#xF;", "O");
                m_16S.Add("&#x10;", "P");
                m_16S.Add("&#x11;", "Q");
                m_16S.Add("&#x12;", "R");
                m_16S.Add("&#x13;", "S");
                m_16S.Add("&#x14;", "T");
                m_16S.Add("&#x15;", "U");
                m_16S.Add("&#x16;", "V");
                m_16S.Add("&#x17;", "W");
                m_16S.Add("&#x18;", "X");
                m_16S.Add("&#x19;", "Y");
                m_16S.Add("&#x1A;", "Z");
                m_16S.Add("&#x1B;", "[");
                m_16S.Add("&#x1C;", @"\");
                m_16S.Add("&#x1D;", "]");
                m_16S.Add("&#x1E;", "^");
                m_16S.Add("&#x1F;", "_");
            }

            foreach (string key in m_16S.Keys)
                tRV = tRV.Replace(key, m_16S[key]);
        }
        #endregion

        #region 문자열 변환
        //-----------------------------------------------------------------------------
        public static string XmlSerializeToString<T>(T tObj)
        {
            //-----------------------------------------
            // Serialize to a XML string. 
            //-----------------------------------------
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringWriter writer = new StringWriter();  // This writes to a string not to a disk file
            serializer.Serialize(writer, tObj);

            // A closed StringWriter keeps its buffer, so ToString still returns the XML.
            writer.Close();
            return (writer.ToString());
        }
        #endregion

        #region 딕셔너리 일괄 입출력
        /// <summary>
        /// Writes keys and values to two files, e.g. pFile "map" gives "map_key.xml" and
        /// "map_val.xml"; pairing them later relies on Keys and Values enumerating in matching
        /// order.
        /// </summary>
        public static void XmlSerializeToFileForDic<Key, Val>(IDictionary<Key, Val> iDic, string pFile)
        {
            List<Key> iList_Key = new List<Key>(0);
            iList_Key.AddRange(iDic.Keys);
            XmlSerializeToFile(pFile + "_key.xml", iList_Key);

            List<Val> iList_Val = new List<Val>(0);
            iList_Val.AddRange(iDic.Values);
            XmlSerializeToFile(pFile + "_val.xml", iList_Val);
        }
        public static void XmlDeSerializeFromFileForDic<Key, Val>(IDictionary<Key, Val> iDic, string pFile)
        {
            // Cleared first, so a missing file or unequal list counts leaves the dictionary empty,
            // not unchanged.
            iDic.Clear();
            List<Key> iList_Key = XmlDeSerializeFromFile<List<Key>>(pFile + "_key.xml");
            List<Val> iList_Val = XmlDeSerializeFromFile<List<Val>>(pFile + "_val.xml");

            if (iList_Key == null || iList_Val == null)
                return;
            if (iList_Key.Count != iList_Val.Count)
                return;

            // Pairs entries by index; a duplicate key makes Add throw partway, keeping the pairs
            // added before it.
            for (int i = 0; i < iList_Key.Count; i++)
                iDic.Add(iList_Key[i], iList_Val[i]);
        }
        #endregion
    }
}
