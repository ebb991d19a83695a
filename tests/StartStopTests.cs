/*
 * Tests the start/stop parameter editor. The slider panel, its text box, preset buttons and mode
 * dialog all write to the same ParmStartStop and follow its later updates. The parameter's string
 * form is mode, start, end, transition start, transition end and frequency, which lets the tests
 * compare whole settings at once. Mode dialog tests run inside UI.Modal and check the parameter
 * both while the dialog is open and after OK or Cancel.
 */
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence.MotionEffects;

namespace MotionEffectUI.Tests;

public class StartStopTests
{
    /// <summary>
    /// A left-button event at x with y fixed at 2.
    /// </summary>
    private static void Mouse(Control panel, string onEvent, int x) => UI.Call(panel, onEvent, new MouseEventArgs(MouseButtons.Left, 1, x, 2, 0));

    /// <summary>
    /// Clicks the first PictureBox found to open the mode dialog, and runs act while it is shown.
    /// </summary>
    private static void OpenModeDialog(Host host, Action<FormIntRangeModeCustomize> act) =>
        UI.Modal(() => UI.Call(host.Find<PictureBox>(), "OnClick", EventArgs.Empty), act);

    [Fact]
    public void SliderDragArrowKeysAndPresetsSetTheParmAndFollowIt()
    {
        ParmStartStop parm = new("Speed", 0, 100, "Slow", "Fast", [new ParmPreset("Half", 50)], true);
        using Host host = new(parm, new ParmStartStop("Fixed", 0, 10, "", "", null, false));
        StartStopSliderPanel panel = host.Find<StartStopSliderPanel>();
        TextBox text = host.Find<TextBox>();
        panel.Refresh();

        Mouse(panel, "OnMouseDown", 2);
        // The test treats the track as starting at x 2 and spanning Width - 6 pixels, so a point a
        // quarter along reads 25 on the 0 to 100 scale.
        Mouse(panel, "OnMouseMove", 2 + (panel.Width - 6) / 4);
        Mouse(panel, "OnMouseUp", 2 + (panel.Width - 6) / 4);
        Assert.Equal((IntRangeMode.Locked, 25, 25, "25"), (parm.Mode, parm.StartValue, parm.EndValue, text.Text));

        // Together these two presses leave both values at 26.
        UI.Call(panel, "OnKeyDown", new KeyEventArgs(Keys.Right));
        UI.Call(panel, "OnKeyDown", new KeyEventArgs(Keys.Right | Keys.Shift));
        Assert.Equal((26, 26, "26"), (parm.StartValue, parm.EndValue, text.Text));

        host.Find<Button>(b => b.Text == "Half").PerformClick();
        Assert.Equal((50, 50, "50"), (parm.StartValue, parm.EndValue, text.Text));

        // Update takes mode, start, end, transition start, transition end and frequency, and the
        // text box switches to the "10 to 90" form.
        parm.Update(IntRangeMode.Linear, 10, 90, 0, 1, 2);
        Assert.Equal("10 to 90", text.Text);
        // In Linear mode the same keys widen the range from 10–90 to 9–91.
        UI.Call(panel, "OnKeyDown", new KeyEventArgs(Keys.Left));
        UI.Call(panel, "OnKeyDown", new KeyEventArgs(Keys.Right | Keys.Shift));
        Assert.Equal((IntRangeMode.Linear, 9, 91, "9 to 91"), (parm.Mode, parm.StartValue, parm.EndValue, text.Text));

        // Disabling the parameter disables the slider, the text, the preset button and the last
        // PictureBox.
        parm.IsEnabled = false;
        Assert.False(panel.Enabled || text.Enabled || host.Find<Button>(b => b.Text == "Half").Enabled);
        Assert.False(UI.All<PictureBox>(host.Form).Last().Enabled);
    }

    [Fact]
    public void TypedValuesFollowTheModeAndABadEntryTurnsRedAndChangesNothing()
    {
        ParmStartStop parm = new("Speed", 0, 100, "", "", null, true);
        using Host host = new(parm);
        TextBox text = host.Find<TextBox>();
        // Checks the text colour and the parameter together. Red entries leave the parameter
        // unchanged.
        void Type(string value, Color color, string expected)
        {
            text.Text = value;
            Assert.Equal((color, expected), (text.ForeColor, parm.ToString()));
        }

        Type("30", Color.Blue, "Locked,30,30,0,1,2");
        // 300 lies outside 0 to 100, and "3x" is not a number, so both stay at 30.
        Type("300", Color.Red, "Locked,30,30,0,1,2");
        Type("3x", Color.Red, "Locked,30,30,0,1,2");
        Type("40", Color.Blue, "Locked,40,40,0,1,2");

        parm.Update(IntRangeMode.Linear, 0, 100, 0, 1, 2);
        // In Linear mode the letters of "to" pass through while 'x' is blocked.
        Assert.Equal([false, false, true], "tox".Select(c => { KeyPressEventArgs press = new(c); UI.Call(text, "OnKeyPress", press); return press.Handled; }));
        Type("20 to 60", Color.Blue, "Linear,20,60,0,1,2");
        Type("20 to", Color.Red, "Linear,20,60,0,1,2");
        Type("20 to 160", Color.Red, "Linear,20,60,0,1,2");

        // Saw is shown as three values. The third must equal the first, so "10 to 50 to 20" and a
        // two-value entry are both rejected.
        parm.Update(IntRangeMode.Saw, 0, 100, 0, 1, 2);
        Assert.Equal("0 to 100 to 0", text.Text);
        Type("10 to 50 to 10", Color.Blue, "Saw,10,50,0,1,2");
        Type("10 to 50 to 20", Color.Red, "Saw,10,50,0,1,2");
        Type("10 to 50", Color.Red, "Saw,10,50,0,1,2");
    }

