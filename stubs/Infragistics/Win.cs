// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win), written from the program's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics
{
    /// <summary>Placeholder: the program only imports this namespace.</summary>
    public static class NamespacePlaceholder { }
}

namespace Infragistics.Shared
{
    /// <summary>Placeholder: the program only imports this namespace.</summary>
    public static class NamespacePlaceholder { }
}

namespace Infragistics.Shared.Serialization
{
    /// <summary>Placeholder: the program only imports this namespace.</summary>
    public static class NamespacePlaceholder { }
}

namespace Infragistics.Win.AppStylistSupport
{
    /// <summary>Placeholder: the program only imports this namespace.</summary>
    public static class NamespacePlaceholder { }
}

namespace Infragistics.Win.Editors
{
    /// <summary>Placeholder: the program only imports this namespace.</summary>
    public static class NamespacePlaceholder { }
}

namespace Infragistics.Win.Layout
{
    /// <summary>Placeholder: the program only imports this namespace.</summary>
    public static class NamespacePlaceholder { }
}

namespace Infragistics.Win.AppStyling
{
    /// <summary>Application styles are not applied by the stand-in.</summary>
    public static class StyleManager
    {
        public static void Load(string fileName) { }
    }
}

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>Designer component; does nothing.</summary>
    public class AppStylistRuntime : System.ComponentModel.Component
    {
        public AppStylistRuntime(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }
    }
}

namespace Infragistics.Win
{
    /// <summary>Visual attributes of an element; the controls that show an image read Image.</summary>
    public class Appearance
    {
        internal event EventHandler Changed;
        object m_image;

        /// <summary>An Image, an ImageList index (int) or an ImageList key (string); setting it raises Changed.</summary>
        public object Image { get { return m_image; } set { m_image = value; OnChanged(); } }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor2 { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public string TextHAlignAsString { get; set; }
        public string TextVAlignAsString { get; set; }
        public HAlign TextHAlign { get; set; }
        public VAlign TextVAlign { get; set; }
        public object Tag { get; set; }

        void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>Resolves Image against an image list (index or key) or returns it when it is an Image.</summary>
        internal Image ResolveImage(System.Windows.Forms.ImageList imageList)
        {
            if (m_image is Image)
                return (Image)m_image;
            if (imageList == null)
                return null;
            if (m_image is int)
            {
                int index = (int)m_image;
                return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
            }
            if (m_image is string && imageList.Images.ContainsKey((string)m_image))
                return imageList.Images[(string)m_image];
            return null;
        }
    }

    public enum DefaultableBoolean { Default, True, False }

    public enum HAlign { Default, Center, Right }

    public enum VAlign { Default, Middle }

    public enum GradientStyle { Default, Vertical, Horizontal }

    public enum HeaderStyle { Default, Standard }

    public enum UIElementBorderStyle { Default, None, Dotted, Solid, Rounded1, TwoColor }

    public enum ButtonDisplayStyle { Always }

    public enum DropDownStyle { Default, DropDownList }

    public enum TextPlacement { Right }

    /// <summary>One entry of an UltraComboEditor or UltraOptionSet list.</summary>
    public class ValueListItem
    {
        string m_displayText;
        internal ValueListItemsCollection Owner;

        public ValueListItem() { }

        internal ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            m_displayText = displayText;
        }

        public object DataValue { get; set; }

        public string DisplayText
        {
            get { return m_displayText ?? (DataValue == null ? "" : DataValue.ToString()); }
            set { m_displayText = value; if (Owner != null) Owner.OnChanged(); }
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>Items of a combo editor or option set; tells the owner when it changes.</summary>
    public class ValueListItemsCollection : IEnumerable
    {
        readonly List<ValueListItem> m_items = new List<ValueListItem>();
        internal event EventHandler Changed;

        public int Count { get { return m_items.Count; } }

        public ValueListItem this[int index] { get { return m_items[index]; } }

        public void AddRange(ValueListItem[] items)
        {
            foreach (ValueListItem item in items)
            {
                item.Owner = this;
                m_items.Add(item);
            }
            OnChanged();
        }

        public void Clear()
        {
            m_items.Clear();
            OnChanged();
        }

        public ValueListItem Insert(int index, object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            item.Owner = this;
            m_items.Insert(index, item);
            OnChanged();
            return item;
        }

        internal int IndexOf(ValueListItem item)
        {
            return m_items.IndexOf(item);
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    /// <summary>Element of a control's drawing; only reached from a creation filter that is never installed.</summary>
    public class UIElement
    {
        public object GetContext(Type type) { return null; }
        public UIElement GetDescendant(Type type) { return null; }
        public Rectangle Rect { get; set; }
        public Rectangle RectInsideBorders { get { return Rect; } }
    }

    [Flags]
    public enum DrawPhase { None = 0, BeforeDrawFocus = 1 }

    public struct UIElementDrawParams { }

    public interface IUIElementDrawFilter
    {
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
    }

    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }

    public class CheckEditor
    {
        public delegate void AfterCheckStateChangedHandler(object sender, EventArgs e);
    }

    public static class DrawUtility
    {
        public static Bitmap IconToBitmap(Icon icon)
        {
            return icon.ToBitmap();
        }
    }
}
