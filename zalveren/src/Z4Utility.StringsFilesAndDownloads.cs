/*
 * Static text helpers locate, cut out and remove marked spans of strings, and the rest of this
 * part of Z4Utility persists data, formats dates, moves files over the network and converts
 * Base64. The span helpers share one pattern: find a left marker, then a right marker searched
 * from after it, then return the text between. The "Del" and "Pick" variants also shorten the
 * caller's string through a ref parameter, so calls on the same string keep consuming it in order.
 * File names without a drive or root are resolved under ZalnoRel.GetData2Dir(), and the download
 * helpers write under Z4Log.GetLogDir().
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using renteNex;


namespace zalveren
{
	public partial class Z4Utility
	{
		/// <summary>
		/// Sentinel returned by GetFindStringNoCasePickF when the find text is absent, so callers
		/// can tell that case apart from an empty string returned when the markers are missing.
		/// </summary>
		public static string notFound = "*notFound-";
		/// <summary>
		/// Binding to the Win32 DestroyIcon function, which releases an icon handle and returns
		/// false if that fails.
		/// </summary>
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		extern static private bool DestroyIcon(IntPtr handle);
		/// <summary>
		/// Removes every span that starts with pLeft and ends with pRight, ignoring case, when the
		/// span is at most pLength characters long and contains every pIncuded text. Example:
		/// source "a&lt;b&gt;c&lt;dd&gt;e", left "&lt;", right "&gt;", length 3 removes "&lt;b&gt;"
		/// but skips "&lt;dd&gt;", giving "ac&lt;dd&gt;e".
		/// </summary>
		public static string RemoveSringSafe(string pSource, string pLeft, string pRight, int pLength, params string[] pIncuded)
		{
			pLeft = pLeft.ToLower();
			pRight = pRight.ToLower();

			int nPos1 = 0;

			while (true)
			{
				// Both searches run on a lowered copy of the source, while the removal works on
				// the original, so matching ignores case but the kept text keeps its own case.
				nPos1 = pSource.ToLower().IndexOf(pLeft, nPos1);
				if (nPos1 == -1) break;

				int nPos2 = pSource.ToLower().IndexOf(pRight, nPos1 + 1);
				if (nPos2 == -1) break;

				string sRemoveStr = pSource.Substring(nPos1, nPos2 - nPos1 + pRight.Length).ToLower();
				// When a span is too long, the start moves on by one character, so a later pLeft
				// inside the same span can still begin a shorter match.
				if (sRemoveStr.Length > pLength)
				{
					nPos1++;
					continue;
				}

				// Every required text must be present; with no pIncuded arguments the flag stays
				// true and every short enough span is removed.
				bool bInclude = true;
				for (int ii = 0; ii < pIncuded.Length; ii++)
				{
					bInclude &= sRemoveStr.Contains(pIncuded[ii].ToLower());
				}

				if (bInclude == true)
				{
					// nPos1 is left where it is after a removal, so the next search starts at the
					// same spot and sees the text that moved up.
					pSource = pSource.Remove(nPos1, nPos2 - nPos1 + pRight.Length);
				}
				else
				{
					// A span that lacks a required text is skipped by resuming the search just
					// past its right marker.
					nPos1 = nPos2 + 1;
				}
			}
			return pSource;
		}
		#region List
		/// <summary>
		/// Copies the list into an array and writes it with SoapFormatter to the named file under
		/// the data folder; FileMode.Create overwrites any existing file.
		/// </summary>
		public static void WriteListToXml<T>(string strFileName, ref List<T> tList)
		{
			T[] tArray = new T[tList.Count];
			for (int i = 0; i < tList.Count; i++)
			{
				tArray[i] = tList[i];
			}
			string tPath = ZalnoRel.GetData2Dir() + strFileName;

			Stream fileStream = System.IO.File.Open(tPath, System.IO.FileMode.Create);
			SoapFormatter soapFormat = new SoapFormatter();
			soapFormat.Serialize(fileStream, tArray);
			fileStream.Close();
		}
		/// <summary>
		/// Writes the list array first and then each extra object, one after another, into the same
		/// stream; LoadListFormXml reads back only the first object, the array.
		/// </summary>
		public static void WriteListToXml<T>(string strFileName, ref List<T> tList, params object[] tObject)
		{
			T[] tArray = new T[tList.Count];
			for (int i = 0; i < tList.Count; i++)
			{
				tArray[i] = tList[i];
			}
			string tPath = ZalnoRel.GetData2Dir() + strFileName;
			Stream fileStream = System.IO.File.Open(tPath, System.IO.FileMode.Create);
			SoapFormatter soapFormat = new SoapFormatter();
			soapFormat.Serialize(fileStream, tArray);
			foreach (var item in tObject)
			{
				soapFormat.Serialize(fileStream, item);
			}
			fileStream.Close();
		}
		/// <summary>
		/// Reads one SOAP-serialized T[] from the data folder and appends its items to tList,
		/// keeping any items the list already held. A missing file throws from File.Open.
		/// </summary>
		public static void LoadListFormXml<T>(string strFileName, ref List<T> tList)
		{
			string tPath = ZalnoRel.GetData2Dir() + strFileName;

			Stream fileStream = System.IO.File.Open(tPath, System.IO.FileMode.Open);

			SoapFormatter soapFormat = new SoapFormatter();

			T[] tTemp = (T[])soapFormat.Deserialize(fileStream);

			fileStream.Close();
			foreach (T item in tTemp)
			{
				tList.Add(item);
			}
		}
		#endregion
		#region IClass
		/// <summary>
		/// Serializes a single object with SoapFormatter to the named file under the data folder,
		/// replacing any existing file.
		/// </summary>
		public static void WriteClassToXml<T>(string strFileName, T tClass)
		{
			string tPath = ZalnoRel.GetData2Dir() + strFileName;

			Stream fileStream = System.IO.File.Open(tPath, System.IO.FileMode.Create);

			SoapFormatter soapFormat = new SoapFormatter();

			soapFormat.Serialize(fileStream, tClass);

			fileStream.Close();
		}
		/// <summary>
		/// Reads the first SOAP-serialized object from the data-folder file and casts it to T; an
		/// object of another type throws InvalidCastException.
		/// </summary>
		public static void LoadClassFromXml<T>(string strFileName, ref T tClass)
		{
			string tPath = ZalnoRel.GetData2Dir() + strFileName;

			Stream fileStream = System.IO.File.Open(tPath, System.IO.FileMode.Open);

			SoapFormatter soapFormat = new SoapFormatter();

			tClass = (T)soapFormat.Deserialize(fileStream);

			fileStream.Close();
		}
		#endregion
		#region unsafe
		/// <summary>
		/// Returns the text between the first strStart and the next strEnd after it, without
		/// changing strSource. An empty start means the beginning of the string and an empty end
		/// means its end. Example: "a[b]c" with "[" and "]" gives "b"; when a marker is missing the
		/// result is "".
		/// </summary>
		public static string GetStringBetweenNOR(string strSource, string strStart, string strEnd)
		{
			int iPos1 = -1;
			if (string.IsNullOrEmpty(strStart))
			{
				iPos1 = 0;
			}
			else
			{
				iPos1 = strSource.IndexOf(strStart);
			}

			if (iPos1 == -1) return "";

			int iPos2 = -1;
			if (string.IsNullOrEmpty(strEnd))
			{
				iPos2 = strSource.Length;
			}
			else
			{
				// The end marker is searched only after the whole start marker, so "[" and "]" in
				// "][x]" still give "x".
				iPos2 = strSource.IndexOf(strEnd, iPos1 + strStart.Length);
			}

			if (iPos2 == -1) return "";

			string tBetween = strSource.Substring(iPos1 + strStart.Length, iPos2 - iPos1 - strStart.Length);
			return tBetween;
		}
		/// <summary>
		/// Scanning helper: finds pFind from iPos1, then strStart from there, and returns the text
		/// up to the next strEnd. On success iPos1 is moved just past strEnd so the next call
		/// continues after this match; on failure it returns "" and iPos1 is usually -1.
		/// </summary>
		public static string GetStringFindBetween(ref string strSource, string pFind, string strStart, string strEnd, ref int iPos1)
		{
			iPos1 = strSource.IndexOf(pFind, iPos1);
			if (iPos1 == -1) return "";

			iPos1 = strStart.Length == 0 ? 0 : strSource.IndexOf(strStart, iPos1);
			if (iPos1 == -1) return "";

			int iPos2 = -1;
			if (string.IsNullOrEmpty(strEnd))
			{
				iPos2 = strSource.Length;
			}
			else
			{
				iPos2 = strSource.IndexOf(strEnd, iPos1 + strStart.Length);
			}

			if (iPos2 == -1) return "";

			string tBetween = strSource.Substring(iPos1 + strStart.Length, iPos2 - iPos1 - strStart.Length);
			// Advancing past the end marker keeps repeated calls from finding the same span twice.
			iPos1 = iPos2 + strEnd.Length;
			return tBetween;
		}
		/// <summary>
		/// Case-insensitive search under the current culture: cuts everything up to and including
		/// pFind from the caller's string, then returns the text between pLeft and pRight in what
		/// remains. Only that leading part is removed; the returned span stays in pSource.
		/// </summary>
		public static string GetFindStringBetweenDelF_NOCASE(ref string pSource, string pFind, string pLeft, string pRight)
		{
			int pos1 = pSource.IndexOf(pFind, 0, StringComparison.CurrentCultureIgnoreCase);
			if (pos1 == -1) return String.Empty;
			// Removing the prefix first means the later searches start at 0 in the shortened
			// string.
			pSource = pSource.Remove(0, pos1 + pFind.Length);

			int pos2 = -1;
			if (String.IsNullOrEmpty(pLeft))
			{
				pos2 = 0;
			}
			else
			{
				pos2 = pSource.IndexOf(pLeft, 0, StringComparison.CurrentCultureIgnoreCase);
				if (pos2 == -1) return String.Empty;
			}

			int pos3 = -1;
			if (String.IsNullOrEmpty(pRight))
			{
				pos3 = pSource.Length;
			}
			else
			{
				pos3 = pSource.IndexOf(pRight, pos2 + pLeft.Length, StringComparison.CurrentCultureIgnoreCase);
				if (pos3 == -1) return String.Empty;
			}

			return pSource.Substring(pos2 + pLeft.Length, pos3 - pos2 - pLeft.Length);
		}
		/// <summary>
		/// Like the find-then-between helpers, but it leaves pSource unchanged. pLeft is searched
		/// from where pFind starts, so pFind and pLeft may overlap; with an empty pLeft the span
		/// starts at pFind itself.
		/// </summary>
		public static string GetFindStringNoCase(ref string pSource, string pFind, string pLeft, string pRight)
		{
			int pos1 = pSource.IndexOf(pFind,0,StringComparison.CurrentCultureIgnoreCase);
			if (pos1 == -1) return String.Empty;

			int pos2 = -1;
			if (String.IsNullOrEmpty(pLeft))
			{
				pos2 = pos1;
			}
			else
			{
				pos2 = pSource.IndexOf(pLeft, pos1 , StringComparison.CurrentCultureIgnoreCase);
				if (pos2 == -1) return String.Empty;
			}

			int pos3 = -1;
			if (String.IsNullOrEmpty(pRight))
			{
				pos3 = pSource.Length;
			}
			else
			{
				pos3 = pSource.IndexOf(pRight, pos2 + pLeft.Length ,StringComparison.CurrentCultureIgnoreCase);
				if (pos3 == -1) return String.Empty;
			}


			return pSource.Substring(pos2 + pLeft.Length, pos3 - pos2 - pLeft.Length);
		}
		/// <summary>
		/// Returns the text between the markers and then removes the whole stretch from the start
		/// of pFind through the end of pRight from the caller's string. Example: "x ID&lt;7&gt; y"
		/// with find "id", left "&lt;", right "&gt;" returns "7" and leaves "x  y".
		/// </summary>
		public static string GetFindStringNoCasePick(ref string pSource, string pFind, string pLeft, string pRight)
		{
			int pos1 = pSource.IndexOf(pFind, 0, StringComparison.CurrentCultureIgnoreCase);
			if (pos1 == -1) return String.Empty;

			int pos2 = -1;
			if (String.IsNullOrEmpty(pLeft))
			{
				pos2 = pos1;
			}
			else
			{
				pos2 = pSource.IndexOf(pLeft, pos1, StringComparison.CurrentCultureIgnoreCase);
				if (pos2 == -1) return String.Empty;
			}

			int pos3 = -1;
			if (String.IsNullOrEmpty(pRight))
			{
				pos3 = pSource.Length;
			}
			else
			{
				pos3 = pSource.IndexOf(pRight, pos2 + pLeft.Length, StringComparison.CurrentCultureIgnoreCase);
				if (pos3 == -1) return String.Empty;
			}

			string rResult = pSource.Substring(pos2 + pLeft.Length, pos3 - pos2 - pLeft.Length);
			// The removal starts at pFind, not at pLeft, so the found key is taken out together
			// with its value.
			pSource = pSource.Remove(pos1, pos3 - pos1 + pRight.Length);
			return rResult;
		}
		/// <summary>
		/// Same cut-and-remove as GetFindStringNoCasePick, except that a missing pFind returns
		/// notFound instead of "", while missing markers still give "".
		/// </summary>
		public static string GetFindStringNoCasePickF(ref string pSource, string pFind, string pLeft, string pRight)
		{
			int pos1 = pSource.IndexOf(pFind, 0, StringComparison.CurrentCultureIgnoreCase);
			if (pos1 == -1) return notFound;

			int pos2 = -1;
			if (String.IsNullOrEmpty(pLeft))
			{
				pos2 = pos1;
			}
			else
			{
				pos2 = pSource.IndexOf(pLeft, pos1, StringComparison.CurrentCultureIgnoreCase);
				if (pos2 == -1) return String.Empty;
			}

			int pos3 = -1;
			if (String.IsNullOrEmpty(pRight))
			{
				pos3 = pSource.Length;
			}
			else
			{
				pos3 = pSource.IndexOf(pRight, pos2 + pLeft.Length, StringComparison.CurrentCultureIgnoreCase);
				if (pos3 == -1) return String.Empty;
			}

			string rResult = pSource.Substring(pos2 + pLeft.Length, pos3 - pos2 - pLeft.Length);
			pSource = pSource.Remove(pos1, pos3 - pos1 + pRight.Length);
			return rResult;
		}
		/// <summary>
		/// Same search as GetStringBetweenNOR; the ref parameter is not written to, so the caller's
		/// string is unchanged.
		/// </summary>
		public static string GetStringBetween(ref string strSource, string strStart, string strEnd)
		{
			int iPos1 = -1;
			if (string.IsNullOrEmpty(strStart))
			{
				iPos1 = 0;
			}
			else
			{
				iPos1 = strSource.IndexOf(strStart);
			}

			if (iPos1 == -1) return "";

			int iPos2 = -1;
			if (string.IsNullOrEmpty(strEnd))
			{
				iPos2 = strSource.Length;
			}
			else
			{
				iPos2 = strSource.IndexOf(strEnd, iPos1 + strStart.Length);
			}

			if (iPos2 == -1) return "";

			string tBetween = strSource.Substring(iPos1 + strStart.Length, iPos2 - iPos1 - strStart.Length);
			return tBetween;
		}
		/// <summary>
		/// Returns the text between the markers and removes everything from the start of the string
		/// through the end marker. Example: "xx[a]yy[b]" with "[" and "]" returns "a" and leaves
		/// "yy[b]", so a loop of calls reads "a" and then "b".
		/// </summary>
		public static string GetStringBetweenDel(ref string strSource, string strStart, string strEnd)
		{
			int iPos1 = -1;
			if (string.IsNullOrEmpty(strStart))
			{
				iPos1 = 0;
			}
			else
			{
				iPos1 = strSource.IndexOf(strStart);
			}
			if (iPos1 == -1) return "";

			int iPos2 = -1;
			if (string.IsNullOrEmpty(strEnd))
			{
				iPos2 = strSource.Length;
			}
			else
			{
				iPos2 = strSource.IndexOf(strEnd, iPos1 + strStart.Length);
			}
			if (iPos2 == -1) return "";

			string tBetween = strSource.Substring(iPos1 + strStart.Length, iPos2 - iPos1 - strStart.Length);
			// The removed length is the prefix before the content plus the content plus the end
			// marker, so any text before strStart is dropped too.
			strSource = strSource.Remove(0, (iPos1 + strStart.Length) + tBetween.Length + (strEnd.Length));
			return tBetween;
		}
		/// <summary>
		/// Position-based variant: searches strStart from iPos1 and, on success, moves iPos1 just
		/// past strEnd, leaving strSource unchanged. An empty strStart resets the position to 0.
		/// </summary>
		public static string GetStringBetweenDel(ref string strSource, string strStart, string strEnd, ref int iPos1)
		{
			if (string.IsNullOrEmpty(strStart))
			{
				iPos1 = 0;
			}
			else
			{
				iPos1 = strSource.IndexOf(strStart, iPos1);
			}

			if (iPos1 == -1) return "";

			int iPos2 = -1;
			if (string.IsNullOrEmpty(strEnd))
			{
				iPos2 = strSource.Length;
			}
			else
			{
				iPos2 = strSource.IndexOf(strEnd, iPos1 + strStart.Length);
			}

			if (iPos2 == -1) return "";

			string tBetween = strSource.Substring(iPos1 + strStart.Length, iPos2 - iPos1 - strStart.Length);

			iPos1 = iPos2 + strEnd.Length;
			return tBetween;
		}
		/// <summary>
		/// True when every character is a Unicode number; an empty string therefore gives true.
		/// </summary>
		public static bool IsNumber(string strSource)
		{
			foreach (Char c in strSource)
			{
				if (!Char.IsNumber(c))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Accepts only the ASCII letters A to Z and a to z; digits, other scripts and symbols give
		/// false.
		/// </summary>
		public static bool IsCharAZ(char l_char)
		{
			if ((('A' <= l_char) && (l_char <= 'Z')) || (('a' <= l_char) && (l_char <= 'z')))
			{
				return true;
			}
			return false;//특수문자인경우
		}
		/// <summary>
		/// Value overload: the prefix through strFind is removed from a local copy only, so the
		/// caller's string is not affected.
		/// </summary>
		public static string GetFindStringBetweenDel(string strSource, string strFind, string strStart, string strEnd)
		{
			int iPos1 = strSource.IndexOf(strFind);
			if (iPos1 == -1) return "";
			strSource = strSource.Remove(0, iPos1 + strFind.Length);

			return GetStringBetweenNOR(strSource, strStart, strEnd);
		}
		/// <summary>
		/// Ref overload: removes up to and including strFind and then, through GetStringBetweenDel,
		/// through the end marker, so the caller's string resumes after the extracted span.
		/// </summary>
		public static string GetFindStringBetweenDel(ref string strSource, string strFind, string strStart, string strEnd)
		{
			int iPos1 = strSource.IndexOf(strFind);
			if (iPos1 == -1) return "";
			strSource = strSource.Remove(0, iPos1 + strFind.Length);

			return GetStringBetweenDel(ref strSource, strStart, strEnd);
		}
		/// <summary>
		/// Returns the span including both markers and removes it from the caller's string. With an
		/// empty pLeft the span starts at 0, and with an empty pRight it runs to the end of the
		/// string.
		/// </summary>
		public static string GetStringDelPicked(ref string pSource, string pLeft, string pRight)
		{
			int pos0 = -1;
			int pos99 = -1;
			// left
			if (pLeft.Length == 0)
			{
				pos0 = 0;
			}
			else
			{
				pos0 = pSource.IndexOf(pLeft);
				if (pos0 == -1) return String.Empty;
			}

			int pRLen = 0;
			// right
			if (pRight.Length == 0)
			{
				// With no right marker the last index is used with a length of one, so the
				// arithmetic below covers through the final character.
				pos99 = pSource.Length - 1;
				pRLen = 1;
			}
			else
			{
				// The right marker is searched from one character past the end of pLeft, so a
				// pRight directly after pLeft is not matched there.
				pos99 = pSource.IndexOf(pRight, pos0 + 1 + pLeft.Length);
				if (pos99 == -1) return String.Empty;

				pRLen = pRight.Length;
			}
			string sPicked = pSource.Substring(pos0, pos99 - pos0 + pRLen);
			pSource = pSource.Remove(pos0, pos99 - pos0 + pRLen);
			return sPicked;
		}
		/// <summary>
		/// Same removal as GetStringDelPicked, which takes out the markers too, but the returned
		/// text excludes both markers. Example: "a&lt;b&gt;c" with "&lt;" and "&gt;" returns "b"
		/// and leaves "ac".
		/// </summary>
		public static string GetStringDelPickedWOTag(ref string pSource, string pLeft, string pRight)
		{
			int pos0 = -1;
			int pos99 = -1;
			// left
			if (pLeft.Length == 0)
			{
				pos0 = 0;
			}
			else
			{
				pos0 = pSource.IndexOf(pLeft);
				if (pos0 == -1) return String.Empty;
			}

			int pRLen = 0;
			// right
			if (pRight.Length == 0)
			{
				pos99 = pSource.Length - 1;
				pRLen = 1;
			}
			else
			{
				pos99 = pSource.IndexOf(pRight, pos0 + 1 + pLeft.Length);
				if (pos99 == -1) return String.Empty;

				pRLen = pRight.Length;
			}
			// With an empty right marker the content runs to the string's end, because pos99 there
			// points at the last character rather than past it.
			string sPicked = pSource.Substring(pos0 + pLeft.Length, (pRight.Length == 0 ? pSource.Length : pos99) - pos0 - pLeft.Length);
			pSource = pSource.Remove(pos0, pos99 - pos0 + pRLen);
			return sPicked;
		}
		/// <summary>
		/// GetStringDelPicked with case-insensitive matching under the current culture; the
		/// returned span keeps its original case.
		/// </summary>
		public static string GetStringDelPicked_NoCase(ref string pSource, string pLeft, string pRight)
		{
			int pos0 = -1;
			int pos99 = -1;
			// left
			if (pLeft.Length == 0)
			{
				pos0 = 0;
			}
			else
			{
				pos0 = pSource.IndexOf(pLeft, StringComparison.CurrentCultureIgnoreCase);
				if (pos0 == -1) return String.Empty;
			}

			int pRLen = 0;
			// right
			if (pRight.Length == 0)
			{
				pos99 = pSource.Length - 1;
				pRLen = 1;
			}
			else
			{
				pos99 = pSource.IndexOf(pRight, pos0 + 1 + pLeft.Length, StringComparison.CurrentCultureIgnoreCase);
				if (pos99 == -1) return String.Empty;

				pRLen = pRight.Length;
			}
			string sPicked = pSource.Substring(pos0, pos99 - pos0 + pRLen);
			pSource = pSource.Remove(pos0, pos99 - pos0 + pRLen);
			return sPicked;
		}
		/// <summary>
		/// 토큰을 이용해서 )의 갯수가 맞는 부분
		/// </summary>
		/// <param name="pSource"></param>
		/// <param name="pLeft"></param>
		/// <param name="pRight"></param>
		/// <returns></returns>
		public static string GetStringByTokenDel(ref string pSource, char pLeft, char pRight)
		{
			// Cuts out the first pLeft..pRight group with balanced nesting, returns its inner text
			// and removes the group with both delimiters. Example: "f(a(b)c)x" with '(' and ')'
			// returns "a(b)c" and leaves "fx". An unbalanced group returns "" and leaves the
			// string as it was.
			int pos0 = pSource.IndexOf(pLeft);
			if (pos0 == -1)
			{
				return String.Empty;
			}

			int pos99 = GetStringByTokenImp(ref pSource, pLeft, pRight, pos0 + 1);
			if (pos99 == -1) return String.Empty; // error
			if (pos0 >= pos99) return String.Empty;

			string sTable = pSource.Substring(pos0 + 1, pos99 - pos0 - 1);
			// An empty group such as "()" returns a single space, so callers can tell it from the
			// "" that means not found.
			if (sTable.Length == 0) sTable = " ";

			pSource = pSource.Remove(pos0, pos99 - pos0 + 1);
			return sTable;
		}
		/// <summary>
		/// 토큰을 이용해서 )의 갯수가 맞는 부분
		/// </summary>
		/// <param name="pSource"></param>
		/// <param name="pLeft"></param>
		/// <param name="pRight"></param>
		/// <param name="pPos"></param>
		/// <returns></returns>
		private static int GetStringByTokenImp(ref string pSource, char pLeft, char pRight, int pPos)
		{
			// Scans from pPos for the pRight that closes the current level and returns its index,
			// or -1 when the text ends first. Delimiters inside double-quoted text are ignored.
			bool bInString = false;
			for (; pPos < pSource.Length; pPos++)
			{
				char Current = pSource[pPos];

				// A quote closes a quoted run only when the character before it is not a
				// backslash, so \" inside a string does not end it.
				if (Current == '"')
				{
					if (bInString == false)
					{
						bInString = true;
					}
					else if (pPos > 0 && pSource[pPos - 1] != '\\')
					{
						bInString = false;
					}
					continue;
				}
				
				if (Current == pRight && bInString == false) return pPos;

				// next level
				if (Current == pLeft && bInString == false)
				{
					// A nested pLeft recurses, and the returned index of its matching pRight
					// becomes pPos; the loop's increment then resumes just after the inner group.
					pPos = GetStringByTokenImp(ref pSource, pLeft, pRight, pPos + 1);
					if (pPos == -1)
					{
						return -1;
					}
				}
			}
			// error

			return -1;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="pIpos">-1 이면 error or done</param>
		/// <param name="pSource"></param>
		/// <param name="pSep"></param>
		/// <returns></returns>
		public static string GetString(ref int pIpos, ref string pSource, char pSep)
		{
			// Tokenizer over one separator: returns the text from pIpos up to the next pSep and
			// moves pIpos past it. Example: "a,b,c" with ',' returns "a" then "b"; the next call
			// finds no separator, returns "" and sets pIpos to -1, so text after the last
			// separator is not returned.
			int iOld = pSource.IndexOf(pSep, pIpos);
			if (iOld == -1)
			{
				pIpos = -1;
				return string.Empty;
			}
			int iStart = pIpos;
			pIpos = iOld + 1;
			return pSource.Substring(iStart, iOld - iStart);
		}
		/// <summary>
		/// pSouece "askjdlaskdj14038403858adsfasdlkldsaJKLffdf383" pStartStr = "14038403" pEndStr = "adsf" => 
		/// return = "858"
		/// </summary>
		/// <param name="pSource"></param> 소스
		/// <param name="pStartStr">시작 문자열</param>
		/// <param name="pEndStr">끝부분 문자열.바로 다음에 오는 한개를 리턴</param>
		/// <returns></returns>
		public static string GetStringBetweenStartEndStrs(ref string pSource, string pStartStr, string pEndStr)
		{
			// Uses the first occurrence of the start text and the next end text after it; the ref
			// string is not modified.
			int pos1 = pSource.IndexOf(pStartStr, 0);
			
			if (pos1 == -1)
			{
				return string.Empty;
			}

			pos1 += pStartStr.Length;

			int pos2 = pSource.IndexOf(pEndStr, pos1);
			if (pos2 == -1)
			{
				return string.Empty;
			}

			return pSource.Substring(pos1, pos2 - pos1);
		}
		/// <summary>
		/// Returns the text from the first pWord up to its second occurrence, the word included, or
		/// to the end when there is no second one. The caller's string is then cut through the end
		/// of the first pWord, so a repeated call starts at the next occurrence.
		/// </summary>
		public static string GetStringBetweenSameWord(ref string pSource, string pWord)
		{
			int pos1 = pSource.IndexOf(pWord);
			int pos2 = pSource.IndexOf(pWord, pos1 + 1);

			if (pos1 == -1)
			{
				return string.Empty;
			}
			if (pos2 == -1)
			{
				pos2 = pSource.Length;
			}

			string rResult = pSource.Substring(pos1, pos2 - pos1);

			pSource = pSource.Remove(0, pos1 + pWord.Length);

			return rResult;
		}
		/// <summary>
		/// 숫자가 앞에서 공백없이 시작해야 일치한다 (bWholeLetter==true)
		/// </summary>
		/// <param name="strSource"></param>
		/// <param name="bWholeLetter">처음 숫자가 시작할때 까지는 찾는다</param>
		/// <returns></returns>
		public static int GetNumber(string strSource, bool bWholeLetter)
		{
			// Collects digits into a buffer and converts them with Convert.ToInt32; text with no
			// digit gives 0.
			StringBuilder tSB = new StringBuilder();
			try
			{
				if (string.IsNullOrEmpty(strSource)) return 0;

				bool bCatch = false;
				// With bWholeLetter false, commas after the first digit are skipped and any other
				// non-digit ends the number: "Price 1,234 won" gives 1234. With true, every
				// non-digit except '.' is skipped, so "a1b2" gives 12. In both modes a '.' after a
				// digit stops, so fractions are dropped.
				for (int i = 0; i < strSource.Length; i++)
				{
					char tChar = strSource[i];
					if (char.IsNumber(tChar))
					{
						tSB.Append(tChar);
						bCatch = true;
					}
					else if (tChar == ',' && bCatch != false && bWholeLetter == false)
						continue;
					else if (tChar == '.' && bCatch != false)
						break;
					else if (bCatch != false && bWholeLetter == false)
						break;
				}
				if (tSB.ToString().Length == 0)
				{
					return 0;
				}
				// A digit run beyond the Int32 range throws OverflowException, which the catch
				// rethrows.
				return Convert.ToInt32(tSB.ToString());
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 숫자가 앞에서 공백없이 시작해야 일치한다 (bWholeLetter==true)
		/// </summary>
		/// <param name="strSource"></param>
		/// <param name="bWholeLetter">처음 숫자가 시작할때 까지는 찾는다</param>
		/// <returns></returns>
		public static int GetNumberCheckMinus(string strSource, bool bWholeLetter)
		{
			// Same digit collection as GetNumber, but the result is negated when the text contains
			// a '-' directly followed by a digit.
			StringBuilder tSB = new StringBuilder();
			int nResult = -1;
			try
			{
				if (string.IsNullOrEmpty(strSource)) return 0;

				bool bIsMinus = false;
				int numberPrevPos = strSource.IndexOf('-');
				int numberLastPos = strSource.LastIndexOf('-');

				// The first '-' must be followed by a digit, and the last '-' must not be the
				// final character. Example: "-12" gives -12, while "12-" stays 12.
				if (numberPrevPos != -1 && numberLastPos != strSource.Length - 1 && char.IsNumber(strSource[numberPrevPos + 1]))
				{
					bIsMinus = true;
				}

				bool bCatch = false;
				for (int i = 0; i < strSource.Length; i++)
				{
					char tChar = strSource[i];
					if (char.IsNumber(tChar))
					{
						tSB.Append(tChar);
						bCatch = true;
					}
					else if (tChar == ',' && bCatch != false && bWholeLetter == false)
						continue;
					else if (tChar == '.' && bCatch != false)
						break;
					else if (bCatch != false && bWholeLetter == false)
						break;
				}
				if (tSB.ToString().Length == 0)
				{
					return 0;
				}

				nResult = Convert.ToInt32(tSB.ToString());
				if (bIsMinus) nResult *= -1;
				return nResult;
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 숫자가 앞에서 공백없이 시작해야 일치한다 (bWholeLetter==true)
		/// </summary>
		/// <param name="strSource"></param>
		/// <param name="bWholeLetter">처음 숫자가 시작할때 까지는 찾는다</param>
		/// <returns></returns>
		public static decimal GetDecimalNumber(string strSource, bool bWholeLetter)
		{
			// Same digit collection as GetNumber, converted with Convert.ToDecimal, so much longer
			// digit runs fit. The '.' still stops collection, so "12.75" gives 12, not 12.75.
			StringBuilder tSB = new StringBuilder();
			try
			{
				if (string.IsNullOrEmpty(strSource)) return 0;

				bool bCatch = false;
				for (int i = 0; i < strSource.Length; i++)
				{
					char tChar = strSource[i];
					if (char.IsNumber(tChar))
					{
						tSB.Append(tChar);
						bCatch = true;
					}
					else if (tChar == ',' && bCatch != false && bWholeLetter == false)
						continue;
					else if (tChar == '.' && bCatch != false)
						break;
					else if (bCatch != false && bWholeLetter == false)
						break;
				}
				if (tSB.ToString().Length == 0)
				{
					return 0;
				}
				return Convert.ToDecimal(tSB.ToString());
			}
			catch (System.Exception e)
			{
				throw e;
			}
		}
		#endregion

		#region XmlSerialize
		/// <summary>
		/// T에 대한 직렬화는 메타 데이터를 제공가능해야 한다 즉 원시적인 타입만 제공해야 한다
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="strFileName"></param>
		/// <param name="tObj"></param>
		public static void XmlSerializeToFile<T>(string strFileName, T tObj)
		{
			string tPath = ZalnoRel.GetData2Dir() + strFileName;
			// A name with a drive letter such as "c:" or a rooted name is used as given; anything
			// else goes under the data folder. A name shorter than 2 characters throws here.
			if (strFileName[1] == ':' || Path.IsPathRooted(strFileName)) // c:
			{
				tPath = strFileName;
			}
			// XmlSerializer writes public fields and properties and requires T to have a public
			// parameterless constructor; otherwise this constructor throws.
			System.Xml.Serialization.XmlSerializer tXMLSS = new XmlSerializer(typeof(T));
			Stream fileStream = File.Open(tPath, FileMode.Create);
			tXMLSS.Serialize(fileStream, tObj);
			fileStream.Close();
		}
		/// <summary>
		/// T에 대한 직렬화는 메타 데이터를 제공가능해야 한다 즉 원시적인 타입만 제공해야 한다
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="strString"></param>
		/// <returns></returns>
		public static T XmlDeSerializeFromString<T>(string strString)
		{
			// Any failure, malformed XML or a type XmlSerializer cannot handle, returns default(T)
			// instead of throwing.
			try
			{
				System.Xml.Serialization.XmlSerializer tXMLSS = new XmlSerializer(typeof(T));
				StringReader fileStream = new StringReader(strString);
				T tObj;
				tObj = (T)tXMLSS.Deserialize(fileStream);
				return tObj;
			}
			catch
			{
				return default(T);
			}
		}
		/// <summary>
		/// T에 대한 직렬화는 메타 데이터를 제공가능해야 한다 즉 원시적인 타입만 제공해야 한다
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="strFileName"></param>
		/// <returns></returns>
		public static T XmlDeSerializeFromFile<T>(string strFileName)
		{
			try
			{
				// Same path rule as XmlSerializeToFile: a drive-letter or rooted name is used as
				// given, anything else goes under the data folder.
				string tPath = ZalnoRel.GetData2Dir() + strFileName;
				if (strFileName[1] == ':' || Path.IsPathRooted(strFileName)) // c:
				{
					tPath = strFileName;
				}

				System.Xml.Serialization.XmlSerializer tXMLSS = new XmlSerializer(typeof(T));
				Stream fileStream = File.OpenRead(tPath);
				T tObj;
				tObj = (T)tXMLSS.Deserialize(fileStream);
				fileStream.Close();
				return tObj;
			}
			catch (System.IO.FileNotFoundException)
			{
			}
			catch (System.InvalidOperationException)
			{
			}
			catch (Exception e)
			{
				// A missing file or XmlSerializer's InvalidOperationException returns default(T)
				// without logging; every other error is logged with the file name and then also
				// returns default(T).
				Z4Log.Write("xmlDeSerialize failed! filename:{0} 사유{1}", strFileName, e.Message);
			}

			return default(T);
		}
		public static string XmlSerializeToString<T>(T tObj)
		{
			// Serializing into a StringWriter makes the XML declaration name UTF-16, whatever
			// encoding the caller later uses to store the text.
			XmlSerializer tXMLSS = new XmlSerializer(typeof(T));
			StringWriter fileStream = new StringWriter();
			tXMLSS.Serialize(fileStream, tObj);
			fileStream.Close();
			return fileStream.ToString();
		}
		public static void LoadFromBin(string strFile, ref byte[] pBlock)
		{
			// pBlock is cleared first, so a failed read leaves it null after the error is logged.
			pBlock = null;
			try
			{
				pBlock = File.ReadAllBytes(strFile);
			}
			catch (Exception e)
			{
				Z4Log.Write("file read as byte error:{0}, 사유:{1}", strFile, e.Message);
				return;
			}
		}
		#endregion

		#region path
		/// <summary>
		/// 경로에서 파일 이름만 가져온다
		/// </summary>
		/// <param name="strFile"></param>
		/// <returns></returns>
		public static string GetFileName(string strFile)
		{
			// A backslash is looked for first, and the forward slash only when no backslash
			// exists, so both Windows paths and URLs work. A name with no separator is returned
			// unchanged.
			int pos = strFile.LastIndexOf('\\');
			if (pos == -1) pos = strFile.LastIndexOf('/'); // url

			if (pos == -1) return strFile;

			return strFile.Substring(pos + 1);
		}
		/// <summary>
		/// 경로에서 확장자만 가져온다
		/// </summary>
		/// <param name="strFile"></param>
		/// <returns></returns>
		public static string GetFileExt(string strFile)
		{
			// Returns the lowercased extension without the dot. Only backslashes count as folder
			// separators. Example: "C:\\img.v2\\Photo.JPG" gives "jpg", and "C:\\img.v2\\file"
			// gives "" because the last dot is inside a folder name; a trailing dot also gives "".
			int pos_ext = strFile.LastIndexOf('.');
			int pos_folder = strFile.LastIndexOf('\\');

			if (pos_ext == -1 || pos_ext < pos_folder)
			{
				return "";
			}

			int len = strFile.Length - pos_ext - 1;
			if (len <= 0)
			{
				return "";
			}

			string rResult = strFile.Substring(pos_ext + 1, len);
			return rResult.ToLower();
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="pSEP">경로 구분자</param>
		/// <param name="pPaths"></param>
		/// <returns></returns>
		public static string FilePathCombine(char pSEP, params string[] pPaths)
		{
			// Joins the parts with pSEP after turning every '/' and '\\' into it. The first part
			// is trimmed only at its end so a leading root stays. Example: '\\' with "c:/a/",
			// "/b/", "c.txt" gives "c:\\a\\b\\c.txt". With no parts, the final Remove throws.
			StringBuilder rSB = new StringBuilder();

			for (int i = 0; i < pPaths.Length; i++)
			{
				string pPath = pPaths[i].Replace('/', pSEP);
				pPath = pPath.Replace('\\', pSEP);
				
				if (i == 0)
					rSB.Append(pPath.TrimEnd(pSEP));
				else
					rSB.Append(pPath.Trim(pSEP));

				rSB.Append(pSEP);
			}
			// Drops the separator appended after the last part.
			rSB.Remove(rSB.Length - 1, 1);

			return rSB.ToString();
		}
		#endregion
		#region file
		/// <summary>
		/// Writes the blocks back to back into a new or overwritten file; any exception makes it
		/// return false.
		/// </summary>
		public static bool WriteToBinary(string strFile, List<byte[]> p_listBlock)
		{
			FileStream fs;
			try
			{
				fs = new FileStream(strFile, FileMode.Create);
				foreach (var item in p_listBlock)
				{
					fs.Write(item, 0, item.Length);
				}
				fs.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion //

		#region DateTime
		public enum e_GDP
		{
			/// <summary>
			///   20081212
			/// </summary>
			NH_08D,
			/// <summary>
			///  2008-12-12
			/// </summary>
			UH_10D,
			/// <summary>
			/// 2008/12/12
			/// </summary>
			US_10D,
			/// <summary>
			/// 20081212124225
			/// </summary>
			NS_14D,
			/// <summary>
			/// 2008-12-12 12:42:25
			/// </summary>
			TR_14D,
			/// <summary>
			/// 200812-12124225
			/// </summary>
			NS_15D,
			/// <summary>
			/// 20081212 12:42:25
			/// </summary>
			NS_TS,
			/// <summary>
			/// 12/12 12:24
			/// </summary>
			NH_C1,
			/// <summary>
			/// 12/12
			/// </summary>
			US_OMD,
		}
		/// <summary>
		/// Formats a date in the layout chosen by p_enum; an unlisted value falls back to the
		/// culture's short date.
		/// </summary>
		public static string DateFormat(DateTime pDate, e_GDP p_enum)
		{
			// DateTime.MinValue stands for a date not set and returns a fixed message instead of a
			// date.
			if (pDate == DateTime.MinValue) return "정해지지 않았습니다.";
			switch (p_enum)
			{
				case e_GDP.NH_08D:  return pDate.ToString("yyyyMMdd");
				// The quoted separators are literal, so '/' and ':' are not replaced by the
				// current culture's date and time separators.
				case e_GDP.UH_10D:  return pDate.ToString("yyyy'-'MM'-'dd");
				case e_GDP.US_10D:  return pDate.ToString("yyyy'/'MM'/'dd");
				case e_GDP.NS_14D:  return pDate.ToString("yyyyMMddHHmmss");
				case e_GDP.TR_14D:  return pDate.ToString("yyyy'-'MM'-'dd HH':'mm':'ss");
				case e_GDP.NS_15D:  return pDate.ToString("yyyyMM'-'ddHHmmss");
				case e_GDP.NS_TS:   return pDate.ToString("yyyyMMdd HH':'mm':'ss");
				case e_GDP.NH_C1:   return pDate.ToString("MM'/'dd HH':'mm");
				case e_GDP.US_OMD:  return pDate.ToString("MM'/'dd");
				default:			return pDate.ToShortDateString();
			}
		}
		#region GetDatePoint
		/// <summary>
		/// Formats today's date shifted by nAddDays, negative for the past, with the time at
		/// midnight.
		/// </summary>
		public static string GetDatePoint(int nAddDays, e_GDP p_enum)
		{
			DateTime t = DateTime.Today.AddDays(nAddDays);
			return DateFormat(t,p_enum);
		}
		/// <summary>
		/// bEnd moves the time to 23:59:59, the last whole second of that day.
		/// </summary>
		public static string GetDatePoint(int nAddDays, e_GDP p_enum, bool bEnd)
		{
			DateTime t = DateTime.Today.AddDays(nAddDays);
			if (bEnd) 
				t += new TimeSpan(23, 59, 59);
			return DateFormat(t, p_enum);
		}
		/// <summary>
		/// from history
		/// </summary>
		/// <param name="nDays"></param>
		/// <param name="bEnd"></param>
		/// <returns></returns>
		public static DateTime GetDatePoint(int nDays, bool bEnd)
		{
			// Returns midnight of today plus nDays, or 23:59:59 of that day when bEnd is true.
			if (bEnd)
			{
				DateTime t = DateTime.Today;

				return t.AddDays(nDays) + new TimeSpan(23,59,59);
			}

			return DateTime.Today.AddDays(nDays);
		}
		#endregion
		#endregion
		#region download
		/// <summary>
		/// Returns an http(s) URL's content as a local temp file path and any other text unchanged,
		/// since it is taken as a local path. It makes up to three attempts and returns "" if none
		/// gives a non-empty file.
		/// </summary>
		public static string DownLoadToTempImage(string pUrl, string pIndex)
		{
			if (pUrl.ToLower().StartsWith("http") == false) return pUrl; // local file

			string tmpfilename = null;
			string pExt = Z4Utility.GetFileExt(pUrl);
			for (int i = 0; i < 3; i++)
			{
				try
				{
					// The name joins the current time, pIndex and the attempt number, so each
					// retry uses a different file in the log folder.
					tmpfilename = Z4Log.GetLogDir() + System.DateTime.Now.ToString("HHmmss") + pIndex + i.ToString() + "." + pExt;
					if (File.Exists(tmpfilename))
					{
						File.Delete(tmpfilename);
					}
					if (File.Exists(tmpfilename) == false)
					{
						WebClient webClient = new WebClient();

						webClient.DownloadFile(pUrl, tmpfilename);

						if (File.Exists(tmpfilename) == true)
						{
							System.IO.FileInfo fileInfo = new System.IO.FileInfo(tmpfilename);
							// A zero-length download counts as a failure and falls through to the
							// next attempt.
							if (fileInfo.Length != 0)
							{
								return tmpfilename;
							}
						}
						webClient.Dispose();
					}
				}
				catch (Exception e)
				{
					// Errors are logged, then the loop waits one second before the next attempt.
					Z4Log.WriteException(e);
					System.Threading.Thread.Sleep(1000);
					continue;
				}
			}

			return string.Empty;
		}
		/// <summary>
		/// Downloads into the log folder under the URL's file name, replacing an existing file of
		/// that name. Returns the local path, or null when an FTP server reports the file as
		/// unavailable.
		/// </summary>
		public static string DownLoadFromUrlToLog(string pUrl)
		{
			string dFile = Z4Log.GetLogDir() + Path.GetFileName(pUrl);
			using (WebClient client = new WebClient())
			{
				if (File.Exists(dFile))
				{
					File.Delete(dFile);
				}
				try
				{
					client.DownloadFile(pUrl, dFile);
				}
				catch (WebException ex)
				{
					// Only the FTP "file unavailable" status is turned into null; every other
					// WebException is rethrown.
					if (ex.Response is System.Net.FtpWebResponse)
					{
						System.Net.FtpWebResponse ftpResponse = (System.Net.FtpWebResponse)ex.Response;
						if (ftpResponse.StatusCode == System.Net.FtpStatusCode.ActionNotTakenFileUnavailable)
						{
							return null;
						}
					}
					throw ex;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			return dFile; 
		}
		/// <summary>
		/// Downloads the URL's body as a string; returns null for an FTP "file unavailable"
		/// response and rethrows every other error.
		/// </summary>
		public static string DownLoadFromUrlToString(string pUrl)
		{
			string rResult = string.Empty;
			using (WebClient client = new WebClient())
			{
				try
				{
					rResult = client.DownloadString(pUrl);
				}
				catch (WebException ex)
				{
					if (ex.Response is System.Net.FtpWebResponse)
					{
						System.Net.FtpWebResponse ftpResponse = (System.Net.FtpWebResponse)ex.Response;
						if (ftpResponse.StatusCode == System.Net.FtpStatusCode.ActionNotTakenFileUnavailable)
						{
							return null;
						}
					}
					throw ex;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
			return rResult;
		}
		/// <summary>
		/// Sends the local file with WebClient.UploadFile, which uses POST for HTTP and STOR for
		/// FTP addresses.
		/// </summary>
		public static void UploadFileToUrl(string pUrl, string pFileName)
		{
			using (WebClient client = new WebClient())
			{
				try
				{
					// Only an FTP "file unavailable" response returns quietly; other errors are
					// rethrown.
					client.UploadFile(pUrl, pFileName);
				}
				catch (WebException ex)
				{
					if (ex.Response is System.Net.FtpWebResponse)
					{
						System.Net.FtpWebResponse ftpResponse = (System.Net.FtpWebResponse)ex.Response;
						if (ftpResponse.StatusCode == System.Net.FtpStatusCode.ActionNotTakenFileUnavailable)
						{
							return;
						}
					}
					throw ex;
				}
				catch (Exception ex)
				{
					throw ex;
				}
			}
		}
		/// <summary>
		/// Plain download to a given path; errors propagate and the client is disposed either way.
		/// </summary>
		public static void DownloadFileFromUrl(string pURL, string pLocalFile)
		{
			WebClient client = new WebClient();
			using (client)
			{
				client.DownloadFile(pURL, pLocalFile);
			}
		}
		#endregion
		#region Convert (string <-> base64 string)
		public static string GetFromBase64(string base64XmlBody)
		{
			byte[] base64DecodeBuffer = Convert.FromBase64String(base64XmlBody);
			// Expects UTF-16LE bytes, matching WriteToBase64.
			base64XmlBody = Encoding.Unicode.GetString(base64DecodeBuffer);
			return base64XmlBody;
		}
		public static string GetFromBase64(string base64XmlBody, Encoding pEnc)
		{
			byte[] base64DecodeBuffer = Convert.FromBase64String(base64XmlBody);
			base64XmlBody = pEnc.GetString(base64DecodeBuffer);
			return base64XmlBody;
		}
		/// <summary>
		/// Encodes the text as UTF-16LE bytes so the single-argument GetFromBase64 decodes it back
		/// exactly.
		/// </summary>
		public static string WriteToBase64(string pStr)
		{
			byte[] item = Encoding.Unicode.GetBytes(pStr);
			return Convert.ToBase64String(item);
		}
		#endregion //
		#region dataset
		/// <summary>
		/// Cuts the string to pLength characters when it is longer; null and shorter strings pass
		/// through unchanged.
		/// </summary>
		public static string SetStringLength(string pStr, int pLength)
		{
			if (pStr != null && pStr.Length > pLength)
			{
				return pStr.Remove(pLength);
			}
			return pStr;
		}
		#endregion //
	}
}
