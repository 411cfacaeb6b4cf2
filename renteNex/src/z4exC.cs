/*
 * Exception carrying a layer key, an error code, a suggested solution and a message text looked up
 * through _st._s, with Message overridden to return that text. The constructors cover a fresh
 * error, a wrapped foreign exception, a rethrow across layers decided by comparing keys, and a
 * list of errors reported by a server. The static helpers build these and throw them only when
 * their flag is true, or return one for the caller to throw.
 */
using System;
using System.Collections.Generic;

namespace renteNex
{
    public class z4exC : Exception
    {

        #region Constructor
        /// <summary>
        /// Fresh error at this layer: code Continue and text built from pESE with the given
        /// parameters.
        /// </summary>
        public z4exC(string pKey, e_Z4ErrorSolution pEES, e_se pESE, params object[] pStrParams)
        {
            this.ErrorCode    = e_Z4ErrorCode.Continue;
            this.ExForGeneric = null;
            this.ExKey = pKey;
            this.EeErrorSolution = pEES;
            this.StrMessage = _st._s<e_se>(pESE, pStrParams);
            this.EeStrErrorCode = pESE;
        }

        /// <summary>
        /// Wraps a non-z4exC exception: the original is kept in ExForGeneric, not as
        /// InnerException, its message goes into the text, and the solution keeps its default.
        /// </summary>
        public z4exC(string pKey, Exception pEx)
        {
            this.ErrorCode    = e_Z4ErrorCode.GenericEx;
            this.ExForGeneric = pEx;
            this.ExKey = pKey;
            this.StrMessage = _st._s<e_se>(e_se.GenericEx, pEx.Message);
            this.EeStrErrorCode = e_se.GenericEx;
        }

        /// <summary>
        /// rethrow로 실행됨.
        /// </summary>
        /// <param name="pKey"></param>
        /// <param name="pEx"></param>
        public z4exC(string pKey, z4exC pEx)
            : base(string.Empty, pEx)
        {
            // The wrapped exception becomes InnerException through base; its key decides the text
            // below.
            this.ErrorCode    = e_Z4ErrorCode.Continue;
            this.ExForGeneric = null;
            this.ExKey        = pKey;

            // Rethrown in layer "A" from an exception keyed "A" gives Continue; from one keyed "B"
            // it gives ErrorOnLowLayer.
            if (pKey == pEx.ExKey)
            {
                this.StrMessage     = _st._s<e_se>(e_se.Continue);
                this.EeStrErrorCode = e_se.Continue;
            }
            else
            {
                this.StrMessage     = _st._s<e_se>(e_se.ErrorOnLowLayer);
                this.EeStrErrorCode = e_se.ErrorOnLowLayer;
            }
        }

         public z4exC(string pKey, e_Z4ErrorCode pErrorCode, z4exC pEx)
            : base(string.Empty, pEx)
        {
            // Unlike the rethrow constructor, the caller chooses the error code here, and
            // ExForGeneric stays unset.
            this.ErrorCode = pErrorCode;
            this.ExKey = pKey;

            if (pKey == pEx.ExKey)
            {
                // Same layer keeps the inner text as it is, and the string code is set to Empty.
                this.StrMessage     = pEx.StrMessage;
                this.EeStrErrorCode = e_se.Empty;
            }
            else
            {
                this.StrMessage     = _st._s<e_se>(e_se.ErrorOnLowLayer);
                this.EeStrErrorCode = e_se.ErrorOnLowLayer;
            }
        }
         
