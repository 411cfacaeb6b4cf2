/*
 * Arranges the main FTP form's docked panels through an Infragistics UltraDockManager, and
 * provides static helpers that check or change list view selections. The manager must be assigned
 * through the write-only DockMan property first. InitDockMan then sets the caption buttons and
 * clears all panes before SetStyleVertical or SetStyleHorizontal docks three control groups. Each
 * style method docks its groups between SuspendLayout and ResumeLayout. It then either loads a
 * layout file, if one exists at fileName, or sizes the areas from the client size of the open
 * frm_FTPMain. The selection helpers treat the ".." parent-folder row specially so it is not
 * counted or selected.
 */
using Infragistics.Win.UltraWinDock;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PrireMex;

namespace UI_API
{
    /// <summary>
    /// 도킹 설정 담당 클래서
    /// 도킹 매니저 클래스를 관리한다.
    /// </summary>
    class DockManagerSet
    {
        /// <summary>
        /// Shared by InitDockMan and both SetStyle methods. Docked panes pile up in it across calls
        /// until InitDockMan clears them.
        /// </summary>
        UltraDockManager m_dockMan;

        /// <summary>
        /// 초기화
        /// </summary>
        /// <returns></returns>
        public void InitDockMan()
        {
            // Clearing ControlPanes resets the pane indices that the sizing code in
            // SetStyleVertical (0) and SetStyleHorizontal (0 and 1) reads.
            m_dockMan.LayoutStyle = DockAreaLayoutStyle.SideBySide;
            // Close and pin buttons and tooltips are turned off on pane captions, while the
            // minimize button stays on.
            m_dockMan.ShowCloseButton = false;
            m_dockMan.ShowPinButton = false;
            m_dockMan.ShowToolTips = false;
            m_dockMan.ShowMinimizeButton = true;
            // Calling InitDockMan again before a second SetStyle call keeps panes from the earlier
            // layout from piling up alongside the new ones.
            m_dockMan.ControlPanes.Clear();
        }

        /// <summary>
        /// 도킹 매니저 설정[Vertical Style]
        /// </summary>
        /// <param name="bottomControl">하단 패널</param>
        /// <param name="left1Control">좌측 패널</param>
        /// <param name="left2Control">좌측 패널(입력폼)</param>
        /// <returns></returns>
        public void SetStyleVertical(Control[] bottomControl, Control[] left1Control, Control[] left2Control)
        {
            // The try/finally makes ResumeLayout run even if a DockControls call or a Panes index
            // throws, so the manager is never left with layout suspended.
            try
            {
                m_dockMan.SuspendLayout();
                DockAreaPane areaPane = null;

                // Docks every bottomControl control into one area along the bottom edge, split
                // vertically, and hides the caption of its first pane. Reading Panes[0] requires
                // the array to produce at least one pane.
                areaPane = m_dockMan.DockControls(bottomControl, DockedLocation.DockedBottom, ChildPaneStyle.VerticalSplit);
                areaPane.Panes[0].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;

                // left1Control must hold at least two controls, since Panes[1] is read. The first
                // pane shows a caption bar with empty text and the second shows none.
                areaPane = m_dockMan.DockControls(left1Control, DockedLocation.DockedLeft, ChildPaneStyle.VerticalSplit);
                areaPane.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
                areaPane.Panes[0].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.True;
                areaPane.Panes[0].Text = "";
                areaPane.Panes[1].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
                // Every pane in this group is locked: it cannot be closed, dragged or floated, and
                // the area itself cannot float either.
                foreach (DockableControlPane dockpan in areaPane.Panes)
                {
                    dockpan.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
                    dockpan.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
                    dockpan.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
                }

                // The first left area is kept here because areaPane is reused for left2Control,
                // and both left areas are resized further down.
                DockAreaPane left1Area = areaPane;
                // left2Control becomes a second, separate left area with the same caption and
                // locking rules, so it also needs at least two controls.
                areaPane = m_dockMan.DockControls(left2Control, DockedLocation.DockedLeft, ChildPaneStyle.VerticalSplit);
                areaPane.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
                areaPane.Panes[0].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.True;
                areaPane.Panes[0].Text = "";
                areaPane.Panes[1].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
                foreach (DockableControlPane dockpan in areaPane.Panes)
                {
                    dockpan.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
                    dockpan.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
                    dockpan.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
                }

                //LayoutFile읽기
                string fileName = "";
                // When the layout file exists, loading it replaces the computed sizing below.
                // Otherwise the sizes are derived from the main form's client area.
                if (System.IO.File.Exists(fileName))
                {
                    this._LoadlayoutFile(fileName);
                }
                else
                {
                    // Finds the main form by name among the open forms. If it is not open, or is
                    // of another type, the as cast yields null and no sizing is applied.
                    frm_FTPMain mainForm = System.Windows.Forms.Application.OpenForms["frm_FTPMain"] as frm_FTPMain;

                    if (mainForm != null)
                    {
                        // Worked example: a 1200x800 client area gives the bottom area 1200x200
                        // (800/4), and each left area 600x600 (width 1200/2, height 800 minus
                        // 200).
                        m_dockMan.ControlPanes[0].DockAreaPane.Size = new Size(mainForm.ClientSize.Width, mainForm.ClientSize.Height / 4);
                        // Pane index 0 is in the bottom group; the left areas are the ones
                        // returned by DockControls for left1Control and left2Control.
                        left1Area.Size = new Size(mainForm.ClientSize.Width / 2, mainForm.ClientSize.Height - m_dockMan.ControlPanes[0].DockAreaPane.Size.Height);
                        // areaPane now refers to the left2Control area, so both left areas get the
                        // same size.
                        areaPane.Size = new Size(mainForm.ClientSize.Width / 2, mainForm.ClientSize.Height - m_dockMan.ControlPanes[0].DockAreaPane.Size.Height);
                    }
                }
            }
            finally
            {
                m_dockMan.ResumeLayout();
            }
        }

