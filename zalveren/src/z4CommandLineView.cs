/*
 * Lets the user edit the options listed by the eCL enum in a form built at run time, then applies
 * them. On load it reads saved values from z4commandline.xml and builds one group box per option,
 * holding a label and an input control chosen by the option's e_CL_TYPE, with saved values
 * overriding the defaults. On OK it reads the controls back, adds the options to Z4CommandLine and
 * writes the values back to the same file. Cancel changes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using renteNex;

namespace zalveren
{
    public class z4CommandLineView : Form
    {
        private IContainer components;

        private FlowLayoutPanel m_flowLayoutPanel;

        private Button m_btnOK;

        private Button m_btnCancel;

        /// <summary>
        /// Saved value per option as text: the checkbox state as a bool string, the typed text, or
        /// the combo's selected index as a number.
        /// </summary>
        private SortedList<eCL, string> m_slSetValue = new SortedList<eCL, string>();

        protected z4CommandLineView()
        {
            InitializeComponent();
        }

        private void z4CommandLineView_Load(object sender, EventArgs e)
        {
            try
            {
                // If the read fails, the defaults are used; a saved value that only fails when
                // parsed later is handled by the retry loop below.
                z4xml.XmlDeSerializeFromFileForDic(m_slSetValue, "z4commandline.xml");
            }
            catch (Exception exception)
            {
                Z4Log.WriteException(exception);
                MessageBox.Show("z4commandline의 저장값이 문제가 있어 기본값을 로딩 합니다.");
            }
            // Builds the controls, and if any step throws, for example a saved combo index that no
            // longer exists or a saved checkbox value that is not a bool, it clears the panel and
            // saved values and rebuilds from the defaults alone.
            while (true)
            {
                try
                {
                    string[] keyNames = Enum.GetNames(typeof(eCL));
                    foreach (string keyName in keyNames)
                    {
                        GroupBox groupBox = new GroupBox();
                        groupBox.Size = new Size(332, 58);
                        eCL key = (eCL)Enum.Parse(typeof(eCL), keyName);
                        // Options whose slot 0 holds a bool get no control; otherwise slot 0 gives
                        // the control type, slot 1 the default, slot 3 the title suffix and slot 4
                        // the label text.
                        object parameter = GEI.GetParameter<eCL>(key, 0);
                        if (!(parameter is bool))
                        {
                            string title = key.ToString();
                            string shortDesc = (string)GEI.GetParameter<eCL>(key, 3);
                            groupBox.Text = title + "(" + shortDesc + ")";
                            Label label = new Label();
                            // The label is added first so that the input control becomes
                            // Controls[1], which m_btnOK_Click depends on.
                            groupBox.Controls.Add(label);
                            label.Location = new Point(7, 39);
                            label.AutoSize = true;
                            label.Text = (string)GEI.GetParameter<eCL>(key, 4);
                            Control control = null;
                            e_CL_TYPE clType = (e_CL_TYPE)GEI.GetParameter<eCL>(key, 0);
                            switch (clType)
                            {
                                case e_CL_TYPE.IsExist:
                                {
                                    CheckBox checkBox = new CheckBox();
                                    checkBox.Checked = (bool)GEI.GetParameter<eCL>(key, 1);
                                    control = checkBox;
                                    control.Text = "true or false";
                                    if (m_slSetValue.ContainsKey(key))
                                    {
                                        checkBox.Checked = bool.Parse(m_slSetValue[key]);
                                    }
                                    break;
                                }
                                case e_CL_TYPE.Text:
                                {
                                    control = new TextBox();
                                    control.Text = (string)GEI.GetParameter<eCL>(key, 1);
                                    if (m_slSetValue.ContainsKey(key))
                                    {
                                        control.Text = m_slSetValue[key];
                                    }
                                    break;
                                }
                                case e_CL_TYPE.Combo:
                                {
                                    ComboBox comboBox = new ComboBox();
                                    comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                                    Type type = (Type)GEI.GetParameter<eCL>(key, 1);
                                    // Items follow the order of the enum's names, and the saved
                                    // value is an index into that list, so a saved "2" selects the
                                    // third name.
                                    string[] names = Enum.GetNames(type);
                                    foreach (string item in names)
                                    {
                                        comboBox.Items.Add(item);
                                    }
                                    comboBox.SelectedIndex = 0;
                                    control = comboBox;
                                    if (m_slSetValue.ContainsKey(key))
                                    {
                                        comboBox.SelectedIndex = int.Parse(m_slSetValue[key]);
                                    }
                                    break;
                                }
                                default:
                                    throw new Exception("switch-clType");
                            }
                            groupBox.Controls.Add(control);
                            control.Location = new Point(8, 14);
                            // The tag carries the option key back to m_btnOK_Click.
                            control.Tag = key;
                            m_flowLayoutPanel.Controls.Add(groupBox);
                        }
                    }
                    break;
                }
                catch (Exception exception2)
                {
                    Z4Log.WriteException(exception2);
                    MessageBox.Show("z4commandline의 저장값이 문제가 있어 기본값을 로딩 합니다.");
                    m_flowLayoutPanel.Controls.Clear();
                    m_slSetValue.Clear();
                }
            }
            // Sizes the form to end 64 pixels below the last group box, which needs at least one
            // option to have been added.
            base.Height = m_flowLayoutPanel.Controls[m_flowLayoutPanel.Controls.Count - 1].Bottom + 64;
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            // Replaces the whole saved set with what the controls now hold.
            m_slSetValue.Clear();
            foreach (Control control in m_flowLayoutPanel.Controls)
            {
                // Each non-button child is one of the group boxes built on load.
                if (!(control is Button))
                {
                    eCL key = (eCL)control.Controls[1].Tag;
                    e_CL_TYPE clType = (e_CL_TYPE)GEI.GetParameter<eCL>(key, 0);
                    switch (clType)
                    {
                        case e_CL_TYPE.IsExist:
                        {
                            CheckBox checkBox = (CheckBox)control.Controls[1];
                            m_slSetValue.Add(key, checkBox.Checked.ToString());
                            // An unchecked box is saved as false but not added to Z4CommandLine; a
                            // checked one is added with an empty value.
                            if (checkBox.Checked)
                            {
                                Z4CommandLine.Add(key, string.Empty);
                            }
                            break;
                        }
                        case e_CL_TYPE.Text:
                        {
                            // Text options are added even when they are empty.
                            m_slSetValue.Add(key, control.Controls[1].Text);
                            Z4CommandLine.Add(key, control.Controls[1].Text);
                            break;
                        }
                        case e_CL_TYPE.Combo:
                        {
                            ComboBox comboBox = (ComboBox)control.Controls[1];
                            // The file keeps the index, while Z4CommandLine receives the selected
                            // enum name.
                            m_slSetValue.Add(key, comboBox.SelectedIndex.ToString());
                            Z4CommandLine.Add(key, control.Controls[1].Text);
                            break;
                        }
                        default:
                            throw new Exception("switch-clType");
                    }
                }
            }
            z4xml.XmlSerializeToFileForDic(m_slSetValue, "z4commandline.xml");
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The constructor is protected, so this is how the view is shown, modally.
        /// </summary>
        public static DialogResult Open()
        {
            z4CommandLineView f = new z4CommandLineView();
            return f.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            base.SuspendLayout();
            this.m_flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_flowLayoutPanel.AutoScroll = true;
            this.m_flowLayoutPanel.Location = new System.Drawing.Point(0, 28);
            this.m_flowLayoutPanel.Name = "m_flowLayoutPanel";
            this.m_flowLayoutPanel.Size = new System.Drawing.Size(351, 324);
            this.m_flowLayoutPanel.TabIndex = 0;
            this.m_btnOK.Location = new System.Drawing.Point(0, -1);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 2;
            this.m_btnOK.Text = "옵션적용";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(m_btnOK_Click);
            this.m_btnCancel.Location = new System.Drawing.Point(81, -1);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "취소";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(m_btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            base.ClientSize = new System.Drawing.Size(353, 352);
            base.Controls.Add(this.m_btnCancel);
            base.Controls.Add(this.m_btnOK);
            base.Controls.Add(this.m_flowLayoutPanel);
            base.Name = "z4CommandLineView";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "z4CommandLineView";
            base.Load += new System.EventHandler(z4CommandLineView_Load);
            base.Shown += new System.EventHandler(z4CommandLineView_Shown);
            base.ResumeLayout(false);
        }

        private void z4CommandLineView_Shown(object sender, EventArgs e)
        {
            // Gives the apply button the initial focus.
            m_btnOK.Focus();
        }
    }
}
