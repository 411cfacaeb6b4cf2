// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win.UltraWinListView), written from the program's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// A ListView in Details view with keyed columns; each item keeps a value per column key
    /// (hidden columns included) and shows the visible ones.
    /// </summary>
    public class UltraListView : System.Windows.Forms.ListView, ISupportInitialize
    {
        readonly UltraListViewItemsCollection m_items;
        readonly UltraListViewSelectedItemsCollection m_selectedItems;
        readonly UltraListViewMainColumn m_mainColumn;
        readonly UltraListViewSubItemColumnsCollection m_subItemColumns;
        readonly UltraListViewDetailsSettings m_viewSettingsDetails;
        readonly UltraListViewIconsSettings m_viewSettingsIcons = new UltraListViewIconsSettings();
        readonly UltraListViewListSettings m_viewSettingsList = new UltraListViewListSettings();
        readonly UltraListViewThumbnailsSettings m_viewSettingsThumbnails = new UltraListViewThumbnailsSettings();
        readonly UltraListViewItemSettings m_itemSettings = new UltraListViewItemSettings();

        public UltraListView()
        {
            base.View = System.Windows.Forms.View.Details;
            FullRowSelect = true;
            HideSelection = false;
            m_items = new UltraListViewItemsCollection(this);
            m_selectedItems = new UltraListViewSelectedItemsCollection(this);
            m_mainColumn = new UltraListViewMainColumn(this);
            m_subItemColumns = new UltraListViewSubItemColumnsCollection(this);
            m_viewSettingsDetails = new UltraListViewDetailsSettings(this);
        }

        public void BeginInit() { }

        public void EndInit() { }

        public new UltraListViewItemsCollection Items { get { return m_items; } }

        public new UltraListViewSelectedItemsCollection SelectedItems { get { return m_selectedItems; } }

        /// <summary>Only the details view is shown.</summary>
        public new UltraListViewStyle View { get; set; }

        public UltraListViewDetailsSettings ViewSettingsDetails { get { return m_viewSettingsDetails; } }

        /// <summary>
        /// These three image lists are only stored and read by nothing here. In Infragistics each
        /// one supplies the images for its own view.
        /// </summary>
        public UltraListViewIconsSettings ViewSettingsIcons { get { return m_viewSettingsIcons; } }

        public UltraListViewListSettings ViewSettingsList { get { return m_viewSettingsList; } }

        public UltraListViewThumbnailsSettings ViewSettingsThumbnails { get { return m_viewSettingsThumbnails; } }

        public UltraListViewItemSettings ItemSettings { get { return m_itemSettings; } }

        public UltraListViewSubItemColumnsCollection SubItemColumns { get { return m_subItemColumns; } }

        public UltraListViewMainColumn MainColumn { get { return m_mainColumn; } }

        /// <summary>
        /// selectableAreaOnly is ignored, so any point on a row, as GetItemAt finds it, gives that
        /// row. In Infragistics, true limits hits to the item's selectable area.
        /// </summary>
        public UltraListViewItem ItemFromPoint(int x, int y, bool selectableAreaOnly)
        {
            ListViewItem item = GetItemAt(x, y);
            return item == null ? null : (UltraListViewItem)item.Tag;
        }

        /// <summary>The columns shown: the main column, then the sub-item columns visible in details view.</summary>
        internal List<UltraListViewColumnBase> VisibleColumns()
        {
            List<UltraListViewColumnBase> columns = new List<UltraListViewColumnBase>();
            columns.Add(m_mainColumn);
            foreach (UltraListViewSubItemColumn column in m_subItemColumns.Items)
            {
                if (column.VisibleInDetailsView != DefaultableBoolean.False)
                    columns.Add(column);
            }
            return columns;
        }

        /// <summary>Rebuilds the headers and every row after a column change.</summary>
        internal void RefreshColumns()
        {
            base.Columns.Clear();
            foreach (UltraListViewColumnBase column in VisibleColumns())
                base.Columns.Add(column.Text ?? "", column is UltraListViewSubItemColumn ? ((UltraListViewSubItemColumn)column).Width : 200);
            foreach (UltraListViewItem item in m_items)
                item.RefreshRow();
        }
    }

    public enum UltraListViewStyle { Details, Tile, Thumbnails }

    public enum SelectionType { Default, Extended }

    public enum ColumnAutoSizeMode { VisibleItems }

    public enum Sorting { None, Ascending, Descending }

    public class UltraListViewDetailsSettings
    {
        readonly UltraListView m_owner;

        internal UltraListViewDetailsSettings(UltraListView owner)
        {
            m_owner = owner;
        }

        /// <summary>Row icons, by index.</summary>
        public ImageList ImageList { get { return m_owner.SmallImageList; } set { m_owner.SmallImageList = value; } }
    }

    public class UltraListViewIconsSettings
    {
        public ImageList ImageList { get; set; }
    }

    public class UltraListViewListSettings
    {
        public ImageList ImageList { get; set; }
    }

    public class UltraListViewThumbnailsSettings
    {
        public ImageList ImageList { get; set; }
    }

    public class UltraListViewItemSettings
    {
        public SelectionType SelectionType { get; set; }
    }

    public abstract class UltraListViewItemBase
    {
        object m_value;
        Appearance m_appearance;

        public object Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                OnChanged();
            }
        }

        public object Tag { get; set; }

        public Appearance Appearance
        {
            get
            {
                if (m_appearance == null)
                {
                    m_appearance = new Appearance();
                    m_appearance.Changed += delegate { OnChanged(); };
                }
                return m_appearance;
            }
        }

        public string Key { get; set; }

        public string Text { get { return m_value == null ? "" : m_value.ToString(); } }

        internal abstract void OnChanged();
    }

    /// <summary>One row; shown by a ListViewItem whose Tag is this item.</summary>
    public class UltraListViewItem : UltraListViewItemBase
    {
        readonly UltraListViewSubItemsCollection m_subItems;
        internal readonly ListViewItem ListItem = new ListViewItem();
        internal UltraListView Owner;

        public UltraListViewItem(object value, UltraListViewSubItem[] subItems)
        {
            m_subItems = new UltraListViewSubItemsCollection(this);
            ListItem.Tag = this;
            Value = value;
            if (subItems != null)
            {
                foreach (UltraListViewSubItem subItem in subItems)
                    m_subItems.Set(subItem);
            }
        }

        public bool IsSelected { get { return ListItem.Selected; } }

        public void Activate()
        {
            ListItem.Focused = true;
        }

        public UltraListViewSubItemsCollection SubItems { get { return m_subItems; } }

        internal override void OnChanged()
        {
            RefreshRow();
        }

        /// <summary>Writes the visible columns' values (and the row icon) into the ListViewItem.</summary>
        internal void RefreshRow()
        {
            if (Owner == null)
                return;
            List<UltraListViewColumnBase> columns = Owner.VisibleColumns();
            while (ListItem.SubItems.Count < columns.Count)
                ListItem.SubItems.Add("");
            while (ListItem.SubItems.Count > columns.Count && ListItem.SubItems.Count > 1)
                ListItem.SubItems.RemoveAt(ListItem.SubItems.Count - 1);
            ListItem.Text = Text;
            for (int i = 1; i < columns.Count; i++)
            {
                UltraListViewSubItemColumn column = (UltraListViewSubItemColumn)columns[i];
                string text = m_subItems[column.Key].Text;
                // Any non-null Editor only appends " %" to the text, and an empty value stays
                // blank. In Infragistics the editor itself draws the cell.
                ListItem.SubItems[i].Text = column.Editor != null && text != "" ? text + " %" : text;
            }
            // Only an int Image from the item's appearance is applied, as an index into the
            // details image list. Colours, fonts and non-int images are ignored, unlike
            // Infragistics.
            if (Appearance.Image is int)
                ListItem.ImageIndex = (int)Appearance.Image;
        }
    }

    /// <summary>One cell, addressed by its column key.</summary>
    public class UltraListViewSubItem : UltraListViewItemBase
    {
        internal UltraListViewItem Item;

        public UltraListViewSubItem() { }

        public UltraListViewSubItem(object value, string key)
        {
            Value = value;
            Key = key;
        }

        internal override void OnChanged()
        {
            if (Item != null)
                Item.RefreshRow();
        }
    }

    /// <summary>Cells of a row by column key; a cell exists as soon as it is asked for.</summary>
    public class UltraListViewSubItemsCollection
    {
        readonly UltraListViewItem m_item;
        readonly Dictionary<string, UltraListViewSubItem> m_subItems = new Dictionary<string, UltraListViewSubItem>();

        internal UltraListViewSubItemsCollection(UltraListViewItem item)
        {
            m_item = item;
        }

        public UltraListViewSubItem this[string key]
        {
            get
            {
                UltraListViewSubItem subItem;
                if (!m_subItems.TryGetValue(key, out subItem))
                {
                    subItem = new UltraListViewSubItem();
                    subItem.Key = key;
                    Set(subItem);
                }
                return subItem;
            }
        }

        public UltraListViewSubItem this[int index] { get { return this[m_item.Owner.SubItemColumns.Items[index].Key]; } }

        public UltraListViewSubItem this[UltraListViewSubItemColumn column] { get { return this[column.Key]; } }

        internal void Set(UltraListViewSubItem subItem)
        {
            subItem.Item = m_item;
            m_subItems[subItem.Key ?? ""] = subItem;
        }
    }

    /// <summary>The rows; enumerates a copy, so rows may be removed while it runs.</summary>
    public class UltraListViewItemsCollection : IEnumerable
    {
        readonly UltraListView m_owner;
        readonly List<UltraListViewItem> m_items = new List<UltraListViewItem>();

        internal UltraListViewItemsCollection(UltraListView owner)
        {
            m_owner = owner;
        }

        public int Count { get { return m_items.Count; } }

        public UltraListViewItem this[int index] { get { return m_items[index]; } }

        public UltraListViewItem Add(string key)
        {
            UltraListViewItem item = new UltraListViewItem(null, null);
            item.Key = key;
            Insert(item);
            return item;
        }

        void Insert(UltraListViewItem item)
        {
            item.Owner = m_owner;
            m_items.Add(item);
            item.RefreshRow();
            ((System.Windows.Forms.ListView)m_owner).Items.Add(item.ListItem);
        }

        /// <summary>Index of the row with this Key, or -1.</summary>
        public int IndexOf(string key)
        {
            return m_items.FindIndex(delegate(UltraListViewItem item) { return item.Key == key; });
        }

        public void RemoveAt(int index)
        {
            UltraListViewItem item = m_items[index];
            m_items.RemoveAt(index);
            item.ListItem.Remove();
            item.Owner = null;
        }

        public object SyncRoot { get { return ((ICollection)m_items).SyncRoot; } }

        public void AddRange(UltraListViewItem[] items)
        {
            foreach (UltraListViewItem item in items)
                Insert(item);
        }

        public void Clear()
        {
            m_items.Clear();
            ((System.Windows.Forms.ListView)m_owner).Items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.ToArray().GetEnumerator();
        }
    }

    public class UltraListViewSelectedItemsCollection : IEnumerable
    {
        readonly UltraListView m_owner;

        internal UltraListViewSelectedItemsCollection(UltraListView owner)
        {
            m_owner = owner;
        }

        System.Windows.Forms.ListView.SelectedListViewItemCollection Selected
        {
            get { return ((System.Windows.Forms.ListView)m_owner).SelectedItems; }
        }

        public int Count { get { return Selected.Count; } }

        public void AddRange(UltraListViewItem[] items)
        {
            foreach (UltraListViewItem item in items)
                Add(item);
        }

        public void Add(UltraListViewItem item)
        {
            item.ListItem.Selected = true;
        }

        public void Clear()
        {
            foreach (UltraListViewItem item in this)
                item.ListItem.Selected = false;
        }

        public IEnumerator GetEnumerator()
        {
            List<UltraListViewItem> items = new List<UltraListViewItem>();
            foreach (ListViewItem item in Selected)
                items.Add((UltraListViewItem)item.Tag);
            return items.GetEnumerator();
        }
    }

    public abstract class UltraListViewColumnBase
    {
        string m_text;
        internal readonly UltraListView Owner;

        internal UltraListViewColumnBase(UltraListView owner)
        {
            Owner = owner;
        }

        public string Key { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                Owner.RefreshColumns();
            }
        }

        /// <summary>
        /// Sorting, AllowMoving and AllowSorting are only stored. Rows are never sorted and columns
        /// never move, unlike Infragistics.
        /// </summary>
        public Sorting Sorting { get; set; }

        public DefaultableBoolean AllowMoving { get; set; }

        public DefaultableBoolean AllowSorting { get; set; }
    }

    public class UltraListViewMainColumn : UltraListViewColumnBase
    {
        internal UltraListViewMainColumn(UltraListView owner) : base(owner) { }
    }

    public class UltraListViewSubItemColumn : UltraListViewColumnBase
    {
        DefaultableBoolean m_visibleInDetailsView;
        int m_width = 100;
        readonly Appearance m_headerAppearance = new Appearance();

        internal UltraListViewSubItemColumn(UltraListView owner) : base(owner) { }

        /// <summary>
        /// Only stored: the base ListView lets every column be resized, unlike Infragistics, where
        /// False locks the width.
        /// </summary>
        public DefaultableBoolean AllowSizing { get; set; }

        /// <summary>False hides the column; its cells keep their values.</summary>
        public DefaultableBoolean VisibleInDetailsView
        {
            get { return m_visibleInDetailsView; }
            set
            {
                m_visibleInDetailsView = value;
                Owner.RefreshColumns();
            }
        }

        public Appearance HeaderAppearance { get { return m_headerAppearance; } }

        public int Width
        {
            get { return m_width; }
            set
            {
                m_width = value;
                Owner.RefreshColumns();
            }
        }

        public Type DataType { get; set; }

        /// <summary>
        /// Only stored: widths come from Width alone, unlike Infragistics, which sizes the column
        /// to the visible items.
        /// </summary>
        public ColumnAutoSizeMode AutoSizeMode { get; set; }

        /// <summary>A progress-bar editor: the cell is shown as "NN %".</summary>
        public object Editor { get; set; }
    }

    public class UltraListViewSubItemColumnsCollection
    {
        internal readonly List<UltraListViewSubItemColumn> Items = new List<UltraListViewSubItemColumn>();
        readonly UltraListView m_owner;

        internal UltraListViewSubItemColumnsCollection(UltraListView owner)
        {
            m_owner = owner;
        }

        public int Count { get { return Items.Count; } }

        public UltraListViewSubItemColumn this[string key]
        {
            get { return Items.Find(delegate(UltraListViewSubItemColumn column) { return column.Key == key; }); }
        }

        public UltraListViewSubItemColumn Add(string key)
        {
            UltraListViewSubItemColumn column = new UltraListViewSubItemColumn(m_owner);
            column.Key = key;
            Items.Add(column);
            m_owner.RefreshColumns();
            return column;
        }
    }

    public class ItemExitedEditModeEventArgs : EventArgs
    {
        /// <summary>
        /// Nothing in this class sets Item, so it is always null, and this stub has no edit mode.
        /// In Infragistics it gives the item that left edit mode.
        /// </summary>
        public UltraListViewItem Item { get; private set; }
    }

    public class UltraListViewIconicImageAreaUIElement : UIElement { }

    public class UltraListViewImageUIElement : UIElement
    {
        public bool Scaled { get; set; }
    }
}
