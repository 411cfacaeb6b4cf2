/*
 * Sorts rows of a ListView of server files, and prepares Infragistics grids for a transfer queue,
 * an error list and camera information. ServerListViewColumnSorter implements IComparer for
 * ListViewItem objects. Callers set SortColumn and Order, then Compare sends the name column to
 * _mainColumnCompare and every other column to _subColumnCompare, and negates the result for a
 * descending order. Both helpers read each item's type from the Tag of its COL_TYPE subitem,
 * replace the parent entry's key with a reserved string, and prefix folder and file keys with step
 * constants, so those constants decide how the groups are ordered. GridSet builds DataTables whose
 * column names come from enum member names. Its InitializeLayout handlers and SetQueueGridEditMode
 * then look grid columns up by those same names, so each grid must be bound to the table built by
 * the matching BindData method.
 */
using System;
using USER_API;

namespace UI_API
{
    #region 리스트뷰 정렬하기 위한 Comparer 클래스(ListViewColumnSorter)

    /// <summary>
    /// This class is an implementation of the 'IComparer' interface. 
    /// </summary>
    public class ServerListViewColumnSorter : System.Collections.IComparer
    {
        /// <summary>
        /// Specifies the column to be sorted
        /// </summary>
        private int ColumnToSort;

        /// <summary>
        /// Specifies the order in which to sort (i.e. 'Ascending').
        /// </summary>
        private System.Windows.Forms.SortOrder OrderOfSort;

        /// <summary>
        /// Class constructor.  Initializes various elements
        /// </summary>
        public ServerListViewColumnSorter()
        {
            // Initialize the column to '0'
            ColumnToSort = 0;

            // Initialize the sort order to 'None'
            OrderOfSort = System.Windows.Forms.SortOrder.None;
        }

        /// <summary>
        /// This method is inherited from the IComparer interface.  It compares the two objects passed.
        /// </summary>
        /// <param name="x">First object to be compared</param>
        /// <param name="y">Second object to be compared</param>
        /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
        public int Compare(object x, object y)
        {
            int compareResult = 0;

            // Only the name column goes to _mainColumnCompare; size, column 2 and any other index
            // go to _subColumnCompare. _mainColumnCompare can switch a None order to Ascending,
            // and the check below reads the field after that call, so the name column never gets
            // the 'None returns 0' result.
            compareResult = (this.ColumnToSort == (int)ListViewConst.FtpListViewHeader.COL_NAME) ? _mainColumnCompare(x, y) : _subColumnCompare(x, y);

            // Return the correct result depending on whether the sort is ascending or descending
            if (this.OrderOfSort == System.Windows.Forms.SortOrder.Ascending)
                return compareResult;
            else if (this.OrderOfSort == System.Windows.Forms.SortOrder.Descending)
                return (-compareResult);
            else
                return 0;
        }

        /// <summary>
        /// Gets or sets id of the column to which the sort is applied.
        /// </summary>
        public int SortColumn
        {
            // No range check is made here; an index past the end of a row's subitems makes
            // _subColumnCompare throw when it reads SubItems.
            set
            {
                // Specify the column to be sorted
                this.ColumnToSort = value;
            }
            get
            {
                return this.ColumnToSort;
            }
        }

        /// <summary>
        /// Gets or sets sorting order.
        /// </summary>
        public System.Windows.Forms.SortOrder Order
        {
            // Descending makes Compare negate every helper result. None makes it return 0 for
            // every pair, except on the name column, where _mainColumnCompare first replaces None
            // with Ascending.
            set
            {
                // Specify the sort order
                this.OrderOfSort = value;
            }
            get
            {
                return this.OrderOfSort;
            }
        }

