/*
 * An exception that also carries the results of a call chain. Its serializable state lives in a
 * z4exResultCore: the error code, the current work context, trace text, error parameters and
 * tables stored as name/string pairs. Other state stays on the instance only: the starting method
 * and work code, the starting solutions, the log channel, the result object and a stack of context
 * frames. Callers push a frame when entering a step and pop it when the step succeeds. ThrowNormal
 * copies the top frame into the core, drains the stack into StackTraceZ4 and throws the instance
 * itself. ThrowServer and ThrowAsync instead take a core from XML or from another instance and
 * rethrow when it is marked as an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace renteNex
{
    public class z4exResult : Exception
    {
        /// <summary>
        /// ThrowAsync, ThrowServer, SetException and CreateCoreFromXML replace this object
        /// wholesale, so every read of the core must go through this field rather than a saved
        /// copy.
        /// </summary>
        z4exResultCore m_core = null;
        LogChannel m_logchannel;
        object m_resultObj;

        /// <summary>
        /// The work1 fields keep the starting context. The constructor copies them into the core
        /// once, and they are never serialized, so R_Work1 describes this instance's start even
        /// after a core from elsewhere has been adopted.
        /// </summary>
        string m_work1CodeType = string.Empty;
        string m_work1CodeValue = string.Empty;
        List<string> m_work1Params = new List<string>();
        string m_MethodName1 = string.Empty;
        List< e_Z4ErrorSolution> m_StartErrorSols = new List<e_Z4ErrorSolution>();
        public List<e_Z4ErrorSolution> StartErrorSols {get{    return m_StartErrorSols;}}
        public LogChannel Logch
        {
            get { return m_logchannel; }
            set { m_logchannel = value; }
        }
        /// <summary>
        /// Frames pushed by callers, with the newest being the current step. StackToString empties
        /// it, so after a throw, SetException or ContinueException it starts over.
        /// </summary>
        Stack<z4exStackElement> m_stack = new Stack<z4exStackElement>();
        
        protected z4exResult(LogChannel pLog, string pMethodName1, string pWork1CodeType, string pWork1CodeValue, object[] pWork1Params, params e_Z4ErrorSolution[] pSols)
        {
            m_core = new z4exResultCore();
            // The starting work code is written both to the instance and to the core's Work2
            // fields, so before any throw the current step equals the starting one.
            m_work1CodeType = m_core.Work2CodeType = pWork1CodeType;
            m_work1CodeValue = m_core.Work2CodeValue = pWork1CodeValue;
            m_core.MethodName2 = pMethodName1;
            m_MethodName1 = pMethodName1;

            if (pWork1Params != null)
            {
                // Each parameter is stored as its ToString text; a null element would throw
                // NullReferenceException here.
                foreach (var p in pWork1Params)
                {
                    m_work1Params.Add(p.ToString());
                    m_core.ListWork2Params.Add(p.ToString());
                }
            }

            // pWork1Params is already an object[], so it binds as the params array itself
            // (possibly null) rather than being wrapped. This first frame puts the starting method
            // at the bottom of the stack.
            StackPush(pMethodName1, pWork1CodeType, pWork1CodeValue, pWork1Params);

            // Z4_A_0      start and end method error solution
            if (pSols != null && pSols.Length != 0)
            {
                m_StartErrorSols.AddRange(pSols);
            }


            m_logchannel = pLog;
        }

        /// <summary>
        /// 建構式
        /// </summary>
        /// <typeparam name="TME"></typeparam>
        /// <param name="pMethodName1"></param>
        /// <param name="pWork1Code"></param>
        /// <param name="pWork1Params"></param>
        /// <returns></returns>
		public static z4exResult Create<TME>(string pMethodName1, TME pWork1Code, params object[] pWork1Params)
        {
			// The code type is stored as the full type name, for example "renteNex.e_se".
			// Comparisons elsewhere depend on this exact form.
			z4exResult result = new z4exResult(LogChannel.Default, pMethodName1, typeof(TME).ToString(), pWork1Code.ToString(), pWork1Params);
            return result;
        }
		public static z4exResult Create<TME>(LogChannel pLog, string pMethodName1, TME pWork1Code, params object[] pWork1Params)
		{
			z4exResult result = new z4exResult(pLog, pMethodName1, typeof(TME).ToString(), pWork1Code.ToString(), pWork1Params);
			return result;
		}
        /// <summary>
        /// With an empty code type and value, R_Work1 and R_Work2 fall back to the EX_Work1 and
        /// EX_Work2 texts, and the frame prints as the method name alone.
        /// </summary>
        public static z4exResult Create(string pMethodName)
        {
            z4exResult result = new z4exResult(LogChannel.Default, pMethodName, "", "", null);
            return result;

        }
        public static z4exResult Create(LogChannel pLog, string pMethodName)
        {
            z4exResult result = new z4exResult(pLog, pMethodName, "", "", null);
            return result;
        }


        public static LogChannel CreateLogChannel(string pMethodName)
        {
            // The z4exResult placed in the LogChannel starts with one frame named pMethodName and
            // uses LogChannel.Default.
            LogChannel exception = new LogChannel(new object[] { Create(pMethodName) });

            return exception;
        }

        public void StackPop()
        {
            // Popping an empty stack is ignored, so an extra StackPop after a throw (which drained
            // the stack) does not throw.
            if (m_stack.Count != 0)
            {
                m_stack.Pop();
            }
        }
        public void StackPush<TME>(string pMethodName2, TME pWork2Code, params object[] pWork1Params)
        {
            // The code is recorded as the full type name of TME plus the ToString of the value,
            // the same form Create uses.
            z4exStackElement element = new z4exStackElement(pMethodName2, typeof(TME).ToString(), pWork2Code.ToString());
            m_stack.Push(element);
        }
        public void StackPush(string pMethodName2)
        {
            z4exStackElement element = new z4exStackElement(pMethodName2, string.Empty, string.Empty);
            m_stack.Push(element);
        }
        public void StackPush(string pMethodName, string pWork2CodeType, string pWork2CodeValue, params object[] pWork2Params)
        {
            z4exStackElement element = new z4exStackElement(pMethodName, pWork2CodeType, pWork2CodeValue, pWork2Params);
            m_stack.Push(element);
        }

        /// <summary>
        /// deserialize to datatable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetTable<T>() where T : DataTable, new()
        {
            T anyTable = System.Activator.CreateInstance<T>();

            // List<string>.IndexOf compares with string equality, so the table's default TableName
            // must match a stored name exactly, and duplicates resolve to the first one added. No
            // name is reassigned because the found name already equals it.
            int findex = m_core.ListSDNames.IndexOf(anyTable.TableName);
            if (findex == -1)
                // return the null table
                return null;

            z4STDTUtility.DeSerializeToDataTable(m_core.ListSDTString[findex], anyTable);
            return anyTable;
        }
        /// <summary>
        /// deserialize to any table 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pIndex"></param>
        /// <returns></returns>
        public T GetTable<T>(int pIndex) where T : DataTable, new()
        {
            // pIndex must be valid for both lists, or the List indexer throws
            // ArgumentOutOfRangeException.
            T anyTable = System.Activator.CreateInstance<T>();
            anyTable.TableName = m_core.ListSDNames[pIndex];
            z4STDTUtility.DeSerializeToDataTable(m_core.ListSDTString[pIndex], anyTable);

            return anyTable;
        }
        /// <summary>
        /// Deserialize to any table on instance
        /// </summary>
        /// <param name="pTarget"></param>
        /// <param name="pIndex"></param>
        public void GetTableOnInst(DataTable pTarget, int pIndex)
        {
            // Fills the caller's table and leaves its TableName as it was.
            z4STDTUtility.DeSerializeToDataTable(m_core.ListSDTString[pIndex], pTarget);
        }
        public void GetTableOnInst<T>(T pTarget) where T : DataTable, new()
        {
            // Unlike GetTable<T>(), a missing name here is an error rather than a null result.
            int findex = m_core.ListSDNames.IndexOf(pTarget.TableName);
            if (findex == -1)
                throw new Exception("no table-" + pTarget.TableName);

            z4STDTUtility.DeSerializeToDataTable(m_core.ListSDTString[findex], pTarget);
        }
        /// <summary>
        /// Get Table
        /// </summary>
        /// <param name="pIndex"></param>
        /// <returns></returns>
        public DataTable GetDataTable(int pIndex)
        {
            return z4STDTUtility.GetDataTable(m_core.ListSDTString[pIndex]);
        }
        /// <summary>
        /// 增加 DataTable
        /// 以便傳回
        /// </summary>
        /// <param name="pDT"></param>
        public void AddTable(DataTable pDT)
        {
            // The name and the serialized text are appended together so the two lists stay
            // index-aligned; ClearTable empties both for the same reason.
            m_core.ListSDNames.Add(pDT.TableName);
            m_core.ListSDTString.Add(z4STDTUtility.SerializeToString(pDT));
        }

		#region 序列化成字串
        /// <summary>
        /// 序列化成字串
        /// </summary>
        public string SerializeCoreToString()
		{
            // Only the core goes into the XML; the stack, starting context, starting solutions,
            // log channel and ResultObj are left behind.
            return z4xml.XmlSerializeToString(m_core);
		}
		#endregion

        public void ClearTable()
        {
            m_core.ListSDTString.Clear();
            m_core.ListSDNames.Clear();
        }
		#region 上拋 error normal
        /// <summary>
        /// 上拋 error normal
        /// </summary>
        /// <typeparam name="TE"></typeparam>
        /// <param name="bThorw"></param>
        /// <param name="pEC"></param>
        /// <param name="pErrorParams"></param>
		public static void ThrowOnSvr<TE>(bool bThorw, TE pEC, params object[] pErrorParams) 
		{
			if(bThorw)
			{
				// The fresh instance holds only the constructor's frame, which has empty codes.
				// The thrown exception therefore gets empty Work2 codes, MethodName2 "Thorw on
				// Server", and that name as its single StackTraceZ4 line.
				z4exResult error = Create("Thorw on Server");
				error.ThrowNormal(bThorw, pEC, pErrorParams);
			}
		}
        /// <summary>
        /// client on throw normal
        /// </summary>
        /// <typeparam name="TE"></typeparam>
        /// <param name="bThorw"></param>
        /// <param name="pEC"></param>
        /// <param name="pErrorParams"></param>
        public static void ThrowOnInstance<TE>(bool bThorw, TE pEC, params object[] pErrorParams)
        {
            if (bThorw)
            {
                // Same as ThrowOnSvr, with "Thorw on Instnace" as the method name.
                z4exResult error = Create("Thorw on Instnace");
                error.ThrowNormal(bThorw, pEC, pErrorParams);
            }
        }
        public void ThrowNormal<TE>(bool bThrow, e_Z4ErrorSolution[] pSols, string pThrowKey, TE pEC, params object[] pErrorParams)
        {
            if (bThrow)
            {
                // The error code fields are overwritten on each call, while the solutions and
                // error parameters below are appended, so a second ThrowNormal on the same
                // instance adds to both lists.
                m_core.Error = true;
                m_core.ErrorCodeType = typeof(TE).ToString();
                m_core.ErrorCodeValue = pEC.ToString();
                m_core.ThorwKey = pThrowKey;

                // The top frame is the innermost step still open. If an earlier throw already
                // drained the stack, the Work2 fields keep their previous values.
                if (m_stack.Count != 0)
                {
                    m_core.Work2CodeType = m_stack.Peek().Work2CodeType;
                    m_core.Work2CodeValue = m_stack.Peek().Work2CodeValue;
                    m_core.MethodName2 = m_stack.Peek().MethodName2;
                }

                // Drains the stack, innermost frame first, and appends it to any trace text
                // collected before.
                this.m_core.StackTraceZ4 = m_core.StackTraceZ4 + this.StackToString();

                if (pSols != null)
                    m_core.ListErrorSols.AddRange(pSols);

                if (pErrorParams != null && pErrorParams.Length != 0)
                {
                    foreach (object p in pErrorParams)
                    {
                        m_core.ListErrorParams.Add(p.ToString());
                    }
                }

                // Throws this same instance, so a catch block receives the object holding the core
                // just filled in.
                throw this;
            }
        }

		#region ThrowNormal
		/// <summary>
		/// 拋出系統內建 錯誤訊息
		/// </summary>
		public void ThrowNormal<TE>(bool bThrow, TE pEC, params object[] pParams)
		{
			// Throws with no solutions and an empty throw key.
			this.ThrowNormal(bThrow, null, "", pEC, pParams);
		}
		#endregion
		#endregion
		#region 上拋 Async
		public void ThrowAsync<T>(z4exResult pRT, T pMSG, params object[] pParams)
		{
			// Takes pRT's core object itself, not a copy, so setting the result type to Async
			// below also changes it on pRT. The core is replaced even when pRT has no error, in
			// which case nothing is thrown.
			m_core = pRT.m_core;
			if(pRT.m_core.Error)
			{
				m_core.EeZ4ExResultType = e_z4exResultCoreType.Async;
				throw this;
			}
		}

		#endregion
		#region 上拋 server
		/// <summary>
		/// 上拋 server
		/// </summary>
		public void ThrowServer<T>(string pCoreStr, T pMSG, params object[] pParams)
		{
            z4exResultCore result = z4xml.XmlDeSerializeFromString<z4exResultCore>(pCoreStr);

			// A string that does not deserialize raises a plain Exception instead of this type.
			if (result == null)
			{
				throw new Exception("Fail To Deserialize z4exResultCore");
			}

			// As with ThrowAsync, the core is replaced before the error check. A successful remote
			// call therefore still leaves its core, including its tables, on this instance for
			// GetTable to read.
			m_core = result;

			if(result.Error)
			{
				m_core.EeZ4ExResultType = e_z4exResultCoreType.Server;
				throw this;
			}
		}
		#endregion
        /// <summary>
        /// client create 從錯誤的log 訊息來回復原貌的z4exResult
        /// </summary>
        /// <param name="pEXML"></param>
        /// <returns></returns>
        public static z4exResult CreateCoreFromXML(string pEXML)
        {
            z4exResultCore result = z4xml.XmlDeSerializeFromString<z4exResultCore>(pEXML);
            if (result == null)
                return null;

            // The returned instance keeps its own starting context and a single frame named "error
            // from log"; only the core comes from the XML.
            z4exResult ret = z4exResult.Create("error from log");
            ret.m_core = result;
            return ret;
        }

        /// <summary>
        /// 倒出堆疊
        /// </summary>
        /// <returns></returns>
        private string StackToString()
        {
            // Frames come out newest first: after pushes A, B and C the text is C, B, A, one per
            // line, and the stack ends up empty.
            StringBuilder sb = new StringBuilder();

            while (m_stack.Count != 0)
            {
                sb.AppendLine(m_stack.Pop().ToString());
            }

            return sb.ToString();
        }
        public void SetException(Exception pEX)
        {
             // Logs the exception before recording it.
             SetException(pEX, true);
        }
		public void SetException(Exception pEX, bool pAssert)
		{
            if (pAssert)
            {
				Z4Log.WriteException(Logch, pEX);
            }

			// 將z4exResult的core的dump到本身
			if (pEX is z4exResult)
			{
				// The other instance's core is shared, not copied, so the trace text appended
				// below also shows on that instance.
				z4exResult old = (z4exResult)pEX;
				m_core = old.m_core;
			}
			else
			{
				// Any other exception is recorded as e_se.GenericEx, keeping its message and the
				// exception object itself.
				m_core.Error = true;
				m_core.ErrorCodeType = typeof(e_se).ToString();
				m_core.ErrorCodeValue = e_se.GenericEx.ToString();
				m_core.EeZ4ExResultType = e_z4exResultCoreType.Normal;
				m_core.ExMessage = pEX.Message;
				m_core.SetEx(pEX);
			}

			this.m_core.StackTraceZ4 = m_core.StackTraceZ4 + this.StackToString();
			// The stack trace of pEX is appended followed by a CRLF; a null trace concatenates as
			// empty and adds only the line break.
			this.m_core.StackTraceEx = m_core.StackTraceEx + pEX.StackTrace + "\r\n";
		}
        public bool IsGenericEx()
        {
            // Only the value text is compared, not the code type.
            return m_core.ErrorCodeValue == e_se.GenericEx.ToString();
        }
		#region Work1
		/// <summary>
		/// 最初始的錯誤訊息  method name1 + ME1 + params
		/// </summary>
		public string R_Work1
		{
			get
			{
                // If either part is empty, a fixed text is returned. Otherwise the message is
                // followed by a code line, e.g. "[code:renteNex.e_se.GenericEx]" for that type and
                // value.
                if (m_work1CodeType.Length == 0 || m_work1CodeValue.Length == 0)
                    return _st._s(e_ss.EX_Work1);


				return _st._sto(m_work1CodeType, m_work1CodeValue, m_work1Params.ToArray())
					+ "\r\n[code:" + m_work1CodeType + "." + m_work1CodeValue + "]";
			}

		}
		#endregion
        #region 起始方法
        /// <summary>
        /// 起始方法
        /// </summary>
        public string R_MethodName1
        {
            get
            {
                return m_MethodName1;
            }
        }
        #endregion
		#region Exception 類型
		/// <summary>
		/// Exception 類型
		/// </summary>
		public string R_ExceptionType
		{
			get
			{
				return GEI.GetAsString(m_core.EeZ4ExResultType, 0);
			}
		}
		#endregion

		#region 目前的Work2
		/// <summary>
		/// 目前的Work2
		/// </summary>
		public string R_Work2
		{
			get
			{
                if (m_core.Work2CodeType.Length == 0 || m_core.Work2CodeValue.Length == 0)
                    return _st._s(e_ss.EX_Work2);
				
                return _st._sto(m_core.Work2CodeType, m_core.Work2CodeValue, m_core.ListWork2Params.ToArray())
					+ "\r\n[code:" + m_core.Work2CodeType + "." + m_core.Work2CodeValue + "]";
			}

		}
		#endregion
		#region 目前的method name2
		/// <summary>
		/// 目前的method name2
		/// </summary>
		public string R_MethodName2
		{
			get
			{
				return m_core.MethodName2;
			}
		}
		#endregion
		#region 錯誤代碼 和 訊息
		/// <summary>
		/// 錯誤代碼 和 訊息
		/// </summary>
		public string R_ErrorMessage
		{
			get
			{
				return R_ErrorMessageOnly 
					+ "\r\n[code:" + m_core.ErrorCodeType + "." + m_core.ErrorCodeValue + "]";
			}
		}
		#endregion
		#region 錯誤代碼 和 訊息
		/// <summary>
		/// 錯誤代碼 和 訊息
		/// </summary>
		public string R_ErrorMessageOnly
		{
			get
			{
				string result = _st._sto(m_core.ErrorCodeType, m_core.ErrorCodeValue, m_core.ListErrorParams.ToArray());
				// For a generic exception the code alone says little, so the original exception
				// message is appended after a colon.
				if (this.IsGenericEx())
				{
					result += ":" + m_core.ExMessage;
				}
				return result;
			}
		}
		#endregion

		#region 解法
		/// <summary>
		/// 解法
		/// </summary>
		public string R_Solutions
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				// Lists the solutions given at construction, one per line. Solutions passed to
				// ThrowNormal go to the core's ListErrorSols and are not shown here.
				foreach (e_Z4ErrorSolution eZ4sol in m_StartErrorSols)
				{
					sb.AppendLine(Z4ErrorSolutionAttribute.GetText(eZ4sol));
				}

				return sb.ToString();
			}
		}

		#endregion
		#region 錯誤 StackTraceEx
		/// <summary>
		/// 錯誤 StackTraceEx
		/// </summary>
		public string R_StackTraceEx
		{
			get
			{
				return m_core.StackTraceEx;
			}
		}
		#endregion

		#region 錯誤 StackTrace
		/// <summary>
        /// Z4Exception 錯誤 StackTrace
		/// </summary>
		public string R_StackTraceZ4
		{
			get
			{
				return m_core.StackTraceZ4;
			}
		}
		#endregion
        #region .ERROR MESSAGE
        /// <summary>
        /// ERROR MESSAGE
        /// </summary>
        public string R_ExMessage
        {
            get
            {
                return m_core.ExMessage;
            }
        }
        #endregion
		#region Log File Name
		/// <summary>
		/// Log File Name
		/// </summary>
		public string R_LogFileName
		{
			get
			{
				return m_core.LogName;
			}
			set
			{
				m_core.LogName = value;
			}
		}
		#endregion
        #region 繼續堆疊
        /// <summary>
        /// 繼續堆疊
        /// </summary>
        /// <param name="pEX"></param>
        /// <returns></returns>
        public Exception ContinueException(Exception pEX)
        {
            // Drains the stack into the trace and hands pEX back unchanged, so a caller can write
            // throw result.ContinueException(ex).
            m_core.StackTraceZ4 += StackToString();
            return pEX;
        }
        #endregion
        /// <summary>
        /// 是否錯誤已發生?
        /// </summary>
        public bool Error
        {
            get
            {
                return m_core.Error;
            }
        }

        public object ResultObj
        {
            get
            {
                return m_resultObj;
            }
            set
            {
                m_resultObj = value;
            }
        }

        public bool IsEqualErrorCodeValue<TE>(TE pTE)
        {

            // Both the full type name and the value text must match, so equal value names from
            // different enum types are told apart.
            return m_core.ErrorCodeType == typeof(TE).ToString() && m_core.ErrorCodeValue == pTE.ToString();

        }
        public Type GetMsgType()
        {
            // The stored name is a full name without an assembly, so Type.GetType finds it only in
            // the calling assembly or the core library and returns null otherwise.
            return Type.GetType(m_core.ErrorCodeType);
        }
        public Exception GetEx()
        {
            // Holds only what SetException stored for an exception that was not a z4exResult; a
            // core read from XML carries none.
            return m_core.GetEx();
        }
    }

    /// <summary>
    /// 堆疊資訊
    /// </summary>
    class z4exStackElement
    {
        public z4exStackElement(string pMethodName2, string pWork2CodeType, string pWork2CodeValue, params object[] pWork1Params)
        {
            m_methodName2 = pMethodName2;
            m_work2CodeType = pWork2CodeType;
            m_work2CodeValue = pWork2CodeValue;
            m_work2params = pWork1Params;
        }
        object[] m_work2params;
        string m_methodName2 = string.Empty;

        string m_work2CodeType = string.Empty;
        string m_work2CodeValue = string.Empty;

        public string MethodName2
        {
            get { return m_methodName2; }
        }
        public string Work2CodeType
        {
            get { return m_work2CodeType; }
        }
        public string Work2CodeValue
        {
            get { return m_work2CodeValue; }
        }
        public object[] Work2params
        {
            get { return m_work2params; }
        }

        public override string ToString()
        {
            // Frames pushed without a code, as from StackPush(string) or Create(string), print as
            // the method name only. Otherwise the code text is followed by " - " and the method
            // name.
            if (Work2CodeType.Length != 0 && Work2CodeValue.Length != 0)
            {
                return _st._sto(Work2CodeType, Work2CodeValue, Work2params) + " - " + MethodName2;
            }
            else
            {
                return String.Format("{0}", MethodName2);
            }
        }
    }
}
