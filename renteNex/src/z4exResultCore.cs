/*
 * Holds the part of a z4exResult that travels as XML: the error flag and code, the current work
 * context, error parameters, solutions, trace text, and tables stored as parallel name and string
 * lists. XmlSerializer writes its public read/write properties, with the two trace strings as
 * attributes. The exception object set through SetEx sits in a private field with no property, so
 * it is not serialized. Every list and string starts empty, so a fresh core reports no error and
 * its lists can be added to without null checks.
 */
namespace renteNex
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    public class z4exResultCore
    {
        #region  內容欄位
        bool m_error = false;
        /// <summary>
        /// Lives only in memory: after a round trip through XML, GetEx returns null.
        /// </summary>
        Exception m_ex = null;
        string m_logName = "";
        string m_exMessage = string.Empty;

        /// <summary>
        /// Holds a full type name plus the value's text, so together the pair identifies an enum
        /// member, e.g. type "renteNex.e_se" with value "GenericEx".
        /// </summary>
        string m_errorCodeType = string.Empty;
        string m_errorCodeValue = string.Empty;
        List<string> m_listErrorParams = new List<string>();

        string m_methodName2 = string.Empty;
        string m_work2CodeType = string.Empty;
        string m_work2CodeValue = string.Empty;
        List<string> m_listWork2Params = new List<string>();


        string m_stackTraceZ4 = string.Empty;
        string m_stackTraceEx = string.Empty;

        /// <summary>
        /// Filled by ThrowNormal from its pSols argument; R_Solutions does not read this list.
        /// </summary>
        List<e_Z4ErrorSolution> m_listErrorSols = new List<e_Z4ErrorSolution>();

        /// <summary>
        /// Index-aligned with m_listSDNames: the serialized table at index i belongs to the name at
        /// index i.
        /// </summary>
        List<string> m_listSDTString = new List<string>();
        List<string> m_listSDNames = new List<string>();
        /// <summary>
        /// Normal for locally built errors; z4exResult changes it to Async or Server when the core
        /// comes from another instance or from XML.
        /// </summary>
        e_z4exResultCoreType m_eeZ4ExResultType = e_z4exResultCoreType.Normal;

        /// <summary>
        /// The key passed to ThrowNormal; the three-argument overload leaves it empty.
        /// </summary>
        string m_thorwKey = string.Empty;
        #endregion

        #region x

        public z4exResultCore()
        {
        }

        public string LogName
        {
            get
            {
                return m_logName;
            }
            set
            {
                m_logName = value;
            }
        }

        public bool Error
        {
            get
            {
                return m_error;
            }
            set
            {
                m_error = value;
            }
        }

        public string ExMessage
        {
            get
            {
                return m_exMessage;
            }
            set
            {
                m_exMessage = value;
            }
        }

        public string ErrorCodeType
        {
            get
            {
                return m_errorCodeType;
            }
            set
            {
                m_errorCodeType = value;
            }
        }

        public string ErrorCodeValue
        {
            get
            {
                return m_errorCodeValue;
            }
            set
            {
                m_errorCodeValue = value;
            }
        }

        public List<string> ListErrorParams
        {
            get
            {
                return m_listErrorParams;
            }
            set
            {
                m_listErrorParams = value;
            }
        }

        public string MethodName2
        {
            get
            {
                return m_methodName2;
            }
            set
            {
                m_methodName2 = value;
            }
        }

        public string Work2CodeType
        {
            get
            {
                return m_work2CodeType;
            }
            set
            {
                m_work2CodeType = value;
            }
        }

        public string Work2CodeValue
        {
            get
            {
                return m_work2CodeValue;
            }
            set
            {
                m_work2CodeValue = value;
            }
        }

        public List<string> ListWork2Params
        {
            get
            {
                return m_listWork2Params;
            }
            set
            {
                m_listWork2Params = value;
            }
        }

        /// <summary>
        /// Written as an XML attribute, so the whole multi-line trace becomes a single attribute
        /// value.
        /// </summary>
        [XmlAttribute]
        public string StackTraceZ4
        {
            get
            {
                return m_stackTraceZ4;
            }
            set
            {
                m_stackTraceZ4 = value;
            }
        }

        [XmlAttribute]
        public string StackTraceEx
        {
            get
            {
                return m_stackTraceEx;
            }
            set
            {
                m_stackTraceEx = value;
            }
        }

        public List<e_Z4ErrorSolution> ListErrorSols
        {
            get
            {
                return m_listErrorSols;
            }
            set
            {
                m_listErrorSols = value;
            }
        }

        public List<string> ListSDTString
        {
            get
            {
                return m_listSDTString;
            }
            set
            {
                m_listSDTString = value;
            }
        }

        public List<string> ListSDNames
        {
            get
            {
                return m_listSDNames;
            }
            set
            {
                m_listSDNames = value;
            }
        }

        /// <summary>
        /// Read by R_ExceptionType to label where the error came from.
        /// </summary>
        public e_z4exResultCoreType EeZ4ExResultType
        {
            get
            {
                return m_eeZ4ExResultType;
            }
            set
            {
                m_eeZ4ExResultType = value;
            }
        }

        public string ThorwKey
        {
            get
            {
                return m_thorwKey;
            }
            set
            {
                m_thorwKey = value;
            }
        }

        /// <summary>
        /// 設定錯誤
        /// </summary>
        public void SetEx(Exception pEx)
        {
            m_ex = pEx;
        }
        
        /// <summary>
        /// 取得錯誤
        /// </summary>
        /// <returns></returns>
        public Exception GetEx()
        {
            return m_ex;
        }

        #endregion
    }
}