    [Fact]
    public void ModeDialogControlsChangeTheSliderAndThePreview()
    {
        ParmStartStop parm = new("Speed", 0, 100, "", "", null, true);
        using Host host = new(parm);
        StartStopSlider slider = host.Find<StartStopSlider>();
        OpenModeDialog(host, f =>
        {
            T Get<T>(string name) => UI.Field<T>(f, name);
            ParmStartStop preview = Get<ParmStartStop>("localParm");
            // While the mode is Locked, the frequency and end controls are disabled.
            Assert.False(Get<TrackBar>("trackBarFreq").Enabled || Get<NumericUpDown>("numericUpDownEnd").Enabled);
            // No track bar may overlap another control in the same parent.
            Assert.All(UI.All<TrackBar>(f), bar => Assert.DoesNotContain(bar.Parent.Controls.Cast<Control>(), c => c != bar && c.Bounds.IntersectsWith(bar.Bounds)));

            Get<ToolStripButton>("toolStripButtonOsc").PerformClick();
            Assert.Equal((IntRangeMode.Oscillation, IntRangeModes.GetTransition(IntRangeMode.Oscillation).Name), (slider.Mode, Get<Label>("labelName").Text));
            Assert.True(Get<ToolStripButton>("toolStripButtonOsc").Checked && Get<TrackBar>("trackBarFreq").Enabled && Get<NumericUpDown>("numericUpDownEnd").Enabled);

            Get<NumericUpDown>("numericUpDownEnd").Value = 80;
            Get<TrackBar>("trackBarStartValue").Value = 20;
            // Setting the start transition to 90 above the end transition's 75 raises the end to
            // 90. The frequency bar's 5 reads 0.5 Hz.
            Get<TrackBar>("trackBarEndTrans").Value = 75;
            Get<TrackBar>("trackBarStartTrans").Value = 90;
            Get<TrackBar>("trackBarFreq").Value = 5;
            Assert.Equal("Oscillate,20,80,0.9,0.9,0.5", slider.ToString());
            // The dialog's preview parameter follows the slider.
            Assert.Equal(slider.ToString(), preview.ToString());
            Assert.Equal((90, "0.50 Hz"), (Get<TrackBar>("trackBarEndTrans").Value, Get<Label>("labelFreqValue").Text));

            Get<Button>("buttonOK").PerformClick();
        });
        // OK commits the dialog's setting to the parameter and refreshes the text.
        Assert.Equal("Oscillate,20,80,0.9,0.9,0.5", parm.ToString());
        Assert.Equal("20 to 80", host.Find<TextBox>().Text);
    }

    [Fact]
    public void ModeDialogCancelRestoresTheOldSetting()
    {
        ParmStartStop parm = new("Speed", 0, 100, "", "", null, true);
        // The old setting is Linear, 10 to 90, with transitions 0.2 and 0.8 and frequency 3.
        parm.Update(IntRangeMode.Linear, 10, 90, 0.2, 0.8, 3);
        string before = parm.ToString();
        using Host host = new(parm);
        OpenModeDialog(host, f =>
        {
            UI.Field<ToolStripButton>(f, "toolStripButtonDampedOsc").PerformClick();
            UI.Field<NumericUpDown>(f, "numericUpDownStart").Value = 40;
            UI.Field<TrackBar>(f, "trackBarStartTrans").Value = 50;
            UI.Field<TrackBar>(f, "trackBarEndTrans").Value = 60;
            UI.Field<TrackBar>(f, "trackBarFreq").Value = 10;
            // The dialog changes the parameter live: frequency bar 10 gives 1, and the start
            // transition bar 50 gives 0.5.
            Assert.Equal("DampedOsc,40,90,0.5,0.6,1", parm.ToString());
            UI.Field<Button>(f, "buttonCancel").PerformClick();
        });
        // Cancel puts the saved string back, and the text shows the old range again.
        Assert.Equal(before, parm.ToString());
        Assert.Equal("10 to 90", host.Find<TextBox>().Text);
    }
}
