// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win.Misc: label, button, group box), written from the program's callers.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>Static text; a plain Label.</summary>
    public class UltraLabel : Label
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyleInner { get; set; }
        public UIElementBorderStyle BorderStyleOuter { get; set; }

        /// <summary>Mono's Label draws no line taller than itself; this draws it clipped, as the control does.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ClientSize.Height <= Font.Height)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.Left);
        }
    }

    /// <summary>Push button; a plain Button, so it can be a form's AcceptButton / CancelButton.</summary>
    public class UltraButton : Button
    {
        Appearance m_appearance = new Appearance();

        /// <summary>Shows the appearance's image on the button.</summary>
        public Appearance Appearance
        {
            get { return m_appearance; }
            set { m_appearance = value; Image = value == null ? null : value.Image as Image; }
        }

        public Size ImageSize { get; set; }
    }

    /// <summary>Container with a caption; a plain GroupBox.</summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public Appearance HeaderAppearance { get; set; } = new Appearance();

        public void BeginInit() { }
        public void EndInit() { }
    }
}