        /// <summary>
        /// 서버에서 보낸 에러를 처리하기 위한 constructor
        /// </summary>
        /// <param name="pKey"></param>
        /// <param name="pSvrErrorCodes"></param>
        /// <param name="pSvrStrErrorCode"></param>
        /// <param name="pKeys"></param>
        /// <param name="pStacks"></param>
        /// <param name="pErrorSols"></param>
        /// <param name="pParams"></param>
        public z4exC(string pKey, int[] pSvrErrorCodes, int[] pSvrStrErrorCode, string[] pKeys, string[] pStacks, int[] pErrorSols, string[][] pParams)
        {

            // Builds one z4ex2SvrElement per entry of pKeys, so the code, stack and solution
            // arrays must be at least as long as pKeys or indexing throws.
            this.ErrorCode = e_Z4ErrorCode.ErrorFromSvr;
            this.ExKey = pKey;

            this.StrMessage     = _st._s<e_se>(e_se.ErrorFromSvr);
            this.EeStrErrorCode = e_se.ErrorFromSvr;
            for (int i = 0; i < pKeys.Length; i++)
            {
                z4ex2SvrElement tmpSvrEx = new z4ex2SvrElement();

                // The ints are cast to the enum types without checking that they are defined
                // members.
                tmpSvrEx.EeSvrErrorCode = (e_Z4SvrErrorCode)pSvrErrorCodes[i];
                tmpSvrEx.EeSvrStrErrorCode = (e_sv)pSvrStrErrorCode[i];
                tmpSvrEx.ExKey = pKeys[i];
                tmpSvrEx.ExStacktrace = pStacks[i];

                // pParams may be null or hold null or empty entries; those elements keep an empty
                // StrParams.
                if (pParams != null && pParams[i] != null && pParams[i].Length > 0)
                {
                    tmpSvrEx.StrParams.AddRange(pParams[i]);
                }

                tmpSvrEx.EeErrorSolution = (e_Z4ErrorSolution)pErrorSols[i];


                this.ListSvrEx.Add(tmpSvrEx);
            }
        }

        #endregion

        #region static method

        /// <summary>
        /// 결과의 중단 조건
        /// 같은 단계 혹는 lower단계에서 exception 발생시 message를 동일하게 세팅
        /// </summary>
        /// <param name="bThrow"></param>
        /// <param name="pKey"></param>
        /// <param name="pESE"></param>
        /// <param name="pStrParam"></param>

        public static void ThrowForTest(bool bThrow, string pKey, e_se pESE, params object[] pStrParam)
        {
            if (bThrow)
            {
                // A test error always carries the Nothig solution.
                throw new z4exC(pKey, e_Z4ErrorSolution.Nothig, pESE, pStrParam);
            }
        }


        /// <summary>
        /// 결과의 중단 조건
        /// 같은 단계 혹는 lower단계에서 exception 발생시 message를 동일하게 세팅
        /// </summary>
        /// <param name="bThrow"></param>
        /// <param name="pKey"></param>
        /// <param name="pEx"></param>

        public static void ThrowForResult(bool bThrow, string pKey, z4exC pEx)
        {
            // pEx is declared z4exC, so both branches construct through the rethrow constructor,
            // and its key comparison picks the text.
            if (bThrow)
            {
                z4exC tmpEx = pEx as z4exC;
                if (tmpEx != null)
                    throw new z4exC(pKey, tmpEx);
                else
                    throw new z4exC(pKey, pEx);
            }
        }

        /// <summary>
        /// 원하는 층의 exception으로 보낸다.. 다른 층의 ex는 변환한다.
        /// 보내질 key와 다른 layer에서 보내온 ex를 구분하기 위한 역할
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="pKey"></param>
        public static Exception MakeContinueException(Exception ex, string pKey)
        {
            // Returns rather than throws: a z4exC is wrapped by key comparison, any other
            // exception becomes a GenericEx wrapper holding it in ExForGeneric.
            z4exC tmpEx = ex as z4exC;

            if (tmpEx != null)
                return new z4exC(pKey, tmpEx);
            else
                return new z4exC(pKey, ex);
        }



        #endregion



        #region getter and setter
        public string ExKey
        {
            get
            {
                return m_exKey;
            }

            set
            {
                m_exKey = value;
            }
        }


