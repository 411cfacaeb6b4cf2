/*
 * Builds a server-side exception chain and flattens it into a result object. z4exS carries a key
 * naming where it was raised, a server error code, an e_sv string id, a suggested solution and
 * string parameters. Wrapping a z4exS under a new key nests it as InnerException, while any other
 * exception is kept aside in ExForGeneric. z4WSResult.SetException2 walks such a chain from
 * outermost to innermost and appends one entry per link to parallel lists, next to serialized
 * DataTables added by AddTableToSDTable. z4exception_old is a separate exception type built from
 * formatted text or string enums, with conditional Throw helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace renteNex
{
    public class z4exS : System.Exception
    {
        string m_exKey;
        System.Exception m_exForGeneric;
        
        e_Z4SvrErrorCode m_ErrorCode;
        e_sv m_eeStrErrorCode;
        e_Z4ErrorSolution m_eeErrorSolution;
        string[] m_strParams;


        #region Contruct

        /// <summary>
        /// This is for errors raised directly with a fixed e_sv message and its parameters. The
        /// code is Continue, and neither a generic exception nor an inner exception is attached.
        /// </summary>
        public z4exS(string pKey, e_Z4ErrorSolution pEES, e_sv pESE, params string[] pStrParams)            //고정된 스트링에러, 파라미터 
        {
            ErrorCode = e_Z4SvrErrorCode.Continue;
            ExForGeneric = null;
            ExKey = pKey;
            EeStrErrorCode = pESE;
            EeErrorSolution = pEES;
            StrParams = pStrParams;
        }

        /// <summary>
        /// Wraps an exception that is not a z4exS. The original goes into ExForGeneric, not
        /// InnerException, so a chain walk stops at this link. The original's Message becomes the
        /// single string parameter, and EeErrorSolution is left at the enum's default.
        /// </summary>
        public z4exS(string pKey, Exception pEx)
        {
            ErrorCode = e_Z4SvrErrorCode.GenericEx;
            ExForGeneric = pEx;
            ExKey = pKey;
            EeStrErrorCode = e_sv.GenericExMessage;
            StrParams = new string[]{pEx.Message};
        }

        /// <summary>
        /// Rewraps a z4exS. A key equal to the inner one's marks a pass-through (e_sv.Continue),
        /// while a different key marks a failure reported from a lower layer. StrParams stays null.
        /// </summary>
        public z4exS(string pKey, z4exS pEx)
            : base(string.Empty, pEx)
        {
            ErrorCode = e_Z4SvrErrorCode.Continue;
            ExForGeneric = null;
            ExKey = pKey;

            if (pKey == pEx.ExKey)
            {
                EeStrErrorCode = e_sv.Continue;
                return;
            }
            EeStrErrorCode = e_sv.ErrorOnLowLayer;
        }

        /// <summary>
        /// Works like the previous constructor but with a chosen error code, and a matching key
        /// gives e_sv.Empty instead of Continue.
        /// </summary>
        public z4exS(string pKey, e_Z4SvrErrorCode pErrorCode, z4exS pEx)
            : base(string.Empty, pEx)
        {
            ErrorCode = pErrorCode;
            ExKey = pKey;

            if (pKey == pEx.ExKey)
            {
                EeStrErrorCode = e_sv.Empty;
                return;
            }
            EeStrErrorCode = e_sv.ErrorOnLowLayer;
        }
        #endregion     
        private static void ThrowForTest(bool bThrow, string pKey, e_sv pESE, params string[] pStrParam)
        {
            if (bThrow)
            {
                throw new z4exS(pKey, e_Z4ErrorSolution.Nothig, pESE, pStrParam);
            }
        }

        /// <summary>
        /// Throws only when bThrow is true, wrapping pEx under pKey through the key-comparing
        /// constructor.
        /// </summary>
        public static void ThrowForResult(bool bThrow, string pKey, z4exS pEx)
        {
            if (bThrow)
            {
                z4exS ex = pEx as z4exS;
                if (ex != null)
                {
                    throw new z4exS(pKey, ex);
                }
                else
                {
                    throw new z4exS(pKey, pEx);
                }
            }
        }      

        /// <summary>
        /// Prepares any exception for rethrow under pKey. A z4exS is nested by the key-comparing
        /// constructor, and anything else becomes a GenericEx wrapper.
        /// </summary>
        public static System.Exception MakeContinueException(System.Exception ex, string pKey)
        {
            z4exS ez = ex as z4exS;
            if (ez != null)
            {
                return new z4exS(pKey, ez);
            }
            else
            {
                return new z4exS(pKey, ex);
            }
        }



        #region Properties
        public string ExKey
        {
            get { return m_exKey; }
            set { m_exKey = value; }                
        }       

        public Exception ExForGeneric
        {
            get { return m_exForGeneric; }
            set { m_exForGeneric = value; }
        }

        public e_Z4SvrErrorCode ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }

        public e_sv EeStrErrorCode
        {
            get { return m_eeStrErrorCode; }
            set { m_eeStrErrorCode = value; }
        }

        public e_Z4ErrorSolution EeErrorSolution
        {
            get { return m_eeErrorSolution; }
            set { m_eeErrorSolution = value; }
        }

        public string[] StrParams
        {
            get { return m_strParams; }
            set { m_strParams = value; }
        }



        #endregion
    }

    /// <summary>
    /// The message is fixed at construction, either from string.Format or from _st._s for an e_se
    /// id. The e_sv constructors instead keep the id in EeSvrStrError, with the message left as the
    /// default or set to the id's name.
    /// </summary>
    public class z4exception_old : System.Exception
    {
        Z4Result m_result;

        public Z4Result Result
        {
            get { return m_result; }
            set { m_result = value; }
        }
        e_Z4SvrErrorCode m_eeSvrErrorCode;        
        e_sv m_eeSvrStrError;
        

        public e_Z4SvrErrorCode EeSvrErrorCode
        {
            get { return m_eeSvrErrorCode; }
            set { m_eeSvrErrorCode = value; }
        }

        public e_sv EeSvrStrError
        {
            get { return m_eeSvrStrError; }
            set { m_eeSvrStrError = value; }
        }
        
        
        string m_Key = string.Empty;

        e_Z4ErrorCode m_errorCode;
                
        e_se m_eeStrError;

        object[] m_objParams;

        public string Key
        {
            get {return m_Key;}
            set { m_Key = value; }
        }

        public e_Z4ErrorCode ErrorCode
        {
            get { return m_errorCode; }
            set { m_errorCode = value; }
        }

        public e_se EeStrError
        {
            get { return m_eeStrError; }
            set { m_eeStrError = value; }
        }

        public object[] ObjParams
        {
            get { return m_objParams; }
            set { m_objParams = value; }
        }

        /// <summary>
        /// string.Format runs even with no parameters, so literal braces in strFommater must be
        /// doubled or construction throws FormatException.
        /// </summary>
        public z4exception_old(string pKey, e_Z4ErrorCode pError, string strFommater, params object[] pParams)     //고정된 스트링에러, 파라미터 
            : base(string.Format(strFommater, pParams))
        {
            m_Key = pKey;
            m_errorCode = pError;
        }

        public z4exception_old(System.Exception ex ,string pKey, e_Z4ErrorCode pError, string strFommater, params object[] pParams)     //고정된 스트링에러, 파라미터 
           : base(string.Format(strFommater, pParams),ex)
        {
            m_Key = pKey;
            m_errorCode = pError;
        }

        public z4exception_old(string pKey, e_Z4ErrorCode pError, e_se pSE, params object[] pParams)              //enum 에러, 파라미터 
            : base(_st._s<e_se>(pSE, pParams))
        {
            m_Key = pKey;
            m_errorCode = pError;           
            m_eeStrError = pSE;
            m_objParams = pParams;
        }

        public z4exception_old(string pKey, e_Z4ErrorCode pError,Z4Result pResult, e_se pSE, params object[] pParams)              //enum 에러, 파라미터 
            : base(_st._s<e_se>(pSE, pParams))
        {
            m_Key = pKey;
            m_errorCode = pError;            
            m_eeStrError = pSE;
            m_objParams = pParams;
            m_result = pResult;
        }

        /// <summary>
        /// Nothing is passed to the base constructor, so Message is the framework's default text,
        /// and the id and values live only in EeSvrStrError and ObjParams.
        /// </summary>
        public z4exception_old(string pKey, e_Z4SvrErrorCode pErrorCode, e_sv pSV, params object[] pParams)              //enum 에러, 파라미터 
        {
            m_Key = pKey;              
            m_eeSvrStrError = pSV;
            m_objParams = pParams;
            m_eeSvrErrorCode = pErrorCode;
        }
        
        public z4exception_old(System.Exception pEx, string pKey, e_Z4SvrErrorCode pErrorCode, e_sv pSV, params object[] pParams)              //enum 에러, 파라미터 
            : base (pSV.ToString(),pEx)
        {
            m_Key = pKey;
            m_eeSvrStrError = pSV;
            m_objParams = pParams;
            m_eeSvrErrorCode = pErrorCode;
        }

        /// <summary>
        /// The message is the text for e_se.GenericEx, ex becomes InnerException, and pParams are
        /// kept in ObjParams.
        /// </summary>
        public z4exception_old(string pKey, e_Z4ErrorCode pError, System.Exception ex, params object[] pParams)
            : base(_st._s<e_se>(e_se.GenericEx),ex)
        {
            m_Key = pKey;
            m_errorCode = pError;            
            m_eeStrError = e_se.GenericEx;
            m_objParams = pParams;
        }

        public z4exception_old()
        { }


        #region Static Apis


        /// <summary>
        /// Every Throw overload builds and throws only when bThrow is true, so callers pass the
        /// failing condition directly.
        /// </summary>
        public static void Throw(bool bThrow, string pKey, string pFommater, params object[] pP)
        {
            if (bThrow)
            {
                // The text is formatted once, in the constructor, with the given parameters.
                throw new z4exception_old(pKey, e_Z4ErrorCode.Nothing, pFommater, pP);
            }
        }

        public static void Throw(bool bThrow, string pKey, e_Z4ErrorCode pError, string pFommater, params object[] pP)
        {
            if (bThrow)
            {
                throw new z4exception_old(pKey, pError, pFommater, pP);
            }
        }

        public static void Throw(bool bThrow, string pKey, e_Z4ErrorCode pError, e_se pSE, params object[] pP)
        {
            if (bThrow)
            {

                throw new z4exception_old(pKey, pError,pSE,pP);


            }
        }

        public static void Throw(bool bThrow, string pKey, e_Z4SvrErrorCode pErrorCode, e_sv pSV, params object[] pP)
        {
            if (bThrow)
            {
                throw new z4exception_old(pKey, pErrorCode, pSV, pP);
            }
        }

        public static void Throw(bool bThrow, string pKey, e_Z4ErrorCode pError, Z4Result pResult, e_se pSE, params object[] pP)
        {
            if (bThrow)
            {

                throw new z4exception_old(pKey, pError, pResult, pSE, pP);


            }
        }


        public static void ThrowContinue(Exception ex)
        {

        }
        


        public static Exception MakeContinueException(System.Exception ex, string pKey)
        {
            return ex;
        }
        #endregion
    }

    /// <summary>
    /// Error and ErrorMessage report failure. SDTablesName and SDTablesStrings hold each added
    /// table's name and serialized form at the same index. The Ex lists hold one entry per link of
    /// a z4exS chain, also aligned by index.
    /// </summary>
    public class z4WSResult
    {
        bool error = false;
        string m_errorMessage = string.Empty;
        System.Collections.Specialized.StringCollection m_SDTablesStrings = new System.Collections.Specialized.StringCollection();
        System.Collections.Specialized.StringCollection m_SDTablesName = new System.Collections.Specialized.StringCollection();

        public bool Error { get { return error; } set { error = value; } }
        public string ErrorMessage { get { return m_errorMessage; } set { m_errorMessage = value; } }

        public System.Collections.Specialized.StringCollection SDTablesStrings
        {
            get { return m_SDTablesStrings; }
            set { m_SDTablesStrings = value; }
        }

        public System.Collections.Specialized.StringCollection SDTablesName
        {
            get { return m_SDTablesName; }
            set { m_SDTablesName = value; }
        }

        public void AddTableToSDTable(DataTable pDT)
        {
            // The method signature text serves as the exception key and identifies this call in
            // the reported chain.
            string key = "public void AddTableToSDTable(DataTable pDT)";
            try
            {
                SDTablesName.Add(pDT.TableName);
                SDTablesStrings.Add(z4STDTUtility.SerializeToString(pDT));
            }
            catch (Exception ex)
            {
                // MakeContinueException returns a z4exS in every case, so callers receive the
                // keyed chain format.
                throw z4exS.MakeContinueException(ex, key); ;
            }
        }


        System.Collections.Specialized.StringCollection m_exKey = new System.Collections.Specialized.StringCollection();
        System.Collections.Specialized.StringCollection m_exMessage = new System.Collections.Specialized.StringCollection();
        List<int> m_exSvrStrings = new List<int>();
        List<int> m_exSvrErrorCode = new List<int>();
        string m_exStackTrace = string.Empty;
        System.Collections.Specialized.StringCollection m_ExStackTraces = new System.Collections.Specialized.StringCollection();
        List<System.Collections.Specialized.StringCollection> m_ExParams = new List<System.Collections.Specialized.StringCollection>();
        List<int> m_ExSolution = new List<int>();

        #region Result의 에러 Array

        public System.Collections.Specialized.StringCollection ExKey
        {
            get { return m_exKey; }
            set { m_exKey = value; }
        }

        public System.Collections.Specialized.StringCollection ExMessage
        {
            get { return m_exMessage; }
            set { m_exMessage = value; }
        }
        
        public List<int> ExSvrStrings
        {
            get { return m_exSvrStrings; }
            set { m_exSvrStrings = value; }
        }
        
        public List<int> ExSvrErrorCodes
        {
            get { return m_exSvrErrorCode; }
            set { m_exSvrErrorCode = value; }
        }
        
        public string ExStackTrace
        {
            get { return m_exStackTrace; }
            set { m_exStackTrace = value; }
        }

        /// <summary>
        /// A plain exception is first wrapped as GenericEx under pKey, and then the result is
        /// wrapped once more under pKey. For a plain exception this gives two entries: an outer one
        /// with Continue code and e_sv.Continue, since the keys match, then the GenericEx one
        /// carrying the message and the original stack trace. A z4exS raised under another key
        /// gives an outer ErrorOnLowLayer entry ahead of its own entries.
        /// </summary>
        public void SetException2(Exception pEX, string pKey)
        {
            Error = true;

            z4exS z4ex = pEX as z4exS;
            if (z4ex == null)
            {
                z4ex = new z4exS(pKey, pEX);
            }

            z4ex = new z4exS(pKey, z4ex);
            SetExceptionImp2(z4ex);
        }

        /// <summary>
        /// Appends to every list in the same order, outermost link first, so index i of each list
        /// describes the same link.
        /// </summary>
        void SetExceptionImp2(z4exS pEX)
        {
            ExSvrErrorCodes.Add((int)pEX.ErrorCode);
            ExSvrStrings.Add((int)pEX.EeStrErrorCode);            
            ExKey.Add(pEX.ExKey);

            // GenericEx links report the wrapped exception's trace. A wrapper created here and
            // never thrown contributes a null trace.
            ExStackTraces.Add(pEX.ErrorCode == e_Z4SvrErrorCode.GenericEx ? pEX.ExForGeneric.StackTrace : pEX.StackTrace);
            
            ExSolution.Add((int)pEX.EeErrorSolution);

            // An empty collection is still added when there are no parameters, which keeps
            // ExParams aligned with the other lists.
            System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
            if (pEX.StrParams != null && pEX.StrParams.Length > 0)
            {
                sc.AddRange(pEX.StrParams);
            }
            ExParams.Add(sc);            

            // The recursion relies on each inner exception being a z4exS. This holds for chains
            // built by the z4exS constructors, since they only nest z4exS instances.
            if (pEX.InnerException != null)
            {
                SetExceptionImp2(pEX.InnerException as z4exS);
            }
        }

        public System.Collections.Specialized.StringCollection ExStackTraces
        {
            get { return m_ExStackTraces; }
            set { m_ExStackTraces = value; }
        }

      

        public List<System.Collections.Specialized.StringCollection> ExParams
        {
            get { return m_ExParams; }
            set { m_ExParams = value; }
        }


        public List<int> ExSolution
        {
            get { return m_ExSolution; }
            set { m_ExSolution = value; }
        }
        #endregion

    }
}
