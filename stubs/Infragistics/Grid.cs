// Stand-in for the Infragistics WinForms controls (namespaces Infragistics.Win.UltraWinGrid and UltraWinScrollBar), written from the program's callers.
// No grid is ever created by the program: these types only let the unused grid set-up code compile.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle { Default, Office2007 }
}

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// This stub control paints nothing and holds no rows, unlike UltraGrid, and its layout
    /// settings are only stored.
    /// </summary>
    public class UltraGrid : Control
    {
        public UltraGridLayout DisplayLayout { get; } = new UltraGridLayout();
        public DefaultableBoolean UseOsThemes { get; set; }
    }

    public class UltraGridLayout
    {
        public DefaultableBoolean CaptionVisible { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBarLook ScrollBarLook { get; } = new ScrollBarLook();
        public BandsCollection Bands { get; } = new BandsCollection();
    }

    public class ScrollBarLook
    {
        public Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle ViewStyle { get; set; }
    }

    public class UltraGridOverride
    {
        public int DefaultRowHeight { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public Appearance RowSelectorAppearance { get; set; } = new Appearance();
        public HeaderStyle RowSelectorStyle { get; set; }
        public RowSelectorNumberStyle RowSelectorNumberStyle { get; set; }
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public HeaderStyle HeaderStyle { get; set; }
        public RowSizing RowSizing { get; set; }
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public SelectType SelectTypeRow { get; set; }
    }

    public class BandsCollection
    {
        readonly List<UltraGridBand> m_bands = new List<UltraGridBand>();

        public UltraGridBand this[int index]
        {
            get
            {
                while (m_bands.Count <= index)
                    m_bands.Add(new UltraGridBand());
                return m_bands[index];
            }
        }
    }

    public class UltraGridBand
    {
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
    }

    public class ColumnsCollection
    {
        readonly Dictionary<string, UltraGridColumn> m_columns = new Dictionary<string, UltraGridColumn>();

        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn column;
                if (!m_columns.TryGetValue(key, out column))
                    m_columns[key] = column = new UltraGridColumn();
                return column;
            }
        }
    }

    public class UltraGridColumn
    {
        public Activation CellActivation { get; set; }
        public ColumnStyle Style { get; set; }
        public ColumnHeader Header { get; } = new ColumnHeader();
        public int Width { get; set; }
        public bool Hidden { get; set; }
        public Control EditorControl { get; set; }
        public Appearance CellAppearance { get; } = new Appearance();
        public bool LockedWidth { get; set; }
    }

    public class ColumnHeader
    {
        public string Caption { get; set; }
        public Appearance Appearance { get; } = new Appearance();
        public int VisiblePosition { get; set; }
    }

    public enum RowSelectorNumberStyle { ListIndex }

    public enum RowSizing { Fixed }

    public enum SelectType { Single }

    public enum Activation { Disabled }

    public enum ColumnStyle { CheckBox, Image }

    public class InitializeLayoutEventArgs : EventArgs
    {
        /// <summary>
        /// Layout is a fresh layout tied to no grid, unlike Infragistics, where it is the grid's
        /// own display layout. Settings made on it here therefore reach nothing.
        /// </summary>
        public UltraGridLayout Layout { get; } = new UltraGridLayout();
    }

    public class InitializeRowEventArgs : EventArgs
    {
    }
}
