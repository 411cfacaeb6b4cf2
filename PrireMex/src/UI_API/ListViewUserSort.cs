/*
 * Supplies three IComparer implementations that order UltraListView items by one sub-item column.
 * Each Compare casts both objects to UltraListViewItem and reads the column's value as text. It
 * classifies each item by the sub-item named after LocalListViewHeader.COL_TYPE and prepends a
 * CommonConst step string for folders and files, so the type is compared ahead of the text. It
 * replaces an up item's text with a TOP_POSITION constant and finishes with a culture-sensitive
 * String.Compare. The sort direction given to each constructor is used only to place the up item,
 * and the two sub-list comparers compare their size column numerically through shlwapi's
 * StrCmpLogicalW.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinListView;

using USER_API;

namespace UI_API
{
    #region ListViewUserSort Class
    // 정렬 기능 Method 선언 Class(UltraList용)
    public class ListViewUserSort : System.Collections.IComparer
    {
        #region Declare Section

        /// <summary>
        /// The column indexes each item's SubItems to fetch the value being compared.
        /// </summary>
        private UltraListViewSubItemColumn column;
        /// <summary>
        /// Direction of the current sort; Compare reads it only to decide which TOP_POSITION
        /// constant the up item gets.
        /// </summary>
        private Sorting mainColumnSorting;

        #endregion

        public ListViewUserSort(UltraListViewSubItemColumn column, Sorting mainSort)
        {
            this.column = column;
            this.mainColumnSorting = mainSort;
        }


        /// <summary>
        /// 메인 리스트뷰 정렬 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        int System.Collections.IComparer.Compare(object x, object y)
        {
            UltraListViewItem itemX = x as UltraListViewItem;
            UltraListViewItem itemY = y as UltraListViewItem;

            // Anything other than an UltraListViewItem, including null, compares as equal to
            // everything. So does an item whose column value is null, checked just below.
            if (itemX == null || itemY == null)  return 0;

            object xText = itemX.SubItems[column].Value;
            object yText = itemY.SubItems[column].Value;

            if (xText == null || yText == null) return 0;

            string xValue = xText.ToString();
            string yValue = yText.ToString();

            // Sub-items are keyed by the enum member's name, so this yields the key of the type
            // column. Its Tag must hold a boxed ListViewItemType, because a null or differently
            // typed Tag makes the casts below throw.
            string COL_TYPE = ((ListViewConst.LocalListViewHeader.COL_TYPE).ToString());

            ListViewConst.ListViewItemType itemXType = (ListViewConst.ListViewItemType)itemX.SubItems[COL_TYPE].Tag;
            ListViewConst.ListViewItemType itemYType = (ListViewConst.ListViewItemType)itemY.SubItems[COL_TYPE].Tag;

            // 상위 디렉토리는 맨 상위에...
            if (itemXType == ListViewConst.ListViewItemType.UP_ITEM)
            {
                // An up item's text is replaced outright: TOP_POSITION_DESC when the list sorts
                // ascending and TOP_POSITION_ASC otherwise, the reverse of the pairing
                // ListViewUserSubSort uses.
                xValue = (mainColumnSorting == Sorting.Ascending ? CommonConst.TOP_POSITION_DESC : CommonConst.TOP_POSITION_ASC);
            }
            else
            {
                // Folders and files keep their text behind a step prefix picked by type and by
                // CommonFunc.IsEnglish. For example, a folder named docs that passes IsEnglish
                // becomes FOLDER_ENGLISH_STEP followed by docs. Any other type keeps its plain
                // text.
                if (itemXType == ListViewConst.ListViewItemType.FOLDER_ITEM)
                    xValue = (CommonFunc.IsEnglish(xValue) ? CommonConst.FOLDER_ENGLISH_STEP + xValue : CommonConst.FOLDER_HANGUL_STEP + xValue);
                else if (itemXType == ListViewConst.ListViewItemType.FILE_ITEM)
                    xValue = (CommonFunc.IsEnglish(xValue) ? CommonConst.FILE_ENGLISH_STEP + xValue : CommonConst.FILE_HANGUL_STEP + xValue);
            }

            if (itemYType == ListViewConst.ListViewItemType.UP_ITEM)
            {
                yValue = (mainColumnSorting == Sorting.Ascending ? CommonConst.TOP_POSITION_DESC : CommonConst.TOP_POSITION_ASC);
            }
            else
            {
                if (itemYType == ListViewConst.ListViewItemType.FOLDER_ITEM)
                    yValue = (CommonFunc.IsEnglish(yValue) ? CommonConst.FOLDER_ENGLISH_STEP + yValue : CommonConst.FOLDER_HANGUL_STEP + yValue);
                else if (itemYType == ListViewConst.ListViewItemType.FILE_ITEM)
                    yValue = (CommonFunc.IsEnglish(yValue) ? CommonConst.FILE_ENGLISH_STEP + yValue : CommonConst.FILE_HANGUL_STEP + yValue);
            }

            // String.Compare here is culture-sensitive, not ordinal, and its result is returned
            // unchanged whatever the sort direction.
            return string.Compare(xValue, yValue);
        }
    }
    #endregion

    #region ListViewUserSubSort Class
    /// <summary>
    /// 서브 리스트뷰 정렬 
    /// </summary>
    public class ListViewUserSubSort : System.Collections.IComparer
    {
        #region Declare Section

        private UltraListViewSubItemColumn column;
        private Sorting columnSorting;

        /// <summary>
        /// Windows shell string comparison that treats runs of digits as numbers; it is used to
        /// compare the size values after they are turned back into text.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern int StrCmpLogicalW(String psz1, String psz2);

        #endregion

        public ListViewUserSubSort(UltraListViewSubItemColumn column, Sorting sort)
        {
            this.column = column;
            this.columnSorting = sort;
        }

        int System.Collections.IComparer.Compare(object x, object y)
        {
            UltraListViewItem itemX = x as UltraListViewItem;
            UltraListViewItem itemY = y as UltraListViewItem;

            if (itemX == null || itemY == null)  return 0;

            object xText = itemX.SubItems[column].Value;
            object yText = itemY.SubItems[column].Value;

            if (xText == null || yText == null) return 0;

            string xValue = xText.ToString();
            string yValue = yText.ToString();

            string COL_TYPE = ((ListViewConst.LocalListViewHeader.COL_TYPE).ToString());

            // Size 정렬
            if (column.Key == ((ListViewConst.LocalListViewHeader.COL_SIZE).ToString()))
            {
                // The size branch returns its own result and never reaches the prefix and
                // String.Compare steps below.
                long xSize;
                long ySize;
                // The byte count is read from the Tag, not the displayed text. long.Parse throws on
                // a non-numeric Tag or on a value above Int64.MaxValue.
                xSize = long.Parse(itemX.SubItems[column].Tag.ToString());
                ySize = long.Parse(itemY.SubItems[column].Tag.ToString());

                // 상위 디렉토리는 정렬 순서에 따라 맨 상단 혹은 하단으로 이동
                if (itemX.SubItems[COL_TYPE].Value.ToString() == ((ListViewConst.ListViewItemType.UP_ITEM).ToString()))
                {
                    // An up item is given a size one step past the other item's. Ascending, with
                    // ySize 500, xSize becomes 501 and compares greater; descending, it becomes
                    // 499 and compares smaller. When both are up items only xSize is adjusted, so
                    // two up items never compare equal.
                    xSize = (columnSorting == Sorting.Ascending ? (ySize + 1) : (ySize - 1));
                }
                else if (itemY.SubItems[COL_TYPE].Value.ToString() == ((ListViewConst.ListViewItemType.UP_ITEM).ToString()))
                {
                    ySize = (columnSorting == Sorting.Ascending ? (xSize + 1) : (xSize - 1));
                }

                // Both sizes go back to decimal text so StrCmpLogicalW can compare them. Its
                // digit-aware comparison orders 999 before 1000, which a plain string comparison
                // would not.
                return StrCmpLogicalW(xSize.ToString(), ySize.ToString());
            }

            // In the display-type column, folder and file prefixes depend on CommonFunc.IsEnglish
            // as in the main list; in every other column they always use the Hangul step. Types
            // are matched here by the Value text of the type sub-item, while the up-item check
            // further down reads its Tag.
            if (column.Key == (ListViewConst.LocalListViewHeader.COL_DISPLAYTYPE).ToString())
            {
                // 상위 디렉토리는 정렬 순서에 따라 맨 상단 혹은 하단으로 이동
                if (itemX.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FOLDER_ITEM).ToString())
                    xValue = (CommonFunc.IsEnglish(xValue) ? CommonConst.FOLDER_ENGLISH_STEP + xValue : CommonConst.FOLDER_HANGUL_STEP + xValue);

                if (itemY.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FOLDER_ITEM).ToString())
                    yValue = (CommonFunc.IsEnglish(yValue) ? CommonConst.FOLDER_ENGLISH_STEP + yValue : CommonConst.FOLDER_HANGUL_STEP + yValue);

                if (itemX.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FILE_ITEM).ToString())
                    xValue = (CommonFunc.IsEnglish(xValue) ? CommonConst.FILE_ENGLISH_STEP + xValue : CommonConst.FILE_HANGUL_STEP + xValue);

                if (itemY.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FILE_ITEM).ToString())
                    yValue = (CommonFunc.IsEnglish(yValue) ? CommonConst.FILE_ENGLISH_STEP + yValue : CommonConst.FILE_HANGUL_STEP + yValue);
            }
            else
            {
                // 상위 디렉토리는 정렬 순서에 따라 맨 상단 혹은 하단으로 이동
                if (itemX.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FOLDER_ITEM).ToString())
                    xValue = CommonConst.FOLDER_HANGUL_STEP + xValue;

                if (itemY.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FOLDER_ITEM).ToString())
                    yValue = CommonConst.FOLDER_HANGUL_STEP + yValue;

                if (itemX.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FILE_ITEM).ToString())
                    xValue = CommonConst.FILE_HANGUL_STEP + xValue;

                if (itemY.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FILE_ITEM).ToString())
                    yValue = CommonConst.FILE_HANGUL_STEP + yValue;
            }

            // This runs after the prefixes, so an up item's text is replaced whichever branch ran:
            // TOP_POSITION_ASC when ascending, TOP_POSITION_DESC otherwise.
            if ((ListViewConst.ListViewItemType)itemX.SubItems[COL_TYPE].Tag == ListViewConst.ListViewItemType.UP_ITEM) 
                xValue = (columnSorting == Sorting.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC);

            if ((ListViewConst.ListViewItemType)itemY.SubItems[COL_TYPE].Tag == ListViewConst.ListViewItemType.UP_ITEM)
                yValue = (columnSorting == Sorting.Ascending ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC);

            return String.Compare(xValue, yValue);
        }
    }
    #endregion

    #region FtpListViewUserSubSort Class
    #region FtpListViewUserSubSort class
    /// <summary>
    /// Follows the same steps as ListViewUserSubSort but for the FTP list. Its size and
    /// display-type columns are identified by FtpListViewHeader names, while the type column is
    /// still found by the LocalListViewHeader.COL_TYPE name, so the FTP list needs a sub-item keyed
    /// that way.
    /// </summary>
    public class FtpListViewUserSubSort : System.Collections.IComparer
    {
        #region Declare Section
        private UltraListViewSubItemColumn column;
        private Sorting columnSorting;

        [DllImport("shlwapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern int StrCmpLogicalW(String psz1, String psz2);
        #endregion

        public FtpListViewUserSubSort(UltraListViewSubItemColumn column, Sorting sort)
        {
            this.column = column;
            this.columnSorting = sort;
        }

        int System.Collections.IComparer.Compare(object x, object y)
        {
            UltraListViewItem itemX = x as UltraListViewItem;
            UltraListViewItem itemY = y as UltraListViewItem;

            if (itemX == null || itemY == null) return 0;

            object xText = itemX.SubItems[column].Value;
            object yText = itemY.SubItems[column].Value;

            if (xText == null || yText == null) return 0;

            string xValue = xText.ToString();
            string yValue = yText.ToString();

            string COL_TYPE = ((ListViewConst.LocalListViewHeader.COL_TYPE).ToString());

            // Size 정렬
            if (column.Key == ((ListViewConst.FtpListViewHeader.COL_SIZE).ToString()))
            {
                long xSize;
                long ySize;
                // Both Tags are parsed before the up-item check, so an up item also needs a
                // numeric size Tag or long.Parse throws.
                xSize = long.Parse(itemX.SubItems[column].Tag.ToString());
                ySize = long.Parse(itemY.SubItems[column].Tag.ToString());

                // 상위 디렉토리는 정렬 순서에 따라 맨 상단 혹은 하단으로 이동
                ListViewConst.ListViewItemType typeX = (ListViewConst.ListViewItemType)itemX.SubItems[COL_TYPE].Tag;
                ListViewConst.ListViewItemType typeY = (ListViewConst.ListViewItemType)itemY.SubItems[COL_TYPE].Tag;

                // Unlike ListViewUserSubSort, up items here bypass the number comparison. Two up
                // items are equal, and a single one returns 1 for ascending and -1 otherwise, with
                // the sign flipped when it is the second argument.
                if (typeX == ListViewConst.ListViewItemType.UP_ITEM && typeY == ListViewConst.ListViewItemType.UP_ITEM) return 0;

                if (typeX == ListViewConst.ListViewItemType.UP_ITEM)
                    return columnSorting == Sorting.Ascending ? 1 : -1 ;
                if (typeY == ListViewConst.ListViewItemType.UP_ITEM)
                    return columnSorting == Sorting.Ascending ? -1 : 1;

                return StrCmpLogicalW(xSize.ToString(), ySize.ToString());
            }

            if (column.Key == (ListViewConst.FtpListViewHeader.COL_DISPLAYTYPE).ToString())
            {
                // 상위 디렉토리는 정렬 순서에 따라 맨 상단 혹은 하단으로 이동
                if (itemX.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FOLDER_ITEM).ToString())
                    xValue = (CommonFunc.IsEnglish(xValue) ? CommonConst.FOLDER_ENGLISH_STEP + xValue : CommonConst.FOLDER_HANGUL_STEP + xValue);

                if (itemY.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FOLDER_ITEM).ToString())
                    yValue = (CommonFunc.IsEnglish(yValue) ? CommonConst.FOLDER_ENGLISH_STEP + yValue : CommonConst.FOLDER_HANGUL_STEP + yValue);

                if (itemX.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FILE_ITEM).ToString())
                    xValue = (CommonFunc.IsEnglish(xValue) ? CommonConst.FILE_ENGLISH_STEP + xValue : CommonConst.FILE_HANGUL_STEP + xValue);

                if (itemY.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FILE_ITEM).ToString())
                    yValue = (CommonFunc.IsEnglish(yValue) ? CommonConst.FILE_ENGLISH_STEP + yValue : CommonConst.FILE_HANGUL_STEP + yValue);
            }
            else
            {
                // 상위 디렉토리는 정렬 순서에 따라 맨 상단 혹은 하단으로 이동
                if (itemX.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FOLDER_ITEM).ToString())
                    xValue = CommonConst.FOLDER_HANGUL_STEP + xValue;

                if (itemY.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FOLDER_ITEM).ToString())
                    yValue = CommonConst.FOLDER_HANGUL_STEP + yValue;

                if (itemX.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FILE_ITEM).ToString())
                    xValue = CommonConst.FILE_HANGUL_STEP + xValue;

                if (itemY.SubItems[COL_TYPE].Value.ToString() == (ListViewConst.ListViewItemType.FILE_ITEM).ToString())
                    yValue = CommonConst.FILE_HANGUL_STEP + yValue;
            }

            // Up items get TOP_POSITION_DESC when ascending, matching ListViewUserSort rather than
            // ListViewUserSubSort.
            if ((ListViewConst.ListViewItemType)itemX.SubItems[COL_TYPE].Tag == ListViewConst.ListViewItemType.UP_ITEM)
                xValue = (columnSorting == Sorting.Ascending ? CommonConst.TOP_POSITION_DESC : CommonConst.TOP_POSITION_ASC);

            if ((ListViewConst.ListViewItemType)itemY.SubItems[COL_TYPE].Tag == ListViewConst.ListViewItemType.UP_ITEM)
                yValue = (columnSorting == Sorting.Ascending ? CommonConst.TOP_POSITION_DESC : CommonConst.TOP_POSITION_ASC);

            // This is a culture-sensitive comparison, and the result is not negated for descending
            // sorts here either.
            return String.Compare(xValue, yValue);
        }
    }
    #endregion  
    #endregion
}