        /// <summary>
        /// 도킹 매니저 설정[Horizontal Style]
        /// </summary>
        /// <param name="bottom1Control">하단 그룹.UL.LV (Local)</param>
        /// <param name="bottom2Control">하단 그룹.UL.LV (Remote)</param>
        /// <param name="bottom3Control">하단 그룹.UL.Q</param>
        /// <returns></returns>
        public void SetStyleHorizontal(Control[] bottom1Control, Control[] bottom2Control, Control[] bottom3Control)
        {
            try
            {
                m_dockMan.SuspendLayout();
                DockAreaPane areaPane = null;

                // All three groups are docked at the bottom edge with horizontal splits, each as
                // its own area. The first group only needs one control, because only Panes[0] is
                // touched.
                areaPane = m_dockMan.DockControls(bottom1Control, DockedLocation.DockedBottom, ChildPaneStyle.HorizontalSplit);
                areaPane.Panes[0].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;

                // bottom2Control must hold at least two controls, since Panes[1] is read. Its
                // panes get the same caption and locking rules as the left groups in the vertical
                // style.
                areaPane = m_dockMan.DockControls(bottom2Control, DockedLocation.DockedBottom, ChildPaneStyle.HorizontalSplit);
                areaPane.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
                areaPane.Panes[0].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.True;
                areaPane.Panes[0].Text = "";
                areaPane.Panes[1].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
                foreach (DockableControlPane dockpan in areaPane.Panes)
                {
                    dockpan.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
                    dockpan.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
                    dockpan.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
                }

                // bottom3Control follows the same rules as bottom2Control and likewise needs at
                // least two controls.
                areaPane = m_dockMan.DockControls(bottom3Control, DockedLocation.DockedBottom, ChildPaneStyle.HorizontalSplit);
                areaPane.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
                areaPane.Panes[0].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.True;
                areaPane.Panes[0].Text = "";
                areaPane.Panes[1].Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
                foreach (DockableControlPane dockpan in areaPane.Panes)
                {
                    dockpan.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
                    dockpan.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
                    dockpan.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
                }

                //LayoutFile읽기
                string fileName = "";
                // The branches are ordered the other way round from SetStyleVertical but choose
                // the same way: load the file if it exists, otherwise compute sizes.
                if (!System.IO.File.Exists(fileName))
                {
                    frm_FTPMain mainForm = System.Windows.Forms.Application.OpenForms["frm_FTPMain"] as frm_FTPMain;

                    if (mainForm != null)
                    {
                        // Worked example: with a 1200x800 client area, the area holding
                        // ControlPanes[0] becomes 1200x133 (800/6, truncated) and the area holding
                        // ControlPanes[1] becomes 1200x266 (800/3). If both panes sit in the same
                        // area, the second assignment wins.
                        m_dockMan.ControlPanes[0].DockAreaPane.Size = new Size(mainForm.ClientSize.Width, mainForm.ClientSize.Height / 6);
                        m_dockMan.ControlPanes[1].DockAreaPane.Size = new Size(mainForm.ClientSize.Width, mainForm.ClientSize.Height / 3);
                    }
                }
                else
                {
                    this._LoadlayoutFile(fileName);
                }
            }
            finally
            {
                m_dockMan.ResumeLayout();
            }
        }

        /// <summary>
        /// 실제 파일을 읽는 부분.
        /// </summary>
        /// <param name="fileName"></param>
        private void _LoadlayoutFile(string fileName)
        {
        }