        /// <summary>
        /// Builds a sort key from each item's Text and type tag, then compares the keys with
        /// String.Compare. Any exception inside is swallowed and the pair counts as equal, for
        /// example a non-item argument, or a type subitem that is missing or has a null Tag.
        /// </summary>
        private int _mainColumnCompare(object x, object y)
        {
            try
            {
                // This changes the shared field. After the first name-column comparison with no
                // order set, the sorter stays Ascending for all later calls on every column, until
                // Order is set again.
                if (this.OrderOfSort == System.Windows.Forms.SortOrder.None)
                {
                    this.OrderOfSort = System.Windows.Forms.SortOrder.Ascending;
                }

                // A direct cast, unlike the 'as' in _subColumnCompare, throws on a non-item; the
                // catch below turns that into 0.
                System.Windows.Forms.ListViewItem itemx = (System.Windows.Forms.ListViewItem)x;
                System.Windows.Forms.ListViewItem itemy = (System.Windows.Forms.ListViewItem)y;

                // A null argument casts to null and ends here as equal.
                if (itemx == null || itemy == null)
                {
                    return 0;
                }

                object objectx = itemx.Text;
                object objecty = itemy.Text;

                if (objectx == null || objecty == null)
                {
                    return 0;
                }

                string stringx = objectx.ToString();
                string stringy = objecty.ToString();

                // 최상위와 폴더,파일은 일정 문자열로 예약
                const int ItemTypeColumn = (int)ListViewConst.FtpListViewHeader.COL_TYPE;
                // Unboxing assumes the COL_TYPE subitem's Tag holds a ListViewItemType; a null or
                // differently typed Tag throws and falls through to the catch.
                ListViewConst.ListViewItemType typeX = (ListViewConst.ListViewItemType)itemx.SubItems[ItemTypeColumn].Tag;
                ListViewConst.ListViewItemType typeY = (ListViewConst.ListViewItemType)itemy.SubItems[ItemTypeColumn].Tag;

                // The parent entry's name is dropped and replaced by one of two reserved strings
                // picked by the current order, so its position depends on those constants and not
                // on the text shown.
                if (typeX == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    stringx = (this.OrderOfSort == System.Windows.Forms.SortOrder.Ascending) ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
                }
                else if (typeX == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    // The folder prefix depends on IsEnglish. For example, a folder whose name
                    // fails IsEnglish gets the key FOLDER_HANGUL_STEP + name, so the order between
                    // the groups is set by the step constants alone, and names only order items
                    // within the same prefix.
                    stringx = CommonFunc.IsEnglish(stringx) ? CommonConst.FOLDER_ENGLISH_STEP + stringx : CommonConst.FOLDER_HANGUL_STEP + stringx;
                }
                else if (typeX == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    // Files use their own pair of prefixes by the same IsEnglish rule, which
                    // places files apart from folders by prefix.
                    stringx = CommonFunc.IsEnglish(stringx) ? CommonConst.FILE_ENGLISH_STEP + stringx : CommonConst.FILE_HANGUL_STEP + stringx;
                }

                // y must get exactly the same key rules as x. If the two sides differed, items of
                // the same type would be compared under different prefixes.
                if (typeY == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    // This reads OrderOfSort after the None-to-Ascending switch above, so with no
                    // order set the ascending string is used.
                    stringy = (this.OrderOfSort == System.Windows.Forms.SortOrder.Ascending) ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
                }
                else if (typeY == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    stringy = CommonFunc.IsEnglish(stringy) ? CommonConst.FOLDER_ENGLISH_STEP + stringy : CommonConst.FOLDER_HANGUL_STEP + stringy;
                }
                else if (typeY == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    stringy = CommonFunc.IsEnglish(stringy) ? CommonConst.FILE_ENGLISH_STEP + stringy : CommonConst.FILE_HANGUL_STEP + stringy;
                }

                // String.Compare(string, string) uses the current culture's rules, so the same
                // names can order differently under another UI culture.
                int reuslt = String.Compare(stringx, stringy);

                return reuslt;
            }
            catch
            { }

            // Reached only after an exception was swallowed.
            return 0;
        }

