// Stand-in for the Infragistics WinForms controls (UltraNavigationBar and its locations), written from the program's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc.UltraWinNavigationBar;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Breadcrumb bar: a drop-down list showing the current location's ancestors and children.
    /// Picking an entry makes it current and raises SelectedLocationChanged.
    /// </summary>
    public class UltraNavigationBar : ComboBox, ISupportInitialize
    {
        readonly UltraNavigationBarLocation m_rootLocation;
        readonly UltraNavigationBarEventManager m_eventManager = new UltraNavigationBarEventManager();
        UltraNavigationBarLocation m_currentLocation;

        public event SelectedLocationChangedHandler SelectedLocationChanged;

        public UltraNavigationBar()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            PathSeparator = "\\";
            m_rootLocation = new UltraNavigationBarLocation(null, "", "");
            m_currentLocation = m_rootLocation;
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// NonAutoSizeHeight is only stored, and the combo box keeps its own height. In
        /// Infragistics this value is the height the bar takes when it does not size itself.
        /// </summary>
        public int NonAutoSizeHeight { get; set; }

        /// <summary>Joins the location parts of a full path.</summary>
        public string PathSeparator { get; set; }

        public UltraNavigationBarLocation RootLocation { get { return m_rootLocation; } }

        public UltraNavigationBarEventManager EventManager { get { return m_eventManager; } }

        /// <summary>Makes the location with this full path the current one (display only).</summary>
        public void NavigateTo(string fullPath, bool flag)
        {
            UltraNavigationBarLocation location = FromFullPath(fullPath);
            if (location == null)
                return;
            m_currentLocation = location;
            _FillEntries();
        }

        /// <summary>
        /// Finds the location whose full path (its ancestors' and its own Text, or Key where
        /// IncludeTextInFullPath is false, joined with PathSeparator) equals fullPath; null if none.
        /// </summary>
        public UltraNavigationBarLocation FromFullPath(string fullPath)
        {
            return _Find(m_rootLocation, null, fullPath);
        }

        UltraNavigationBarLocation _Find(UltraNavigationBarLocation location, string parentPath, string fullPath)
        {
            string path = parentPath == null ? location.PathPart : parentPath + PathSeparator + location.PathPart;
            if (path == fullPath)
                return location;
            if (!fullPath.StartsWith(path + PathSeparator, StringComparison.Ordinal))
                return null;
            for (int i = 0; i < location.Locations.Count; i++)
            {
                UltraNavigationBarLocation found = _Find(location.Locations[i], path, fullPath);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Lists the ancestors of the current location, the location itself and its children.</summary>
        void _FillEntries()
        {
            List<UltraNavigationBarLocation> chain = new List<UltraNavigationBarLocation>();
            for (UltraNavigationBarLocation location = m_currentLocation; location != null; location = location.Parent)
                chain.Insert(0, location);

            BeginUpdate();
            Items.Clear();
            for (int i = 0; i < chain.Count; i++)
                Items.Add(new Entry(chain[i], i));
            int currentIndex = chain.Count - 1;
            for (int i = 0; i < m_currentLocation.Locations.Count; i++)
                Items.Add(new Entry(m_currentLocation.Locations[i], chain.Count));
            SelectedIndex = currentIndex;
            EndUpdate();
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            Entry entry = SelectedItem as Entry;
            if (entry == null)
                return;
            m_currentLocation = entry.Location;
            if (SelectedLocationChanged != null
                && m_eventManager.IsEnabled(UltraNavigationBarEventIds.SelectedLocationChanged)
                && m_eventManager.IsEnabled(UltraNavigationBarEventIds.SelectionChanged))
            {
                SelectedLocationChanged(this, new SelectedLocationChangedEventArgs(entry.Location));
            }
            _FillEntries();
        }

        class Entry
        {
            public readonly UltraNavigationBarLocation Location;
            readonly int m_depth;

            public Entry(UltraNavigationBarLocation location, int depth)
            {
                Location = location;
                m_depth = depth;
            }

            public override string ToString()
            {
                return new string(' ', m_depth * 2) + (string.IsNullOrEmpty(Location.Text) ? Location.Key : Location.Text);
            }
        }
    }

    /// <summary>One location of the bar; locations form a tree under RootLocation.</summary>
    public class UltraNavigationBarLocation
    {
        readonly UltraNavigationBarLocationsCollection m_locations;
        readonly UltraNavigationBarLocationSettings m_settings = new UltraNavigationBarLocationSettings();

        internal UltraNavigationBarLocation(UltraNavigationBarLocation parent, string key, string text)
        {
            Parent = parent;
            Key = key;
            Text = text;
            IncludeTextInFullPath = true;
            m_locations = new UltraNavigationBarLocationsCollection(this);
        }

        public string Key { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public bool IncludeTextInFullPath { get; set; }
        public UltraNavigationBarLocation Parent { get; private set; }
        /// <summary>
        /// Settings.Appearance is never read by this stub, so a location's image and colours are
        /// not shown. UltraNavigationBar draws each location with its appearance.
        /// </summary>
        public UltraNavigationBarLocationSettings Settings { get { return m_settings; } }
        public UltraNavigationBarLocationsCollection Locations { get { return m_locations; } }

        /// <summary>This location's part of a full path.</summary>
        internal string PathPart { get { return IncludeTextInFullPath ? Text : Key; } }

        /// <summary>Drops the child locations; the location keeps its Parent so it can still be removed.</summary>
        public void Dispose()
        {
            m_locations.Clear();
        }
    }

    public class UltraNavigationBarLocationSettings
    {
        readonly Appearance m_appearance = new Appearance();

        public Appearance Appearance { get { return m_appearance; } }
    }

    public class UltraNavigationBarLocationsCollection
    {
        readonly UltraNavigationBarLocation m_owner;
        readonly List<UltraNavigationBarLocation> m_items = new List<UltraNavigationBarLocation>();

        internal UltraNavigationBarLocationsCollection(UltraNavigationBarLocation owner)
        {
            m_owner = owner;
        }

        public int Count { get { return m_items.Count; } }

        public UltraNavigationBarLocation this[int index] { get { return m_items[index]; } }

        public UltraNavigationBarLocation Add(string key, string text)
        {
            UltraNavigationBarLocation location = new UltraNavigationBarLocation(m_owner, key, text);
            m_items.Add(location);
            return location;
        }

        public void Remove(UltraNavigationBarLocation location)
        {
            m_items.Remove(location);
        }

        public void Clear()
        {
            m_items.Clear();
        }
    }
}

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    public enum UltraNavigationBarEventIds { SelectedLocationChanged, SelectionChanged }

    /// <summary>Switches the bar's events off and on.</summary>
    public class UltraNavigationBarEventManager
    {
        readonly HashSet<UltraNavigationBarEventIds> m_disabled = new HashSet<UltraNavigationBarEventIds>();

        public void Enable(UltraNavigationBarEventIds id)
        {
            m_disabled.Remove(id);
        }

        public void Disable(UltraNavigationBarEventIds id)
        {
            m_disabled.Add(id);
        }

        internal bool IsEnabled(UltraNavigationBarEventIds id)
        {
            return !m_disabled.Contains(id);
        }
    }

    public class SelectedLocationChangedEventArgs : EventArgs
    {
        readonly UltraNavigationBarLocation m_selectedLocation;

        internal SelectedLocationChangedEventArgs(UltraNavigationBarLocation selectedLocation)
        {
            m_selectedLocation = selectedLocation;
        }

        public UltraNavigationBarLocation SelectedLocation { get { return m_selectedLocation; } }
    }

    public delegate void SelectedLocationChangedHandler(object sender, SelectedLocationChangedEventArgs e);
}
