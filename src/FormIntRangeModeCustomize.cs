/*
 * Edits a StartStopSlider's transition settings and draws a preview curve of the result. Every
 * control change is written straight into the slider, then copied into a private ParmStartStop
 * that the paint handler samples to draw the curve. Mode buttons go through UpdateSliderMode and
 * UpdateModeUI, which enable only the controls the chosen transition uses and resync the value
 * controls. Value, transition and frequency handlers update the slider, refresh localParm and
 * invalidate the preview panel. The constructor loads each control from the slider before
 * attaching its handler, so loading never writes back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ZenriVel.CommonControls;
using ZenriVel.Sequence.MotionEffects;

namespace ZenriVel.MotionEffectUI
{
    [System.Reflection.Obfuscation(Feature = "preset(maximum)", Exclude = false)]
    public class FormIntRangeModeCustomize : FormFixedDialog
    {
        /// <summary>
        /// The object being edited. Every handler writes to it directly, and UpdateStartEndValues
        /// and UpdateLocalParm read their values back from it.
        /// </summary>
        private readonly StartStopSlider slider;
        /// <summary>
        /// Mirror of the slider's settings that only the preview reads. It must be refreshed after
        /// each slider change, or the curve shows old values.
        /// </summary>
        private readonly ParmStartStop localParm;
        /// <summary>
        /// Copied from the current mode in UpdateModeUI so UpdateFrequencyLabel can pick its
        /// format. None disables the whole frequency row.
        /// </summary>
        private IntRangeModes.FreqPurpose freqPurpose = IntRangeModes.FreqPurpose.None;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelName;
        private Label labelDescription;
        private TableLayoutPanel tableLayoutPanel3;
        private DoubleBufferedPanel doubleBufferedPanel1;
        private Label labelMax;
        private Label labelMin;
        private Label label3;
        private Label label4;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonLock;
        private ToolStripButton toolStripButtonAudio;
        private ToolStripButton toolStripButtonOsc;
        private ToolStripButton toolStripButtonDampedOsc;
        private ToolStripButton toolStripButtonTriWave;
        private ToolStripButton toolStripButtonLinear;
        private ToolStripButton toolStripButtonSlow;
        private ToolStripButton toolStripButtonFast;
        private ToolStripButton toolStripButtonStep;
        private ToolStripButton toolStripButtonRampReturn;
        private ToolStripButton toolStripButtonSmoothReturn;
        private ToolStripButton toolStripButtonLinearHold;
        private TableLayoutPanel tableLayoutPanel7;
        private Button buttonOK;
        private Button buttonCancel;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private Label labelEndValue;
        private Label labelFreq;
        private TableLayoutPanel tableLayoutPanel5;
        private TrackBar trackBarFreq;
        private Label labelFreqValue;
        private Label labelTransEnd;
        private TableLayoutPanel tableLayoutPanel4;
        private TrackBar trackBarEndTrans;
        private Label labelEndTransValue;
        private Label labelTransStart;
        private TableLayoutPanel tableLayoutPanel6;
        private TrackBar trackBarStartTrans;
        private Label labelStartTransValue;
        private NumericUpDown numericUpDownEnd;
        private NumericUpDown numericUpDownStart;
        private TrackBar trackBarStartValue;
        private TrackBar trackBarEndValue;
        private Label label2;
        private Label label5;

        /// <summary>
        /// Reused by the paint handler as the clock it steps through the 60 preview ticks.
        /// </summary>
        private readonly RenderTime renderTime = new RenderTime(1, 1);

        public FormIntRangeModeCustomize(StartStopSlider slider)
        {
            InitializeComponent();

            this.slider = slider ?? throw new ArgumentNullException(nameof(slider));

            {
                trackBarFreq.Minimum = 1;
                trackBarFreq.Maximum = 50;
                labelMin.Text = this.slider.Minimum.ToString(CultureInfo.InvariantCulture);
                labelMax.Text = this.slider.Maximum.ToString(CultureInfo.InvariantCulture);
                // Bounding the value controls by the slider's own range means SetValues only ever
                // receives values inside that range.
                numericUpDownStart.Minimum = numericUpDownEnd.Minimum = trackBarStartValue.Minimum = trackBarEndValue.Minimum = this.slider.Minimum;
                numericUpDownStart.Maximum = numericUpDownEnd.Maximum = trackBarStartValue.Maximum = trackBarEndValue.Maximum = this.slider.Maximum;
            }
            localParm = new ParmStartStop("", this.slider.Minimum, this.slider.Maximum, "", "", null, true); //not displayed for this, just for calculations

            // The fraction maps onto the bar's 100-step span, so TransitionStart 0.25 gives 25.
            // The clamp keeps an out-of-range fraction from throwing when it is assigned to Value.
            trackBarStartTrans.Value = Math.Clamp(Convert.ToInt32(this.slider.TransitionStart * GetTrackBarSpan(trackBarStartTrans)), trackBarStartTrans.Minimum, trackBarStartTrans.Maximum);
            UpdateStartTransitionLabel();
            // Attached only after the initial value is set, so loading neither writes back into
            // the slider nor pushes the end bar.
            trackBarStartTrans.ValueChanged += TrackBarStartTrans_ValueChanged;
            trackBarEndTrans.Value = Math.Clamp(Convert.ToInt32(this.slider.TransitionEnd * GetTrackBarSpan(trackBarEndTrans)), trackBarEndTrans.Minimum, trackBarEndTrans.Maximum);
            UpdateEndTransitionLabel();
            trackBarEndTrans.ValueChanged += TrackBarEndTrans_ValueChanged;

            // The bar holds tenths, so 2.5 becomes 25. The 1 to 50 range limits what the bar can
            // express to 0.1 through 5.0.
            trackBarFreq.Value = Math.Clamp(Convert.ToInt32(this.slider.FrequencyOrAcc * 10d), trackBarFreq.Minimum, trackBarFreq.Maximum);
            UpdateFrequencyLabel();
            trackBarFreq.ValueChanged += TrackBarFreq_ValueChanged;

            UpdateModeUI();
        }

        /// <summary>
        /// Brings every control in line with slider.Mode. Call it after any mode change, since it
        /// also reloads localParm with that mode.
        /// </summary>
        private void UpdateModeUI()
        {
            IntRangeModes.TransitionClass mode = IntRangeModes.GetTransition(slider.Mode);

            labelName.Text = mode.Name;
            labelDescription.Text = mode.Description;

            // Lock disables the whole end value row, because only the start value is edited in
            // that mode.
            labelEndValue.Enabled = numericUpDownEnd.Enabled = trackBarEndValue.Enabled = (slider.Mode != IntRangeMode.Lock);

            labelTransStart.Enabled = labelStartTransValue.Enabled = trackBarStartTrans.Enabled = mode.UsesStartTransition;
            labelTransEnd.Enabled = labelEndTransValue.Enabled = trackBarEndTrans.Enabled = mode.UsesEndTransition;

            freqPurpose = mode.FreqPurpose;
            labelFreq.Enabled = labelFreqValue.Enabled = trackBarFreq.Enabled = (freqPurpose != IntRangeModes.FreqPurpose.None);

            labelFreq.Text = freqPurpose switch
            {
                IntRangeModes.FreqPurpose.Speed => "Oscillation frequency:",
                IntRangeModes.FreqPurpose.Acceleration => "Acceleration:",
                _ => "N/A",
            };
            // Rerun after freqPurpose changes so the value label switches between a Hz reading and
            // blank.
            UpdateFrequencyLabel();

            // Exactly one button ends up checked, the one matching the current mode.
            toolStripButtonLock.Checked = (slider.Mode == IntRangeMode.Lock);
            toolStripButtonAudio.Checked = (slider.Mode == IntRangeMode.Audio);
            toolStripButtonFast.Checked = (slider.Mode == IntRangeMode.FastTransition);
            toolStripButtonSlow.Checked = (slider.Mode == IntRangeMode.SlowTransition);
            toolStripButtonLinear.Checked = (slider.Mode == IntRangeMode.Linear);
            toolStripButtonLinearHold.Checked = (slider.Mode == IntRangeMode.LinearHold);
            toolStripButtonRampReturn.Checked = (slider.Mode == IntRangeMode.LinearReturn);
            toolStripButtonSmoothReturn.Checked = (slider.Mode == IntRangeMode.SmoothReturn);
            toolStripButtonStep.Checked = (slider.Mode == IntRangeMode.Step);
            toolStripButtonDampedOsc.Checked = (slider.Mode == IntRangeMode.DampedOscillation);
            toolStripButtonOsc.Checked = (slider.Mode == IntRangeMode.Oscillation);
            toolStripButtonTriWave.Checked = (slider.Mode == IntRangeMode.TriangleWave);

            // UpdateLocalParm does not pass the mode, so a mode change reaches localParm only
            // through this call.
            UpdateStartEndValues();

            doubleBufferedPanel1.Invalidate();
        }

        /// <summary>
        /// Copies the slider's start and end values into both the numeric boxes and the track bars,
        /// and updates localParm to match.
        /// </summary>
        private void UpdateStartEndValues()
        {
            // Detached so the assignments below do not raise the value handlers, which would call
            // SetValues and re-enter this method.
            numericUpDownStart.ValueChanged -= NumericUpDown_ValueChanged;
            numericUpDownEnd.ValueChanged -= NumericUpDown_ValueChanged;
            trackBarStartValue.ValueChanged -= TrackBarValue_ValueChanged;
            trackBarEndValue.ValueChanged -= TrackBarValue_ValueChanged;

            slider.GetValues(out int start, out int end);

            // The chained assignment sets the track bar first and then gives the numeric box the
            // same value.
            numericUpDownStart.Value = trackBarStartValue.Value = start;
            numericUpDownEnd.Value = trackBarEndValue.Value = end;

            localParm.Update(slider.Mode, start, end, slider.TransitionStart, slider.TransitionEnd, slider.FrequencyOrAcc);

            numericUpDownStart.ValueChanged += NumericUpDown_ValueChanged;
            numericUpDownEnd.ValueChanged += NumericUpDown_ValueChanged;
            trackBarStartValue.ValueChanged += TrackBarValue_ValueChanged;
            trackBarEndValue.ValueChanged += TrackBarValue_ValueChanged;
        }

        /// <summary>
        /// Draws the preview with value on the vertical axis, minimum at the bottom and maximum at
        /// the top, and effect time running left to right.
        /// </summary>
        private void DoubleBufferedPanel1_Paint(object sender, PaintEventArgs e)
        {
            int width = doubleBufferedPanel1.Width;
            int height = doubleBufferedPanel1.Height;
            int h1 = height - 1;
            int span = localParm.Maximum - localParm.Minimum;

            List<Point> points = [];

            if (slider.Mode == IntRangeMode.Audio)
            {
                //t = x/w
                double amplitude = (double)(localParm.EndValue - localParm.StartValue) * height / span / 2;
                // Audio mode draws a made-up wave rather than real audio. With range 0 to 100,
                // start 20, end 80 and height 96, the amplitude is 28.8, the midpoint is 50 and the
                // centre row is 47.
                double midpoint = (localParm.StartValue + localParm.EndValue) / 2d;
                double centerRow = h1 - ((midpoint - localParm.Minimum) * height / span);

                for (int x = 0; x < width; ++x)
                {
                    // The first sine is a single hump that fades the wave in and out across the
                    // width. The second completes 8 full cycles over the same width.
                    int y = (int)(centerRow + (amplitude * Math.Sin(Math.PI * x / width) * Math.Sin(16 * Math.PI * x / width)));
                    points.Add(new Point(x, y));
                }
            }
            else
            {
                // The other modes sample localParm at ticks 0 to 59 of a 60-tick range. At width
                // 380, points fall about 6.3 px apart, so the last one sits near x 373.
                renderTime.SetTickRange(0, 60);
                double xInc = (double)width / 60;
                double x = 0;

                for (int t = 0; t < 60; ++t)
                {
                    renderTime.AbsoluteTick = t;
                    int value = localParm.GetValue(renderTime);
                    int x2 = Convert.ToInt32(x);
                    // Integer math maps the minimum to row h1 and the maximum to row 0. With range
                    // 0 to 100, h1 95 and value 50, this gives row 48.
                    int y2 = h1 - ((value - localParm.Minimum) * h1 / span);
                    points.Add(new Point(x2, y2));
                    x += xInc;
                }
            }

            e.Graphics.DrawLines(Pens.Blue, points.ToArray());
        }

        /// <summary>
        /// Refreshes localParm's values and timing but keeps its mode, which is set only by
        /// UpdateStartEndValues.
        /// </summary>
        private void UpdateLocalParm()
        {
            slider.GetValues(out int start, out int end);
            localParm.Update(start, end, slider.TransitionStart, slider.TransitionEnd, slider.FrequencyOrAcc);
        }

        /// <summary>
        /// Writes both boxes to the slider, then reads them back so the track bars follow the
        /// boxes.
        /// </summary>
        private void NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            slider.SetValues((int)numericUpDownStart.Value, (int)numericUpDownEnd.Value);
            UpdateStartEndValues();

            doubleBufferedPanel1.Invalidate();
        }

        /// <summary>
        /// Same as the numeric handler, but with the track bars as the source so the boxes follow.
        /// </summary>
        private void TrackBarValue_ValueChanged(object sender, EventArgs e)
        {
            slider.SetValues(trackBarStartValue.Value, trackBarEndValue.Value);
            UpdateStartEndValues();

            doubleBufferedPanel1.Invalidate();
        }

        private void UpdateStartTransitionLabel()
        {
            // The P0 format shows the fraction as a whole percentage, for example 0.25 as 25
            // percent.
            labelStartTransValue.Text = slider.TransitionStart.ToString("P0");
        }

        private void UpdateEndTransitionLabel()
        {
            labelEndTransValue.Text = slider.TransitionEnd.ToString("P0");
        }

        private void UpdateFrequencyLabel()
        {
            // Acceleration shows no number, only the bar position.
            labelFreqValue.Text = freqPurpose switch
            {
                IntRangeModes.FreqPurpose.Speed => slider.FrequencyOrAcc.ToString("N2") + " Hz",
                _ => string.Empty,
            };
        }

        private void TrackBarFreq_ValueChanged(object sender, EventArgs e)
        {
            // Inverse of the constructor's scaling: bar value 25 stores 2.5.
            slider.FrequencyOrAcc = trackBarFreq.Value / 10d;
            UpdateFrequencyLabel();
            UpdateLocalParm();
            doubleBufferedPanel1.Invalidate();
        }


        /// <summary>
        /// Keeps the transition start from passing its end by pushing the end bar along.
        /// </summary>
        private void TrackBarStartTrans_ValueChanged(object sender, EventArgs e)
        {
            if (trackBarStartTrans.Value > trackBarEndTrans.Value)
            {
                // Assigning a new Value raises the end bar's ValueChanged, which stores
                // TransitionEnd and redraws before this handler continues.
                trackBarEndTrans.Value = trackBarStartTrans.Value;
            }

            slider.TransitionStart = GetTrackBarValue01(trackBarStartTrans);
            UpdateStartTransitionLabel();
            UpdateLocalParm();
            doubleBufferedPanel1.Invalidate();
        }

        private void TrackBarEndTrans_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of the start handler: moving the end below the start drags the start bar
            // down, and that bar's handler runs first.
            if (trackBarEndTrans.Value < trackBarStartTrans.Value)
            {
                trackBarStartTrans.Value = trackBarEndTrans.Value;
            }

            slider.TransitionEnd = GetTrackBarValue01(trackBarEndTrans);
            UpdateEndTransitionLabel();
            UpdateLocalParm();
            doubleBufferedPanel1.Invalidate();
        }

        /// <summary>
        /// Counts both end points. The start bar (0 to 99) and the end bar (1 to 100) both give a
        /// span of 100.
        /// </summary>
        private static int GetTrackBarSpan(TrackBar trackBar) => trackBar.Maximum - trackBar.Minimum + 1;
        /// <summary>
        /// The end bar at 100 gives 1.0 and at 1 gives 0.01. The start bar tops out at 0.99.
        /// </summary>
        private static double GetTrackBarValue01(TrackBar trackBar) => (double)trackBar.Value / GetTrackBarSpan(trackBar);

        /// <summary>
        /// The single path for mode changes: store the mode, then rebuild the UI and localParm from
        /// it.
        /// </summary>
        private void UpdateSliderMode(IntRangeMode newMode)
        {
            slider.Mode = newMode;
            UpdateModeUI();
        }

        private void ToolStripButtonLock_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.Lock);
        private void ToolStripButtonAudio_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.Audio);
        private void ToolStripButtonOsc_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.Oscillation);
        private void ToolStripButtonDampedOsc_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.DampedOscillation);
        private void ToolStripButtonTriWave_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.TriangleWave);
        private void ToolStripButtonRamp_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.Linear);
        private void ToolStripButtonSlow_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.SlowTransition);
        private void ToolStripButtonFast_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.FastTransition);
        private void ToolStripButtonStep_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.Step);
        private void ToolStripButtonRampReturn_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.LinearReturn);
        private void ToolStripButtonSmoothReturn_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.SmoothReturn);
        private void ToolStripButtonLinearHold_Click(object sender, EventArgs e) => UpdateSliderMode(IntRangeMode.LinearHold);

        /// <summary>
        /// Disposes the components container as well when called with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the paint and toolbar click handlers. The value handlers are
        /// attached in code, not here.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            labelName = new Label();
            labelDescription = new Label();
            tableLayoutPanel3 = new TableLayoutPanel();
            doubleBufferedPanel1 = new DoubleBufferedPanel();
            labelMax = new Label();
            labelMin = new Label();
            label3 = new Label();
            label4 = new Label();
            tableLayoutPanel2 = new TableLayoutPanel();
            label1 = new Label();
            labelEndValue = new Label();
            labelFreq = new Label();
            tableLayoutPanel5 = new TableLayoutPanel();
            trackBarFreq = new TrackBar();
            labelFreqValue = new Label();
            labelTransEnd = new Label();
            tableLayoutPanel4 = new TableLayoutPanel();
            trackBarEndTrans = new TrackBar();
            labelEndTransValue = new Label();
            labelTransStart = new Label();
            tableLayoutPanel6 = new TableLayoutPanel();
            trackBarStartTrans = new TrackBar();
            labelStartTransValue = new Label();
            numericUpDownEnd = new NumericUpDown();
            numericUpDownStart = new NumericUpDown();
            trackBarStartValue = new TrackBar();
            trackBarEndValue = new TrackBar();
            toolStrip1 = new ToolStrip();
            toolStripButtonLock = new ToolStripButton();
            toolStripButtonAudio = new ToolStripButton();
            toolStripButtonLinear = new ToolStripButton();
            toolStripButtonLinearHold = new ToolStripButton();
            toolStripButtonSlow = new ToolStripButton();
            toolStripButtonFast = new ToolStripButton();
            toolStripButtonStep = new ToolStripButton();
            toolStripButtonRampReturn = new ToolStripButton();
            toolStripButtonSmoothReturn = new ToolStripButton();
            toolStripButtonDampedOsc = new ToolStripButton();
            toolStripButtonOsc = new ToolStripButton();
            toolStripButtonTriWave = new ToolStripButton();
            tableLayoutPanel7 = new TableLayoutPanel();
            buttonOK = new Button();
            buttonCancel = new Button();
            label2 = new Label();
            label5 = new Label();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            ((ISupportInitialize)trackBarFreq).BeginInit();
            tableLayoutPanel4.SuspendLayout();
            ((ISupportInitialize)trackBarEndTrans).BeginInit();
            tableLayoutPanel6.SuspendLayout();
            ((ISupportInitialize)trackBarStartTrans).BeginInit();
            ((ISupportInitialize)numericUpDownEnd).BeginInit();
            ((ISupportInitialize)numericUpDownStart).BeginInit();
            ((ISupportInitialize)trackBarStartValue).BeginInit();
            ((ISupportInitialize)trackBarEndValue).BeginInit();
            toolStrip1.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(labelName, 0, 1);
            tableLayoutPanel1.Controls.Add(labelDescription, 0, 2);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 3);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 4);
            tableLayoutPanel1.Controls.Add(toolStrip1, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel7, 0, 5);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(446, 488);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            labelName.Location = new Point(9, 39);
            labelName.Margin = new Padding(9, 14, 0, 3);
            labelName.Name = "labelName";
            labelName.Size = new Size(97, 15);
            labelName.TabIndex = 0;
            labelName.Text = "Transition Name";
            // 
            // labelDescription
            // 
            labelDescription.AutoSize = true;
            labelDescription.Dock = DockStyle.Top;
            labelDescription.Location = new Point(14, 66);
            labelDescription.Margin = new Padding(14, 9, 9, 9);
            labelDescription.Name = "labelDescription";
            labelDescription.Size = new Size(423, 30);
            labelDescription.TabIndex = 11;
            labelDescription.Text = "Description\r\nLine 2";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 4;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.Controls.Add(doubleBufferedPanel1, 1, 0);
            tableLayoutPanel3.Controls.Add(labelMax, 0, 0);
            tableLayoutPanel3.Controls.Add(label3, 1, 3);
            tableLayoutPanel3.Controls.Add(label4, 3, 3);
            tableLayoutPanel3.Controls.Add(labelMin, 0, 2);
            tableLayoutPanel3.Controls.Add(label2, 0, 1);
            tableLayoutPanel3.Controls.Add(label5, 2, 3);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(3, 108);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 4;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel3.Size = new Size(440, 118);
            tableLayoutPanel3.TabIndex = 12;
            // 
            // doubleBufferedPanel1
            // 
            doubleBufferedPanel1.BackColor = SystemColors.ControlLightLight;
            tableLayoutPanel3.SetColumnSpan(doubleBufferedPanel1, 3);
            doubleBufferedPanel1.Dock = DockStyle.Fill;
            doubleBufferedPanel1.Location = new Point(60, 0);
            doubleBufferedPanel1.Margin = new Padding(0);
            doubleBufferedPanel1.Name = "doubleBufferedPanel1";
            tableLayoutPanel3.SetRowSpan(doubleBufferedPanel1, 3);
            doubleBufferedPanel1.Size = new Size(380, 96);
            doubleBufferedPanel1.TabIndex = 0;
            doubleBufferedPanel1.Paint += DoubleBufferedPanel1_Paint;
            // 
            // labelMax
            // 
            labelMax.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelMax.AutoSize = true;
            labelMax.Location = new Point(27, 0);
            labelMax.Name = "labelMax";
            labelMax.Size = new Size(30, 15);
            labelMax.TabIndex = 1;
            labelMax.Text = "Max";
            // 
            // labelMin
            // 
            labelMin.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            labelMin.AutoSize = true;
            labelMin.Location = new Point(29, 81);
            labelMin.Name = "labelMin";
            labelMin.Size = new Size(28, 15);
            labelMin.TabIndex = 2;
            labelMin.Text = "Min";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(63, 96);
            label3.Name = "label3";
            label3.Size = new Size(31, 15);
            label3.TabIndex = 3;
            label3.Text = "Start";
            // 
            // label4
            // 
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Location = new Point(410, 96);
            label4.Name = "label4";
            label4.Size = new Size(27, 15);
            label4.TabIndex = 4;
            label4.Text = "End";
            label4.TextAlign = ContentAlignment.TopCenter;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(label1, 0, 0);
            tableLayoutPanel2.Controls.Add(labelEndValue, 0, 1);
            tableLayoutPanel2.Controls.Add(labelFreq, 0, 4);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel5, 1, 4);
            tableLayoutPanel2.Controls.Add(labelTransEnd, 0, 3);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel4, 1, 3);
            tableLayoutPanel2.Controls.Add(labelTransStart, 0, 2);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel6, 1, 2);
            tableLayoutPanel2.Controls.Add(numericUpDownEnd, 2, 1);
            tableLayoutPanel2.Controls.Add(numericUpDownStart, 2, 0);
            tableLayoutPanel2.Controls.Add(trackBarStartValue, 1, 0);
            tableLayoutPanel2.Controls.Add(trackBarEndValue, 1, 1);
            tableLayoutPanel2.Location = new Point(3, 232);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 5;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new Size(440, 198);
            tableLayoutPanel2.TabIndex = 13;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(5, 5);
            label1.Margin = new Padding(5);
            label1.Name = "label1";
            label1.Size = new Size(65, 15);
            label1.TabIndex = 0;
            label1.Text = "Start Value:";
            // 
            // labelEndValue
            // 
            labelEndValue.AutoSize = true;
            labelEndValue.Location = new Point(5, 35);
            labelEndValue.Margin = new Padding(5);
            labelEndValue.Name = "labelEndValue";
            labelEndValue.Size = new Size(61, 15);
            labelEndValue.TabIndex = 1;
            labelEndValue.Text = "End Value:";
            // 
            // labelFreq
            // 
            labelFreq.AutoSize = true;
            labelFreq.Location = new Point(5, 157);
            labelFreq.Margin = new Padding(5);
            labelFreq.Name = "labelFreq";
            labelFreq.Size = new Size(122, 15);
            labelFreq.TabIndex = 3;
            labelFreq.Text = "Oscillation frequency:";
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.AutoSize = true;
            tableLayoutPanel5.ColumnCount = 1;
            tableLayoutPanel2.SetColumnSpan(tableLayoutPanel5, 2);
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Controls.Add(trackBarFreq, 0, 0);
            tableLayoutPanel5.Controls.Add(labelFreqValue, 0, 1);
            tableLayoutPanel5.Dock = DockStyle.Top;
            tableLayoutPanel5.Location = new Point(149, 155);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 2;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.Size = new Size(288, 40);
            tableLayoutPanel5.TabIndex = 9;
            // 
            // trackBarFreq
            // 
            trackBarFreq.AutoSize = false;
            trackBarFreq.Dock = DockStyle.Fill;
            trackBarFreq.Location = new Point(3, 3);
            trackBarFreq.Margin = new Padding(3, 3, 3, 0);
            trackBarFreq.Maximum = 50;
            trackBarFreq.Minimum = 1;
            trackBarFreq.Name = "trackBarFreq";
            trackBarFreq.Size = new Size(282, 22);
            trackBarFreq.TabIndex = 0;
            trackBarFreq.TickStyle = TickStyle.None;
            trackBarFreq.Value = 1;
            // 
            // labelFreqValue
            // 
            labelFreqValue.Anchor = AnchorStyles.Top;
            labelFreqValue.AutoSize = true;
            labelFreqValue.Location = new Point(126, 25);
            labelFreqValue.Name = "labelFreqValue";
            labelFreqValue.Size = new Size(35, 15);
            labelFreqValue.TabIndex = 1;
            labelFreqValue.Text = "Value";
            // 
            // labelTransEnd
            // 
            labelTransEnd.AutoSize = true;
            labelTransEnd.Location = new Point(5, 111);
            labelTransEnd.Margin = new Padding(5);
            labelTransEnd.Name = "labelTransEnd";
            labelTransEnd.Size = new Size(136, 30);
            labelTransEnd.TabIndex = 2;
            labelTransEnd.Text = "End of transition:\r\n(% of total effect length)";
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel2.SetColumnSpan(tableLayoutPanel4, 2);
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Controls.Add(trackBarEndTrans, 0, 0);
            tableLayoutPanel4.Controls.Add(labelEndTransValue, 0, 1);
            tableLayoutPanel4.Dock = DockStyle.Top;
            tableLayoutPanel4.Location = new Point(149, 109);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel4.RowStyles.Add(new RowStyle());
            tableLayoutPanel4.Size = new Size(288, 40);
            tableLayoutPanel4.TabIndex = 8;
            // 
            // trackBarEndTrans
            // 
            trackBarEndTrans.AutoSize = false;
            trackBarEndTrans.Dock = DockStyle.Fill;
            trackBarEndTrans.Location = new Point(3, 3);
            trackBarEndTrans.Margin = new Padding(3, 3, 3, 0);
            trackBarEndTrans.Maximum = 100;
            trackBarEndTrans.Minimum = 1;
            trackBarEndTrans.Name = "trackBarEndTrans";
            trackBarEndTrans.Size = new Size(282, 22);
            trackBarEndTrans.TabIndex = 0;
            trackBarEndTrans.TickStyle = TickStyle.None;
            trackBarEndTrans.Value = 100;
            // 
            // labelEndTransValue
            // 
            labelEndTransValue.Anchor = AnchorStyles.Top;
            labelEndTransValue.AutoSize = true;
            labelEndTransValue.Location = new Point(126, 25);
            labelEndTransValue.Name = "labelEndTransValue";
            labelEndTransValue.Size = new Size(35, 15);
            labelEndTransValue.TabIndex = 1;
            labelEndTransValue.Text = "Value";
            // 
            // labelTransStart
            // 
            labelTransStart.AutoSize = true;
            labelTransStart.Location = new Point(5, 65);
            labelTransStart.Margin = new Padding(5);
            labelTransStart.Name = "labelTransStart";
            labelTransStart.Size = new Size(136, 30);
            labelTransStart.TabIndex = 10;
            labelTransStart.Text = "Start of transition:\r\n(% of total effect length)";
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.AutoSize = true;
            tableLayoutPanel6.ColumnCount = 1;
            tableLayoutPanel2.SetColumnSpan(tableLayoutPanel6, 2);
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel6.Controls.Add(trackBarStartTrans, 0, 0);
            tableLayoutPanel6.Controls.Add(labelStartTransValue, 0, 1);
            tableLayoutPanel6.Dock = DockStyle.Top;
            tableLayoutPanel6.Location = new Point(149, 63);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 2;
            tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            tableLayoutPanel6.RowStyles.Add(new RowStyle());
            tableLayoutPanel6.Size = new Size(288, 40);
            tableLayoutPanel6.TabIndex = 11;
            // 
            // trackBarStartTrans
            // 
            trackBarStartTrans.AutoSize = false;
            trackBarStartTrans.Dock = DockStyle.Top;
            trackBarStartTrans.Location = new Point(3, 3);
            trackBarStartTrans.Margin = new Padding(3, 3, 3, 0);
            trackBarStartTrans.Maximum = 99;
            trackBarStartTrans.Name = "trackBarStartTrans";
            trackBarStartTrans.Size = new Size(282, 22);
            trackBarStartTrans.TabIndex = 0;
            trackBarStartTrans.TickStyle = TickStyle.None;
            // 
            // labelStartTransValue
            // 
            labelStartTransValue.Anchor = AnchorStyles.Top;
            labelStartTransValue.AutoSize = true;
            labelStartTransValue.Location = new Point(126, 25);
            labelStartTransValue.Name = "labelStartTransValue";
            labelStartTransValue.Size = new Size(35, 15);
            labelStartTransValue.TabIndex = 1;
            labelStartTransValue.Text = "Value";
            // 
            // numericUpDownEnd
            // 
            numericUpDownEnd.Anchor = AnchorStyles.Right;
            numericUpDownEnd.Location = new Point(343, 33);
            numericUpDownEnd.Margin = new Padding(0);
            numericUpDownEnd.Name = "numericUpDownEnd";
            numericUpDownEnd.Size = new Size(97, 23);
            numericUpDownEnd.TabIndex = 5;
            // 
            // numericUpDownStart
            // 
            numericUpDownStart.Anchor = AnchorStyles.Right;
            numericUpDownStart.Location = new Point(343, 3);
            numericUpDownStart.Margin = new Padding(0);
            numericUpDownStart.Name = "numericUpDownStart";
            numericUpDownStart.Size = new Size(97, 23);
            numericUpDownStart.TabIndex = 4;
            // 
            // trackBarStartValue
            // 
            trackBarStartValue.AutoSize = false;
            trackBarStartValue.Dock = DockStyle.Top;
            trackBarStartValue.Location = new Point(149, 3);
            trackBarStartValue.Name = "trackBarStartValue";
            trackBarStartValue.Size = new Size(191, 24);
            trackBarStartValue.TabIndex = 12;
            trackBarStartValue.TickStyle = TickStyle.None;
            // 
            // trackBarEndValue
            // 
            trackBarEndValue.AutoSize = false;
            trackBarEndValue.Dock = DockStyle.Top;
            trackBarEndValue.Location = new Point(149, 33);
            trackBarEndValue.Name = "trackBarEndValue";
            trackBarEndValue.Size = new Size(191, 24);
            trackBarEndValue.TabIndex = 13;
            trackBarEndValue.TickStyle = TickStyle.None;
            // 
            // toolStrip1
            // 
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripButtonLock, toolStripButtonAudio, toolStripButtonLinear, toolStripButtonLinearHold, toolStripButtonSlow, toolStripButtonFast, toolStripButtonStep, toolStripButtonRampReturn, toolStripButtonSmoothReturn, toolStripButtonDampedOsc, toolStripButtonOsc, toolStripButtonTriWave });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(446, 25);
            toolStrip1.TabIndex = 14;
            // 
            // toolStripButtonLock
            // 
            toolStripButtonLock.AutoToolTip = false;
            toolStripButtonLock.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLock.Image = Properties.Resources.StartStopLocked;
            toolStripButtonLock.ImageTransparentColor = Color.Magenta;
            toolStripButtonLock.Name = "toolStripButtonLock";
            toolStripButtonLock.Size = new Size(23, 22);
            toolStripButtonLock.ToolTipText = "Locked";
            toolStripButtonLock.Click += ToolStripButtonLock_Click;
            // 
            // toolStripButtonAudio
            // 
            toolStripButtonAudio.AutoToolTip = false;
            toolStripButtonAudio.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonAudio.Image = Properties.Resources.StartStopMusicNote;
            toolStripButtonAudio.ImageTransparentColor = Color.Magenta;
            toolStripButtonAudio.Name = "toolStripButtonAudio";
            toolStripButtonAudio.Size = new Size(23, 22);
            toolStripButtonAudio.ToolTipText = "Use the audio waveform";
            toolStripButtonAudio.Click += ToolStripButtonAudio_Click;
            // 
            // toolStripButtonLinear
            // 
            toolStripButtonLinear.AutoToolTip = false;
            toolStripButtonLinear.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLinear.Image = Properties.Resources.StartStopLinear;
            toolStripButtonLinear.ImageTransparentColor = Color.Magenta;
            toolStripButtonLinear.Name = "toolStripButtonLinear";
            toolStripButtonLinear.Size = new Size(23, 22);
            toolStripButtonLinear.ToolTipText = "Linear ramp";
            toolStripButtonLinear.Click += ToolStripButtonRamp_Click;
            // 
            // toolStripButtonLinearHold
            // 
            toolStripButtonLinearHold.AutoToolTip = false;
            toolStripButtonLinearHold.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonLinearHold.Image = Properties.Resources.StartStopLinearHold;
            toolStripButtonLinearHold.ImageTransparentColor = Color.Magenta;
            toolStripButtonLinearHold.Name = "toolStripButtonLinearHold";
            toolStripButtonLinearHold.Size = new Size(23, 22);
            toolStripButtonLinearHold.ToolTipText = "Linear with hold";
            toolStripButtonLinearHold.Click += ToolStripButtonLinearHold_Click;
            // 
            // toolStripButtonSlow
            // 
            toolStripButtonSlow.AutoToolTip = false;
            toolStripButtonSlow.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonSlow.Image = Properties.Resources.StartStopSlow;
            toolStripButtonSlow.ImageTransparentColor = Color.Magenta;
            toolStripButtonSlow.Name = "toolStripButtonSlow";
            toolStripButtonSlow.Size = new Size(23, 22);
            toolStripButtonSlow.ToolTipText = "Slow change";
            toolStripButtonSlow.Click += ToolStripButtonSlow_Click;
            // 
            // toolStripButtonFast
            // 
            toolStripButtonFast.AutoToolTip = false;
            toolStripButtonFast.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonFast.Image = Properties.Resources.StartStopFast;
            toolStripButtonFast.ImageTransparentColor = Color.Magenta;
            toolStripButtonFast.Name = "toolStripButtonFast";
            toolStripButtonFast.Size = new Size(23, 22);
            toolStripButtonFast.ToolTipText = "Fast change";
            toolStripButtonFast.Click += ToolStripButtonFast_Click;
            // 
            // toolStripButtonStep
            // 
            toolStripButtonStep.AutoToolTip = false;
            toolStripButtonStep.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonStep.Image = Properties.Resources.StartStopStep;
            toolStripButtonStep.ImageTransparentColor = Color.Magenta;
            toolStripButtonStep.Name = "toolStripButtonStep";
            toolStripButtonStep.Size = new Size(23, 22);
            toolStripButtonStep.ToolTipText = "Step";
            toolStripButtonStep.Click += ToolStripButtonStep_Click;
            // 
            // toolStripButtonRampReturn
            // 
            toolStripButtonRampReturn.AutoToolTip = false;
            toolStripButtonRampReturn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonRampReturn.Image = Properties.Resources.StartStopSaw;
            toolStripButtonRampReturn.ImageTransparentColor = Color.Magenta;
            toolStripButtonRampReturn.Name = "toolStripButtonRampReturn";
            toolStripButtonRampReturn.Size = new Size(23, 22);
            toolStripButtonRampReturn.ToolTipText = "Linear ramp - return to start";
            toolStripButtonRampReturn.Click += ToolStripButtonRampReturn_Click;
            // 
            // toolStripButtonSmoothReturn
            // 
            toolStripButtonSmoothReturn.AutoToolTip = false;
            toolStripButtonSmoothReturn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonSmoothReturn.Image = Properties.Resources.StartStopSine;
            toolStripButtonSmoothReturn.ImageTransparentColor = Color.Magenta;
            toolStripButtonSmoothReturn.Name = "toolStripButtonSmoothReturn";
            toolStripButtonSmoothReturn.Size = new Size(23, 22);
            toolStripButtonSmoothReturn.ToolTipText = "Smooth curve - return to start";
            toolStripButtonSmoothReturn.Click += ToolStripButtonSmoothReturn_Click;
            // 
            // toolStripButtonDampedOsc
            // 
            toolStripButtonDampedOsc.AutoToolTip = false;
            toolStripButtonDampedOsc.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonDampedOsc.Image = Properties.Resources.StartStopDampedOsc;
            toolStripButtonDampedOsc.ImageTransparentColor = Color.Magenta;
            toolStripButtonDampedOsc.Name = "toolStripButtonDampedOsc";
            toolStripButtonDampedOsc.Size = new Size(23, 22);
            toolStripButtonDampedOsc.ToolTipText = "Damped oscillation";
            toolStripButtonDampedOsc.Click += ToolStripButtonDampedOsc_Click;
            // 
            // toolStripButtonOsc
            // 
            toolStripButtonOsc.AutoToolTip = false;
            toolStripButtonOsc.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonOsc.Image = Properties.Resources.StartStopOscillate;
            toolStripButtonOsc.ImageTransparentColor = Color.Magenta;
            toolStripButtonOsc.Name = "toolStripButtonOsc";
            toolStripButtonOsc.Size = new Size(23, 22);
            toolStripButtonOsc.ToolTipText = "Smooth oscillation";
            toolStripButtonOsc.Click += ToolStripButtonOsc_Click;
            // 
            // toolStripButtonTriWave
            // 
            toolStripButtonTriWave.AutoSize = false;
            toolStripButtonTriWave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonTriWave.Image = Properties.Resources.StartStopTriangle;
            toolStripButtonTriWave.ImageTransparentColor = Color.Magenta;
            toolStripButtonTriWave.Name = "toolStripButtonTriWave";
            toolStripButtonTriWave.Size = new Size(23, 22);
            toolStripButtonTriWave.ToolTipText = "Triangle wave";
            toolStripButtonTriWave.Click += ToolStripButtonTriWave_Click;
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.AutoSize = true;
            tableLayoutPanel7.ColumnCount = 2;
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel7.Controls.Add(buttonOK, 0, 0);
            tableLayoutPanel7.Controls.Add(buttonCancel, 1, 0);
            tableLayoutPanel7.Dock = DockStyle.Bottom;
            tableLayoutPanel7.Location = new Point(3, 436);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 1;
            tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel7.Size = new Size(440, 49);
            tableLayoutPanel7.TabIndex = 15;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Right;
            buttonOK.AutoSize = true;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(133, 12);
            buttonOK.Margin = new Padding(12);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 25);
            buttonOK.TabIndex = 10;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Left;
            buttonCancel.AutoSize = true;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(232, 12);
            buttonCancel.Margin = new Padding(12);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 25);
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            label2.Location = new Point(20, 40);
            label2.Name = "label2";
            label2.Size = new Size(37, 15);
            label2.TabIndex = 5;
            label2.Text = "Value";
            // 
            // label5
            // 
            label5.Anchor = AnchorStyles.Top;
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            label5.Location = new Point(213, 96);
            label5.Name = "label5";
            label5.Size = new Size(72, 15);
            label5.TabIndex = 6;
            label5.Text = "Effect Time";
            // 
            // FormIntRangeModeCustomize
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(446, 488);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FormIntRangeModeCustomize";
            Text = "Customize Transition";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            ((ISupportInitialize)trackBarFreq).EndInit();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((ISupportInitialize)trackBarEndTrans).EndInit();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            ((ISupportInitialize)trackBarStartTrans).EndInit();
            ((ISupportInitialize)numericUpDownEnd).EndInit();
            ((ISupportInitialize)numericUpDownStart).EndInit();
            ((ISupportInitialize)trackBarStartValue).EndInit();
            ((ISupportInitialize)trackBarEndValue).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            ResumeLayout(false);
        }
    }
}