        /// <summary>
        /// Handles every column except the name column. It has no try block, so a failed parse,
        /// cast or subitem index propagates to the caller of Compare.
        /// </summary>
        private int _subColumnCompare(object x, object y)
        {
            // 'as' yields null for a non-item, and the next check turns that into 0.
            System.Windows.Forms.ListViewItem itemx = x as System.Windows.Forms.ListViewItem;
            System.Windows.Forms.ListViewItem itemy = y as System.Windows.Forms.ListViewItem;

            if (itemx == null || itemy == null)
            {
                return 0;
            }

            // ColumnToSort indexes SubItems directly. This text is the key for every column except
            // size, which uses the subitem Tag instead.
            object objectx = itemx.SubItems[this.ColumnToSort].Text;
            object objecty = itemy.SubItems[this.ColumnToSort].Text;

            if (objectx == null || objecty == null)
            {
                return 0;
            }

            string stringx = objectx.ToString();
            string stringy = objecty.ToString();
            int result;

            const int ItemTypeColumn = (int)ListViewConst.FtpListViewHeader.COL_TYPE;

            // 크기 비교...
            if (this.ColumnToSort == (int)ListViewConst.FtpListViewHeader.COL_SIZE)
            {
                // Size keys come from the subitem Tag, not the displayed text, and the Tag's
                // string form must parse as a long. Parsing happens before the parent check, so
                // even the parent entry needs a numeric Tag, or long.Parse throws.
                Int64 nx = long.Parse(itemx.SubItems[this.ColumnToSort].Tag.ToString());
                Int64 ny = long.Parse(itemy.SubItems[this.ColumnToSort].Tag.ToString());

                ListViewConst.ListViewItemType typeX = (ListViewConst.ListViewItemType)itemx.SubItems[ItemTypeColumn].Tag;
                ListViewConst.ListViewItemType typeY = (ListViewConst.ListViewItemType)itemy.SubItems[ItemTypeColumn].Tag;

                // Two parent entries tie.
                if (typeX == ListViewConst.ListViewItemType.UP_ITEM && typeY == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    return 0;
                }
                else if (typeX == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    // Traced through Compare: ascending returns -1 unchanged, while descending
                    // returns 1, which Compare negates to -1. Either way the parent sorts before
                    // the other item.
                    return (this.OrderOfSort == System.Windows.Forms.SortOrder.Ascending) ? -1 : 1;
                }
                else if (typeY == ListViewConst.ListViewItemType.UP_ITEM)
                {
                    // Mirror case with y as the parent: ascending gives 1, and descending gives
                    // -1, which is negated to 1, so y again comes first.
                    return (this.OrderOfSort == System.Windows.Forms.SortOrder.Ascending) ? 1 : -1;
                }

                // The sizes are compared by value, so 9 sorts before 10. Folders and files are
                // not grouped by size; only the parent is pinned.
                result = nx.CompareTo(ny);

                return result;
            }

            // 최근 변경일...
            if (this.ColumnToSort == 2)
            {
                // Column 2 is matched by a literal index, not a header constant. Here the type
                // prefixes depend on IsEnglish of the cell text, the same rule the name column
                // applies to names.
                ListViewConst.ListViewItemType typeX = (ListViewConst.ListViewItemType)itemx.SubItems[ItemTypeColumn].Tag;
                ListViewConst.ListViewItemType typeY = (ListViewConst.ListViewItemType)itemy.SubItems[ItemTypeColumn].Tag;

                if (typeX == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    stringx = CommonFunc.IsEnglish(stringx) ? CommonConst.FOLDER_ENGLISH_STEP + stringx : CommonConst.FOLDER_HANGUL_STEP + stringx;
                }

                if (typeY == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    stringy = CommonFunc.IsEnglish(stringy) ? CommonConst.FOLDER_ENGLISH_STEP + stringy : CommonConst.FOLDER_HANGUL_STEP + stringy;
                }

                if (typeX == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    stringx = CommonFunc.IsEnglish(stringx) ? CommonConst.FILE_ENGLISH_STEP + stringx : CommonConst.FILE_HANGUL_STEP + stringx;
                }

                if (typeY == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    stringy = CommonFunc.IsEnglish(stringy) ? CommonConst.FILE_ENGLISH_STEP + stringy : CommonConst.FILE_HANGUL_STEP + stringy;
                }
            }
            else
            {
                // 최상위와 폴더,파일은 일정 문자열로 예약
                if ((ListViewConst.ListViewItemType)itemx.SubItems[ItemTypeColumn].Tag == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    // For all remaining columns only the Hangul step prefixes are used, so the
                    // item type alone, not the script of the text, picks the prefix.
                    stringx = CommonConst.FOLDER_HANGUL_STEP + stringx;
                }

                if ((ListViewConst.ListViewItemType)itemy.SubItems[ItemTypeColumn].Tag == ListViewConst.ListViewItemType.FOLDER_ITEM)
                {
                    stringy = CommonConst.FOLDER_HANGUL_STEP + stringy;
                }

                if ((ListViewConst.ListViewItemType)itemx.SubItems[ItemTypeColumn].Tag == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    stringx = CommonConst.FILE_HANGUL_STEP + stringx;
                }

                if ((ListViewConst.ListViewItemType)itemy.SubItems[ItemTypeColumn].Tag == ListViewConst.ListViewItemType.FILE_ITEM)
                {
                    stringy = CommonConst.FILE_HANGUL_STEP + stringy;
                }
            }

            // The parent override runs last for every non-size column and replaces any prefix
            // added above. As on the name column, the reserved string depends on the order current
            // at the time of the call.
            if ((ListViewConst.ListViewItemType)itemx.SubItems[ItemTypeColumn].Tag == ListViewConst.ListViewItemType.UP_ITEM)
            {
                stringx = (this.OrderOfSort == System.Windows.Forms.SortOrder.Ascending) ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }

            if ((ListViewConst.ListViewItemType)itemy.SubItems[ItemTypeColumn].Tag == ListViewConst.ListViewItemType.UP_ITEM)
            {
                stringy = (this.OrderOfSort == System.Windows.Forms.SortOrder.Ascending) ? CommonConst.TOP_POSITION_ASC : CommonConst.TOP_POSITION_DESC;
            }

            // Items whose type is not folder, file or parent keep their raw text as the key, with
            // no prefix.
            result = String.Compare(stringx, stringy);

            return result;
        }
    }

