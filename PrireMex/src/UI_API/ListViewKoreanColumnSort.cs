/*
 * Three IComparer implementations order UltraListView items: one compares the main column's Value,
 * and two compare a sub-item column, one for the local list and one for the FTP list. Each
 * converts both values to text and reads each row's type from the COL_TYPE sub-item. Folder and
 * file text gets constant prefixes so the groups sort apart, and the up row's text is swapped for
 * a top-position constant. A size column is instead parsed from its Tag and compared numerically.
 * Every comparer keeps its column and reads its Sorting on each call, so a single instance follows
 * direction changes.
 */
namespace UI_API
{
	using System.Collections;
	using System.Runtime.InteropServices;

	using Infragistics.Win.UltraWinListView;
	using Infragistics.Shared;

	using USER_API;

	/// <summary>
	/// 리스트뷰에 사용할 수 있는 한글 정렬 방식을 제공
	/// </summary>
	internal class ListViewMainColumnKoreanSort : IComparer
	{
        /// <summary>
        /// 현재 Column을 정렬한다.
        /// </summary>
        private UltraListViewColumnBase column;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="column"></param>
        public ListViewMainColumnKoreanSort(UltraListViewColumnBase column)
        {
            // Only the column reference is kept. Sorting is read on each Compare call rather than
            // captured here.
            this.column = column;
        }

