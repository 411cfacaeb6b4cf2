/*
 * Defines an exception that carries a layer key, an error code of enum type T, a string code of
 * enum type V, format parameters, suggested solutions and the inner exception it wraps. The static
 * helpers build the first exception at the point of failure, or a wrapper around one already
 * raised, and mark which one it is with IsFirst. They set codes by parsing member names of
 * e_Z4ErrorCode and e_se into T and V, so Enum.Parse throws ArgumentException unless T and V have
 * members with those names. z4exCT fixes T and V to those two enums and builds Message from them.
 */
using System;

namespace renteNex
{
    public class z4exT<T,V> : Exception
    {
        /// <summary>
        /// MakeContinueException compares this key to decide whether an exception was already
        /// wrapped at the same layer.
        /// </summary>
        String m_exKey;
        public String ExKey
        {
            get { return m_exKey; }
            set { m_exKey = value; }
        }
        Exception m_exForGeneric;
        public Exception ExForGeneric
        {
            get { return m_exForGeneric; }
            set { m_exForGeneric = value; }
        }
        /// <summary>
        /// True on the exception created where the failure began, false on a wrapper around an
        /// inner z4exT.
        /// </summary>
        bool m_isFirst;
        public bool IsFirst
        {
            get { return m_isFirst; }
            set { m_isFirst = value; }
        }
        T m_ErrorCode = default(T);
        public T ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }
        e_Z4ErrorSolution[] m_ErrorSolutions;
        public e_Z4ErrorSolution[] ErrorSolutions
        {
            get { return m_ErrorSolutions; }
            set { m_ErrorSolutions = value; }
        }
        V m_StrErrorCode = default(V);
        public V StrErrorCode
        {
            get { return m_StrErrorCode; }
            set { m_StrErrorCode = value; }
        }
        /// <summary>
        /// Protected so the Message override in z4exCT can pass the parameters on for formatting.
        /// </summary>
        protected Object[] m_strParams;


        /// <summary>
        /// ErrorCode stays default(T), the enum member with value zero.
        /// </summary>
        public z4exT():base()
        {

        }

        public z4exT(bool bFirst, String pKey, T pErrorCode, Exception pEx, V pESE, params Object[] pStrParams)
            : base()
        {
            this.IsFirst = bFirst;
            this.ErrorCode = pErrorCode;
            this.ExForGeneric = pEx;
            this.ExKey = pKey;
            this.StrErrorCode = pESE;
            this.m_strParams = pStrParams;

        }

        /// <summary>
        /// StrErrorCode is copied from pEx, so a null pEx throws here.
        /// </summary>
        public z4exT(bool bFirst, String pKey, T pErrorCode, z4exT<T,V> pEx)
            : base()
        {
            this.IsFirst = bFirst;
            this.ErrorCode = pErrorCode;
            this.ExForGeneric = pEx;
            this.ExKey = pKey;
            this.StrErrorCode = pEx.StrErrorCode;

        }
        /// <summary>
        /// Returns the built exception instead of throwing it, or null when bThrow is false.
        /// </summary>
        public static Exception Throw(bool bThrow, String pKey, V pESE, params Object[] pStrParam)
        {
            if (bThrow)
            {
                
                T ec = (T)Enum.Parse(typeof(T), e_Z4ErrorCode.Continue.ToString());
                return new z4exT<T,V>(true, pKey, ec, null, pESE, pStrParam);
            }
            return null;
        }
        public static void Throw(bool bThrow, String pKey, e_Z4ErrorSolution[] pSol, V pESE, params Object[] pStrParam)
        {
            if (bThrow)
            {
                T ec = (T)Enum.Parse(typeof(T), e_Z4ErrorCode.Continue.ToString());
                var ex= new z4exT<T, V>(true, pKey, ec, null, pESE, pStrParam);
                ex.ErrorSolutions = pSol;
                throw ex;
            }
        }
        /// <summary>
        /// An exception that is already a z4exT is wrapped as not-first, with ErrorOnLowLayer and
        /// no parameters. Any other exception becomes a first exception with GenericExMessage and
        /// its Message as the only parameter.
        /// </summary>
        public static void Throw(bool bThrow, string pKey, Exception pEx)
        {
            if (bThrow)
            {
                z4exT<T,V> zex = pEx as z4exT<T,V>;
                if (zex != null)
                {
                    T ec = (T)Enum.Parse(typeof(T), e_Z4ErrorCode.Continue.ToString());
                    V eEC = (V)Enum.Parse(typeof(V), e_se.ErrorOnLowLayer.ToString());
                    throw new z4exT<T,V>(false, pKey, ec, pEx, eEC, new Object[] { });
                }
                else
                {
                    T ec = (T)Enum.Parse(typeof(T), e_Z4ErrorCode.GenericEx.ToString());
                    V eEC = (V)Enum.Parse(typeof(V), e_se.GenericExMessage.ToString());
                    throw new z4exT<T,V>(true, pKey, ec, pEx, eEC, new Object[] { pEx.Message });
                } 
            }
        }
        /// <summary>
        /// When the caught exception already carries pKey it is returned as is, so rethrowing
        /// within one layer does not nest wrappers. For example, ExKey "Load" with pKey "Load"
        /// returns ex itself, while pKey "Save" returns a new wrapper whose ExForGeneric is ex.
        /// </summary>
        public static Exception  MakeContinueException(Exception ex, String pKey, T pErrorCode )
        {
            z4exT<T,V> zex = ex as z4exT<T,V>;
            if (zex != null)
            {
                if(zex.ExKey == pKey)
                    return ex;

                V eEC = (V)Enum.Parse(typeof(V), e_se.ErrorOnLowLayer.ToString());
                return new z4exT<T,V>(false, pKey, pErrorCode, ex, eEC, new Object[] { });
            }
            else
            {
                // A non-z4exT exception starts the chain, so IsFirst is true and the string code
                // is GenericEx.
                V eEC = (V)Enum.Parse(typeof(V), e_se.GenericEx.ToString());
                return new z4exT<T,V>(true, pKey, pErrorCode, ex, eEC, new Object[] { });
            }
            
        }
    }

    public class z4exCT : z4exT<e_Z4ErrorCode, e_se>
    {
        public z4exCT():base()
        {

        }
        public z4exCT(bool bFirst, String pKey, e_Z4ErrorCode pErrorCode, Exception pEx, e_se pESE, params Object[] pStrParams)
            : base(bFirst, pKey, pErrorCode, pEx, pESE, pStrParams)
        {

        }
        public z4exCT(bool bFirst, String pKey, e_Z4ErrorCode pErrorCode, z4exC pEx)
            
        {

        }
        public override string Message
        {
            get
            {
                // Continue marks a wrapper, so its text comes from the error-code attribute rather
                // than from the string table with parameters.
                if(this.ErrorCode == e_Z4ErrorCode.Continue)
                {
                    return z4errorAttribute.GetErrorName(e_Z4ErrorCode.Continue);
                }
                else
                    return _st._s(StrErrorCode, m_strParams);
            }
        }
    }
}
