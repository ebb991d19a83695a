/*
 * Options for staggering the progress of the selected sketch groups. Chase type and chase length
 * are edited with the library's own parameter editors on a group's settings. Every change raises
 * ValueChanged so that the sketch follows live; the caller restores the groups on Cancel.
 */
using ZenriVel.CommonControls;
using ZenriVel.Sequence.MotionEffects;

namespace ZenriVel.MotionEffectUI
{
    public class FormStaggerOptions : FormFixedDialog
    {
        /// <summary>
        /// A scratch group used only for its Chase and ChaseLength parameters, which the library's
        /// editors below edit; ChaseType and ChaseLength read and write them.
        /// </summary>
        private readonly SketchGroup settings = new SketchGroup();
        private readonly ComboBox comboBoxOrder;
        private readonly NumericUpDown numericUpDownStart;
        private readonly NumericUpDown numericUpDownEnd;
        private readonly NumericUpDown numericUpDownOverlap;
        private readonly CheckBox checkBoxStartTimes;
        private readonly CheckBox checkBoxEndTimes;
        private readonly ParmEnumUI chaseTypeUI;
        private readonly ParmStartStopUI chaseLengthUI;

        public event EventHandler? ValueChanged;

        public FormStaggerOptions()
        {
            Text = "Stagger Groups";
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            comboBoxOrder = new ComboBox { Name = "comboBoxOrder", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
            // Names are shown with underscores as spaces; list position must equal the enum value,
            // since StaggerOrder casts SelectedIndex straight back, which holds while the values
            // run 0, 1, 2 in declaration order.
            comboBoxOrder.Items.AddRange(Enum.GetNames(typeof(SketchStaggerOrder)).Select(n => n.Replace('_', ' ')).OfType<object>().ToArray());
            // Set before any handler is attached at the end of the constructor, so building the
            // form raises no ValueChanged.
            comboBoxOrder.SelectedIndex = 0;
            tableLayoutPanel.Controls.Add(new Label { Text = "Order:", AutoSize = true });
            tableLayoutPanel.Controls.Add(comboBoxOrder);
            numericUpDownStart = AddPercent(tableLayoutPanel, "numericUpDownStart", "Start time %:", 0);
            numericUpDownEnd = AddPercent(tableLayoutPanel, "numericUpDownEnd", "End time %:", 100);
            numericUpDownOverlap = AddPercent(tableLayoutPanel, "numericUpDownOverlap", "Overlap %:", 0);
            // The two check boxes fill the two columns of one row.
            checkBoxStartTimes = new CheckBox { Name = "checkBoxStartTimes", Text = "Stagger start times", Checked = true, AutoSize = true };
            checkBoxEndTimes = new CheckBox { Name = "checkBoxEndTimes", Text = "Stagger end times", Checked = true, AutoSize = true };
            tableLayoutPanel.Controls.Add(checkBoxStartTimes);
            tableLayoutPanel.Controls.Add(checkBoxEndTimes);
            // Both editors get the table and the scratch group's parameters; their edits are
            // noticed through the parameters' own ValueChanged, subscribed below, not through the
            // editors.
            chaseTypeUI = new ParmEnumUI(tableLayoutPanel, settings.Chase);
            chaseLengthUI = new ParmStartStopUI(tableLayoutPanel, settings.ChaseLength);
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            tableLayoutPanel.Controls.Add(buttonOK);
            tableLayoutPanel.Controls.Add(buttonCancel);
            Controls.Add(tableLayoutPanel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(520, 330);

            comboBoxOrder.SelectedIndexChanged += OnValueChanged;
            checkBoxStartTimes.CheckedChanged += OnValueChanged;
            checkBoxEndTimes.CheckedChanged += OnValueChanged;
            settings.Chase.ValueChanged += OnValueChanged;
            settings.ChaseLength.ValueChanged += OnValueChanged;
        }

        public SketchStaggerOrder StaggerOrder => (SketchStaggerOrder)comboBoxOrder.SelectedIndex;

        /// <summary>
        /// The spinners hold whole percents; 25 becomes 0.25, the fraction StaggerSelectedGroups
        /// computes with.
        /// </summary>
        public double StartPercent => (double)numericUpDownStart.Value / 100;

        public double EndPercent => (double)numericUpDownEnd.Value / 100;

        public double OverlapPercent => (double)numericUpDownOverlap.Value / 100;

        public bool StartTimes => checkBoxStartTimes.Checked;

        public bool EndTimes => checkBoxEndTimes.Checked;

        public SketchGroup.ChaseType ChaseType
        {
            get => settings.Chase.Value;
            set => settings.Chase.Value = value;
        }

        /// <summary>
        /// Chase length travels as the parameter's string form, so the caller can copy it between
        /// groups with ToString and FromString.
        /// </summary>
        public string ChaseLength
        {
            get => settings.ChaseLength.ToString();
            set => settings.ChaseLength.FromString(value);
        }

        /// <summary>
        /// Range 0 to 100; the initial value must lie in it or NumericUpDown throws
        /// ArgumentOutOfRangeException. Label and spinner take one row of the two-column table, and
        /// the handler is attached after the value is set, so setting it raises nothing.
        /// </summary>
        private NumericUpDown AddPercent(TableLayoutPanel tableLayoutPanel, string name, string label, decimal value)
        {
            NumericUpDown numericUpDown = new NumericUpDown { Name = name, Minimum = 0, Maximum = 100, Value = value };
            tableLayoutPanel.Controls.Add(new Label { Text = label, AutoSize = true });
            tableLayoutPanel.Controls.Add(numericUpDown);
            numericUpDown.ValueChanged += OnValueChanged;
            return numericUpDown;
        }

        /// <summary>
        /// Every source is re-raised with this form as sender, which Stagger_ValueChanged needs to
        /// read the options back.
        /// </summary>
        private void OnValueChanged(object? sender, EventArgs e) => ValueChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>The sketch shows the stagger of the settings as they open, so that OK at once applies them.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnValueChanged(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the handlers on the scratch group's parameters and the two editors need
                // releasing here; the form's own controls are disposed with the form.
                settings.Chase.ValueChanged -= OnValueChanged;
                settings.ChaseLength.ValueChanged -= OnValueChanged;
                chaseTypeUI.Dispose();
                chaseLengthUI.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