        public System.Exception ExForGeneric
        {
            get
            {
                return m_exForGeneric;
            }

            set
            {
                m_exForGeneric = value;
            }
        }



        public e_Z4ErrorCode ErrorCode
        {
            get
            {
                return m_ErrorCode;
            }

            set
            {
                m_ErrorCode = value;
            }
        }



        public e_se EeStrErrorCode
        {
            get
            {
                return m_eeStrErrorCode;
            }

            set
            {
                m_eeStrErrorCode = value;
            }
        }

        public e_Z4ErrorSolution EeErrorSolution
        {
            get
            {
                return m_eeErrorSolution;
            }

            set
            {
                m_eeErrorSolution = value;
            }
        }

        /// <summary>
        /// Returns StrMessage, so the empty message passed to base by the rethrow constructors
        /// never shows, including in ToString.
        /// </summary>
        public override string Message
        {
            get
            {
                return StrMessage;
            }
        }

        public string StrMessage
        {
            get
            {
                return m_strMessage;
            }

            set
            {
                m_strMessage = value;
            }
        }

        /// <summary>
        /// Filled only by the server constructor; otherwise it stays an empty list.
        /// </summary>
        public List<z4ex2SvrElement> ListSvrEx
        {
            get
            {
                return m_listSvrEx;
            }

            set
            {
                m_listSvrEx = value;
            }
        }



        #endregion


        #region private variable
        private string m_exKey;
        private Exception m_exForGeneric;
        private e_Z4ErrorCode m_ErrorCode;

        private e_se m_eeStrErrorCode;
        private e_Z4ErrorSolution m_eeErrorSolution;

        private string m_strMessage;

        //for WS
        private List<z4ex2SvrElement> m_listSvrEx = new List<z4ex2SvrElement>();
        #endregion

        /// <summary>
        /// Throws the server-error form built from parallel arrays indexed like pKeys.
        /// </summary>
        public static void ThrowForWS(bool bThrow, string pKey, int[] pSvrErrorCodes, int[] pSvrStrErrorCode, string[] pKeys, string[] pStacks, int[] pErrorSols, string[][] pParams)
        {
            if (bThrow)
            {
                throw new z4exC(pKey, pSvrErrorCodes, pSvrStrErrorCode, pKeys, pStacks, pErrorSols, pParams);
            }
        }
    }

    /// <summary>
    /// One error reported by the server, with its key, codes, stack text, solution and message
    /// parameters.
    /// </summary>
    public class z4ex2SvrElement
    {
        private string m_exKey;
        private e_sv m_eeSvrStrErrorCode;

        private string m_exStacktrace;
        private e_Z4SvrErrorCode m_eeSvrErrorCode;
        private e_Z4ErrorSolution m_eeErrorSolution;

        /// <summary>
        /// Starts as an empty list so the server constructor can AddRange into it directly; the
        /// setter can replace it.
        /// </summary>
        private List<string> m_strParams = new List<string>();

        public string ExKey
        {
            get
            {
                return m_exKey;
            }

            set
            {
                m_exKey = value;
            }
        }

        public e_sv EeSvrStrErrorCode
        {
            get
            {
                return m_eeSvrStrErrorCode;
            }

            set
            {
                m_eeSvrStrErrorCode = value;
            }
        }

        public List<string> StrParams
        {
            get
            {
                return m_strParams;
            }

            set
            {
                m_strParams = value;
            }
        }

        public string ExStacktrace
        {
            get
            {
                return m_exStacktrace;
            }

            set
            {
                m_exStacktrace = value;
            }
        }

        public e_Z4SvrErrorCode EeSvrErrorCode
        {
            get
            {
                return m_eeSvrErrorCode;
            }

            set
            {
                m_eeSvrErrorCode = value;
            }
        }

        public e_Z4ErrorSolution EeErrorSolution
        {
            get
            {
                return m_eeErrorSolution;
            }

            set
            {
                m_eeErrorSolution = value;
            }
        }
    }
}
