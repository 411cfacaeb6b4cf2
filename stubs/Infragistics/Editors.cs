// Stand-in for the Infragistics WinForms controls (namespace Infragistics.Win.UltraWinEditors), written from the program's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Check box; CheckStateChanged and then AfterCheckStateChanged are raised once per change of the
    /// state, also when Checked is set (Mono's CheckBox raises only CheckedChanged then).
    /// </summary>
    public class UltraCheckEditor : CheckBox
    {
        CheckState m_raisedState;

        public event CheckEditor.AfterCheckStateChangedHandler AfterCheckStateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            OnCheckStateChanged(e);
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            if (CheckState == m_raisedState)
                return;
            m_raisedState = CheckState;
            base.OnCheckStateChanged(e);
            if (AfterCheckStateChanged != null)
                AfterCheckStateChanged(this, e);
        }
    }

    /// <summary>Drop-down list of ValueListItems; ValueChanged fires when the selection changes.</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        readonly ValueListItemsCollection m_items = new ValueListItemsCollection();
        bool m_filling;

        public event EventHandler ValueChanged;

        public UltraComboEditor()
        {
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            m_items.Changed += delegate { _FillItems(); };
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// The value set here is only stored. The list always stays a non-editable drop-down list,
        /// unlike Infragistics, where DropDownStyle.DropDown lets text be typed.
        /// </summary>
        public new DropDownStyle DropDownStyle { get; set; }

        public new ValueListItemsCollection Items { get { return m_items; } }

        /// <summary>Shows the items again, keeping the selected item selected; raises no ValueChanged.</summary>
        void _FillItems()
        {
            object selected = SelectedItem;
            m_filling = true;
            BeginUpdate();
            base.Items.Clear();
            foreach (ValueListItem item in m_items)
                base.Items.Add(item);
            EndUpdate();
            if (selected != null)
                SelectedIndex = m_items.IndexOf((ValueListItem)selected);
            m_filling = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (ValueChanged != null && !m_filling)
                ValueChanged(this, e);
        }
    }

    /// <summary>Number field; Value is an int, Min/MaxValue bound it.</summary>
    public class UltraNumericEditor : NumericUpDown, ISupportInitialize
    {
        public UltraNumericEditor()
        {
            Maximum = int.MaxValue;
        }

        public new object Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
        }

        public object MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = Convert.ToDecimal(value); }
        }

        public object MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = Convert.ToDecimal(value); }
        }

        public char PromptChar { get; set; }
        /// <summary>
        /// Only stored: the base NumericUpDown always shows its spin buttons, unlike Infragistics,
        /// where this setting decides whether they appear.
        /// </summary>
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
    }

    /// <summary>Radio group: one RadioButton per item; CheckedIndex is the checked one (-1 for none).</summary>
    public class UltraOptionSet : FlowLayoutPanel, ISupportInitialize
    {
        readonly ValueListItemsCollection m_items = new ValueListItemsCollection();
        int m_checkedIndex = -1;

        public UltraOptionSet()
        {
            WrapContents = false;
            m_items.Changed += delegate { _FillButtons(); };
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Border style and item spacing are only stored and never reach the buttons, unlike
        /// Infragistics, which draws the border and spaces the items by them.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get; set; }
        public int ItemSpacingHorizontal { get; set; }
        public int ItemSpacingVertical { get; set; }

        public ValueListItemsCollection Items { get { return m_items; } }

        public int CheckedIndex
        {
            get { return m_checkedIndex; }
            set
            {
                m_checkedIndex = value;
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = (i == value);
            }
        }

        void _FillButtons()
        {
            Controls.Clear();
            foreach (ValueListItem item in m_items)
            {
                RadioButton button = new RadioButton();
                button.AutoSize = true;
                button.Text = item.DisplayText;
                button.CheckedChanged += _ButtonCheckedChanged;
                Controls.Add(button);
            }
            CheckedIndex = m_checkedIndex < Controls.Count ? m_checkedIndex : -1;
        }

        void _ButtonCheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (button.Checked)
                m_checkedIndex = Controls.IndexOf(button);
        }
    }

    /// <summary>Picture; Image takes an Image.</summary>
    public class UltraPictureBox : PictureBox
    {
        public Color BorderShadowColor { get; set; }

        public new object Image
        {
            get { return base.Image; }
            set { base.Image = value as Image; }
        }
    }

    /// <summary>Text field; ValueChanged follows TextChanged.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        public event EventHandler ValueChanged;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Only stored: no colour or font from it reaches the text box, unlike Infragistics.
        /// </summary>
        public Appearance Appearance { get; set; } = new Appearance();

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (ValueChanged != null)
                ValueChanged(this, e);
        }
    }
}
