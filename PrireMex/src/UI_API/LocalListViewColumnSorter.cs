/////////////////////////////////////////////////////////////////////////////////////////////////////
// 리스트뷰 정렬 구조체
/////////////////////////////////////////////////////////////////////////////////////////////////////
using System;
using System.Collections;
using System.Windows.Forms;

using USER_API;
using System.Runtime.InteropServices;

namespace UI_API
{
    /// <summary>
    /// IComparer for a WinForms ListView. Column 0 goes to _mainColumnCompare and any other column
    /// to _subColumnCompare, which both return ascending order. Compare negates that result for
    /// Descending and returns 0 for None.
    /// </summary>
    public class LocalListViewColumnSorter : IComparer
    {
        // 정렬 기준 컬럼
        private int ColumnToSort;
        // 정렬방법
        private SortOrder OrderOfSort;

        public LocalListViewColumnSorter()
        {
            this.ColumnToSort = 0;                                              // 정렬 기본은 첫번째 컬럼으로한다.
            // With None, sorting column 0 still works, because _mainColumnCompare switches the
            // order to Ascending on its first call. Other columns compare every pair as equal
            // until Order is set.
            this.OrderOfSort = SortOrder.None;                                  // 기본은 리스트 그냥 넘기면서 Sort하지 않는다.
        }

        public int Compare(Object x, Object y)
        {
            int compareResult = 0;

            // The column compare runs before the order is checked. So on column 0, the switch from
            // None to Ascending inside _mainColumnCompare already counts for this call.
            compareResult = (0 == this.ColumnToSort) ? _mainColumnCompare(x, y) : _subColumnCompare(x, y);

            // Order 상태에 따라서 돌려줌
            if (SortOrder.Ascending == this.OrderOfSort)
                return compareResult;
            else if (SortOrder.Descending == this.OrderOfSort)
                return (-compareResult);
            else
                return 0;
        }

        /// <summary>
        /// Used directly as a SubItems index in _subColumnCompare. There it must be valid for every
        /// item, because that method catches nothing.
        /// </summary>
        public int SortColumn
        {
            set { this.ColumnToSort = value; }
            get { return ColumnToSort; }
        }

        public System.Windows.Forms.SortOrder Order
        {
            set { this.OrderOfSort = value; }
            get { return OrderOfSort; }
        }

