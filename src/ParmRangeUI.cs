/*
 * Shows a parameter's label, a two-handle range slider on a fixed 0 to 100 scale, and a blue label
 * with the current start and end values. Parameter values are mapped onto that scale linearly, or
 * through the natural log when LogScale is set. Moving a handle maps the values back and stores
 * the pair with UpdateRange. A parameter change resets both handles and the label, and the enabled
 * state is copied to the slider and the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenriVel.CommonControls;
using ZenriVel.Sequence.MotionEffects;
using static System.Convert;

namespace ZenriVel.MotionEffectUI;

public class ParmRangeUI : ParmBase, IDisposable
{
    private const int SliderMin = 0;
    private const int SliderMax = 100;
    private readonly ParmRange parm;
    private readonly Label labelValue;
    private readonly SelectionRangeSlider slider;

    public ParmRangeUI(TableLayoutPanel tableLayoutPanel, ParmRange parm)
    {
        this.parm = parm;
        AddLabel(tableLayoutPanel, this.parm.Label);

        slider = new SelectionRangeSlider
        {
            Min = SliderMin,
            Max = SliderMax,
            MinRange = this.parm.MinRange,
            Enabled = this.parm.IsEnabled,
            Height = ToInt32(38 * FormUtils.GetScaleFactorDpi(tableLayoutPanel))
        };
        labelValue = new Label
        {
            ForeColor = Color.Blue,
            Enabled = this.parm.IsEnabled,
            Text = slider.ToString(),
            Margin = new Padding(8, 0, 0, 3),
            AutoSize = true
        };
        UpdateUI();

        tableLayoutPanel.Controls.Add(slider);
        tableLayoutPanel.Controls.Add(labelValue);
        tableLayoutPanel.SetRowSpan(slider, 2);
        slider.Dock = DockStyle.Top;


        slider.SelectionChanged += Slider_ValueChanged;
        this.parm.ValueChanged += Parm_ValueChanged;
        this.parm.IsEnabledChanged += Parm_IsEnabledChanged;
    }

    public override void DisconnectEvents()
    {
        slider.SelectionChanged -= Slider_ValueChanged;
        parm.ValueChanged -= Parm_ValueChanged;
        parm.IsEnabledChanged -= Parm_IsEnabledChanged;
    }

    private void UpdateUI()
    {
        slider.SelectedMin = ConvertToSliderValue(parm.StartValue);
        slider.SelectedMax = ConvertToSliderValue(parm.EndValue);
        UpdateValueLabel();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            slider.Dispose();
            labelValue.Dispose();
        }
    }

    /// <summary>
    /// Linear example: with Minimum 10 and Span 40, a value of 30 gives (30 - 10) / 40 * 100 = 50.
    /// On the log scale, the natural log of the value is measured from LogMin instead.
    /// </summary>
    private int ConvertToSliderValue(double extValue)
    {
        return ToInt32(parm.LogScale
            ? (Math.Log(extValue) - parm.LogMin) / parm.Span * SliderMax
            : (extValue - parm.Minimum) / parm.Span * SliderMax);
    }

    /// <summary>
    /// Reverses ConvertToSliderValue: slider 50 with Minimum 10 and Span 40 gives 10 + 0.5 * 40 =
    /// 30. Convert.ToInt32 rounds to the nearest integer, with halves going to the even one, so
    /// UpdateRange always receives whole numbers.
    /// </summary>
    private int ConvertFromSliderValue(double sliderValue)
    {
        return ToInt32(parm.LogScale
            ? Math.Pow(Math.E, parm.LogMin + sliderValue / SliderMax * parm.Span)
            : parm.Minimum + sliderValue / SliderMax * parm.Span);
    }

    private void UpdateValueLabel()
    {
        labelValue.Text = string.Format(parm.FormatString, parm.StartValue, parm.EndValue);
    }

    private void Slider_ValueChanged(object sender, EventArgs e)
    {
        var start = ConvertFromSliderValue(slider.SelectedMin);
        var end = ConvertFromSliderValue(slider.SelectedMax);
        parm.UpdateRange(start, end);
        // Refreshes only the label, because the handles already show the user's positions.
        UpdateValueLabel();
    }

    private void Parm_IsEnabledChanged(object sender, EventArgs e)
    {
        slider.Enabled = parm.IsEnabled;
        labelValue.Enabled = parm.IsEnabled;
    }

    private void Parm_ValueChanged(object sender, EventArgs e) => UpdateUI();
}
