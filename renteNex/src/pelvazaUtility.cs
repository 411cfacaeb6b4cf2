using System;
using System.Collections.Generic;

using System.Data;

namespace renteNex
{
    /// <summary>
    /// pelvaza Utility Class
    /// </summary>
    public static class pelvazaUtility
    {
        /// <summary>
        /// 날짜 출력 형식(enum/1,2) : 적용하려면 enum을 유틸리티에 추가해야 함
        /// </summary>
        /// <param name="pDate"></param>
        /// <param name="p_enum"></param>
        /// <returns></returns>
        public static string DateFormat(DateTime pDate, e_GDP p_enum)
        {
            // MinValue is treated as "not set" and returns a fixed message for every format.
            // Callers building file names or keys must not pass it.
            if (pDate == DateTime.MinValue)
                return "정해지지 않았습니다.";

            switch (p_enum)
            {
                case e_GDP.NH_08D: //DB에 갈때 
                    return pDate.ToString("yyyyMMdd");
                case e_GDP.UH_10D: //unioni head
                    return pDate.ToString("yyyy'-'MM'-'dd");
                case e_GDP.US_10D: // unioi search input tf
                    return pDate.ToString("yyyy'/'MM'/'dd");
                case e_GDP.NS_14D: // Number Stamp - For unique key
                    return pDate.ToString("yyyyMMddHHmmss");
                case e_GDP.TR_14D: // Time Readable
                    return pDate.ToString("yyyy'-'MM'-'dd HH':'mm':'ss");
                case e_GDP.NS_15D: // Number Stamp - For unique key
                    // Example: 2013-05-09 13:24:15 gives "201305-09132415".
                    return pDate.ToString("yyyyMM'-'ddHHmmss");
                case e_GDP.NS_TS: // Number Stamp - For unique key
                    return pDate.ToString("yyyyMMdd HH':'mm':'ss");
                case e_GDP.NH_C1: // ni head comp1
                    return pDate.ToString("MM'/'dd HH':'mm");
                case e_GDP.US_OMD:
                    return pDate.ToString("MM'/'dd");
                default:
                    // Enum values not listed above fall back to the current culture's short date.
                    return pDate.ToShortDateString();
            }

        }
        public enum e_GDP
        {
            /// <summary>YYYYMMDD : no head</summary>
            NH_08D,
            /// <summary>YYYY-MM-DD : union head</summary>
            UH_10D,
            /// <summary>YYYY/MM/DD : title with slash </summary>
            US_10D,
            /// <summary>Number Stamp </summary>
            NS_14D,
            /// <summary>Time Readable </summary>
            TR_14D,
            NS_15D,

            
            NS_TS,
            /// <summary>MM/DD HH:MM : no head </summary>
            NH_C1,
            /// <summary>MM/DD : union search bind </summary>
            US_OMD

        }
        /// <summary>
        /// file parsing...
        /// </summary>
        /// <param name="pIpos"></param>
        /// <param name="pSource"></param>
        /// <param name="pSep"></param>
        /// <returns></returns>
        public static String GetString(ref int pIpos, ref String pSource, char pSep)
        {
            // Reads one token ending at pSep, starting at pIpos, and moves pIpos past the
            // separator. Example: "a,b," at 0 returns "a" and sets pIpos to 2. The last field has
            // no trailing separator, so it is never returned: pIpos is set to -1 and an empty
            // string is returned. Callers stop at -1. Passing -1 back in throws.
            int iEnd = pSource.IndexOf(pSep, pIpos);
            if (iEnd == -1)
            {
                pIpos = -1;
                return string.Empty;
            }
            int iStart = pIpos;
            pIpos = iEnd + 1;

            return pSource.Substring(iStart, iEnd - iStart);
        }