    #endregion

    #region 그리드 설정을 위한 클래스(GridSet)

    /// <summary>
    /// 그리드 설정을 위한 클래스.
    /// </summary>
    class GridSet
    {
        /// <summary>
        /// 일반적인 그리드 속성 설정.
        /// </summary>
        /// <param name="Sender">대상 그리드.</param>
        public void InitializeGrid(Infragistics.Win.UltraWinGrid.UltraGrid Sender)
        {
            // Sets only visual and selection options on the given grid; it binds no data and
            // addresses no column by name.
            Infragistics.Win.UltraWinGrid.UltraGrid UltraGridObj = Sender;

            /* 캡션 제거 */
            UltraGridObj.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;

            // Set the default row height to 23 pixels.
            UltraGridObj.DisplayLayout.Override.DefaultRowHeight = 23;

            // UltraGrid가 번호를 생성하도록 설정.
            UltraGridObj.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;

            // Row셀단위에 대한 속성들.
            // 셀렉정설정 시 스타일 속성.
            Infragistics.Win.Appearance Mychapter = new Infragistics.Win.Appearance();
            // One Appearance object is built here and assigned to both the row selector appearance
            // and the header appearance below.
            Mychapter.BackColor = System.Drawing.Color.FromArgb(240, 246, 254);
            Mychapter.BackColor2 = System.Drawing.Color.FromArgb(171, 193, 222);
            Mychapter.ForeColor = System.Drawing.Color.FromArgb(94, 94, 94);
            Mychapter.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            Mychapter.BorderColor = System.Drawing.Color.Black;
            Mychapter.BorderColor2 = System.Drawing.Color.Black;
            Mychapter.TextVAlign = Infragistics.Win.VAlign.Middle;
            UltraGridObj.DisplayLayout.Override.RowSelectorAppearance = Mychapter;
            UltraGridObj.DisplayLayout.Override.RowSelectorStyle = Infragistics.Win.HeaderStyle.Standard;
            // With RowSelectors on, each row selector shows the row's list index as its number.
            UltraGridObj.DisplayLayout.Override.RowSelectorNumberStyle = Infragistics.Win.UltraWinGrid.RowSelectorNumberStyle.ListIndex;

            // ROW HEADER 설정
            UltraGridObj.DisplayLayout.Override.HeaderAppearance = Mychapter;  //컬럼 이름 부분의 배경 색상
            // Gives the header border the same blue-grey that the row and cell borders get below.
            UltraGridObj.DisplayLayout.Override.HeaderAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 193, 222); //컬럼 이름 부분의 보더 색상
            UltraGridObj.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Default; //컬럼 이름 부분의 스타일

