/*
 * Exercises the parameter editors built from Parm objects. Each test wraps parms in a Host, finds
 * the controls that were created, and checks that edits flow both ways, from control to parm and
 * from parm back to control. It also checks that disabling a parm disables its editor. Temporary
 * files go into a folder made per instance and deleted with its contents in Dispose, which xUnit
 * calls after each test. Private fields and protected event methods are reached through UI.Field
 * and UI.Call. Dialogs are answered through UI.PickFile, UI.Modal and UI.MessageBox.
 */
using System.Drawing.Imaging;
using SkiaSharp;
using ZenriVel.CommonControls;
using ZenriVel.DotNetShared;
using ZenriVel.HtmlEdit;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence.MotionEffects;

namespace MotionEffectUI.Tests;

public sealed class EditorTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own randomly named folder under the temp path, so repeated or
    /// parallel runs do not share files.
    /// </summary>
    private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    public void Dispose() => Directory.Delete(folder, true);

    /// <summary>
    /// Writes the bytes to a file of that name inside the test folder and returns its full path; a
    /// file already there under that name is overwritten.
    /// </summary>
    private string TempFile(string name, byte[] bytes)
    {
        string path = Path.Combine(folder, name);
        File.WriteAllBytes(path, bytes);
        return path;
    }

    [Fact]
    public void CreateUIBuildsAnEditorPerParmAndDisposePanelFreesThem()
    {
        string png = Path.Combine(folder, "p.png");
        // A real 2×2 PNG is needed so the picture parm has a bitmap to hold, and its release can
        // be checked after the panel is disposed.
        using (Bitmap bitmap = new(2, 2)) bitmap.Save(png, ImageFormat.Png);
        ParmPictureFile picture = new("Picture", png);
        // Fifteen entries: one per parm type plus a plain string. The expected list below has
        // fourteen editor types, so the string must get no editor.
        object[] parms =
        [
            new ParmBool("Mirror", false), new ParmDecimal("Size", 1, 0, 10, 1, 1), new ParmEnum<DayOfWeek>("Day", DayOfWeek.Monday),
            new ParmFontName("Font", null), new ParmHtmlText("Text", ""), new ParmMovieFile("Movie", ""), picture,
            new ParmRange("Range", 0, 100, 10, 90, 0, false), new ParmSides("Sides", true, false, false, false),
            new ParmStartStop("Speed", 0, 100, "", "", null, true), new ParmStringArray("Shape", ["A", "B"], 0),
            new ParmMorphPoints("Morph", new MorphPoints(new(10, 10), new(20, 20), new(80, 80), new(90, 90))),
            new ParmSketch(), new ParmColors("Colors"), "not a parm",
        ];
        using Host host = new(parms);
        // The panel's Tag is expected to hold the editors in the same order as the parms that
        // produced them.
        Assert.Equal(
            [typeof(ParmBoolUI), typeof(ParmDecimalUI), typeof(ParmEnumUI), typeof(ParmFontNameUI), typeof(ParmHtmlTextUI), typeof(ParmMovieFileUI),
             typeof(ParmPictureFileUI), typeof(ParmRangeUI), typeof(ParmSidesUI), typeof(ParmStartStopUI), typeof(ParmStringArrayUI),
             typeof(ParmMorphPointsUI), typeof(ParmSketchUI), typeof(ParmColorsUI)],
            ((ParmBase[])host.Panel.Tag!).Select(ui => ui.GetType()));
        Assert.Single(UI.All<SketchControl>(host.Panel));
        // Taken before disposal so its native handle can be checked afterwards.
        SKBitmap bitmapHeld = picture.GetPicture()!;

        Utils.DisposePanel(host.Panel);
        Assert.True(host.Panel.IsDisposed);
        Assert.Null(host.Panel.Tag);
        // A zero handle shows that the SKBitmap held by the picture parm was disposed along with
        // the panel.
        Assert.Equal(IntPtr.Zero, bitmapHeld.Handle);
        // Reads each event's backing field by reflection; a null delegate means every editor has
        // unsubscribed from its parm, so the parms no longer reference disposed controls.
        Assert.All(parms.OfType<Parm>(), p => Assert.Null(UI.Field<EventHandler?>(p, "ValueChanged")));
        Assert.All(parms.OfType<Parm>(), p => Assert.Null(UI.Field<EventHandler?>(p, "IsEnabledChanged")));
    }

    [Fact]
    public void ValueEditorsFollowTheirParmAndItsEnabledState()
    {
        ParmBool flag = new("Mirror", false);
        ParmDecimal size = new("Size", 1.5m, 0, 10, 1, 0.5m);
        ParmEnum<DayOfWeek> day = new("Day", DayOfWeek.Monday);
        ParmFontName font = new("Font", null);
        ParmStringArray shape = new("Shape", ["Square", "Circle", "Star"], 1);
        ParmHtmlText html = new("Text", "<b>hi</b>");
        using Host host = new(flag, size, day, font, shape, html);
        CheckBox check = host.Find<CheckBox>();
        NumericUpDown number = host.Find<NumericUpDown>();
        // The combo boxes in creation order: the weekday enum, the font name and the shape list.
        ComboBox[] combos = UI.All<ComboBox>(host.Form).ToArray();
        HtmlEditControl editor = host.Find<HtmlEditControl>();
        TextBox text = UI.All<TextBox>(editor).Single();
        // Font names are read from the combo itself because the installed fonts differ from
        // machine to machine.
        string[] fonts = combos[1].Items.Cast<string>().ToArray();
        Assert.Equal((false, 1.5m, "Monday", "Circle", "<b>hi</b>"), (check.Checked, number.Value, combos[0].Text, combos[2].Text, text.Text));

        check.Checked = true;
        number.Value = 2.5m;
        // DayOfWeek starts with Sunday at 0, so index 5 in enum order is Friday.
        combos[0].SelectedIndex = 5;
        combos[1].SelectedIndex = 1;
        combos[2].SelectedIndex = 2;
        text.Text = "<i>new</i>";
        // The shape parm stores the selected index, so picking the third entry gives 2, while the
        // weekday parm stores the enum value itself.
        Assert.Equal((true, 2.5m, DayOfWeek.Friday, fonts[1], 2, "<i>new</i>"), (flag.Value, size.Value, day.Value, font.Value, shape.Value, html.Value));

        // Setting each parm directly must push the value back into its control; shape index 0
        // shows as "Square".
        flag.Value = false;
        size.Value = 4;
        day.Value = DayOfWeek.Sunday;
        font.Value = fonts[0];
        shape.Value = 0;
        html.Value = "plain";
        Assert.Equal((false, 4m, "Sunday", fonts[0], "Square", "plain"), (check.Checked, number.Value, combos[0].Text, combos[1].Text, combos[2].Text, text.Text));

        foreach (Parm parm in new Parm[] { flag, size, day, font, shape, html })
            parm.IsEnabled = false;
        // Disabling a parm after its editor exists must disable the live control.
        Assert.All(new Control[] { check, number, combos[0], combos[1], combos[2], editor }, c => Assert.False(c.Enabled));
        using Host disabled = new(flag, size, day, font, shape, html);
        Assert.All(UI.All<Control>(disabled.Panel).Where(c => c is CheckBox or NumericUpDown or ComboBox or HtmlEditControl), c => Assert.False(c.Enabled));
    }

    [Fact]
    public void MovieFileStoresAMovieAndRefusesOtherFiles()
    {
        // Sixteen bytes shaped as the start of an MP4 ftyp box. The second file has the same
        // extension but plain text, so acceptance depends on content, not on the extension.
        string movie = TempFile("clip.mp4", [0, 0, 0, 0x18, .. "ftypisom"u8.ToArray(), 0, 0, 2, 0]);
        string other = TempFile("notes.mp4", "not a movie"u8.ToArray());
        ParmMovieFile parm = new("Movie", "old.mp4");
        using Host host = new(parm);
        Button button = host.Find<Button>(b => b.Text == "Choose Movie File");
        Assert.Equal("old.mp4", host.Find<TextBox>().Text);
        UI.PickFile(button.PerformClick, movie);
        Assert.Equal((movie, movie), (parm.Value, host.Find<TextBox>().Text));

        // A refused file raises a message box whose text is captured; the parm and the text box
        // must keep the previous movie.
        Assert.Equal("Unable to read frames from this file", UI.MessageBox(() => UI.PickFile(button.PerformClick, other)));
        Assert.Equal((movie, movie), (parm.Value, host.Find<TextBox>().Text));
    }

    [Fact]
    public void PictureFileTakesAPickedFileOrAnEmbeddedPicture()
    {
        // Three bytes that are not a valid image; the expected result shows the picked path is
        // stored regardless of its content.
        string file = TempFile("photo.png", [1, 2, 3]);
        ParmPictureFile parm = new("Picture", "old.png");
        using Host host = new(parm);
        TextBox box = host.Find<TextBox>();
        Assert.Equal("old.png", box.Text);

        UI.PickFile(host.Find<Button>(b => b.Text == "Select File").PerformClick, file);
        Assert.Equal((file, file), (parm.Value, box.Text));

        // Accepting the embedded picture dialog without choosing stores its default selection,
        // BlankBlack.png, as the parm value.
        UI.Modal<FormSelectEmbeddedPicture>(host.Find<Button>(b => b.Text == "Embedded Picture").PerformClick,
            f => UI.All<Button>(f).First(b => b.Text == "OK").PerformClick());
        Assert.Equal(("BlankBlack.png", "BlankBlack.png"), (parm.Value, box.Text));
    }

    [Fact]
    public void RangeSliderMapsLinearlyOrByLogAndShowsTheValues()
    {
        ParmRange linear = new("Size", 0, 200, 50, 150, 0, false, "{0}% to {1}%");
        ParmRange log = new("Freq", 1, 1000, 10, 100, 0, true);
        using Host host = new(linear, log);
        // The sliders use a 0 to 100 scale. On the linear one, 50 within 0..200 maps to 50/200×100
        // = 25, and 150 maps to 75.
        SelectionRangeSlider[] sliders = UI.All<SelectionRangeSlider>(host.Form).ToArray();
        Label[] labels = UI.All<Label>(host.Form).Where(l => l.ForeColor == Color.Blue).ToArray();
        Assert.Equal((25, 75, "50% to 150%"), (sliders[0].SelectedMin, sliders[0].SelectedMax, labels[0].Text));
        // On the log slider, 10 within 1..1000 maps to log10(10)/log10(1000)×100 ≈ 33, and 100
        // maps to ≈ 67.
        Assert.Equal((33, 67, "10 to 100"), (sliders[1].SelectedMin, sliders[1].SelectedMax, labels[1].Text));

        // Right arrow moves the linear start from 25 to 26, which maps back to 52; Home moves the
        // log start to 0, which maps back to 1.
        UI.Call(sliders[0], "OnKeyDown", new KeyEventArgs(Keys.Right));
        UI.Call(sliders[1], "OnKeyDown", new KeyEventArgs(Keys.Home));
        Assert.Equal((52, 150, "52% to 150%"), (linear.StartValue, linear.EndValue, labels[0].Text));
        // The log end changes although only the start moved: slider position 67 maps back to
        // 10^(67×3/100) = 10^2.01 ≈ 102, so both values are re-read from the rounded slider
        // positions.
        Assert.Equal((1, 102, "1 to 102"), (log.StartValue, log.EndValue, labels[1].Text));

        // UpdateRange must move the sliders and the label: 20 and 100 map to 10 and 50, and 100
        // and 1000 on the log scale map to 67 and 100.
        linear.UpdateRange(20, 100);
        log.UpdateRange(100, 1000);
        Assert.Equal((10, 50, "20% to 100%"), (sliders[0].SelectedMin, sliders[0].SelectedMax, labels[0].Text));
        Assert.Equal((67, 100, "100 to 1000"), (sliders[1].SelectedMin, sliders[1].SelectedMax, labels[1].Text));

        linear.IsEnabled = false;
        // The value label is disabled together with its slider.
        Assert.False(sliders[0].Enabled || labels[0].Enabled);
    }

    [Fact]
    public void SideCheckBoxesUpdateParmSidesAndFollowIt()
    {
        ParmSides parm = new("Edges", true, false, false, false);
        using Host host = new(parm);
        SideControl sides = host.Find<SideControl>();
        // Check boxes are found by caption; the assertions show that "L" and "R" drive Left and
        // Right.
        CheckBox Box(string text) => UI.All<CheckBox>(sides).Single(c => c.Text == text);

        // Checking Top keeps the Left that was set in the constructor, so each box changes only
        // its own side.
        Box("Top").Checked = true;
        Assert.Equal((true, true, false, false), (parm.Left, parm.Top, parm.Right, parm.Bottom));
        Box("L").Checked = false;
        Box("Bottom").Checked = true;
        Assert.Equal((false, true, false, true), (parm.Left, parm.Top, parm.Right, parm.Bottom));

        // Update sets all four sides at once, and the boxes must follow.
        parm.Update(false, false, true, true);
        Assert.Equal((false, false, true, true), (Box("L").Checked, Box("Top").Checked, Box("R").Checked, Box("Bottom").Checked));
        parm.IsEnabled = false;
        Assert.False(sides.Enabled);
        using Host disabled = new(parm);
        Assert.False(disabled.Find<SideControl>().Enabled);
    }

    [Fact]
    public void MorphDiagramLinesAndLabelDragsUpdateTheParm()
    {
        ParmMorphPoints parm = new("Morph", new MorphPoints(new(10, 10), new(10, 10), new(90, 90), new(90, 90)));
        using Host host = new(parm);
        Control diagram = UI.All<Control>(host.Form).Single(c => c.GetType().Name == "MorphDiagram");
        diagram.Refresh();

        // A plain drag is expected to set points 0 and 1, and a Shift drag points 2 and 3, as the
        // assertion below shows.
        Drag(diagram, new(20, 30), new(60, 30));
        // The modifier set through UI.Modifiers is cleared in finally, so it is reset even if the
        // drag throws.
        UI.Modifiers(Keys.Shift);
        try
        {
            Drag(diagram, new(20, 70), new(60, 80));
        }
        finally
        {
            UI.Modifiers(Keys.None);
        }

        Assert.Equal(new MorphPoints(new(20, 30), new(60, 30), new(20, 70), new(60, 80)), parm.MorphPoints);
        diagram.Refresh();
        // Dragging from the end of the first line moves only that point, from (60, 30) to (50,
        // 50).
        Drag(diagram, new(60, 30), new(50, 50));
        Assert.Equal(new MorphPoints(new(20, 30), new(50, 50), new(20, 70), new(60, 80)), parm.MorphPoints);

        MorphPoints points = new(new(1, 2), new(3, 4), new(5, 6), new(7, 8));
        // Setting points on the parm must reach the MorphControl.
        parm.SetPoints(points);
        Assert.Equal(points, host.Find<MorphControl>().MorphPoints);
    }

    /// <summary>Presses, moves and releases the left button at points given in the diagram's 0 to 100 coordinates.</summary>
    private static void Drag(Control diagram, SKPointI from, SKPointI to)
    {
        // Converts diagram units to pixels with offsets of 2 and 3 units and 10 and 12 pixels
        // taken off the size; for a diagram 110 pixels wide, x = 20 becomes round(22 × 100 / 100)
        // = 22.
        MouseEventArgs At(SKPointI p) => new(MouseButtons.Left, 1, (int)Math.Round((p.X + 2) * (diagram.Width - 10) / 100.0),
            (int)Math.Round((p.Y + 3) * (diagram.Height - 12) / 100.0), 0);
        // The protected mouse handlers are called directly, so no real pointer input or focus is
        // needed.
        UI.Call(diagram, "OnMouseDown", At(from));
        UI.Call(diagram, "OnMouseMove", At(to));
        UI.Call(diagram, "OnMouseUp", At(to));
    }

    [Fact]
    public void BubblePanelAddControlLaysOutItsComboBoxAndTable()
    {
        using Form form = new() { Width = 500, Height = 400 };
        // BubblePanel is created through reflection, by its full type name, from the assembly that
        // holds Utils.
        UserControl bubble = (UserControl)Activator.CreateInstance(typeof(Utils).Assembly.GetType("ZenriVel.MotionEffectUI.BubblePanel")!)!;
        form.Controls.Add(bubble);
        form.Show();
        // The expected positions are multiplied by the control's DPI factor, so the checks hold at
        // any display scaling.
        double scale = FormUtils.GetScaleFactorDpi(bubble);
        int border = Convert.ToInt32(FormUtils.BorderWidth * scale);
        TableLayoutPanel table = UI.Field<TableLayoutPanel>(bubble, "mainTableLayout");
        ComboBox names = UI.Field<ComboBox>(bubble, "comboboxNames");
        int picked = 0;
        int Scaled(int pixels) => Convert.ToInt32(pixels * scale);

        // The first AddControl must place the table 8 scaled pixels from the top and 44 high, with
        // its combo box 12 in and three columns. It must also make the panel end 16 pixels below
        // the table.
        UI.Call(bubble, "AddControl", (EventHandler)((_, _) => picked++));
        Assert.Equal((Scaled(8), Scaled(44), Scaled(12), 3), (table.Top, table.Height, names.Left, table.ColumnCount));
        // The table fills the width minus the border and equal margins on both sides.
        Assert.Equal((bubble.Width - border - 2 * table.Left, table.Bottom + 16), (table.Width, bubble.Height));

        int bottom = table.Bottom;
        // A second AddControl, given null as its handler, moves the table down to 8 pixels below
        // the previous bottom.
        bubble.GetType().GetMethod("AddControl")!.Invoke(bubble, [null]);
        Assert.Equal((bottom + 8, table.Bottom + 16), (table.Top, bubble.Height));
        // Narrowing the panel must lay out the table width again.
        bubble.Width = 120;
        Assert.Equal(120 - border - 2 * table.Left, table.Width);

        // Committing a selection in the names box must call the handler given to the first
        // AddControl, exactly once.
        names.Items.Add("Group 1");
        UI.Call(names, "OnSelectionChangeCommitted", EventArgs.Empty);
        Assert.Equal(1, picked);
    }
}