        /// <summary>
        /// 그룹패널에서 [하단 / 윕도우] 변경시 사이즈 변경
        /// </summary>
        /// <param name="layOut"></param>
        public void SaveDockSize(USER_API.FTPUILAYOUT layOut)
        {
            try
            {
                // BaseDirectory normally ends with a directory separator, so appending LocalDB
                // directly gives a folder beside the executable. Any exception here is swallowed.
                string path = AppDomain.CurrentDomain.BaseDirectory + @"LocalDB";
            }
            catch
            { }
        }
        #region Properties
        /// <summary>
        /// Dockmanager 설정
        /// </summary>
        public UltraDockManager DockMan
        {
            // Write-only; it must be set before InitDockMan or either SetStyle method runs,
            // because they dereference the field without a null check.
            set { m_dockMan = value; }
        }
        #endregion
    }
    #region [[[ Help Classes ... ]]]
    /// <summary>
    /// 폴더, 파일 선택상태 체크
    /// </summary>
    class CheckSelectedItem
    {
        /// <summary>
        /// UltraListView - 폴더, 파일 선택상태 체크
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static bool IsSelectedListView(Infragistics.Win.UltraWinListView.UltraListView sender)
        {
            // Every item's COL_TYPE sub-item Tag must hold a ListViewItemType. A missing or
            // different Tag makes the cast at the next line throw, and this method does not catch
            // it.
            string headerNmMain = ListViewConst.LocalListViewHeader.COL_TYPE.ToString();

            // Returns false when nothing is selected or when every selected item is UP_ITEM,
            // the parent-folder row.
            foreach (Infragistics.Win.UltraWinListView.UltraListViewItem uItem in sender.SelectedItems)
            {
                ListViewConst.ListViewItemType iByte = (ListViewConst.ListViewItemType)uItem.SubItems[headerNmMain].Tag;
                if (iByte != ListViewConst.ListViewItemType.UP_ITEM)
                {
                    return true;                   //하나라도 체크했으면 바로 끝냄
                }
            }
            return false;
        }

        /// <summary>
        /// ListView - 폴더, 파일 선택상태 체크
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static bool IsSelectedBasicListView(System.Windows.Forms.ListView sender)
        {
            // The index of the type column depends on the control's name: 6 for lsv_Local and 9
            // for any other list view. A list view passed here must follow one of those two column
            // layouts.
            int subItemIdx = 0;
            if (sender.Name == "lsv_Local")
            {
                subItemIdx = 6;
            }
            else
            {
                subItemIdx = 9;
            }
            foreach (System.Windows.Forms.ListViewItem item in sender.SelectedItems)
            {
                // This follows the same rule as the UltraListView version: it returns true at the
                // first selected item that is not UP_ITEM, and an unexpected Tag throws.
                ListViewConst.ListViewItemType items = (ListViewConst.ListViewItemType)item.SubItems[subItemIdx].Tag;
                if (items != ListViewConst.ListViewItemType.UP_ITEM)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// UltraListView - 모두 선택
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static void SelectAll(Infragistics.Win.UltraWinListView.UltraListView sender)
        {
            try
            {
                // Items are collected first and added in one AddRange call. The ".." row,
                // recognized only by its text, is left out. Any exception is swallowed, so a
                // failure leaves the selection as it was before the call.
                List<Infragistics.Win.UltraWinListView.UltraListViewItem> lstItem = new List<Infragistics.Win.UltraWinListView.UltraListViewItem>(sender.Items.Count);

                foreach (Infragistics.Win.UltraWinListView.UltraListViewItem uItem in sender.Items)
                {
                    if (uItem.Text != "..")
                    {
                        lstItem.Add(uItem);
                    }
                }
                sender.SelectedItems.AddRange(lstItem.ToArray());
            }
            catch { }
        }

        /// <summary>
        /// ListView - 모두 선택
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static void SelectAll(System.Windows.Forms.ListView sender)
        {
            try
            {
                // Selects each item except ".." one at a time. Items that were already selected
                // stay selected. If an exception is swallowed partway through, the items handled
                // so far remain selected.
                foreach (System.Windows.Forms.ListViewItem item in sender.Items)
                {
                    if (item.Text != "..")
                    {
                        item.Selected = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// UltraListView - 반전 선택
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static void SelectInverse(Infragistics.Win.UltraWinListView.UltraListView sender)
        {
            try
            {
                // Collects the items that are neither ".." nor currently selected, then clears the
                // selection and adds only those. For example, if the ".." row was selected, it
                // ends up deselected.
                List<Infragistics.Win.UltraWinListView.UltraListViewItem> lstItem = new List<Infragistics.Win.UltraWinListView.UltraListViewItem>(sender.Items.Count);

                foreach (Infragistics.Win.UltraWinListView.UltraListViewItem  uItem in sender.Items)
                {
                    if (uItem.Text != ".." && uItem.IsSelected == false)
                    {
                        lstItem.Add(uItem);
                    }
                }
                sender.SelectedItems.Clear();
                sender.SelectedItems.AddRange(lstItem.ToArray());
            }
            catch { }
        }

        /// <summary>
        /// ListView - 반전 선택
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static void SelectInverse(System.Windows.Forms.ListView sender)
        {
            try
            {
                foreach (System.Windows.Forms.ListViewItem item in sender.Items)
                {
                    if (item.Text != "..")
                    {
                        // Toggles each item except "..". Unlike the UltraListView version, a ".."
                        // row that was already selected stays selected.
                        item.Selected = (item.Selected) ? false : true;
                    }
                }
            }
            catch { }
        }
        
    }
    #endregion
}
