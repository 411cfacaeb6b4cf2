using System;
using System.Text;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using System.Resources;
using Dart.PowerTCP.Ftp;

namespace UI_API
{
    /// <summary>
    /// Sets up the transfer queue list; its columns come from the QUEUELISTHEADER enum in
    /// declaration order.
    /// </summary>
    class QueueListView
    {
        ResourceManager m_Resource = new ResourceManager("PrireMex.Resource.Resource", System.Reflection.Assembly.GetExecutingAssembly());

        public void InitListView(UltraListView sender)
        {
            string headers = m_Resource.GetString("UI_PROGRESS_LISTVIEW");
            // The resource string holds the slash-separated header texts in enum order; it needs
            // at least as many entries as the enum has members or column[index] throws.
            string[] column = headers.Split('/');

            sender.AllowDrop = false;

            // ListView 도킹
            sender.Dock = System.Windows.Forms.DockStyle.Fill;

            // 전송 리스트의 모양은 상세 보기.
            sender.View = UltraListViewStyle.Details;

            // 첫 번째 열(Main Column) 세팅
            sender.MainColumn.Key = QUEUELISTHEADER.FILE_NAME.ToString();
            sender.MainColumn.Text = column[0];
            sender.MainColumn.AllowMoving = DefaultableBoolean.False;
            sender.MainColumn.AllowSorting = DefaultableBoolean.False;

            // 첫 번째 열 (Main Column) 을 제외한 나머지 열 (Sub)
            // 열, 열 순서
            UltraListViewSubItemColumn subColumn = null;
            
            // 열의 개수, 열의 이름
            int count = Enum.GetValues(typeof(QUEUELISTHEADER)).Length;
            int index;
            string name;

            // Starts at 1 because member 0 is the main column; GetName by index assumes the enum
            // values are 0..count-1 with no gaps.
            for (index = 1; index < count; ++index)
            {
                name = Enum.GetName(typeof(QUEUELISTHEADER), index);

                // 서브 열 추가
                subColumn = sender.SubItemColumns.Add(name);
                subColumn.Text = column[index];

                // 이동/정령 비활성 세팅.
                _SubItemSet(subColumn);
            }

            // 진행율(Member Progressbar) bar 세팅
            sender.SubItemColumns[QUEUELISTHEADER.FILE_PROGRESS.ToString()].AllowSizing = DefaultableBoolean.False;
            // Fixed width, and resizing is turned off, so the segmented progress bar keeps a
            // steady layout.
            sender.SubItemColumns[QUEUELISTHEADER.FILE_PROGRESS.ToString()].Width = 150;

            // 전송 상태 보기 비활성(Member TransferState) columns 비활성
            sender.SubItemColumns[QUEUELISTHEADER.TRANSFER_STATE.ToString()].VisibleInDetailsView = DefaultableBoolean.False;



            // TRANSFER_STATE, FILE_WORK and FTP_SESSIONID stay in the list as data for the code
            // but are hidden from the user.
            sender.SubItemColumns[QUEUELISTHEADER.FILE_WORK.ToString()].VisibleInDetailsView = DefaultableBoolean.False;

            // 진행율(Member Progressbar) 에 디자인 요소 세팅
            Infragistics.Win.UltraWinProgressBar.PercentSetting pPercent = new Infragistics.Win.UltraWinProgressBar.PercentSetting();

            Infragistics.Win.UltraWinProgressBar.ProgressBarEditor editor = new Infragistics.Win.UltraWinProgressBar.ProgressBarEditor();
            editor.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.SegmentedPartial;
            // The progress editor needs an int value, the percentage of the file transferred.
            sender.SubItemColumns[QUEUELISTHEADER.FILE_PROGRESS.ToString()].DataType = typeof(int);
            sender.SubItemColumns[QUEUELISTHEADER.FILE_PROGRESS.ToString()].Editor = editor;

            // 파일 상태 열 크기 자동 조정
            sender.SubItemColumns[QUEUELISTHEADER.FILE_STATUS.ToString()].AutoSizeMode = ColumnAutoSizeMode.VisibleItems;
            sender.SubItemColumns[QUEUELISTHEADER.FILE_STATUS.ToString()].AllowSizing = DefaultableBoolean.False;

            // 파일 크기 열 우 측 정렬
            sender.SubItemColumns[QUEUELISTHEADER.FILE_SIZE.ToString()].HeaderAppearance.TextHAlign = HAlign.Right;

            // FTP 세션 아이디 열 제거
            sender.SubItemColumns[QUEUELISTHEADER.FTP_SESSIONID.ToString()].VisibleInDetailsView = DefaultableBoolean.False;
        }

        // 서브 아이템 컬럼 이동.정렬 비활성 
        private void _SubItemSet(UltraListViewSubItemColumn column)
        {
            column.AllowMoving = DefaultableBoolean.False;
            column.AllowSorting = DefaultableBoolean.False;
        }
    }
    

    
}
