/*
 * Binds a ParmStartStop to a start/stop slider, an optional text box and optional preset buttons,
 * and keeps both sides in sync. Edits to the slider are written to the Parm through
 * UpdateObjectFromControl. Parsed text goes to the Parm through Update or SetLockedValue. Changes
 * to the Parm are pushed back through UpdateUI. The updatingValue and isTyping flags, together
 * with unhooking the slider's ValueChanged handler, stop these paths from feeding back into each
 * other. The Parm setter detaches from the old Parm and then attaches to the new one, so one
 * instance can be reused for another Parm.
 */
namespace ZenriVel.MotionEffectUI;

using System.Drawing;
using System.Globalization;

using Sequence.MotionEffects;

using static CommonControls.FormUtils;

/// <summary>
///     A UI for the <see cref="Sequence.MotionEffects.ParmStartStop" />.
/// </summary>
public class ParmStartStopUI : ParmBase, IDisposable
{
    /// <summary>The default frequency for the UI.</summary>
    public const double DefaultFrequency = 2.0;

    /// <summary>
    ///     The default color of the value.
    /// </summary>
    public static readonly Color DefaultValueColor = Color.Blue;

    /// <summary>
    /// Either created here by the table constructor or handed in by the caller.
    /// </summary>
    private readonly StartStopSlider slider;
    private readonly List<Button> buttonList = [];
    /// <summary>
    /// True only when the table constructor built the controls; Dispose uses it to dispose only
    /// controls this instance created.
    /// </summary>
    private readonly bool uiCreated;

    /// <summary>
    /// Null when built around an existing slider, and also after Dispose.
    /// </summary>
    private TextBox? textboxValue;
    /// <summary>
    /// Set while UpdateUI writes the text, so TextChanged returns early instead of parsing the
    /// value back into the Parm.
    /// </summary>
    private bool updatingValue;

    /// <summary>
    /// Set while typed text is pushed to the Parm. Any Parm change raised during that step then
    /// reaches UpdateUI, which leaves alone the text the user is editing.
    /// </summary>
    private bool isTyping;

    private ParmStartStop? parm;

