namespace UI_API
{
    /// <summary>
    /// 리스트뷰에서 사용되는 enum 값들을 정의한다.
    /// </summary>
    /// <example>
    /// 리스트뷰 표시
    /// </example>
    public class ListViewConst
    {
        /// <summary>
        /// Ftp ListView에 추가되는 컬럼들
        /// 이름, 크기, 타입, 시간, 소유자, 그룹, 그 외 사용자, 정렬을 위한 사용자 텍스트, 절대경로, 서버리스트의 타입
        /// </summary>
        public enum FtpListViewHeader
        {
            /// <summary>
            /// Values are column indexes, so the order must match the order columns are added to
            /// the list view.
            /// </summary>
            COL_NAME = 0,
            COL_SIZE,
            COL_DISPLAYTYPE,
            COL_TIMESTAMP,
            COL_OWNER,
            COL_GROUP,
            COL_USER,
            COL_SORT,
            COL_PATH,
            COL_TYPE
        };

        /// <summary>
        /// Local ListView에 추가되는 컬럼들
        /// 이름, 크기, 타입, 시간, 정렬을 위한 추가항목, 절대경로, 로컬리스트의 타입
        /// </summary>
        public enum LocalListViewHeader
        {
            COL_NAME = 0,
            COL_SIZE,
            COL_DISPLAYTYPE,
            COL_DATE,
            /// <summary>
            /// COL_SORT holds the CommonConst sort key text, and sorting uses it rather than the
            /// visible name.
            /// </summary>
            COL_SORT,
            COL_PATH,
            COL_TYPE,
            COL_MAX
        };

        /// <summary>
        /// ListView의 아이템의 타입
        /// 상위디렉토리, 폴더, 파일 (Ftp와 Local이 동일함)
        /// </summary>
        public enum ListViewItemType
        {
            /// <summary>
            /// UP_ITEM is the parent-directory entry, and the same values are shared by server and
            /// local lists.
            /// </summary>
            UP_ITEM = 0,
            FOLDER_ITEM,
            FILE_ITEM
        };
    }
}
