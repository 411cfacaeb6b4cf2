/*
 * Builds the columns of the local and server file lists, once for the Infragistics UltraListView
 * and once for the WinForms ListView. Column keys are the names of LocalListViewHeader or
 * FtpListViewHeader enum members, and captions come from slash-separated resource strings. The
 * size column is right-aligned. The sort, path and type columns are kept as data columns but
 * hidden, or given zero width in the ListView. Other code can then find sub-items by these enum
 * members, as the label-edit handlers do with COL_TYPE.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;

namespace UI_API {
	/// <summary>
	/// LIST뷰 셋팅 클래스.
	/// </summary>
	internal class ListViewSet {
		/// <summary>
		/// Caption strings are read from the embedded resources of the running assembly.
		/// </summary>
		private System.Resources.ResourceManager m_Resource = 
			new System.Resources.ResourceManager("PrireMex.Resource.Resource", System.Reflection.Assembly.GetExecutingAssembly());

		/// <summary>
		/// 로컬 알트리스트뷰(UltraListView) 셋팅.
		/// </summary>
		public void SetLocalFileListView(Infragistics.Win.UltraWinListView.UltraListView sender) {
			// set the control's default view style
			sender.View = UltraListViewStyle.Details;

			// style the main column
			sender.MainColumn.Key = Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_NAME);
			// The main column holds the item name, under the COL_NAME key.
			sender.MainColumn.Text = m_Resource.GetString("UI_LOCAL_LISTVIEW_MAINCOLUMN");

			// create and style the subitem columns
			string strHeader = m_Resource.GetString("UI_LOCAL_LISTVIEW_SUBCOLUMN");
			// The resource text is split on '/'; for example "Size/Date/Type" gives three
			// captions. It must yield at least six entries, or headers[i] below throws.
			string[] headers = strHeader.Split('/');
			UltraListViewSubItemColumn subColumn = null;
			for (int i = 0; i < 6; i++) {
				// Sub-item column keys are the enum names for values 1 through 6, in order, each
				// paired with the caption at the same position.
				string key = Enum.GetName(typeof(ListViewConst.LocalListViewHeader), i + 1);
				subColumn = sender.SubItemColumns.Add(key);
				subColumn.Text = headers[i];
			}

			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_SIZE)].HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

			// Hidden columns still carry their values, so code that sorts or reads paths and types
			// can use them.
			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_SORT)].VisibleInDetailsView = Infragistics.Win.DefaultableBoolean.False;
			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_PATH)].VisibleInDetailsView = Infragistics.Win.DefaultableBoolean.False;
			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_TYPE)].VisibleInDetailsView = Infragistics.Win.DefaultableBoolean.False;
		}

		/// <summary>
		/// 로컬 일반리스트뷰(ListView) 셋팅.
		/// </summary>
		public void SetLocalListViewHeader(ListView sender) {
			// set the control's default view style
			sender.View = View.Details;

			//헤더 텍스트 가져옴.
			string strHeader = m_Resource.GetString("UI_LOCAL_LISTVIEW_HEADER");
			// This header string must yield at least seven captions, one for each column created
			// below.
			string[] headers = strHeader.Split('/');

			// create the header columns.
			for (int i = 0; i < 7; i++) {
				// Here the keys take enum values 0 through 6, because the WinForms ListView has no
				// separate main column, so the name column is created in this loop.
				string key = Enum.GetName(typeof(ListViewConst.LocalListViewHeader), i);
				string strName = headers[i];
				sender.Columns.Add(key, strName);
			}

			sender.Columns[Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_SIZE)].TextAlign = HorizontalAlignment.Right;
			// A width of zero hides the column while its sub-item text, such as the type read by
			// the label-edit handlers, stays available.
			sender.Columns[Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_SORT)].Width = 0;
			sender.Columns[Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_PATH)].Width = 0;
			sender.Columns[Enum.GetName(typeof(ListViewConst.LocalListViewHeader), ListViewConst.LocalListViewHeader.COL_TYPE)].Width = 0;
		}

		/// <summary>
		/// FTP 알트리스트뷰(UltraListView) 셋팅.
		/// </summary>
		public void SetFtpFileListView(Infragistics.Win.UltraWinListView.UltraListView sender) {
			// set the control's default view style
			sender.View = UltraListViewStyle.Details;

			// style the main column
			sender.MainColumn.Key = Enum.GetName(typeof(ListViewConst.FtpListViewHeader), ListViewConst.FtpListViewHeader.COL_NAME);
			sender.MainColumn.Text = m_Resource.GetString("UI_SERVER_LISTVIEW_MAINCOLUMN");

			// create and style the subitem columns
			string strHeader = m_Resource.GetString("UI_SERVER_LISTVIEW_SUBCOLUMN"); 
			// The server sub-column string must yield at least nine captions.
			string[] headers = strHeader.Split('/');
			UltraListViewSubItemColumn subColumn = null;

			for (int i = 0; i < 9; i++) {
				// Keys are the FtpListViewHeader names for values 1 through 9.
				string key = Enum.GetName(typeof(ListViewConst.FtpListViewHeader), i + 1);
				subColumn = sender.SubItemColumns.Add(key);
				subColumn.Text = headers[i];
			}

			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.FtpListViewHeader), ListViewConst.FtpListViewHeader.COL_SIZE)].HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.FtpListViewHeader), ListViewConst.FtpListViewHeader.COL_SORT)].VisibleInDetailsView = Infragistics.Win.DefaultableBoolean.False;
			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.FtpListViewHeader), ListViewConst.FtpListViewHeader.COL_PATH)].VisibleInDetailsView = Infragistics.Win.DefaultableBoolean.False;
			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.FtpListViewHeader), ListViewConst.FtpListViewHeader.COL_TYPE)].VisibleInDetailsView = Infragistics.Win.DefaultableBoolean.False;

			// Sorting is switched off for the group, user and owner columns; the other columns
			// keep the control's setting.
			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.FtpListViewHeader), ListViewConst.FtpListViewHeader.COL_GROUP)].AllowSorting = Infragistics.Win.DefaultableBoolean.False;
			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.FtpListViewHeader), ListViewConst.FtpListViewHeader.COL_USER)].AllowSorting = Infragistics.Win.DefaultableBoolean.False;
			sender.SubItemColumns[Enum.GetName(typeof(ListViewConst.FtpListViewHeader), ListViewConst.FtpListViewHeader.COL_OWNER)].AllowSorting = Infragistics.Win.DefaultableBoolean.False;
		}

		/// <summary>
		/// 서버 일반리스트뷰(ListView) 셋팅.
		/// </summary>
		public void SetServerListViewHeader(ListView sender) {
			// set the control's default view style
			sender.View = View.Details;

			//헤더 텍스트 가져옴.
			string strHeader = m_Resource.GetString("UI_SERVER_LISTVIEW_HEADER");
			// The number of columns follows the number of captions in this resource string.
			string[] headers = strHeader.Split('/');

			// create the header columns.
			for (int i = 0; i < headers.Length; i++) {
				// Each caption at position i gets the key of enum value i + 1.
				string key = Enum.GetName(typeof(ListViewConst.FtpListViewHeader), i + 1);
				string strName = headers[i];
				sender.Columns.Add(key, strName);
			}

			sender.Columns[(int)ListViewConst.FtpListViewHeader.COL_SIZE].TextAlign = HorizontalAlignment.Right;

			sender.Columns[(int)ListViewConst.FtpListViewHeader.COL_SORT].Width = 0;
			sender.Columns[(int)ListViewConst.FtpListViewHeader.COL_PATH].Width = 0;
			sender.Columns[(int)ListViewConst.FtpListViewHeader.COL_TYPE].Width = 0;
		}
	}
}
