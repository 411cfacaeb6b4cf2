// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win.UltraWinProgressBar), written from the program's callers.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>Progress bar; Value may pass Maximum (the bar then shows full).</summary>
    public class UltraProgressBar : ProgressBar
    {
        int m_maximum = 100;
        int m_value;

        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance FillAppearance { get; set; } = new Appearance();
        public DefaultableBoolean UseOsThemes { get; set; }
        public bool TextVisible { get; set; }

        public new int Maximum
        {
            get { return m_maximum; }
            set { m_maximum = value; _Show(); }
        }

        public new int Value
        {
            get { return m_value; }
            set { m_value = value; _Show(); }
        }

        void _Show()
        {
            base.Minimum = 0;
            base.Maximum = Math.Max(m_maximum, 0);
            base.Value = Math.Max(0, Math.Min(m_value, base.Maximum));
        }
    }

    /// <summary>Constructed by the transfer list's set-up and never used.</summary>
    public class PercentSetting
    {
    }

    /// <summary>Marks a list column whose cells show a progress bar.</summary>
    public class ProgressBarEditor
    {
        public ProgressBarStyle Style { get; set; }
    }

    public enum ProgressBarStyle { SegmentedPartial }
}