    /// <summary>
    ///     Initializes a new instance of the <see cref="ParmStartStopUI" /> class.
    /// </summary>
    /// <param name="tableLayoutPanel">The table layout panel.</param>
    /// <param name="parm">The parm.</param>
    public ParmStartStopUI(TableLayoutPanel tableLayoutPanel, ParmStartStop parm)
    {
        AddLabel(tableLayoutPanel, parm.Label);

        slider = new StartStopSlider() { Height = Convert.ToInt32(38 * GetScaleFactorDpi(tableLayoutPanel)) };

        textboxValue = new TextBox()
                       {
                           ForeColor = DefaultValueColor,
                           Text = slider.ToDisplayString(),
                           BorderStyle = BorderStyle.FixedSingle,
                           Margin = new Padding(8, 0, 0, 3),
                           AutoSize = true,
                       };

        tableLayoutPanel.Controls.Add(slider);
        tableLayoutPanel.Controls.Add(textboxValue);

        // The slider spans two rows, so a preset row added below sits beside its lower half.
        tableLayoutPanel.SetRowSpan(slider, 2);

        if (parm.Presets.Length > 0)
        {
            AddLabel(tableLayoutPanel, string.Empty);
            var buttonPanel = new TableLayoutPanel() { ColumnCount = parm.Presets.Length, Dock = DockStyle.Top, AutoSize = true };

            foreach (var preset in parm.Presets)
            {
                var b = new Button() { Text = preset.Label, TextAlign = ContentAlignment.MiddleCenter, Tag = preset, Enabled = parm.IsEnabled, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                b.Click += PresetButton_Click;
                buttonList.Add(b);
                buttonPanel.Controls.Add(b);
            }

            tableLayoutPanel.Controls.Add(buttonPanel);
        }

        slider.Dock = DockStyle.Top;

        uiCreated = true;

        // Assigned after uiCreated and the controls exist, because the setter enables the text box
        // and fills it through UpdateUI.
        Parm = parm;

        textboxValue.TextChanged += TextboxValue_TextChanged;
        textboxValue.KeyPress += TextboxValue_KeyPress;
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="ParmStartStopUI" /> class.
    /// </summary>
    /// <param name="sliderControl">The slider control.</param>
    /// <param name="parm">The parm.</param>
    public ParmStartStopUI(StartStopSlider sliderControl, ParmStartStop parm)
    {
        // No text box or buttons are created here, and uiCreated stays false, so Dispose leaves
        // this slider to its owner.
        slider = sliderControl;

        Parm = parm;
    }

    /// <inheritdoc />
    public event EventHandler? ValueChanged;

    /// <summary>The parm associated with this UI.</summary>
    public ParmStartStop? Parm
    {
        get => parm;
        set
        {
            if (parm != null)
            {
                parm.ValueChanged -= Parm_ValueChanged;
                parm.IsEnabledChanged -= Parm_IsEnabledChanged;
            }

            parm = value;

            if (parm != null)
            {
                // The slider handler is removed while Init and UpdateUI load the new values, so
                // loading does not write them straight back to the Parm.
                slider.ValueChanged -= Slider_ValueChanged;
                isTyping = false;
                slider.Enabled = parm.IsEnabled;

                if (textboxValue != null)
                {
                    textboxValue.Enabled = parm.IsEnabled;
                }

                slider.Init(parm);

                UpdateUI();

                parm.ValueChanged += Parm_ValueChanged;
                parm.IsEnabledChanged += Parm_IsEnabledChanged;
                slider.ValueChanged += Slider_ValueChanged;
            }
        }
    }

    internal bool Enabled
    {
        get => slider.Enabled;
        set
        {
            slider.Enabled = value;

            if (textboxValue != null)
            {
                textboxValue.Enabled = value;
            }

            foreach (var b in buttonList)
            {
                b.Enabled = value;
            }
        }
    }

    private void TextboxValue_KeyPress(object? sender, KeyPressEventArgs e)
    {
        // Blocks every typed character except control keys, digits, spaces, minus signs and
        // characters found in slider.TextSeparator.
        if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != ' ' && e.KeyChar != '-' && !slider.TextSeparator.Contains(e.KeyChar))
        {
            e.Handled = true;
        }
    }

    private void TextboxValue_TextChanged(object? sender, EventArgs e)
    {
        if (textboxValue == null || updatingValue || Parm == null)
        {
            return;
        }

        var text = textboxValue.Text;

        // Locked mode expects one number. The transition modes expect three parts, and the other
        // modes expect two. Any failure to parse, any value outside the range or a wrong part
        // count falls through and turns the text red.
        switch (Parm.Mode)
        {
            case IntRangeMode.Locked:
                if (int.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out var i) && InRange(i))
                {
                    isTyping = true;

                    Parm.SetLockedValue(i);
                    textboxValue.ForeColor = DefaultValueColor;
                    isTyping = false;

                    ValueChanged?.Invoke(this, EventArgs.Empty);
                    return;
                }

                break;
            case IntRangeMode.ReverseLockedTransition:
            case IntRangeMode.LockedTransition:
                var split = text.Split(slider.TextSeparator);

                if (split.Length == 3
                    && int.TryParse(split[0], NumberStyles.Any, CultureInfo.CurrentCulture, out var start)
                    && int.TryParse(split[1], NumberStyles.Any, CultureInfo.CurrentCulture, out var fixedValue)
                    && int.TryParse(split[2], NumberStyles.Any, CultureInfo.CurrentCulture, out var end)
                    && InRange(start) && InRange(fixedValue) && InRange(end) && start == end)
                {
                    isTyping = true;
                    Parm.Update(start, fixedValue, Parm.TransitionStart, Parm.TransitionEnd, Parm.OscillationFrequency);
                    textboxValue.ForeColor = DefaultValueColor;
                    isTyping = false;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                    return;
                }

                break;
            default:
                split = text.Split(slider.TextSeparator);

                if (split.Length == 2
                    && int.TryParse(split[0], NumberStyles.Any, CultureInfo.CurrentCulture, out start)
                    && int.TryParse(split[1], NumberStyles.Any, CultureInfo.CurrentCulture, out end)
                    && InRange(start) && InRange(end))
                {
                    isTyping = true;
                    // For example, with Minimum 0 and Maximum 100, the parts 10 and 50 call
                    // Update(10, 50, …) and keep the existing transition and frequency values; 10
                    // and 150 are rejected.
                    Parm.Update(start, end, Parm.TransitionStart, Parm.TransitionEnd, Parm.OscillationFrequency);
                    textboxValue.ForeColor = DefaultValueColor;
                    isTyping = false;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                    return;
                }

                break;
        }

        // failed, bad number
        textboxValue.ForeColor = Color.Red;
    }