        /// IComparer 멤버
        int IComparer.Compare(object x, object y)
        {
            // 바운드 검사
            UltraListViewItem xItem = x as UltraListViewItem;
            UltraListViewItem yItem = y as UltraListViewItem;

            // Non-item arguments and null values compare as equal and keep their relative position
            // undecided.
            if (xItem == null || yItem == null)
            {
                return 0;
            }

            // 값 검사
            object value = xItem.Value;
            // The main comparer uses the item's own Value, not a sub-item value.
            object value2 = yItem.Value;

            // If either value is null the result is 0, whatever the other value holds.
            if (value == null || value2 == null)
            {
                return 0;
            }

            // 값(string으로 변환)
            string str = value.ToString();
            // Values are compared as text, not as their original type. For example, the numbers 10
            // and 9 become "10" and "9", and string.Compare puts "10" first.
            string str2 = value2.ToString();

            // The type sub-item is looked up by a key equal to the enum member's name.
            string subItemIndex = ListViewConst.LocalListViewHeader.COL_TYPE.ToString();
            // The Tag is unboxed straight to ListViewItemType. A null Tag throws
            // NullReferenceException, and a Tag of another type throws InvalidCastException.
            ListViewConst.ListViewItemType xItemType = (ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag;
            ListViewConst.ListViewItemType yItemType = (ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag;

            // The up row's text is replaced by a direction-dependent constant so it stays first in
            // both ascending and descending order.
            if (xItemType == ListViewConst.ListViewItemType.UP_ITEM)
            {
                str = column.Sorting == Sorting.Ascending ? CommonConst.TOP_POSITION_ASC :
                                                           CommonConst.TOP_POSITION_DESC;
            }
            else if (xItemType == ListViewConst.ListViewItemType.FOLDER_ITEM)
            {
                // The prefix constants group folders and files, and split English names from
                // Hangul names, before the name itself is compared. The final order depends on
                // those constants.
                str = CommonFunc.IsEnglish(str) ? CommonConst.FOLDER_ENGLISH_STEP + str : CommonConst.FOLDER_HANGUL_STEP + str;
            }
            else if (xItemType == ListViewConst.ListViewItemType.FILE_ITEM)
            {
                // Rows of any other type keep their raw text. Example: a folder "abc" and a file
                // "abc" become FOLDER_ENGLISH_STEP+"abc" and FILE_ENGLISH_STEP+"abc", so only the
                // prefixes decide their order.
                str = CommonFunc.IsEnglish(str) ? CommonConst.FILE_ENGLISH_STEP + str : CommonConst.FILE_HANGUL_STEP + str;
            }

            // The y item is keyed exactly as x was, so both strings carry comparable prefixes.
            if (yItemType == ListViewConst.ListViewItemType.UP_ITEM)
            {
                // When both rows are up rows they get the same constant and compare as 0.
                str2 = column.Sorting == Sorting.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }
            else if (yItemType == ListViewConst.ListViewItemType.FOLDER_ITEM)
            {
                str2 = CommonFunc.IsEnglish(str2) ? CommonConst.FOLDER_ENGLISH_STEP + str2 : CommonConst.FOLDER_HANGUL_STEP + str2;
            }
            else if (yItemType == ListViewConst.ListViewItemType.FILE_ITEM)
            {
                str2 = CommonFunc.IsEnglish(str2) ? CommonConst.FILE_ENGLISH_STEP + str2 : CommonConst.FILE_HANGUL_STEP + str2;
            }

            // string.Compare is culture-sensitive, so Hangul ordering follows the current culture.
            return string.Compare(str, str2);
        }
	}

    /// <summary>
    /// 리스트뷰에 사용할 수 있는 한글 정렬 방식을 제공
    /// </summary>
    internal class ListViewSubColumnKoreanSort : IComparer
    {
        /// <summary>
        /// 현재 Column을 정렬한다.
        /// </summary>
        private UltraListViewSubItemColumn column;

        #region --> 숫자형 문자 정렬

        // 숫자형 문자 정렬 유틸리티 함수 선언
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string x, string y);

        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="column"></param>
        public ListViewSubColumnKoreanSort(UltraListViewSubItemColumn column)
        {
            // As in the main comparer, only the column reference is stored, and its Sorting and
            // Key are read per call.
            this.column = column;
        }

        /// IComparer 멤버
        int IComparer.Compare(object x, object y)
        {
            // 바운드 검사
            UltraListViewItem xItem = x as UltraListViewItem;
            UltraListViewItem yItem = y as UltraListViewItem;

            if (xItem == null || yItem == null)
            {
                return 0;
            }

            // 값 검사
            object value = xItem.SubItems[this.column].Value;
            // Sub-item comparers read the value in the stored column of each item, not the item's
            // main Value.
            object value2 = yItem.SubItems[this.column].Value;

            if (value == null || value2 == null)
            {
                return 0;
            }

            // 값(string으로 변환)
            string str = value.ToString();
            string str2 = value2.ToString();

            // The type key is built once and reused by every branch below.
            string subItemIndex = ListViewConst.LocalListViewHeader.COL_TYPE.ToString();

            // The column's Key picks one of three strategies: numeric size, the display-type
            // column with English and Hangul prefixes, or any other column with Hangul prefixes
            // only.
            if (column.Key == ListViewConst.LocalListViewHeader.COL_SIZE.ToString())
            {
                // Sizes come from the sub-item Tag. The Tag must parse as a long even for blank
                // rows, because parsing happens before the blank check.
                long xLength = long.Parse(xItem.SubItems[this.column].Tag.ToString());
                long yLength = long.Parse(yItem.SubItems[this.column].Tag.ToString());

                // The types are read only after both Tags have parsed, so a bad size Tag throws
                // before the up-row check runs.
                ListViewConst.ListViewItemType xItemType = (ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag;
                ListViewConst.ListViewItemType yItemType = (ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag;

                // Blank rows are forced first by returning -1 or 1 according to the sort
                // direction. Two blank rows are equal.
                if (xItemType == ListViewConst.ListViewItemType.UP_ITEM && yItemType == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    return 0;
                }
                else if (xItemType == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    // The up-row results for x and for y are mirror images, so swapping the
                    // arguments flips the sign, as IComparer needs.
                    if (column.Sorting == Sorting.Ascending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if (yItemType == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    if (column.Sorting == Sorting.Ascending)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }

                // StrCmpLogicalW compares the digit strings numerically, so "9" sorts before "10".
                return StrCmpLogicalW(xLength.ToString(), yLength.ToString());
            }
            else if (column.Key == ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE.ToString())
            {
                // In the display-type branch the English or Hangul test runs on this column's
                // text, not on the item name.
                ListViewConst.ListViewItemType xItemType = (ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag;
                ListViewConst.ListViewItemType yItemType = (ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag;

                // The four checks are independent. Each row has one Tag value, so at most one
                // prefix is added per side.
                if (xItemType == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    str = CommonFunc.IsEnglish(str) ? CommonConst.FOLDER_ENGLISH_STEP + str : CommonConst.FOLDER_HANGUL_STEP + str;
                }

                if (yItemType == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    str2 = CommonFunc.IsEnglish(str2) ? CommonConst.FOLDER_ENGLISH_STEP + str2 : CommonConst.FOLDER_HANGUL_STEP + str2;
                }

                if (xItemType == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    str = CommonFunc.IsEnglish(str) ? CommonConst.FILE_ENGLISH_STEP + str : CommonConst.FILE_HANGUL_STEP + str;
                }

                if (yItemType == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    str2 = CommonFunc.IsEnglish(str2) ? CommonConst.FILE_ENGLISH_STEP + str2 : CommonConst.FILE_HANGUL_STEP + str2;
                }
            }
            else
            {
                // Other columns always use the Hangul prefixes, whatever language the text is in.
                if ((ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    // Example: an English folder name "Docs" still becomes
                    // FOLDER_HANGUL_STEP+"Docs" in these columns.
                    str = CommonConst.FOLDER_HANGUL_STEP + str;
                }

                if ((ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    str2 = CommonConst.FOLDER_HANGUL_STEP + str2;
                }

                if ((ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    str = CommonConst.FILE_HANGUL_STEP + str;
                }

                if ((ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    str2 = CommonConst.FILE_HANGUL_STEP + str2;
                }
            }

            // The blank override runs after prefixing, so the up row ignores its own text.
            if ((ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.UP_ITEM)
            {
                str = column.Sorting == Sorting.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }

            if ((ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.UP_ITEM)
            {
                // Two up rows receive the same constant and compare equal.
                str2 = column.Sorting == Sorting.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }

            // Size columns have already returned, so only display-type and other columns reach
            // this comparison.
            return string.Compare(str, str2);
        }
    }

    /// <summary>
    /// 리스트뷰에 사용할 수 있는 한글 정렬 방식을 제공
    /// </summary>
	internal class FtpListViewSubColumnKoreanSort : IComparer
	{
        #region --> 한글 정렬 후 Column

        /// <summary>
        /// 현재 Column을 정렬한다.
        /// </summary>
        private UltraListViewSubItemColumn column;

        /// <summary>
        /// 숫자형 문자 정렬 유틸리티 함수 선언
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        [DllImport("shlwapi.dll", CharSet=CharSet.Unicode)]
        private static extern int StrCmpLogicalW(string x, string y);

        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="column"></param>
        public FtpListViewSubColumnKoreanSort(UltraListViewSubItemColumn column)
        {
            // The FTP comparer stores its column the same way and reads Sorting through
            // this.column.
            this.column = column;
        }

        /// IComparer 멤버
        int IComparer.Compare(object x, object y)
        {
            // 바운드 검사
            UltraListViewItem xItem = x as UltraListViewItem;
            UltraListViewItem yItem = y as UltraListViewItem;

            if (xItem == null ||	 yItem == null)
            {
                return 0;
            }

            // 값 검사
            object value = xItem.SubItems[this.column].Value;
            // The value is read from the sub-item in the stored column, as in the local sub-column
            // comparer.
            object value2 = yItem.SubItems[this.column].Value;

            if (value == null || value2 == null)
            {
                return 0;
            }

            // 값(string으로 변환)
            string str = value.ToString();
            string str2 = value2.ToString();

            // The key comes from FtpListViewHeader, so this comparer depends on the FTP list's
            // column keys, not the local ones.
            string subItemIndex = ListViewConst.FtpListViewHeader.COL_TYPE.ToString();

            // Only the Key match on the FTP size column selects numeric comparison. Every other
            // column goes to the text paths below.
            if(column.Key == ListViewConst.FtpListViewHeader.COL_SIZE.ToString())
            {
                // Size Tags must hold parseable numbers, or the comparison throws.
                long xLength = long.Parse(xItem.SubItems[this.column].Tag.ToString());
                long yLength = long.Parse(yItem.SubItems[this.column].Tag.ToString());

                // The up-row checks run only after both size Tags parse.
                ListViewConst.ListViewItemType xItemType = (ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag;
                ListViewConst.ListViewItemType yItemType = (ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag;

                if(xItemType == ListViewConst.ListViewItemType.UP_ITEM && yItemType == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    // Two up rows are equal. A single up row gets -1 or 1 from the direction,
                    // mirrored between x and y.
                    return 0;
                }
                else if(xItemType == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    if(this.column.Sorting == Sorting.Ascending)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else if(yItemType == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    if(this.column.Sorting == Sorting.Ascending)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }

                // Parsing first and then converting back to text normalises the digits. For
                // example, a Tag of "007" parses to 7 and compares as "7", so leading zeros don't
                // change the order.
                return StrCmpLogicalW(xLength.ToString(),yLength.ToString());
            }
            else if(column.Key == ListViewConst.FtpListViewHeader.COL_DISPLAYTYPE.ToString())
            {
                // Here the type is read from the sub-item Value text, not its Tag as elsewhere.
                if(xItem.SubItems[subItemIndex].Value.ToString() == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                {
                    // The type sub-item's Value must be non-null here, because ToString is called
                    // on it before the comparison.
                    str = CommonFunc.IsEnglish(str) ? CommonConst.FOLDER_ENGLISH_STEP + str : CommonConst.FOLDER_HANGUL_STEP + str;
                }

                if(yItem.SubItems[subItemIndex].Value.ToString() == ListViewConst.ListViewItemType.FOLDER_ITEM.ToString())
                {
                    str2 = CommonFunc.IsEnglish(str2) ? CommonConst.FOLDER_ENGLISH_STEP + str2 : CommonConst.FOLDER_HANGUL_STEP + str2;
                }

                if(xItem.SubItems[subItemIndex].Value.ToString() == ListViewConst.ListViewItemType.FILE_ITEM.ToString())
                {
                    str = CommonFunc.IsEnglish(str) ? CommonConst.FILE_ENGLISH_STEP + str : CommonConst.FILE_HANGUL_STEP + str;
                }

                if(yItem.SubItems[subItemIndex].Value.ToString() == ListViewConst.ListViewItemType.FILE_ITEM.ToString())
                {
                    str2 = CommonFunc.IsEnglish(str2) ? CommonConst.FILE_ENGLISH_STEP + str2 : CommonConst.FILE_HANGUL_STEP + str2;
                }
            }
            else
            {
                // Outside the display-type column the type is read from the Tag again. The FTP
                // list's type sub-item is therefore read through its Value in one branch and its
                // Tag in the others.
                if((ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    str = CommonConst.FOLDER_HANGUL_STEP + str;
                }

                if((ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    str2 = CommonConst.FOLDER_HANGUL_STEP + str2;
                }

                if((ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    str = CommonConst.FILE_HANGUL_STEP + str;
                }

                if((ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    str2 = CommonConst.FILE_HANGUL_STEP + str2;
                }
            }

            // The up row is pinned after prefixing, using the direction-dependent top constants.
            if((ListViewConst.ListViewItemType)xItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.UP_ITEM)
            {
                str = this.column.Sorting == Sorting.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }

            if((ListViewConst.ListViewItemType)yItem.SubItems[subItemIndex].Tag == ListViewConst.ListViewItemType.UP_ITEM)
            {
                // If both rows are up rows, both strings become the same constant and the result
                // is 0.
                str2 = this.column.Sorting == Sorting.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }

            // The result is the sign from the culture-sensitive compare of the prefixed or
            // replaced strings.
            return string.Compare(str,str2);
        }
	}
}
