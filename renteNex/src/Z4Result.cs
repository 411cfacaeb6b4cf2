/*
 * Carries the outcome of a call: an error flag and description, a result object, tables kept as
 * serialized strings in two parallel collections, and exception details. GetTable turns those
 * strings back into DataTable instances. SetException2 marks the result as failed and wraps the
 * caught exception, a key and an error code into ExC. The collections start empty and the channel
 * index starts as "0", so a result built with the parameterless constructor can be used without
 * further setup.
 */
namespace renteNex
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;

    public class Z4Result
    {
        /// <summary>
        /// Stays false until SetException2 or the Error setter marks the result as failed.
        /// </summary>
        private bool error = false;
       private  z4exC m_exC;
       object m_resultObj;

       public object ResultObj
       {
           get { return m_resultObj; }
           set { m_resultObj = value; }
       }
        public z4exC ExC
        {
            get { return m_exC; }
            set { m_exC = value; }
        }

        public string ChannelIndex
        {
            get
            {
                return channelIndex;
            }
            set
            {
                channelIndex = value;
            }
        }
		public string ErrorDesc
		{
			get
			{
				return errorDesc;
			}
			set
			{
				errorDesc = value;
			}
		}

		public bool Error
		{
			get
			{
				return error;
			}
			set
			{
				error = value;
			}
		}
        /// <summary>
        /// Same as calling the two-argument constructor; of its two arguments, only pChIndex is
        /// stored on the result.
        /// </summary>
        public static Z4Result Create(string pChIndex, string pKey)
        {
            return new Z4Result(pChIndex, pKey);
        }

		/// <summary>
		/// 錯誤描述
		/// </summary>
		private string errorDesc = string.Empty;

		/// <summary>
		/// Channel Index
		/// </summary>
		private string channelIndex = "0";


        #region SDTStrings, SDNames (xml反序列化成SDS)
        
        /// <summary>
        /// Parallel to SDNames: the string at index i is the serialized form of the table named at
        /// index i in SDNames, so entries must be added to and removed from both collections
        /// together.
        /// </summary>
        StringCollection m_SDTStrings = new StringCollection();
		/// <summary>
		/// DataTableStrings + method parameters
		/// </summary>
		public StringCollection SDTStrings
		{
			get
			{
				return m_SDTStrings;
			}
			set
			{
				m_SDTStrings = value;
			}
		}

        StringCollection m_SDNames = new StringCollection();
		/// <summary>
		/// DataTable name + method names
		/// </summary>
		public StringCollection SDNames
		{
			get
			{
				return m_SDNames;
			}
			set
			{
				m_SDNames = value;
			}
		}

        /// <summary>
        /// deserialize to datatable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetTable<T>() where T : DataTable, new()
        {
            // The lookup key is the TableName that T's own constructor gives the new table, e.g.
            // "Orders" for such a typed table. StringCollection.IndexOf must match it exactly,
            // case included.
            T anyTable = System.Activator.CreateInstance<T>();

            int findex = this.SDNames.IndexOf(anyTable.TableName);
            // A missing name yields null rather than an exception, so callers must check the
            // returned table.
            if (findex == -1)
                // return the null table
                return null;


            anyTable.TableName = SDNames[findex];

            z4STDTUtility.DeSerializeToDataTable(SDTStrings[findex], anyTable);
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
            // No lookup here: pIndex must be valid for both collections, or the StringCollection
            // indexer throws ArgumentOutOfRangeException. The table takes the stored name,
            // replacing whatever name T gave it.
            T anyTable = System.Activator.CreateInstance<T>();
            anyTable.TableName = SDNames[pIndex];
            z4STDTUtility.DeSerializeToDataTable(SDTStrings[pIndex], anyTable);
            return anyTable;
        }
        #endregion

        #region 例外資訊
        StringCollection m_exKey = new StringCollection();
        /// <summary>
        /// z4Com Exception keys + Class Method Invoke  
        /// </summary>
        public StringCollection ExKey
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

        StringCollection m_exMessage = new StringCollection();
        /// <summary>
        /// z4Com 訊息 
        /// </summary>
        public StringCollection ExMessage
        {
            get { return m_exMessage; }
            set { m_exMessage = value; }
        }

        List<int> m_exSvrStrings = new List<int>();
        /// <summary>
        /// 伺服器端 Exception Keys
        /// </summary>
        public List<int> ExSvrStrings
        {
            get
            {
                return m_exSvrStrings;
            }
            set
            {
                m_exSvrStrings = value;
            }
        }

        List<int> m_exSvrErrorCode = new List<int>();
        /// <summary>
        /// 伺服器端錯誤代碼
        /// </summary>
        public List<int> ExSvrErrorCodes
        {
            get
            {
                return m_exSvrErrorCode;
            }
            set
            {
                m_exSvrErrorCode = value;
            }
        }

        string m_exStackTrace = string.Empty;
        /// <summary>
        /// 錯誤堆疊
        /// </summary>
        public string ExStackTrace
        {
            get
            {
                return m_exStackTrace;
            }
            set
            {
                m_exStackTrace = value;
            }
        }
        #endregion


        /// <summary>
        /// Overload Construct 
        /// </summary>
        /// <param name="pChIndex"> Channel Index </param>
        public Z4Result(string pChIndex, string pKeyWord)
        {
            this.ChannelIndex = pChIndex;
        }
        public Z4Result()
        {
        }


        #region SetException2
        /// <summary>
        /// 設定 Exception 包含了Exception 和 Key
        /// </summary>
        public void SetException2(Exception ex, string pCurExKey, e_Z4ErrorCode exError)
        {
            // ex must not be null, since its Message is read right away.
            this.Error = true;
            this.ErrorDesc = ex.Message;

            // An exception that is already a z4exC becomes the inner one directly. Any other
            // exception is first wrapped with the key alone, so the outer z4exC built next always
            // has a z4exC inside it.
            z4exC exC = ex as z4exC;
            if (exC == null)
                exC = new z4exC(pCurExKey, ex);

            exC = new z4exC(pCurExKey, exError, exC);
            this.ExC = exC;

            // The original exception is logged, not the wrapper stored in ExC.
            Z4Log.WriteException(ex);
        }
        #endregion
    }
}