            // ROW 설정
            UltraGridObj.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            // RowSizing was set to Fixed just above, so rows stay at the 23-pixel default height
            // set earlier.
            UltraGridObj.DisplayLayout.Override.RowAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 193, 222); //행 보더 색상
            UltraGridObj.DisplayLayout.Override.CellAppearance.BorderColor = System.Drawing.Color.FromArgb(171, 193, 222); //셀 보더 색상
            UltraGridObj.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted; //행 보더 스타일
            UltraGridObj.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted; //셀 보더 스타일
            UltraGridObj.DisplayLayout.Override.RowAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

            // 행,셀의 액티브상태의 배경색상 지정
            UltraGridObj.DisplayLayout.Override.ActiveRowAppearance.BackColor = System.Drawing.Color.FromArgb(240, 246, 254);
            // Start and end colors are equal, so the active row fill is a single color.
            UltraGridObj.DisplayLayout.Override.ActiveRowAppearance.BackColor2 = System.Drawing.Color.FromArgb(240, 246, 254);
            UltraGridObj.DisplayLayout.Override.ActiveCellAppearance.BackColor = System.Drawing.Color.FromArgb(171, 193, 222);
            UltraGridObj.DisplayLayout.Override.ActiveCellAppearance.BackColor2 = System.Drawing.Color.FromArgb(171, 193, 222);
            UltraGridObj.DisplayLayout.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            // Only one row can be selected at a time.
            UltraGridObj.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;

            // 셀 텍스트 세로 정렬
            UltraGridObj.DisplayLayout.Override.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

