/*
 * Static helpers turn loosely formatted text such as JSON, HTML tables, tab-separated dumps,
 * cell-grid markup and Excel sheets into DataTables whose columns are nearly all strings. They
 * also move values between DataRows with type checks. The builders use the span functions of
 * Z4Utility and the unshown z4str helpers, mostly by cutting consumed text off a ref string so
 * each loop step sees the next row or cell. Smaller helpers cover date parsing, dictionary
 * filtering, HTML and URL coding, recursive file walking and removal of kana characters and HTML
 * tags.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.IO;
using renteNex;

namespace zalveren
{
	partial class Z4Utility
	{
		/// <summary>
		/// Returns the parsed date, or null when no format matches. The input is trimmed, then
		/// tried with culture-aware DateTime.TryParse, then a fixed list of exact layouts in order,
		/// and last of all the first 14 characters as yyyyMMddHHmmss.
		/// </summary>
		public static Nullable<DateTime> MakeDateFromString(string tVal)
		{
			// 2007-12-21 (07:50:10)
			// 2013-01-05 12:42:13
			tVal = tVal.Trim();

			DateTime rDate;
			// The general parse runs first, so its reading of ambiguous input such as "01/02/03"
			// under the current culture wins over the exact layouts below.
			if (DateTime.TryParse(tVal, out rDate)) { return rDate; }
			// tVal = 2014/12/26 13:29:51
			if (DateTime.TryParseExact(tVal, "yyyy'/'MM'/'dd HH':'mm':'ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }
			// tVal = 2015-01-13 11:38:17
			if (DateTime.TryParseExact(tVal, "yyyy'-'MM'-'dd HH':'mm':'ss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }
			if (DateTime.TryParseExact(tVal, "yyyy'/'MM'/'dd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }
			if (DateTime.TryParseExact(tVal, "yyyy'-'MM'-'dd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }

			if (DateTime.TryParseExact(tVal, "yy'/'MM'/'dd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }
			if (DateTime.TryParseExact(tVal, "yy'-'MM'-'dd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }

			if (DateTime.TryParseExact(tVal, "yyyyMMdd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }
			if (DateTime.TryParseExact(tVal, "yyMMdd", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }

			// 2008-01-12 (01:50:10)
			if (DateTime.TryParseExact(tVal, "yyyy'-'MM'-'dd '('HH':'mm':'ss')'", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }

			int nLength = tVal.Length;
			// Long timestamps with trailing extra characters are read by their first 14 digits
			// only; the rest is ignored.
			if (nLength >= 14) //2013031211155427S
			{
				if (DateTime.TryParseExact(tVal.Substring(0, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out rDate)) { return rDate; }
			}

			return null;
		}
		/// <summary>
		/// Direct cast of the cell value; a DBNull cell or a different boxed type throws
		/// InvalidCastException.
		/// </summary>
		public static T DataRowValueTo<T>(DataRow pRow, string pCol)
		{
			return (T)pRow[pCol];
		}		
		/// <summary>
		/// Reads the cell through GetNumberCheckMinus in whole-letter mode, so separators are
		/// ignored: "1,234" gives 1234, "-5" gives -5, "12.9" gives 12, and DBNull or text without
		/// digits gives 0.
		/// </summary>
		public static int DataRowValueToInt(DataRow pRow, string pCol)
		{
			return GetNumberCheckMinus(pRow[pCol].ToString(), true);
		}
		public static DateTime DataRowValueToDate(DataRow pRow, string pCol)
		{
			// DateTime.Parse uses the current culture and throws on a DBNull cell or unparseable
			// text.
			return DateTime.Parse(pRow[pCol].ToString());
		}
		/// <summary>
		/// Replaces every DBNull cell with a type-based default: false, a newline character, an
		/// empty string, or 0 for numeric types. DateTime and other unlisted types stay DBNull.
		/// </summary>
		public static void DataRowSetDefault(DataRow pRow)
		{
			for (int icol = 0; icol < pRow.Table.Columns.Count; icol++)
			{
				if (pRow[icol] == DBNull.Value)
				{
					switch (Type.GetTypeCode(pRow.Table.Columns[icol].DataType))
					{
						case TypeCode.Empty:
							break;
						case TypeCode.Object:
							pRow[icol] = null;
							break;
						case TypeCode.Boolean:
							pRow[icol] = false;
							break;
						case TypeCode.Char:
							pRow[icol] = (char)'\n';
							break;
						case TypeCode.String:
							// String columns whose name contains "_E_" get "NONE" instead of an
							// empty string.
							if (pRow.Table.Columns[icol].ColumnName.Contains("_E_"))
							{
								pRow[icol] = "NONE";
							}
							else
							{
								pRow[icol] = string.Empty;
							}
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
							pRow[icol] = 0;
							break;
						default:
							break;
					}
				}
			}
		}
		public static void SetColValFromEnum<ENUMSTR>(DataRow pRow, DataColumn pTargetCol, ENUMSTR pEnum)
		{
			pRow[pTargetCol] = pEnum.ToString();
		}
		/// <summary>
		/// Copies one named cell from sRow into the target column as text; a source without that
		/// column leaves the target unchanged.
		/// </summary>
		public static void DataRowSetByColumn(DataRow pRow, DataColumn pTargetCol, DataRow sRow, string pScol)
		{
			if (sRow.Table.Columns.Contains(pScol) == false) return;

			DataRowSetByValue(pRow, pTargetCol, sRow[pScol].ToString());
		}
		/// <summary>
		/// HTML-decodes the text and stores it converted to the target column's type. Empty text,
		/// or a number or date that fails to parse, leaves the cell unchanged. Boolean uses
		/// bool.Parse, so values other than "true" or "false" throw, and column types with no case
		/// here, such as Int64, throw an Exception.
		/// </summary>
		public static void DataRowSetByValue(DataRow pRow, DataColumn pTargetCol, string pValue)
		{
			pValue = HtmlDecode(pValue);
			if (string.IsNullOrEmpty(pValue))
				return;

			Decimal dValue;
			double fValue;
			float sfValue;
            short sValue;
			int iValue;

			TypeCode pTP = Type.GetTypeCode(pTargetCol.DataType);
			switch (pTP)
			{
				case TypeCode.Boolean:
					pRow[pTargetCol] = bool.Parse(pValue); break;
				case TypeCode.DateTime:
					Nullable<DateTime> tDate = MakeDateFromString(pValue);
					if (tDate.HasValue)
						pRow[pTargetCol] = tDate.Value;
					break;
				case TypeCode.Decimal:
					dValue = 0;
					// NumberStyles.Any allows grouping separators, currency symbols and
					// parentheses, so under a culture using comma grouping "1,234" parses to 1234.
					if (Decimal.TryParse(pValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out dValue))
						pRow[pTargetCol] = dValue;
					break;
				case TypeCode.Double:
					fValue = 0;
					if (Double.TryParse(pValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out fValue))
						pRow[pTargetCol] = fValue;
					break;
				case TypeCode.Single:
					sfValue = 0;
					if (Single.TryParse(pValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out sfValue))
						pRow[pTargetCol] = sfValue;
					break;
				case TypeCode.Int16:
                    sValue = 0;
                    if (Int16.TryParse(pValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out sValue))
                        pRow[pTargetCol] = sValue;
                    break;
				case TypeCode.Int32:
					iValue = 0;
					if (Int32.TryParse(pValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out iValue))
						pRow[pTargetCol] = iValue;
					break;
				case TypeCode.String:
					// When the text is too long it is cut to MaxLength characters.
					if (pTargetCol.MaxLength > 0 && pTargetCol.MaxLength < pValue.Length)
						pRow[pTargetCol] = pValue.Substring(0, pTargetCol.MaxLength);
					else
						pRow[pTargetCol] = pValue;
					break;
				default:
					throw new System.Exception("switch (pTP):" + pTP.ToString());
			}
		}
		/// <summary>
		/// Throws when the two tables differ in column count, or in the name or type of any column
		/// at the same position; column order matters.
		/// </summary>
		public static void VerifyDataTableColum(DataTable pDT1, DataTable pDT2)
		{
			if (pDT1.Columns.Count != pDT2.Columns.Count)
			{
				throw new System.Exception("VerifyDataTableColum-differnt count");
			}

			for (int i = 0; i < pDT1.Columns.Count; i++)
			{
				if (pDT1.Columns[i].ColumnName != pDT2.Columns[i].ColumnName)
				{
					throw new System.Exception((string.Format("VerifyDataTableColum-differnt name seq:{0}, name1:{1} name2:{2}", i, pDT1.Columns[i].ColumnName, pDT2.Columns[i].ColumnName)));
				}
				if (pDT1.Columns[i].DataType != pDT2.Columns[i].DataType)
				{
					throw new System.Exception((string.Format("VerifyDataTableColum-differnt type seq:{0}, type1:{1} type2:{2}", i, pDT1.Columns[i].DataType, pDT2.Columns[i].DataType)));
				}
			}
		}
		/// <summary>
		/// Copies each listed column present in both rows with the same data type, skipping
		/// read-only target columns; all other target cells keep their values.
		/// </summary>
		public static void DataRowCopyValue(DataRow pSRow, DataRow pTRow, DataColumnCollection pCols)
		{
			foreach (DataColumn item in pCols)
			{
				if (pSRow.Table.Columns.Contains(item.ColumnName) == false) continue;
				if (pTRow.Table.Columns.Contains(item.ColumnName) == false) continue;

				if (pSRow.Table.Columns[item.ColumnName].DataType != pTRow.Table.Columns[item.ColumnName].DataType) continue;
				if (pTRow.Table.Columns[item.ColumnName].ReadOnly == true) continue;
				pTRow[item.ColumnName] = pSRow[item.ColumnName];
			}
		}
		/// <summary>
		/// Note the argument order: the target row comes first. Copies every source column except
		/// pEXCol, matched by name, without the presence and type checks of DataRowCopyValue.
		/// </summary>
		public static void DataRowCopyValueEx(DataRow pTRow, DataRow pSRow, DataColumnCollection pS_Cols, DataColumn pEXCol)
		{
			for (int i = 0; i < pS_Cols.Count; i++)
			{
				DataColumn item = pS_Cols[i];
				if (item.ColumnName == pEXCol.ColumnName) continue;

				if (pTRow.Table.Columns[item.ColumnName].ReadOnly == true) continue;
				pTRow[item.ColumnName] = pSRow[item.ColumnName];
			}
		}
		public static void DataRowCopyValue(DataRow pSRow, DataRow pTRow, params DataColumn[] pCols)
		{
			foreach (DataColumn item in pCols)
			{
				if (pSRow.Table.Columns.Contains(item.ColumnName) == false) continue;
				if (pTRow.Table.Columns.Contains(item.ColumnName) == false) continue;

				if (pSRow.Table.Columns[item.ColumnName].DataType != pTRow.Table.Columns[item.ColumnName].DataType) continue;
				if (pTRow.Table.Columns[item.ColumnName].ReadOnly == true) continue;
				pTRow[item.ColumnName] = pSRow[item.ColumnName];
			}
		}
		/// <summary>
		/// Same filtered copy as the collection overload, with names in pExCols also skipped.
		/// </summary>
		public static void DataRowCopyValue(DataRow pSRow, DataRow pTRow, DataColumnCollection pCols, params string[] pExCols)
		{
			List<string> liEx = new List<string>();
			liEx.AddRange(pExCols);

			foreach (DataColumn item in pCols)
			{
				if (liEx.Contains(item.ColumnName)) continue;

				if (pSRow.Table.Columns.Contains(item.ColumnName) == false) continue;
				if (pTRow.Table.Columns.Contains(item.ColumnName) == false) continue;

				if (pSRow.Table.Columns[item.ColumnName].DataType != pTRow.Table.Columns[item.ColumnName].DataType) continue;
				if (pTRow.Table.Columns[item.ColumnName].ReadOnly == true) continue;
				pTRow[item.ColumnName] = pSRow[item.ColumnName];
			}
		}
		/// <summary>
		/// Replaces pStarter with the value that follows "pStarter": up to the next comma, quotes
		/// trimmed, and then parses the whole text as a table.
		/// </summary>
		public static DataTable MakeDataTableByJSON(string pText, ref string pStarter)
		{
			// "SaleStatusCode":"CC_001","SaleStatusName":"없음"}],"totalCnt":"1"}// pStart = SaleStatusCode
			pStarter = GetStringBetweenNOR(pText, pStarter + "\":", ",").Trim('\"');

			return MakeDataTableByJSON(ref pText);
		}
		/// <summary>
		/// Returns a copy without tab, line feed and carriage return; pStr itself is not changed.
		/// </summary>
		public static string GetRidOfUnnessesaryChar(ref string pStr)
		{
			StringBuilder rTemp = new StringBuilder();

			// ASCII 09 	탭		\t
			// ASCII 0A       줄 바꿈  \n
			// ASCII 0D       캐리지 리턴      \r
			for (int ii = 0; ii < pStr.Length; ii++)
			{
				if (pStr[ii] == '\x09') continue;
				if (pStr[ii] == '\x0A') continue;
				if (pStr[ii] == '\x0D') continue;

				rTemp.Append(pStr[ii]);
			}
			return rTemp.ToString();
		}
		/// <summary>
		/// Builds tab-separated text with a header line of column names and one line per row, each
		/// field followed by a tab and each line ending in CRLF, and passes it to Z4Log.WriteToText
		/// under pName.
		/// </summary>
		public static void MakeDataTableAsExcelCVSTab(DataTable pDT, string pName)
		{
			StringBuilder rSB = new StringBuilder();

			foreach (DataColumn item in pDT.Columns)
			{
				rSB.Append(item.ColumnName);
				rSB.Append('\t');
			}
			rSB.Append("\r\n");

			foreach (DataRow item in pDT.Rows)
			{
				foreach (var iRow in item.ItemArray)
				{
					rSB.Append(iRow);
					rSB.Append('\t');
				}
				rSB.Append("\r\n");
			}
			Z4Log.WriteToText(pName, rSB.ToString());
		}
		/// <summary>
		/// Parses a JSON array of flat objects, from the first '[' to the last ']', into a table of
		/// string columns that are created as keys first appear. Rows without a key leave that cell
		/// DBNull. Returns null when either bracket is missing.
		/// </summary>
		public static DataTable MakeDataTableByJSON(ref string pText)
		{
			int nPos1 = pText.IndexOf('[');
			if(nPos1 == -1) return null;

			int nPos99 = pText.LastIndexOf(']');
			if (nPos99 == -1) return null;

			DataTable rDT = new DataTable("jsonTable");
			while (nPos1 < nPos99)
			{
				int nPos2 = pText.IndexOf('{', nPos1); // start row
				if (nPos2 == -1) break;

				// A row ends at the first "},{" or "}]" after its '{', as found by
				// z4str.FindPosFirstAppear; without one, the last ']' closes it.
				int nEndRowTag = z4str.FindPosFirstAppear(ref pText, nPos2, "},{", "}]");
				if (nEndRowTag == -1) nEndRowTag = nPos99;

				nPos1 = nEndRowTag + 1;
				DataRow newRow = rDT.NewRow();

				while (nPos2 != -1 && nPos2 <= nEndRowTag)
				{
					string colname = z4str.GetStrBetween(ref pText, "\"", "\"", ref nPos2);
					// A key that ends past the row boundary belongs to the next object, so this
					// row is finished.
					if (nPos2 == -1 || nPos2 > nEndRowTag)
					{
						break;
					}
					if (colname.Length != 0 && rDT.Columns.Contains(colname) == false)
					{
						rDT.Columns.Add(colname, typeof(string));
					}

					string sVal = null;

					// The character after nPos2 selects the value kind: a quote for a string, '{'
					// for a sub-object, anything else for a bare value such as a number.
					if (pText[nPos2 + 1] == '"') //문자열
					{
						for (int temppos = nPos2 + 2; ; temppos++)
						{
							temppos = pText.IndexOf('"', temppos);
							if (temppos == -1)
							{
								sVal = pText.Substring(nPos2 + 2);
								nPos2 = nEndRowTag;
								break;
							}
							// A quote preceded by a backslash is escaped and the search continues;
							// an unterminated string takes the rest of the text.
							if (pText[temppos - 1] != '\\')
							{
								sVal = pText.Substring(nPos2 + 2, temppos - nPos2 - 2);
								nPos2 = temppos + 1;
								break;
							}
						}
						if (sVal.Contains("&#"))
						{
							sVal = HtmlDecode(sVal);
						}
						if (sVal.Contains(@"\"))
						{
							sVal = System.Text.RegularExpressions.Regex.Unescape(sVal);
						}
					}
					else if (pText[nPos2 + 1] == '{') //sub블럭
					{
						int posSubBlockEnd = pText.IndexOf('}', nPos2+2);
						if (posSubBlockEnd != -1)
						{
							// A sub-object is kept as raw text with its braces; a nested '{'
							// inside it throws, since only one level is read.
							sVal = pText.Substring(nPos2 + 1, posSubBlockEnd - nPos2);
							nPos2 = posSubBlockEnd + 1;

							if (sVal.Length > 1 && sVal.IndexOf('{', 1) != -1)
								throw new System.Exception("json에 이중 {}서브 블록이 있습니다.");
						}
						else
						{
							throw new System.Exception("json서브 블럭이 완전하게 끝나지 않았습니다.");
						}
					}
					else //숫자
					{
						sVal = z4str.GetStrRightAnyNearest(ref pText, ref nPos2, nEndRowTag, ":", ",", "}");
					}
					newRow[colname] = sVal;
				}
				rDT.Rows.Add(newRow);
			}
			return rDT;
		}
		/// <summary>
		/// Parses positional JSON arrays that start after "data", with each row a ":[ ... ]" list,
		/// into columns named "0", "1" and so on. pColStr can then rename the columns.
		/// </summary>
		public static DataTable MakeDataTableByJSONNC(ref string pText, string pColStr)
		{
			int nPos1 = pText.IndexOf("data");
			if (nPos1 == -1) return null;

			int nPos99 = pText.LastIndexOf(']');
			if (nPos99 == -1) return null;

			DataTable rDT = new DataTable("jsonTable");
			while (nPos1 < nPos99)
			{
				int nPos2 = pText.IndexOf(":[", nPos1); // start row
				if (nPos2 == -1) break;

				int nEndRowTag = z4str.FindPosFirstAppear(ref pText, nPos2, "},{", "}]");
				if (nEndRowTag == -1) nEndRowTag = nPos99;

				nPos1 = nEndRowTag + 1;

				nPos2 += 2;

				DataRow newRow = rDT.NewRow();

				int gCol = 0;
				while (nPos2 != -1 && nPos2 < nEndRowTag) // row
				{
					string sVal = null;

					if (pText[nPos2] == '"') //문자열
					{
						sVal = z4str.GetStrRightAnyNearestJSON(ref pText, ref nPos2, nEndRowTag, "\"", "\",", "\"]");
						if (sVal.Contains("&#"))
						{
							sVal = HtmlDecode(sVal);
						}
					}
					else //숫자
					{
						sVal = z4str.GetStrRightAnyNearest(ref pText, ref nPos2, nEndRowTag, "",",", "]");
					}

					if (rDT.Columns.Contains(gCol.ToString()) == false)
					{
						rDT.Columns.Add(gCol.ToString(), typeof(string));
					}
					newRow[gCol.ToString()] = sVal;
					gCol++;

					// Steps over the separator after a value and the closing bracket of a row.
					if (pText[nPos2] == ',') nPos2++;
					if (pText[nPos2] == ']') nPos2++;
				}
				rDT.Rows.Add(newRow);
			}
			#region col name
			// 컬럼 명
			if (pColStr.Length != 0)
			{
				pColStr = HttpUrlDecode(pColStr, Encoding.GetEncoding(949));
				pColStr = GetFromBase64(pColStr, Encoding.UTF8);

				string[] arrCol = pColStr.Split('\u0008');
				string[] arrColInfo;
				for (int ii = 0; ii < rDT.Columns.Count; ii++)
				{
					if (ii >= arrCol.Length) break;

					arrColInfo = arrCol[ii].Split('\u007F');
					// A 4-field entry names the column by field 0, and a 5-field entry by a
					// non-empty field 1. A name already used gets "_" and the column index
					// appended, for example "Price_3".
					if (arrColInfo.Length == 4)
					{
						if (rDT.Columns.Contains(arrColInfo[0]))
						{
							rDT.Columns[ii].ColumnName = arrColInfo[0] + "_" + ii;
						}
						else
						{
							rDT.Columns[ii].ColumnName = arrColInfo[0];
						}
					}
					else if (arrColInfo.Length == 5 && arrColInfo[1].Length != 0)
					{
						if (rDT.Columns.Contains(arrColInfo[1]))
						{
							rDT.Columns[ii].ColumnName = arrColInfo[1] + "_" + ii;
						}
						else
						{
							rDT.Columns[ii].ColumnName = arrColInfo[1];
						}
					}
				}
			}
			#endregion
			return rDT;
		}
		public static string ConcatenateCol(ref DataTable pDT, string pColName, int pCnt)
		{
			string rResult = String.Empty;
			bool bCont = false;
			string[] strCont = { "GScriptFunctions", "Change_Premium_Display", "Display_Inventory_No", "SetDealPrice", "getBenifitTypeName" };

			foreach (string item in strCont)
			{
				if (pColName.Contains(item))
				{
					int n = pColName.IndexOf(item);
					if (n >= 0) pColName = pColName.Substring(0, n);
					bCont = true;
					break;
				}
			}

			pColName = pColName.Trim('\u007F');

			if (string.IsNullOrEmpty(pColName))
			{
				rResult = string.Concat("Noname", pCnt);
			}
			else if (pDT.Columns.Contains(pColName))
			{
				rResult = string.Concat(pColName, pCnt);
			}
			else
			{
				rResult = pColName;
			}
			return rResult;
		}
		/// <summary>
		/// Reads &lt;Row&gt; blocks of &lt;Cell&gt; values: the first row gives column names, with
		/// empty names numbered "0", "1" and so on, and each later row becomes a data row of at
		/// most 100 cells. Returns null when no row exists.
		/// </summary>
		public static DataTable MakeDataTableByAuctionCellGrid(string pText)
		{
			int unnamedCellIndex = 0;
			DataTable rDT = new DataTable("rv");

			// 컬럼 모링	
			string rv = GetStringBetweenDel(ref pText, "<Row", "</Row>");
			if (rv.Length == 0)
			{
				return null;
			}
			// The do-while adds at least one column even for a header row without cells, and a
			// repeated cell name throws DuplicateNameException.
			do
			{
				string cellName = GetStringBetweenDel(ref rv, "<Cell>", "</Cell>");
				if (cellName.Length == 0)
				{
					cellName = unnamedCellIndex.ToString();
					unnamedCellIndex++;
				}

				rDT.Columns.Add(cellName);

			} while (rv.Contains("<Cell>") || rv.Contains("</Cell>"));

			while (true)
			{
				rv = GetStringBetweenDel(ref pText, "<Row", "</Row>");
				if (rv.Length == 0)
				{
					break;
				}
				DataRow rw = rDT.NewRow();

				for (int i = 0; i < 100; i++)
				{
					string cellValue = GetStringBetweenDel(ref rv, "<Cell>", "</Cell>");
					// An empty value ends the row only when no cell tags remain, so empty cells in
					// the middle are stored as "".
					if (cellValue.Length == 0 && rv.Contains("<Cell>") == false && rv.Contains("</Cell>") == false)
					{
						break;
					}
					rw[i] = cellValue;
				}
				rDT.Rows.Add(rw);
			}
			return rDT;
		}
		/// <summary>
		/// Like MakeDataTableByAuctionCellGrid, but it then renames columns from the comma list
		/// inside "arrHeader = new Array(...)", trimmed of quotes and whitespace, for as many names
		/// as there are columns.
		/// </summary>
		public static DataTable MakeDataTableByAuctionCellGridColum(string pText)
		{
			int unnamedCellIndex = 0;
			string strColName = GetStringBetweenNOR(pText, "arrHeader = new Array(", ");");

			DataTable rDT = new DataTable("rv");
			// 컬럼 모링	
			string rv = GetStringBetweenDel(ref pText, "<Row", "</Row>");
			if (rv.Length == 0)
			{
				return null;
			}

			do
			{
				string cellName = GetStringBetweenDel(ref rv, "<Cell>", "</Cell>");
				if (cellName.Length == 0)
				{
					cellName = unnamedCellIndex.ToString();
					unnamedCellIndex++;
				}

				rDT.Columns.Add(cellName);

			} while (rv.Contains("<Cell>") || rv.Contains("</Cell>"));

			String[] arrRV1 = strColName.Split(',');

			for (int ii = 0; ii < arrRV1.Length; ii++)
			{
				if (ii < rDT.Columns.Count) rDT.Columns[ii].ColumnName = arrRV1[ii].Trim("\"\t\n\r ".ToCharArray());
			}

			while (true)
			{
				rv = GetStringBetweenDel(ref pText, "<Row", "</Row>");
				if (rv.Length == 0)
				{
					break;
				}

				DataRow rw = rDT.NewRow();

				string cellValue;
				for (int ii = 0; ii < 100; ii++)
				{
					cellValue = GetStringBetweenDel(ref rv, "<Cell>", "</Cell>");
					rw[ii] = cellValue.Trim();

					// The value is stored before the check, so the last cell of a row is kept even
					// when it is empty.
					if (rv.Contains("<Cell>") == false && rv.Contains("</Cell>") == false) break;
				}
				rDT.Rows.Add(rw);
			}

			return rDT;
		}
		/// <summary>
		/// Parses CRLF-separated lines of tab-separated fields, with the first line as column
		/// names. Empty fields are dropped by the split, so the first line whose field count
		/// differs from the header ends the table, as does a final line without CRLF.
		/// </summary>
		public static DataTable MakeDataTableByAuctionTabCodeCellGrid(string pText)
		{
			int pos1 = -1;
			int pos2 = -1;

			string sData = string.Empty;

			string sSep = "\r\n";
			string sTSep = "\t";

			string[] sArr = null;


			DataTable rDT = new DataTable();

			pos2 = pText.IndexOf(sSep, 0);
			if (pos2 == -1) return rDT;

			sData = pText.Substring(0, pos2);

			sArr = sData.Split(sTSep.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			foreach (var col in sArr)
			{
				rDT.Columns.Add(col);
			}

			while (true)
			{
				pos1 = pos2 + sSep.Length;

				pos2 = pText.IndexOf(sSep, pos1);
				if (pos2 == -1) break;

				sData = pText.Substring(pos1, pos2 - pos1);

				sArr = sData.Split(sTSep.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

				if (sArr.Length != rDT.Columns.Count) break;

				DataRow row = rDT.NewRow();

				for (int ii = 0; ii < sArr.Length; ii++)
				{
					row[ii] = sArr[ii];
				}

				rDT.Rows.Add(row);
			}

			return rDT;
		}
		/// <summary>
		/// Splits the text on '\n', uses the first line as column names and every other non-empty
		/// line as a row of trimmed values; Trim also drops the '\r' of CRLF lines. If the text
		/// contains a fixed message, an empty table is returned at once.
		/// </summary>
		public static DataTable MakeDataTableByExcelTab(string readXLS)
		{
			string[] strRows = readXLS.Split("\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

			DataTable rDT = new DataTable("auction-tab-table");
			if (readXLS.Contains("유효하지 않은 주민번호입니다"))
			{
				return rDT;
			}

			// make-cols
			for (int ii = 0; ii < strRows.Length; ii++)
			{
				string[] arrCols = strRows[ii].Split('\t');
				DataRow rRow = rDT.NewRow();
				// A line with more fields than the header throws; a line with fewer leaves the
				// remaining cells DBNull.
				for (int jj = 0; jj < arrCols.Length; jj++)
				{
					if (ii == 0)
					{
						rDT.Columns.Add(arrCols[jj].Trim(), typeof(string));
					}
					else
					{
						rRow[jj] = arrCols[jj].ToString().Trim();
					}
				}
				if (ii != 0) rDT.Rows.Add(rRow);
			}
			return rDT;
		}
		/// <summary>
		/// Cuts the table after pStartTableTag out of pHtml, the text through "&lt;/table&gt;"
		/// removed, and reads uppercase &lt;TR&gt; and &lt;TD&gt; tags. The first row gives column
		/// names, using the text before "&lt;BR&gt;" when present, and later rows give values. An
		/// empty cell ends the scan of its row.
		/// </summary>
		public static DataTable MakeDataTableByHTMLTable(string pStartTableTag, ref string pHtml)
		{
			string htmltTableContents = GetStringBetweenDel(ref pHtml, pStartTableTag, "</table>");

			DataTable table = new DataTable();
			bool bInputCol = false;
			while (true)
			{
				string rowContents = GetStringBetweenDel(ref htmltTableContents, "<TR", "</TR>");
				if (rowContents.Length == 0)
				{
					break;
				}
				DataRow currentRow = null;
				if (bInputCol == true)
				{
					currentRow = table.NewRow();
				}
				int colIndex = 0;

				while (true)
				{
					string colContents = GetFindStringBetweenDel(ref rowContents, "<TD", ">", "</TD>");
					if (colContents.Length == 0)
					{
						break;
					}
					if (bInputCol == false)
					{
						if (colContents.Contains("<BR>"))
						{
							colContents = GetStringBetweenDel(ref colContents, "", "<BR>");
						}
						table.Columns.Add(colContents);
					}
					else
					{
						currentRow[colIndex] = colContents;
					}
					colIndex++;
				}

				bInputCol = true;
				if (currentRow != null) table.Rows.Add(currentRow);
			}

			return table;
		}
		/// <summary>
		/// Lowercase-tag variant built on the z4str helpers. A cell loop ends only when z4str
		/// reports position -1, so empty cells are kept as values or column names.
		/// </summary>
		public static DataTable MakeDataTableByHTMLTable2(string pStartTableTag, ref string pHtml)
		{
			DataTable table = new DataTable();

			int pos = 0;
			string htmltTableContents = z4str.GetStrBetween(ref pHtml, pStartTableTag, "</table>", ref pos);
			if (pos == -1) return table;

			bool bInputCol = false;
			pos = 0;
			while (true)
			{
				string rowContents = z4str.GetStrBetween(ref htmltTableContents, "<tr", "</tr>", ref pos);
				if (rowContents.Length == 0)
				{
					break;
				}
				DataRow currentRow = null;
				if (bInputCol == true)
				{
					currentRow = table.NewRow();
				}
				int colIndex = 0;
				int zpos = 0;
				while (true)
				{
					string colContents = z4str.GetStrFindBetween(ref rowContents, "<td", ">", "</td>", ref zpos);
					if (zpos == -1)
					{
						break;
					}
					if (bInputCol == false)
					{
						table.Columns.Add(colContents, typeof(string));
					}
					else
					{
						currentRow[colIndex] = colContents;
					}
					colIndex++;
				}
				bInputCol = true;
				if (currentRow != null) table.Rows.Add(currentRow);
			}

			return table;
		}
		/// <summary>
		/// Lowercase table reader in which each cell's text runs from the '&gt;' after "&lt;th", or
		/// after "&lt;td" when no header cell is found, to the next "&lt;/". Carriage returns,
		/// newlines and tabs are stripped, and an empty cell ends the row.
		/// </summary>
		public static DataTable MakeDataTableByHTMLTableTH(string pStartTableTag, ref string pHtml)
		{
			string htmltTableContents = GetStringBetweenDel(ref pHtml, pStartTableTag, "</table>");

			DataTable table = new DataTable();
			bool bInputCol = false;
			while (true)
			{
				string rowContents = GetStringBetweenDel(ref htmltTableContents, "<tr", "</tr>");
				if (rowContents.Length == 0)
				{
					break;
				}
				DataRow currentRow = null;
				if (bInputCol == true)
				{
					currentRow = table.NewRow();
				}
				int colIndex = 0;

				while (true)
				{
					string colContents = GetFindStringBetweenDel(ref rowContents, "<th", ">", "</");
					if (string.IsNullOrEmpty(colContents) && rowContents.IndexOf("<td") != -1)
					{
						colContents = GetFindStringBetweenDel(ref rowContents, "<td", ">", "</");
					}
					colContents = colContents.Replace("\r", string.Empty);
					colContents = colContents.Replace("\n", string.Empty);
					colContents = colContents.Replace("\t", string.Empty);
					if (colContents.Length == 0)
					{
						break;
					}
					if (bInputCol == false)
					{
						table.Columns.Add(colContents);
					}
					else
					{
						currentRow[colIndex] = colContents;
					}
					colIndex++;
				}

				bInputCol = true;
				if (currentRow != null) table.Rows.Add(currentRow);
			}

			return table;
		}
		/// <summary>
		/// Widens the caller's pMax and pMin with each cell's text under culture-aware string
		/// comparison; the caller must seed them, for example "" for the maximum.
		/// </summary>
		public static void GetMaxMinValue(DataTable pDT, DataColumn pCol, ref string pMax, ref string pMin)
		{
			foreach (DataRow item in pDT.Rows)
			{
				if (item[pCol].ToString().CompareTo(pMax) > 0)
				{
					pMax = item[pCol].ToString();
				}
				if (item[pCol].ToString().CompareTo(pMin) < 0)
				{
					pMin = item[pCol].ToString();
				}
			}
		}
		/// <summary>
		/// Integer version: a minimum is taken only from values strictly above nLimitMin. A cell
		/// that is not a boxed int throws on the cast.
		/// </summary>
		public static void GetMaxMinValueInt(DataTable pDT, DataColumn pCol, ref int pMax, ref int pMin, int nLimitMin)
		{
			foreach (DataRow item in pDT.Rows)
			{
				if ((int)item[pCol] > pMax)
				{
					pMax = (int)item[pCol];
				}
				if ((int)item[pCol] < pMin && (int)item[pCol] > nLimitMin)
				{
					pMin = (int)item[pCol];
				}
			}
		}
		/// <summary>
		/// Adds one row per combination, taking one value from each inner list in order, into
		/// consecutive columns starting at pColIndex. Example: [["a","b"],["x","y"]] adds a-x, a-y,
		/// b-x and b-y. Start with pDepth 0 and an empty pValue.
		/// </summary>
		public static void Combination(List<List<string>> tList, int pDepth, DataTable pDT, int pColIndex, List<string> pValue)
		{
			for (int i = 0; i < tList[pDepth].Count; i++)
			{
				string tCol = tList[pDepth][i];
				if (pDepth < tList.Count - 1)
				{
					pValue.Add(tCol);
					Combination(tList, pDepth + 1, pDT, pColIndex, pValue);
					// Each pick is undone after its recursion, so pValue holds only the current
					// path and is empty again when the top call returns.
					pValue.RemoveAt(pValue.Count - 1);
				}
				else
				{
					DataRow rRow = pDT.NewRow();
					for (int ii = 0; ii < pValue.Count; ii++)
					{
						rRow[ii + pColIndex] = pValue[ii];
					}
					rRow[pValue.Count + pColIndex] = tCol;
					pDT.Rows.Add(rRow);
				}
			}
		}
		#region file directory search
		public delegate void callback_FileActionRecursive(FileInfo fi);
		/// <summary>
		/// Visits every file under pFolder depth-first, subfolders included, and calls pCallback
		/// for each one. An unreadable folder throws out of the walk.
		/// </summary>
		public static void FileActionRecursive(string pFolder, callback_FileActionRecursive pCallback)
		{
			DirectoryInfo di = new DirectoryInfo(pFolder);
			FileSystemInfo[] fsInfo = di.GetFileSystemInfos();
			FileActionRecursiveImp(fsInfo, pCallback);
		}
		static private void FileActionRecursiveImp(FileSystemInfo[] FSInfo, callback_FileActionRecursive pCallback)
		{
			if (FSInfo == null)
				throw new ArgumentNullException("FSInfo");

			foreach (FileSystemInfo i in FSInfo)
			{
				if (i is DirectoryInfo)
				{
					DirectoryInfo dirInfo = (DirectoryInfo)i;
					FileActionRecursiveImp(dirInfo.GetFileSystemInfos(), pCallback);
				}
				else if (i is FileInfo)
				{
					FileInfo Finfo = i as FileInfo;
					if (pCallback != null)
					{
						pCallback(Finfo);
					}
				}
			}
		}
		#endregion

		#region telephone

		#region HP nuber
		/// <summary>
		/// Checks only the first three characters against six fixed prefixes, so a number with a
		/// leading country code, a space or a bracket gives false.
		/// </summary>
		public static bool IsHPTelNumber(string pTel)
		{
			if (pTel.StartsWith("010")) return true;
			if (pTel.StartsWith("011")) return true;
			if (pTel.StartsWith("016")) return true;
			if (pTel.StartsWith("017")) return true;
			if (pTel.StartsWith("018")) return true;
			if (pTel.StartsWith("019")) return true;

			return false;
		}
		#endregion //

		#endregion //

		#region addcode	
		public static T EnumConvert<T>(string val)
		{
			// Enum.Parse is case-sensitive here and throws ArgumentException for an unknown name.
			return (T)Enum.Parse(typeof(T), val);
		}
		/// <summary>
		/// Trims each '\n'-separated line and rejoins them with CRLF, a CRLF after the last line
		/// too: "a \n b" gives "a\r\nb\r\n".
		/// </summary>
		public static string ArrangeLine(string pSource)
		{
			string[] arr = pSource.Split('\n');

			pSource = string.Empty;

			foreach (var item in arr)
			{
				pSource += item.Trim() + "\r\n";
			}

			return pSource;
		}
		public static void DictionayRemoveByValue<T, V>(IDictionary<T, V> pDI, Predicate<V> pPre)
		{
			// Keys are collected first and removed afterwards, because removing entries while
			// enumerating the dictionary throws.
			List<T> liRemove = new List<T>();
			foreach (var item in pDI.Keys)
			{
				if (pPre(pDI[item]))
				{
					liRemove.Add(item);
				}
			}

			foreach (var item in liRemove)
			{
				pDI.Remove(item);
			}
		}
		public static void DictionayRemoveByKey<T, V>(IDictionary<T, V> pDI, Predicate<T> pPre)
		{
			List<T> liRemove = new List<T>();
			foreach (var item in pDI.Keys)
			{
				if (pPre(item))
				{
					liRemove.Add(item);
				}
			}

			foreach (var item in liRemove)
			{
				pDI.Remove(item);
			}
		}
		public static void CollectionForEach<T_out, T_val>(T_out pOut, System.Collections.ICollection piCols, T_val pVal, DEL_Collection_For<T_out, T_val> pActDel)
		{
			foreach (var item in piCols)
			{
				pActDel(pOut, item, pVal);
			}
		}
		/// <summary>
		/// For value types the result starts at default(T_out); for reference types, whose default
		/// is null, a new instance is created, and the delegate fills it item by item.
		/// </summary>
		public static T_out CollectionForEach2<T_in, T_out, T_val>(System.Collections.ICollection piCols, T_val pVal, DEL_Collection_For2<T_out, T_in, T_val> pActDel) where T_out : new()
		{
			T_out rOut = default(T_out) != null ? default(T_out) : (new T_out());

			foreach (var item in piCols)
			{
				pActDel(rOut, (T_in)item, pVal);
			}
			return rOut;
		}
		#endregion //
		#region html
		public static string HtmlEncode(string pSournce)
		{
			return System.Web.HttpUtility.HtmlEncode(pSournce);
		}
		public static string HtmlDecode(string pSurce)
		{
			return System.Web.HttpUtility.HtmlDecode(pSurce);
		}
		public static string HttpUrlEncode(string pSource, Encoding pEnc)
		{
			return System.Web.HttpUtility.UrlEncode(pSource, pEnc);
		}
		public static string HttpUrlDecode(string pSource, Encoding pEnc)
		{
			return System.Web.HttpUtility.UrlDecode(pSource, pEnc);
		}
		/// <summary>
		/// Repeatedly reads pLeft, key, pRight, value, pEnd from pStr into pSL; the scan resumes
		/// one character after pEnd. A repeated key has its values joined: "[a=1;[b=2;[a=3;" with
		/// "[", "=", ";" gives a→"13" and b→"2".
		/// </summary>
		public static void SpilitStrByKey(ref string pStr, string pLeft, string pRight, string pEnd, ref SortedList<string, string> pSL)
		{
			int pos1 = 0;
			int pos2 = -1;
			int pos3 = -1;

			while (true)
			{
				pos1 = pStr.IndexOf(pLeft, pos1);
				if (pos1 == -1) break;

				pos2 = pStr.IndexOf(pRight, pos1 + pLeft.Length);
				if (pos2 == -1) break;

				// If pEnd is missing, pos3 is -1 and the scan ends.
				pos3 = pStr.IndexOf(pEnd, pos2 + pRight.Length);
				if (pos3 == -1) break;

				string sLeft = pStr.Substring(pos1 + pLeft.Length, pos2 - (pos1 + pLeft.Length));
				string sRight = pStr.Substring(pos2 + pRight.Length, pos3 - (pos2 + pRight.Length));

				pos1 = pos3 + 1;

				if (pSL.ContainsKey(sLeft))
				{
					pSL[sLeft] += sRight;
				}
				else
				{
					pSL.Add(sLeft, sRight);
				}

			}
		}
		#endregion //
		#region FOR EXCEL
		/// <summary>
		/// Reads the first sheet through the Jet OLE DB provider with HDR=NO, so every row,
		/// including any header, arrives as data. Fill opens and closes the connection itself.
		/// </summary>
		public static DataTable MakeDataTableByExcel(string filePath, int pNewColRow)
		{
			DataTable rDT = new DataTable(Path.GetFileNameWithoutExtension(filePath));

			string sDict = string.Format(
						@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};" +
						@"Extended Properties=""Excel 8.0;HDR=NO;""", filePath);

			OleDbConnection cn = new OleDbConnection(sDict);
			cn.Open();

			DataTable table =
			cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
				new object[] { null, null, null, "Table" });

			string readXLS = "SELECT * FROM [" + table.Rows[0]["Table_Name"].ToString() + "]";

			cn.Close();

			OleDbCommand selectCommand = new OleDbCommand(readXLS, cn);
			OleDbDataAdapter excelDataAdapter = new OleDbDataAdapter(selectCommand);
			excelDataAdapter.Fill(rDT);

			bool bEmpty = true;
			// col의 전체가 Empty이면 삭제
			for (int i = 0; i < rDT.Rows.Count; i++)
			{
				foreach (DataColumn item in rDT.Columns)
				{
					if (rDT.Rows[i][item.Ordinal].ToString() != String.Empty)
					{
						bEmpty = false;
						break;
					}
				}
				// Rows with all cells empty are removed, and i steps back so the row that moves
				// into place is also checked.
				if (bEmpty)
				{
					rDT.Rows.Remove(rDT.Rows[i]);
					i--;
				}

				bEmpty = true;
			}

			// 두번째 라인을 Column Name으로 활용
			if (pNewColRow != -1 && rDT.Rows.Count > pNewColRow)
			{
				// Row pNewColRow, counted after empty rows are removed, gives names to columns
				// whose cell is not empty; it and all rows above are then dropped. Two cells with
				// the same text throw DuplicateNameException.
				for (int i = 0; i < rDT.Columns.Count; i++)
				{
					if (rDT.Rows[pNewColRow][i].ToString().Length != 0)
					{
						rDT.Columns[i].ColumnName = rDT.Rows[pNewColRow][i].ToString();
					}
				}
				for (int i = 0; i <= pNewColRow; i++)
				{
					rDT.Rows.RemoveAt(0);
				}
			}
			return rDT;
		}
		#endregion
		#region TXT parse
		public static string JapanLngRemove(string pStr)
		{
			StringBuilder rResult = new StringBuilder(pStr);

			// The loop runs from the end so that removing a character never shifts positions not
			// yet visited; the decimal bounds equal the hexadecimal ranges in the comments.
			for (int i = rResult.Length - 1; i >= 0; i--)
			{
				int value = Convert.ToInt32(rResult[i]);

				// 0x3040 ~ 0x309F, ひらがな 일본어 히라가나
				if (value >= 12352 && value <= 12447 && rResult.Length >= i) rResult.Remove(i, 1);

				// 0x30A0 ~ 0x30FF 가타카나
				if (value >= 12448 && value <= 12543 && rResult.Length >= i) rResult.Remove(i, 1);
			}

			return rResult.ToString();
		}
		public static string RemoveHTMLTAG(string pStr)
		{
			// The lazy pattern removes each '<' through the nearest '>', newlines included; a '<'
			// with no later '>' stays.
			return System.Text.RegularExpressions.Regex.Replace(pStr, @"<(.|\n)*?>", string.Empty);
		}
		#endregion
	}
}