    /// <summary>
    /// Bounds are inclusive, and a null Parm rejects every number.
    /// </summary>
    private bool InRange(int number) => Parm != null && number >= Parm.Minimum && number <= Parm.Maximum;

    /// <summary>
    ///     Updates the parameter based on the UI control.
    /// </summary>
    public void UpdateObjectFromControl()
    {
        slider.GetValues(out var start, out var end);
        // Reads the mode, ends, transitions and frequency-or-acceleration from the slider; does
        // nothing while Parm is null.
        Parm?.Update(slider.Mode, start, end, slider.TransitionStart, slider.TransitionEnd, slider.FrequencyOrAcc);
    }

    private void UpdateUI()
    {
        if (Parm == null)
        {
            return;
        }

        slider.Update(Parm);

        // update textboxvalue

        if (textboxValue != null && !isTyping)
        {
            updatingValue = true;
            textboxValue.Text = slider.ToDisplayString();
            textboxValue.ForeColor = DefaultValueColor;
            updatingValue = false;
        }
    }

    /// <inheritdoc />
    public override void DisconnectEvents()
    {
        slider.ValueChanged -= Slider_ValueChanged;

        if (Parm != null)
        {
            Parm.ValueChanged -= Parm_ValueChanged;
            Parm.IsEnabledChanged -= Parm_IsEnabledChanged;
        }

        if (textboxValue != null)
        {
            textboxValue.TextChanged -= TextboxValue_TextChanged;
            textboxValue.KeyPress -= TextboxValue_KeyPress;
        }

        foreach (var b in buttonList)
        {
            b.Click -= PresetButton_Click;
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    ///     Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing">
    ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only
    ///     unmanaged resources.
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Events are disconnected first, so a disposed control cannot call back into this
            // instance.
            DisconnectEvents();

            if (uiCreated)
            {
                if (!slider.IsDisposed)
                {
                    slider.Dispose();
                }

                if (textboxValue != null && !textboxValue.IsDisposed)
                {
                    textboxValue.Dispose();
                }
            }

            // Nulled so that later calls to Enabled, UpdateUI or PropagateNewValue skip the text
            // box.
            textboxValue = null;
        }
    }

    private void PresetButton_Click(object? sender, EventArgs e)
    {
        if (sender is not Button b)
        {
            return;
        }

        if (b.Tag is not ParmPreset p)
        {
            return;
        }

        // A preset sets both ends of the slider to the same value before it is written to the
        // Parm.
        slider.SetValues(p.Value, p.Value);
        PropagateNewValue();
    }

    private void PropagateNewValue()
    {
        UpdateObjectFromControl();

        if (textboxValue != null && !isTyping)
        {
            textboxValue.Text = slider.ToDisplayString();
        }
    }

    private void Slider_ValueChanged(object? sender, EventArgs e)
    {
        PropagateNewValue();
        ValueChanged?.Invoke(this, EventArgs.Empty);
    }

    private void Parm_IsEnabledChanged(object? sender, EventArgs e)
    {
        if (Parm != null)
        {
            Enabled = Parm.IsEnabled;
        }
    }

    private void Parm_ValueChanged(object? sender, EventArgs e)
    {
        // The slider handler is removed during the refresh, so values coming from the Parm are not
        // written back to it as though the user had changed them.
        slider.ValueChanged -= Slider_ValueChanged;
        UpdateUI();
        slider.ValueChanged += Slider_ValueChanged;
    }
}