        /// <summary>
        /// dt -> row - SetAdded() -> return
        /// </summary>
        /// <param name="pDT"></param>
        /// <returns></returns>
        public static DataRow[] DataTableToLiberRowAndSetAdded(DataTable pDT)
        {
            // AcceptChanges runs first, so SetAdded works. SetAdded throws unless the row state is
            // Unchanged. It also turns Deleted rows into detached rows, which removes them from
            // Rows.
            pDT.AcceptChanges();
            List<DataRow> tmpList = new List<DataRow>(); 
            foreach (DataRow dr in pDT.Rows)
            {
                dr.SetAdded();
                tmpList.Add(dr);
            }

            return tmpList.ToArray();
        }
        /// <summary>
        /// Table에 C_D_SYS가 있을 경우 현재 시간으로...
        /// </summary>
        /// <param name="pRow"></param>
        public static void DataRowSetSysTime(DataRow pRow)
        {
            if (pRow.Table.Columns.Contains("C_D_SYS") 
                && Type.GetTypeCode(pRow.Table.Columns["C_D_SYS"].DataType) == TypeCode.DateTime)
            {
                pRow["C_D_SYS"] = DateTime.Now;
            }
        }
        
        /// <summary>
        /// ReadOnly가 아닌 컬럼의 값을 같은 순서의 컬럼에서 복사.
        /// </summary>
        /// <param name="pTROW"></param>
        /// <param name="pSROW"></param>
        public static void DataRowCopyValue(DataRow pTROW, DataRow pSROW)
        {
            // Columns are matched by position, not by name. pSROW must have at least as many
            // columns, in the same order.
            for (int i = 0; i < pTROW.ItemArray.Length; i++)
            {
                if (pTROW.Table.Columns[i].ReadOnly == false)
                {
                    pTROW[i] = pSROW[i];
                }
            }
        }
        /// <summary>
        /// exception to col
        /// </summary>
        /// <param name="pTROW"></param>
        /// <param name="pSROW"></param>
        /// <param name="pExCols"></param>
        public static void DataRowCopyValue(DataRow pTROW, DataRow pSROW, params string[] pExCols)
        {
            List<string> lstExCols = new List<string>();
            lstExCols.AddRange(pExCols);
            for (int i = 0; i < pTROW.ItemArray.Length; i++)
            {
                if (pTROW.Table.Columns[i].ReadOnly == false
                    && lstExCols.Contains(pSROW.Table.Columns[i].ColumnName) == false)
                {
                    pTROW[i] = pSROW[i];
                }
            }
        }

        /// <summary>
        /// pRow의 해당 컬럼에 값 설정
        /// </summary>
        /// <param name="pCol"></param>
        /// <param name="pRow"></param>
        /// <param name="pVal"></param>
        public static void DataRowSetVal(DataColumn pCol, DataRow pRow, object pVal)
        {
            pRow[pCol] = pVal;
        }
        public static void DataRowSetVal(DataColumn pCol1, DataColumn pCol2, DataTable pDT, object pVal1, object pVal2)
        {
            for (int i = 0; i < pDT.Rows.Count; i++)
            {
                pDT.Rows[i][pCol1] = pVal1;
                if (pCol2 != null)
                    pDT.Rows[i][pCol2] = pVal2;
            }
        }


        public static DataRow[] DataRowToArray(DataTable pDT)
        {
            DataRow[] daRow = new DataRow[pDT.Rows.Count];
            pDT.Rows.CopyTo(daRow, 0);

            return daRow;
        }
        /// <summary>
        /// 해당하는 row에 col정보 없으면 다른 row에서 셋팅 
        /// </summary>
        /// <param name="pCol"></param>
        /// <param name="pTRow"></param>
        /// <param name="pSRow"></param>
        public static void DataRowSetValIfNullOrEmpty(DataColumn pCol, DataRow pTRow, DataRow pSRow)
        {
            // DBNull.ToString() is "", so both null and empty-string cells count as empty.
            if (pTRow[pCol.ColumnName].ToString().Length == 0)
            {
                pTRow[pCol.ColumnName] = pSRow[pCol.ColumnName];
            }
        }

        public static void DataRowSetValIfNullOrEmpty(DataRow pTRow, DataRow pSRow, params DataColumn[] pCols)
        {
            foreach (DataColumn pCol in pCols)
            {
                if (pTRow[pCol.ColumnName].ToString().Length == 0)
                {
                    pTRow[pCol.ColumnName] = pSRow[pCol.ColumnName];
                }
            }
        }