        /// <summary>
        /// Builds a sort key for each item from its text, its type tag and whether the text is
        /// English. Any exception, such as a non-ListViewItem argument, a missing COL_TYPE subitem
        /// or a Tag that is not a ListViewItemType, makes the pair compare equal.
        /// </summary>
        private int _mainColumnCompare(Object x, Object y)
        {
            try
            {
                if (this.OrderOfSort == SortOrder.None)
                    this.OrderOfSort = SortOrder.Ascending;

                ListViewItem listItemX = (ListViewItem)x;
                ListViewItem listItemY = (ListViewItem)y;
                // After the hard casts above, this check only catches null arguments.
                if (null == listItemX || null == listItemY) return 0;

                Object objectX = listItemX.Text;
                Object objectY = listItemY.Text;
                if (null == objectX || null == objectY) return 0;

                String stringX = objectX.ToString();
                String stringY = objectY.ToString();

                // The COL_TYPE subitem's Tag must hold a boxed ListViewItemType, or the cast
                // throws and the catch returns 0.
                ListViewConst.ListViewItemType typeX = (ListViewConst.ListViewItemType)listItemX.SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Tag;
                ListViewConst.ListViewItemType typeY = (ListViewConst.ListViewItemType)listItemY.SubItems[(int)ListViewConst.LocalListViewHeader.COL_TYPE].Tag;

                // The up item's key is picked from the current direction, because Compare negates
                // the result when sorting Descending.
                if (typeX == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    stringX = this.OrderOfSort == SortOrder.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
                }
                else if (typeX == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    // The prefix comes first in the key, so it is compared before the name.
                    // Folders and files, and English and non-English names, are ordered by their
                    // prefix constants first and by name only within the same prefix.
                    if (CommonFunc.IsEnglish(stringX))
                        stringX = CommonConst.FOLDER_ENGLISH_STEP + stringX;
                    else
                        stringX = CommonConst.FOLDER_HANGUL_STEP + stringX;
                }
                else if (typeX == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    if (CommonFunc.IsEnglish(stringX))
                        stringX = CommonConst.FILE_ENGLISH_STEP + stringX;
                    else
                        stringX = CommonConst.FILE_HANGUL_STEP + stringX;
                }

                if (typeY == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    stringY = this.OrderOfSort == SortOrder.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
                }
                else if (typeY == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    if (CommonFunc.IsEnglish(stringY))
                        stringY = CommonConst.FOLDER_ENGLISH_STEP + stringY;
                    else
                        stringY = CommonConst.FOLDER_HANGUL_STEP + stringY;
                }
                else if (typeY == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    if (CommonFunc.IsEnglish(stringY))
                        stringY = CommonConst.FILE_ENGLISH_STEP + stringY;
                    else
                        stringY = CommonConst.FILE_HANGUL_STEP + stringY;
                }

                // String.Compare(string, string) compares by the current culture.
                int compare = String.Compare(stringX, stringY);
                return compare;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Uses as-casts, so a non-ListViewItem argument gives 0. Unlike _mainColumnCompare it has
        /// no catch, so a bad index or Tag throws into the sort.
        /// </summary>
        private int _subColumnCompare(Object x, Object y)
        {
            ListViewItem listItemX = x as ListViewItem;
            ListViewItem listItemY = y as ListViewItem;
            if (null == listItemX || null == listItemY) return 0;

            Object objectX = listItemX.SubItems[ColumnToSort].Text;
            Object objectY = listItemY.SubItems[ColumnToSort].Text;
            if (null == objectX || null == objectY) return 0;

            String stringX = objectX.ToString();
            String stringY = objectY.ToString();

            int tagField = (int)ListViewConst.LocalListViewHeader.COL_TYPE;

            // Both Tags are parsed before the up-item checks. So even the up item's size subitem
            // needs a Tag whose text parses as Int64.
            if (ColumnToSort == (int)ListViewConst.LocalListViewHeader.COL_SIZE)
            {
                // The sizes are compared by value: 9 before 100.
                Int64 tagX = Int64.Parse(listItemX.SubItems[ColumnToSort].Tag.ToString());
                Int64 tagY = Int64.Parse(listItemY.SubItems[ColumnToSort].Tag.ToString());

                if ((ListViewConst.ListViewItemType)listItemX.SubItems[tagField].Tag == ListViewConst.ListViewItemType.UP_ITEM
                 && (ListViewConst.ListViewItemType)listItemY.SubItems[tagField].Tag == ListViewConst.ListViewItemType.UP_ITEM)
                    return 0;
                else if ((ListViewConst.ListViewItemType)listItemX.SubItems[tagField].Tag == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    // The up item stays at the top in both directions. Ascending returns -1 and
                    // Compare keeps it; Descending returns 1 and Compare negates it to -1.
                    if (OrderOfSort == SortOrder.Ascending)
                        return -1;
                    else
                        return 1;
                }
                else if ((ListViewConst.ListViewItemType)listItemY.SubItems[tagField].Tag == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    if (OrderOfSort == SortOrder.Ascending)
                        return 1;
                    else
                        return -1;
                }

                // A plain numeric compare, which Compare reverses for Descending.
                return tagX.CompareTo(tagY);
            }
            else if (ColumnToSort == (int)ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE)
            {
                // Display-type keys get the same folder and file prefixes by language as the main
                // column. Other item types keep their raw text.
                ListViewConst.ListViewItemType typeX = (ListViewConst.ListViewItemType)listItemX.SubItems[tagField].Tag;
                ListViewConst.ListViewItemType typeY = (ListViewConst.ListViewItemType)listItemY.SubItems[tagField].Tag;
                if (typeX == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    if (CommonFunc.IsEnglish(stringX))
                        stringX = CommonConst.FOLDER_ENGLISH_STEP + stringX;
                    else
                        stringX = CommonConst.FOLDER_HANGUL_STEP + stringX;
                }
                if (typeY == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    if (CommonFunc.IsEnglish(stringY))
                        stringY = CommonConst.FOLDER_ENGLISH_STEP + stringY;
                    else
                        stringY = CommonConst.FOLDER_HANGUL_STEP + stringY;
                }
                if (typeX == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    if (CommonFunc.IsEnglish(stringX))
                        stringX = CommonConst.FILE_ENGLISH_STEP + stringX;
                    else
                        stringX = CommonConst.FILE_HANGUL_STEP + stringX;
                }
                if (typeY == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    if (CommonFunc.IsEnglish(stringY))
                        stringY = CommonConst.FILE_ENGLISH_STEP + stringY;
                    else
                        stringY = CommonConst.FILE_HANGUL_STEP + stringY;
                }
            }
            else
            {
                // On the remaining columns the Hangul prefixes are used whatever the text's
                // language, so items are grouped only by folder or file.
                if ((ListViewConst.ListViewItemType)listItemX.SubItems[tagField].Tag == ListViewConst.ListViewItemType.FOLDER_ITEM)
                    stringX = CommonConst.FOLDER_HANGUL_STEP + stringX;
                if ((ListViewConst.ListViewItemType)listItemY.SubItems[tagField].Tag == ListViewConst.ListViewItemType.FOLDER_ITEM)
                    stringY = CommonConst.FOLDER_HANGUL_STEP + stringY;
                if ((ListViewConst.ListViewItemType)listItemX.SubItems[tagField].Tag == ListViewConst.ListViewItemType.FILE_ITEM)
                    stringX = CommonConst.FILE_HANGUL_STEP + stringX;
                if ((ListViewConst.ListViewItemType)listItemY.SubItems[tagField].Tag == ListViewConst.ListViewItemType.FILE_ITEM)
                    stringY = CommonConst.FILE_HANGUL_STEP + stringY;
            }

            // This runs for the display-type and other columns, after any prefix was added, and
            // replaces the whole key. The size column returned earlier.
            if ((ListViewConst.ListViewItemType)listItemX.SubItems[tagField].Tag == ListViewConst.ListViewItemType.UP_ITEM)
            {
                stringX = this.OrderOfSort == SortOrder.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }
            if ((ListViewConst.ListViewItemType)listItemY.SubItems[tagField].Tag == ListViewConst.ListViewItemType.UP_ITEM)
            {
                stringY = this.OrderOfSort == SortOrder.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }

            return String.Compare(stringX, stringY);
        }
    }
}
