/*
 * Keeps one message table per enum type and returns formatted text by code. z4strMgr2<T> maps
 * codes to z4se<T> entries in a sorted dictionary, and DefaultGeneric supplies one shared manager
 * per T, so every _st call for the same T reads and writes the same table. _st.Init seeds entries
 * for e_se and e_ss, then loads the XML file for each of five enum types; a load that gets past
 * the file read clears the table, so only the file's entries remain. _s looks up a code and fills
 * its placeholders, and _sto does the same when the type and member arrive as strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace renteNex
{
    /// <summary>
    /// Inherits DefaultGeneric over itself, so z4strMgr2&lt;T&gt;.Default also reaches the shared
    /// manager for T.
    /// </summary>
    internal class z4strMgr2<T> : DefaultGeneric<z4strMgr2<T>>
    {
        public string GetName<MT>(MT pT)
        {
            return DefaultGeneric<z4strMgr2<MT>>.Default.ToString();
        }
        private SortedDictionary<T, z4se<T>> m_slString = new SortedDictionary<T, z4se<T>>();
        public SortedDictionary<T, z4se<T>> SlString
        { get { return m_slString; } }

        /// <summary>
        /// Keeps the list as last read; lookups and Save use m_slString instead.
        /// </summary>
        private List<z4se<T>> m_listString = new List<z4se<T>>();

        private string GetFileName()
        {
            // For example, e_se gives "renteNex.e_se_kr.xml" in the exe directory.
            return typeof(T).ToString()+"_kr.xml";
        }

        public void Load()
        {
            string strMsgFile = ZalnoRel.GetExeDir() + GetFileName();
            Z4Log.Write(LogChannel.Default, "loading - {0}", strMsgFile);
            m_listString = z4xml.XmlDeSerializeFromFile<List<z4se<T>>>(strMsgFile, e_Z4ExControl.FileNotFound | e_Z4ExControl.XmlException);
            // Clearing after the read means a read that throws leaves the previous table, seeds
            // included, in place.
            m_slString.Clear();
            // A code repeated in the file keeps its last entry.
            foreach (var msg in m_listString)
            {
                if (m_slString.ContainsKey(msg.EeString))
                    m_slString[msg.EeString] = msg;
                else
                    m_slString.Add(msg.EeString, msg);
            }
            Z4Log.Write(LogChannel.Default, "done - {0}", strMsgFile);
        }
        public void Save()
        {
            string strMsgFile = ZalnoRel.GetExeDir() + GetFileName();
            // Saves what the table holds now, entries added through Add or SlString included.
            try
            {
                z4xml.XmlSerializeToFile(strMsgFile, new List<z4se<T>>(m_slString.Values));
            }
            catch (Exception e)
            {
                // Write failures are logged here and not passed to the caller.
                Z4Log.WriteException(e);
            }
        }

        public string _gs(T pEnum, params object[] pParams)
        {
            // A missing code returns a readable diagnostic instead of throwing, e.g. "no string
            // key - [code:renteNex.e_se][value:X]-parameter:[a,b]". A null parameter throws here.
            if (!m_slString.ContainsKey(pEnum))
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("no string key - [code:");
                builder.Append(typeof(T).ToString());
                builder.Append("][value:");
                builder.Append(pEnum.ToString());
                builder.Append("]-parameter:");
                builder.Append('[');
                foreach (object o in pParams)
                {
                    builder.Append(o.ToString());
                    builder.Append(',');
                }
                // With no parameters nothing was appended after '[', so the result ends in "[]".
                if (builder[builder.Length - 1] == ',')
                    builder.Remove(builder.Length - 1, 1);
                builder.Append(']');
                return builder.ToString();
            }

            // Without parameters the text is returned unformatted, so literal braces need no
            // escaping; with parameters, a placeholder beyond their count makes string.Format
            // throw FormatException.
            if (pParams.Length == 0)
                return m_slString[pEnum].StrMsg;
            return string.Format(m_slString[pEnum].StrMsg, pParams);
        }

        public void Add(T pMSGCode, string pStrMsg, string pEtc)
        {
            z4se<T>  msg = new z4se<T>(pMSGCode, pStrMsg, pEtc);
            // The indexer overwrites an existing code instead of throwing.
            m_slString[pMSGCode] =  msg;
        }               
    }

    public class _st
    {
        public static void Init()
        {
            // SortedDictionary.Add throws if the code is already in the shared table.
            DefaultGeneric<z4strMgr2<e_se>>.Default.SlString.Add(e_se.ExcuteMainExe, new z4se<e_se>(e_se.ExcuteMainExe, "메인 프로그램 실행", ""));
            DefaultGeneric<z4strMgr2<e_se>>.Default.SlString.Add(e_se.CantLoadFile, new z4se<e_se>(e_se.CantLoadFile, "파일 {0}의 로딩에 실패 했습니다.", ""));
            DefaultGeneric<z4strMgr2<e_se>>.Default.SlString.Add(e_se.XmlDocError, new z4se<e_se>(e_se.XmlDocError, "XML파일 {0}의 파싱에 실패 했습니다 - {1}", ""));
            DefaultGeneric<z4strMgr2<e_se>>.Default.SlString.Add(e_se.XmlToInstance, new z4se<e_se>(e_se.XmlToInstance, "XML파일 {0}의 객체화에 실패 했습니다 - {1}", ""));
            DefaultGeneric<z4strMgr2<e_se>>.Default.SlString.Add(e_se.Work_XmlDeserialize, new z4se<e_se>(e_se.Work_XmlDeserialize, "XML파일 {0}을 해석합니다.", ""));
            DefaultGeneric<z4strMgr2<e_ss>>.Default.SlString.Add(e_ss.EX_RCT_Normal, new z4se<e_ss>(e_ss.EX_RCT_Normal, "일반 작업", ""));
            DefaultGeneric<z4strMgr2<e_ss>>.Default.SlString.Add(e_ss.EX_RCT_Async, new z4se<e_ss>(e_ss.EX_RCT_Async, "내부 작업", ""));
            DefaultGeneric<z4strMgr2<e_ss>>.Default.SlString.Add(e_ss.EX_RCT_Server, new z4se<e_ss>(e_ss.EX_RCT_Server, "서버 작업", ""));
            DefaultGeneric<z4strMgr2<e_ss>>.Default.SlString.Add(e_ss.EX_Work1, new z4se<e_ss>(e_ss.EX_RCT_Server, "일반 작업", ""));
            DefaultGeneric<z4strMgr2<e_ss>>.Default.SlString.Add(e_ss.EX_Work2, new z4se<e_ss>(e_ss.EX_RCT_Server, "세부 작업", ""));
            //-----------------------------------
            Load<e_se>();
            Load<e_ss>();
            Load<e_sv>();
            Load<e_sl>();
            Load<e_sg>();
        }

        /// <summary>
        /// A string T is itself the format, e.g. _s("{0}-{1}", 1, 2) gives "1-2"; other types go to
        /// the shared manager for T.
        /// </summary>
        public static string _s<T>(T pEnum, params object[] pParams)
        {
            if (pEnum is string)
                return string.Format(pEnum.ToString(), pParams);
            return DefaultGeneric<z4strMgr2<T>>.Default._gs(pEnum, pParams);
        }
        public static void Load<T>()
        {
            DefaultGeneric<z4strMgr2<T>>.Default.Load();
        }
        public static void Save<T>()
        {
            DefaultGeneric<z4strMgr2<T>>.Default.Save();
        }

        /// <summary>
        /// Each code is looked up with no parameters, so placeholders stay unfilled; output order
        /// follows pp.
        /// </summary>
        public static string[] MSA<T>(params T[] pp)
        {
            List<string> iList = new List<string>();
            foreach (var item in pp)
            {
                iList.Add(_s<T>(item));
            }
            return iList.ToArray();
        }
       
        /// <summary>
        /// pType is a full type name such as "renteNex.e_se" and pFommater a member name for
        /// Enum.Parse, which throws ArgumentException on an unknown name; an unknown type yields a
        /// message instead.
        /// </summary>
        public static string _sto(string pType, string pFommater, params object[] pParams)
        {
            switch (pType)
            {
                case "System.String":
                    if (pParams.Length == 0)
                        return pFommater;
                    else
                        return string.Format(pFommater, pParams);
                case "renteNex.e_se":
                    return _st._s<e_se>((e_se)Enum.Parse(typeof(e_se), pFommater), pParams);
                case "renteNex.e_sv":
                    return _st._s<e_sv>((e_sv)Enum.Parse(typeof(e_sv), pFommater), pParams);
                case "renteNex.e_sl":
                    return _st._s<e_sl>((e_sl)Enum.Parse(typeof(e_sl), pFommater), pParams);
                case "renteNex.e_sg":
                    return _st._s<e_sg>((e_sg)Enum.Parse(typeof(e_sg), pFommater), pParams);
                case "renteNex.e_ss":
                    return _st._s<e_ss>((e_ss)Enum.Parse(typeof(e_ss), pFommater), pParams);
                default:
                    return string.Format("no string type [{0}] - value[{1}]", pType, pFommater);
            }
        }

        /// <summary>
        /// Changes the in-memory table only; Save&lt;T&gt; writes it to the file, and a later
        /// Load&lt;T&gt; would discard it.
        /// </summary>
        public static void Set<T>(T pMSGCode, string pStrMsg, string pEtc)
        {
            DefaultGeneric<z4strMgr2<T>>.Default.Add(pMSGCode, pStrMsg, pEtc);
        }
        public static void Set<T>(T pMSGCode, string pStrMsg)
        {
            DefaultGeneric<z4strMgr2<T>>.Default.Add(pMSGCode, pStrMsg, string.Empty);
        }

    }
}
