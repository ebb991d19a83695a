/*
 * Connects a range slider panel to the start/end integer values, transition points, frequency and
 * mode of a ParmStartStop, and shows the mode as an icon beside the slider. The panel stores its
 * positions as fractions from 0 to 1, and this control converts them to integers between Minimum
 * and Maximum whenever values are read or written. Edits from the panel, the arrow keys, the mode
 * dialog or the property setters all pass through OnValueChanged. While Update or FromString load
 * a whole parameter, OnValueChanged holds the event back and raises it at most once at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZenriVel.Sequence.MotionEffects;

// ReSharper disable once CheckNamespace
namespace ZenriVel.MotionEffectUI
{
    public class StartStopSlider : UserControl
    {
        /// <summary>
        /// Changes smaller than this are treated as no change, so TransitionStart, TransitionEnd
        /// and FrequencyOrAcc do not raise ValueChanged for rounding-level differences.
        /// </summary>
        private const double Tolerance = 0.0001;

        private IntRangeMode mode;
        private double transitionStart;
        private double transitionEnd = 1;
        private string parmLabel;
        private double frequencyOrAcc;
        /// <summary>
        /// When false, OnValueChanged only counts the call in skippedEventCount. Update and
        /// FromString clear it so that a batch of property writes raises one event instead of
        /// several.
        /// </summary>
        private bool canRaiseEvent = true;
        /// <summary>
        /// The number of change notifications held back while canRaiseEvent was false; a value
        /// above zero makes Update and FromString raise a single event afterwards.
        /// </summary>
        private int skippedEventCount = 0;

        /// <summary>
        /// The properties are set before InitializeComponent, so their setters must not touch
        /// panel1 or pictureBox1. TransitionStart keeps its default 0, so only TransitionEnd and
        /// FrequencyOrAcc raise events here, and no handler is attached yet.
        /// </summary>
        public StartStopSlider()
        {
            Maximum = 100;
            TransitionEnd = 1;
            FrequencyOrAcc = ParmStartStopUI.DefaultFrequency;
            InitializeComponent();
            panel1.KeyDown += Panel1_KeyDown;
            panel1.ValueChanged += Panel1_ValueChanged;
        }

		[Description("Raised when the value of the ValueStart or ValueEnd property is changed"),
		 // ReSharper disable once UnusedMember.Global
		 Category("Action")]
		public event EventHandler ValueChanged;
		
		[Description("The highest possible value"),
		 DefaultValue(100),
		 // ReSharper disable once UnusedAutoPropertyAccessor.Global
		 Category("Behavior")]
		public int Maximum { get; set; }
		
		[Description("The lowest possible value"),
		 DefaultValue(0),
		 // ReSharper disable once UnusedAutoPropertyAccessor.Global
		 Category("Behavior")]
		public int Minimum { get; set; }

		/// <summary>
		/// Values are clamped into [0, 1] before the tolerance check, so a value of 1.5 is stored
		/// as 1, and it raises nothing if the current value is already 1.
		/// </summary>
		public double TransitionStart
		{
			get => transitionStart;
			set
			{
				var snap = Math.Clamp(value, 0, 1);
				if (Math.Abs(snap - transitionStart) <= Tolerance) 
					return;
				transitionStart = snap;
				OnValueChanged();
			}
		}
		
		public double TransitionEnd
		{
			get => transitionEnd;
			set
			{
				var snap = Math.Clamp(value, 0, 1);
				if (Math.Abs(snap - transitionEnd) <= Tolerance) 
					return;
				transitionEnd = snap;
				OnValueChanged();
			}
		}
		
		/// <summary>
		/// Unlike the transition points, this value is not clamped; any double is accepted.
		/// </summary>
		public double FrequencyOrAcc
		{
			get => frequencyOrAcc;
			set {
				if (Math.Abs(value - frequencyOrAcc) <= Tolerance)
					return;
				frequencyOrAcc = value;
				OnValueChanged();
			}
		}

		public string StartLabel
		{
			get => panel1.StartLabel ?? string.Empty;
			set => panel1.StartLabel = value;
		}
	
		public string EndLabel
		{
			get => panel1.EndLabel ?? string.Empty;
			set => panel1.EndLabel = value;
		}

		[Category("Behavior")]
		public IntRangeMode Mode
		{
			get => mode;
			// Changing the mode swaps the icon and locks or unlocks the panel. An IntRangeMode
			// value not listed in the switch throws before any state other than the mode field is
			// changed.
			set
			{
				if (mode == value) 
					return;
				
				mode = value;
				pictureBox1.Image = value switch
				{
					IntRangeMode.Locked => Properties.Resources.StartStopLocked,
					IntRangeMode.MusicNote => Properties.Resources.StartStopMusicNote,
					IntRangeMode.Linear => Properties.Resources.StartStopLinear,
					IntRangeMode.LinearHold => Properties.Resources.StartStopLinearHold,
					IntRangeMode.EaseIn => Properties.Resources.StartStopSlow,
					IntRangeMode.EaseOut => Properties.Resources.StartStopFast,
					IntRangeMode.Saw => Properties.Resources.StartStopSaw,
					IntRangeMode.Sine => Properties.Resources.StartStopSine,
					IntRangeMode.Step => Properties.Resources.StartStopStep,
					IntRangeMode.Oscillate => Properties.Resources.StartStopOscillate,
					IntRangeMode.DampedOsc => Properties.Resources.StartStopDampedOsc,
					IntRangeMode.Triangle => Properties.Resources.StartStopTriangle,
					_ => throw new InvalidEnumArgumentException("Unrecognized IntRangeMode")
				};
				// Setting IsLocked makes the panel raise its own ValueChanged. The handler is
				// detached around that write so the change is reported once, by the OnValueChanged
				// call below, instead of twice.
				panel1.ValueChanged -= Panel1_ValueChanged;
				panel1.IsLocked = (value == IntRangeMode.Locked);
				panel1.ValueChanged += Panel1_ValueChanged;
				OnValueChanged();
			}
		}

		public string TextSeparator => " to ";

		/// <summary>
		/// Can be zero when Minimum equals Maximum; Value2Percent divides by it.
		/// </summary>
		private double ValueSpan => Maximum - Minimum;

        /// <summary>
        /// Reads the panel's fractions and rounds them to integers in the Minimum..Maximum range.
        /// </summary>
        public void GetValues(out int valueStart, out int valueEnd)
        {
            panel1.GetPercentages(out var pct1, out var pct2);
            valueStart = Percent2Value(pct1);
            valueEnd = Percent2Value(pct2);
        }
        
        /// <summary>
        /// Bounds must be set before Update, because Update converts StartValue and EndValue to
        /// fractions using Minimum and Maximum. pictureBox1.Enabled only decides whether the mode
        /// icon takes clicks.
        /// </summary>
        public void Init(ParmStartStop range)
        {
            parmLabel = range.Label;
            Minimum = range.Minimum;
            Maximum = range.Maximum;
            panel1.StartLabel = range.StartLabel;
            panel1.EndLabel = range.EndLabel;
            pictureBox1.Enabled = range.UserCanChangeMode;
            Update(range);
        }

        /// <summary>
        /// Converts both integers to fractions and compares them with the panel's current
        /// fractions. The panel is rewritten and the event raised only if either one moved by more
        /// than 0.001. For example, with a range of 0..100 one unit is 0.01, so a single step is
        /// always seen as a change.
        /// </summary>
        public void SetValues(int valueStart, int valueEnd)
        {
            panel1.GetPercentages(out var prev1, out var prev2);
		
            var pct1 = Value2Percent(valueStart);
            var pct2 = Value2Percent(valueEnd);
		
            if (Math.Abs(pct1 - prev1) <= 0.001 && Math.Abs(pct2 - prev2) <= 0.001) 
                return;

            panel1.SetPercentages(pct1, pct2);
            OnValueChanged();
        }
        
        /// <summary>
        /// Saw and Sine return to their start, so they show three values, for example "10 to 90 to
        /// 10". Locked shows only the start value, and the other modes show "start to end".
        /// </summary>
        public string ToDisplayString()
        {
            GetValues(out var valueStart, out var valueEnd);
            return mode switch
            {
                IntRangeMode.Locked => valueStart.ToString(CultureInfo.InvariantCulture),
                IntRangeMode.Saw => $"{valueStart}{TextSeparator}{valueEnd}{TextSeparator}{valueStart}",
                IntRangeMode.Sine => $"{valueStart}{TextSeparator}{valueEnd}{TextSeparator}{valueStart}",
                _ => $"{valueStart}{TextSeparator}{valueEnd}"
            };
        }	

		/// <summary>
		/// Mode is applied first, because its IsLocked change rewrites the panel fractions.
		/// panel1.Init then sets the lock state and the positions directly without raising panel
		/// events. The setters above only add to skippedEventCount, and one event follows if any of
		/// them reported a change.
		/// </summary>
		public void Update(ParmStartStop parm)
        {
            canRaiseEvent = false;
            Mode = parm.Mode;
			TransitionStart = parm.TransitionStart;
			TransitionEnd = parm.TransitionEnd;
			FrequencyOrAcc = parm.OscillationFrequency;
			panel1.Init(parm.Mode == IntRangeMode.Locked, Value2Percent(parm.StartValue), Value2Percent(parm.EndValue));
			canRaiseEvent = true;
            
            if (skippedEventCount > 0)
                OnValueChanged();
        }

        public override string ToString()
        {
            GetValues(out var start, out var end);
            return ParmStartStop.Serialize(Mode, start, end, TransitionStart, TransitionEnd, FrequencyOrAcc);
        }

        /// <summary>
        /// If the string does not parse, nothing changes and no event is raised. On success the
        /// same batched sequence as Update is applied.
        /// </summary>
        public void FromString(string stringValue)
        {
            if (ParmStartStop.TryParse(stringValue, out var start, out var end, out var transitionStart, out var transitionEnd,
                    out var oscillationFrequency, out var mode))
            {
                canRaiseEvent = false;
				Mode = mode;
				TransitionStart = transitionStart;
				TransitionEnd = transitionEnd;
				FrequencyOrAcc = oscillationFrequency;
				panel1.Init(mode == IntRangeMode.Locked, Value2Percent(start), Value2Percent(end));
				canRaiseEvent = true;
                
                if (skippedEventCount > 0)
                    OnValueChanged();
			}
        }

		/// <summary>
		/// Each notification in this control passes through here. A successful raise resets the
		/// count of held-back notifications.
		/// </summary>
		protected virtual void OnValueChanged()
		{
            if (canRaiseEvent)
            {
                skippedEventCount = 0;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                ++skippedEventCount;
            }
		}

		/// <summary>
		/// Rounds half up. For example, with Minimum 0, Maximum 100 and pct 0.456: 45.6 + 0.5 =
		/// 46.1, which truncates to 46.
		/// </summary>
		private int Percent2Value(double pct)
		{
			return Minimum + (int)(pct * ValueSpan + 0.5);
		}
		
		/// <summary>
		/// Inverse of Percent2Value before rounding; with Minimum 20 and Maximum 120, a value of 45
		/// gives 25 / 100 = 0.25.
		/// </summary>
		private double Value2Percent(int value)
		{
			return (value - Minimum) / ValueSpan;
		}

		/// <summary>
		/// Double-clicking the slider toggles between Locked and Linear; from any other mode it
		/// goes to Locked.
		/// </summary>
		private void Panel1_DoubleClick(object sender, EventArgs e)
		{
			Mode = Mode == IntRangeMode.Locked ? IntRangeMode.Linear : IntRangeMode.Locked;
		}

		private void Panel1_ValueChanged(object sender, EventArgs e)
		{
			OnValueChanged();
		}

		/// <summary>
		/// Left and Right move the start value by one unit, and with Shift they move the end value
		/// instead. End moves are ignored in Locked mode, where the panel keeps end equal to start.
		/// The key is marked handled even at a bound, where no move happens.
		/// </summary>
		private void Panel1_KeyDown(object sender, KeyEventArgs e)
		{
			GetValues(out var valueStart, out var valueEnd);
			var newStart = valueStart;
			var newEnd = valueEnd;

			switch (e.KeyData)
			{
				case Keys.Left:
					if (newStart > Minimum)
                        --newStart;
					e.Handled = true;
					break;

				case Keys.Right:
					if (newStart < Maximum)
                        ++newStart;
					e.Handled = true;
					break;

				case Keys.Left | Keys.Shift:
					if (newEnd > Minimum && Mode != IntRangeMode.Locked)
                        --newEnd;
					e.Handled = true;
					break;

				case Keys.Right | Keys.Shift:
					if (newEnd < Maximum && Mode != IntRangeMode.Locked)
                        ++newEnd;
					e.Handled = true;
					break;
			}
			
			// Skips SetValues for other keys and for moves blocked at Minimum or Maximum.
			if (valueStart == newStart && valueEnd == newEnd) 
                return;
            
			SetValues(newStart, newEnd);
		}

		/// <summary>
		/// The dialog receives this control and may change it while open. The current state is
		/// saved first so that a result other than OK can undo those changes.
		/// </summary>
		private void PictureBox1_Click(object sender, EventArgs e)
		{
			using var dlg = new FormIntRangeModeCustomize(this);
			
			if (!string.IsNullOrEmpty(parmLabel))
				dlg.Text += $" - {parmLabel}";
			
			var prevMode = Mode;
			GetValues(out var prevValue1, out var prevValue2);
			var prevTransitionStart = TransitionStart;
			var prevTransitionEnd = TransitionEnd;
			var prevFrequencyOrAcc = FrequencyOrAcc;
			
			// Mode is restored before the values because changing the lock state rewrites the
			// panel fractions; the saved values are then written over them.
			if (dlg.ShowDialog(this) != DialogResult.OK)
			{
				Mode = prevMode;
				SetValues(prevValue1, prevValue2);
				TransitionStart = prevTransitionStart;
				TransitionEnd = prevTransitionEnd;
				FrequencyOrAcc = prevFrequencyOrAcc;
			}
		}

        private void PictureBox1_MouseEnter(object sender, EventArgs e)
        {
            pictureBox1.BackColor = SystemColors.ButtonHighlight;
        }             

        private void PictureBox1_MouseLeave(object sender, EventArgs e)
        {
            pictureBox1.BackColor = SystemColors.Control;
        }             

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
		private StartStopSliderPanel panel1;
		private PictureBox pictureBox1;

		/// <summary>
		/// components is only disposed when present, but the KeyDown handler is detached from
		/// panel1 on every call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			panel1.KeyDown -= Panel1_KeyDown;
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
			panel1 = new StartStopSliderPanel();
			pictureBox1 = new PictureBox();
			tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            //
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			tableLayoutPanel1.Controls.Add(panel1, 0, 0);
			tableLayoutPanel1.Controls.Add(pictureBox1, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(1, 0, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(175, 54);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
			panel1.DoubleClick += Panel1_DoubleClick;
			panel1.Dock = DockStyle.Fill;
			panel1.EndLabel = null;
			panel1.IsLocked = true;
			panel1.Location = new Point(0, 0);
			panel1.Margin = new Padding(0);
			panel1.Name = "panel1";
			panel1.Size = new Size(147, 54);
			panel1.StartLabel = null;
			panel1.TabIndex = 1;
			panel1.TabStop = true;
			// 
			// pictureBox1
			//
			pictureBox1.Anchor = AnchorStyles.None;
			pictureBox1.BorderStyle = BorderStyle.FixedSingle;
			pictureBox1.Image = Properties.Resources.StartStopLocked;
			pictureBox1.Location = new Point(150, 16);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(22, 22);
			pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			pictureBox1.TabIndex = 3;
			pictureBox1.TabStop = false;
			pictureBox1.Click += PictureBox1_Click;
			pictureBox1.MouseEnter += PictureBox1_MouseEnter;
			pictureBox1.MouseLeave += PictureBox1_MouseLeave;
			// 
			// StartStopSlider
			//
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			Margin = new Padding(4, 3, 4, 3);
			Name = "StartStopSlider";
			Size = new Size(175, 54);
			tableLayoutPanel1.ResumeLayout(false);
			((ISupportInitialize)pictureBox1).EndInit();
			ResumeLayout(false);
        }

		#endregion
    }
}