            // 로우의 폰트 설정
            UltraGridObj.Font = new System.Drawing.Font("굴림", 8.7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));

            // 스크롤러의 형태 설정
            UltraGridObj.DisplayLayout.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;

            //셀 이미지 속성
            UltraGridObj.DisplayLayout.Override.CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            UltraGridObj.DisplayLayout.Override.CellAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;

            // OS themes are off, so the grid draws with the colors and gradients set above instead
            // of the system theme.
            UltraGridObj.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
        }

        /// <summary>
        /// 큐그리드에 데이타바인드.
        /// </summary>
        /// <param name="sender">대상 데이터셋.</param>
        public void QueueGridBindData(System.Data.DataSet sender)
        {
            // 그리드 바인드 설정.
            System.Data.DataTable dtQueue = sender.Tables.Add("QUEUE_TABLE");
            // DataSet.Tables.Add above throws when a table with this name already exists, so this
            // method can run only once per DataSet.
            int ColumnCount = Enum.GetValues(typeof(QUEUEGRIDHEADER)).Length;
            System.Data.DataColumn dcColumn = null;

            // Names are taken by value with GetName(type, i) for i from 0 to Length-1. Every
            // member becomes a column only if the enum values run 0, 1, 2 … with no gaps, and
            // column order follows the values.
            for (int i = 0; i < ColumnCount; i++)
            {
                string strEnum = Enum.GetName(typeof(QUEUEGRIDHEADER), i);

                if (strEnum == QUEUEGRIDHEADER.WORK_STATUS.ToString())
                {
                    // WORK_STATUS holds a Bitmap for the image-style column set in
                    // QueueGrid_InitializeLayout; each other column is added by name only, which
                    // makes it a string column.
                    dcColumn = dtQueue.Columns.Add(strEnum, typeof(System.Drawing.Bitmap));
                }
                else
                {
                    dcColumn = dtQueue.Columns.Add(strEnum);
                }

                // Every column stays writable at the data level; cell editing in the grid is
                // limited separately by SetQueueGridEditMode.
                dcColumn.ReadOnly = false;
            }

            // 정보전달위한 파일키 값 설정.
            System.Data.DataColumn[] SetKey = new System.Data.DataColumn[] { dtQueue.Columns[QUEUEGRIDHEADER.FILE_KEY.ToString()] };
            // FILE_KEY becomes the primary key, so rows can be found by key with Rows.Find. Adding
            // a second row with the same key, or one with a null key, throws.
            dtQueue.PrimaryKey = SetKey;
        }

        /// <summary>
        /// 큐그리드 에디트 모드 설정.
        /// </summary>
        /// <param name="sender">대상 그리드</param>
        public void SetQueueGridEditMode(Infragistics.Win.UltraWinGrid.UltraGrid sender)
        {
            // Needs the grid bound to a table built by QueueGridBindData. Each enum name is looked
            // up in band 0's columns, and a missing name throws.
            int ColumnCount = Enum.GetValues(typeof(QUEUEGRIDHEADER)).Length;

            for (int i = 0; i < ColumnCount; i++)
            {
                string strEnum = Enum.GetName(typeof(QUEUEGRIDHEADER), i);
                // Every column except ROW_CHECK is disabled, which leaves the checkbox as the only
                // cell a user can change.
                if (strEnum != QUEUEGRIDHEADER.ROW_CHECK.ToString())
                {
                    // 큐그리드 셀 편집상태 모두끄기.
                    sender.DisplayLayout.Bands[0].Columns[strEnum].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                }
            }
        }

        /// <summary>
        /// 전송오류 그리드에 데이타바인드.
        /// </summary>
        /// <param name="sender">대상 데이터셋.</param>
        public void FtpErrorGridBindData(System.Data.DataSet sender)
        {
            // 그리드 바인드 설정.
            System.Data.DataTable dtError = sender.Tables.Add("ERROR_TABLE");
            // Same name-by-value loop as the queue table, but with no typed column and no key, so
            // every column is a string and duplicate rows are allowed.
            int ColumnCount = Enum.GetValues(typeof(ERRORGRIDHEADER)).Length;
            for (int i = 0; i < ColumnCount; i++)
            {
                string strEnum = Enum.GetName(typeof(ERRORGRIDHEADER), i);
                // 오류 Grid 컬럼 설정.
                dtError.Columns.Add(strEnum);
            }
        }

        /// <summary>
        /// 카메라 정보 그리드에 데이타바인드.
        /// </summary>
        /// <param name="sender">대상 데이터셋.</param>
        public void CameraInfoGridBindData(System.Data.DataSet sender)
        {
            // 그리드 바인드 설정.

            System.Data.DataTable dtError = sender.Tables.Add("CAMERA_TABLE");
            // One string column per CAMERAINFOHEADER member, in value order, with no primary key.
            int ColumnCount = Enum.GetValues(typeof(CAMERAINFOHEADER)).Length;

            for (int i = 0; i < ColumnCount; i++)
            {
                string strEnum = Enum.GetName(typeof(CAMERAINFOHEADER), i);
                // 카메라 정보 Grid 컬럼 설정.
                dtError.Columns.Add(strEnum);
            }
        }

        /// <summary>
        /// 큐그리드 컬럼 설정 이벤트 핸들러.
        /// </summary>
        /// <param name="sender">이벤트 핸들러 송신자.</param>
        /// <param name="e">이벤트 핸들러 아규먼트.</param>
        public void QueueGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // 필요한 컬럼을 설정한다.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.ROW_CHECK.ToString()].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            // Captions are only display text; the column keys stay the enum names, which is what
            // the other methods look up.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.ROW_CHECK.ToString()].Header.Caption = "선택";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.ROW_CHECK.ToString()].Width = 40;
            // FILE_KEY stays in the table as the primary key but is never shown.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_KEY.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.SERVER_NAME.ToString()].Header.Caption = "작업서버";
            // Server name and IP get captions but are hidden, so those captions show only if the
            // columns are made visible again.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.SERVER_NAME.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.SERVER_IP.ToString()].Header.Caption = "서버IP";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.SERVER_IP.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_NAME.ToString()].Header.Caption = "파일명";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_SIZE.ToString()].Header.Caption = "파일크기";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.HOST_DIR.ToString()].Header.Caption = "호스트디렉토리";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.LOCAL_DIR.ToString()].Header.Caption = "로컬디렉토리";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_WORK.ToString()].Header.Caption = "작업구분";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_PROGRESS.ToString()].Header.Caption = "진행상황";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_STATUS.ToString()].Header.Caption = "작업상태";
            // WORK_STATUS, TRANSFER_STATE and EXISTS_WORK get empty captions. WORK_STATUS is an
            // icon column, and the other two are hidden below.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.WORK_STATUS.ToString()].Header.Caption = "";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.SEND_SPEED.ToString()].Header.Caption = "전송속도";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].Header.Caption = "";
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.EXISTS_WORK.ToString()].Header.Caption = "";

            // 프로그래스 바
            Infragistics.Win.UltraWinProgressBar.UltraProgressBar ProgBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            // A progress bar control becomes the editor of FILE_PROGRESS, so each cell in that
            // column draws as a bar with its text centered.
            ProgBar.TextVisible = true;
            ProgBar.Text = "[Formatted]";
            ProgBar.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_PROGRESS.ToString()].EditorControl = ProgBar;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_PROGRESS.ToString()].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

            // 컬럼 텍스트 정렬
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_SIZE.ToString()].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;

            // 이미지 처리 이벤트...
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.WORK_STATUS.ToString()].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Image;
            // WORK_STATUS shows the Bitmap values from QueueGridBindData as centered images in a
            // 20-pixel column moved to the first visible position.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.WORK_STATUS.ToString()].CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.WORK_STATUS.ToString()].CellAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.WORK_STATUS.ToString()].Width = 20;
            // LockedWidth keeps the user from resizing this narrow icon column.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.WORK_STATUS.ToString()].LockedWidth = true;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.WORK_STATUS.ToString()].Header.VisiblePosition = 0; //작업상태 이미지 제일 앞으로

            // 타입 컬럼은 숨기기.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.TRANSFER_STATE.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.EXISTS_WORK.ToString()].Hidden = true;
            // FILE_WORK is hidden here even though it got a caption above.
            e.Layout.Bands[0].Columns[QUEUEGRIDHEADER.FILE_WORK.ToString()].Hidden = true;
        }

        /// <summary>
        /// 전송정보 그리드 컬럼 설정 이벤트 핸들러.
        /// </summary>
        /// <param name="sender">이벤트 핸들러 송신자.</param>
        /// <param name="e">이벤트 핸들러 아규먼트.</param>
        public void FtpErrorGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // Every ERRORGRIDHEADER name used here must exist as a column, which
            // FtpErrorGridBindData provides; a missing name throws.
            e.Layout.Bands[0].Columns[ERRORGRIDHEADER.FTP_WORK.ToString()].Header.Caption = "구분";
            e.Layout.Bands[0].Columns[ERRORGRIDHEADER.LOCAL_FILE_NAME.ToString()].Header.Caption = "로컬파일";
            e.Layout.Bands[0].Columns[ERRORGRIDHEADER.HOST_FILE_NAME.ToString()].Header.Caption = "서버파일";
            e.Layout.Bands[0].Columns[ERRORGRIDHEADER.ERROR_INFO.ToString()].Header.Caption = "오류정보";
            e.Layout.Bands[0].Columns[ERRORGRIDHEADER.ERROR_DATE.ToString()].Header.Caption = "날짜";
        }

        /// <summary>
        /// 카메라조회 그리드 컬럼 설정 이벤트 핸들러.
        /// </summary>
        /// <param name="sender">이벤트 핸들러 송신자.</param>
        /// <param name="e">이벤트 핸들러 아규먼트.</param>
        public void CameraGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // Only these two columns get captions; the columns come from the table built by
            // CameraInfoGridBindData.
            e.Layout.Bands[0].Columns[CAMERAINFOHEADER.TAG_NAME.ToString()].Header.Caption = "구분";
            e.Layout.Bands[0].Columns[CAMERAINFOHEADER.TAG_VALUE.ToString()].Header.Caption = "정보";
        }
    }
    #endregion
}