        /// <summary>
        /// 200206 - 하나의 row에 모든 셀을 null->디폴트 값 바꿈
        ///          타입에 따라 empty -> 0, null <- 객체!!!
        /// </summary>
        /// <param name="pRow"></param>
        public static void DataRowSetDefault(DataRow pRow)
        {
            for (int i = 0; i < pRow.Table.Columns.Count; i++)
            {
                if (pRow[i] == System.DBNull.Value)
                {
                    // A cell is only replaced when it holds DBNull; cells with values are left
                    // alone. DateTime columns fall through to default and stay DBNull.
                    switch (Type.GetTypeCode(pRow.Table.Columns[i].DataType))
                    {
                        case TypeCode.Empty:
                            break;
                        case TypeCode.Boolean:
                            pRow[i] = false;
                            break;
                        case TypeCode.Char:
                            pRow[i] = '\n';
                            break;
                        case TypeCode.String:
                            // String columns whose name contains "_E_" get "NONE" instead of an
                            // empty string.
                            if (pRow.Table.Columns[i].ColumnName.Contains("_E_"))
                            {
                                pRow[i] = "NONE";
                            }
                            else
                                pRow[i] = string.Empty;
                            break;
                        case TypeCode.SByte:
                        case TypeCode.Byte:
                        case TypeCode.Int16:
                        case TypeCode.UInt16:
                        case TypeCode.Int32:
                        case TypeCode.UInt32:
                        case TypeCode.Int64:
                        case TypeCode.UInt64:
                        case TypeCode.Single:
                        case TypeCode.Double:
                        case TypeCode.Decimal:
                            // The Int32 0 is converted by DataRow to the column type. Example: a
                            // Decimal column gets 0m.
                            pRow[i] = 0;
                            break;
                        case TypeCode.Object:
                            // On a DataRow, null is stored as DBNull, so Object columns stay
                            // DBNull.
                            pRow[i] = null;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 뒤에 붙을 td가 비어있을 경우만
        /// </summary>
        /// <param name="pTrow"></param>
        /// <param name="pSrow"></param>
        public static void DataRowCopyJustValue(DataRow pTrow, DataRow pSrow)
        {
            for (int i = 0; i < pTrow.Table.Columns.Count; i++)
            {
                DataColumn pCol = pTrow.Table.Columns[i];
                // Columns are matched by name, and only when the source table has that name. Only
                // string target columns that are empty and writable get filled.
                if (pSrow.Table.Columns.Contains(pCol.ColumnName))
                {
                    if (pTrow[pCol].ToString().Length == 0 && Type.GetTypeCode(pCol.DataType) == TypeCode.String
                        && pCol.ReadOnly == false)
                        pTrow[pCol] = pSrow[pCol.ColumnName];
                }
            }
        }
        /// <summary>
        /// 뒤에 붙을 td가 Null이 아닌 것만
        /// </summary>
        /// <param name="pTrow"></param>
        /// <param name="pSrow"></param>
        public static void DataRowCopyNotNull(DataRow pTrow, DataRow pSrow)
        {
            for (int i = 0; i < pTrow.Table.Columns.Count; i++)
            {
                DataColumn pCol = pTrow.Table.Columns[i];
                if (pCol.ReadOnly == false)
                {
                    // pSrow is read by index here but by name below. Both tables need the same
                    // column at index i.
                    if (pSrow[i] != DBNull.Value)
                    {
                        // Non-string values are copied whenever they are not DBNull. Strings are
                        // copied only when non-empty.
                        if (Type.GetTypeCode(pSrow.Table.Columns[pCol.ColumnName].DataType) != TypeCode.String
                        || pSrow[pCol.ColumnName].ToString().Length != 0)
                            pTrow[pCol] = pSrow[pCol.ColumnName];
                    }
                }
            }
        }





        /// <summary>
        /// nDays + 오늘 날짜
        /// </summary>
        /// <param name="nDays"></param>
        /// <param name="bEnd"></param>
        /// <returns></returns>
        public static DateTime GetDatePoint(int nDays, bool bEnd)
        {
            if (bEnd)
            {
                DateTime tmpDate = DateTime.Today;
                // Example: nDays=-1 with bEnd gives yesterday at 23:59:59. Times after that second
                // within the day are not covered.
                return tmpDate.AddDays(nDays) + 
                    new TimeSpan(23,59,59);
            }
            else
            {
                return DateTime.Today.AddDays(nDays);
            }
        }


    }
}
