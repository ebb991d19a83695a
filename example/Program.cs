/*
 * The host's part, and no more: an effect with one parameter of each kind that Utils.CreateUI
 * handles, its panel built by Utils.CreateUI in a form, and Utils.DisposePanel when the form closes.
 */
using SkiaSharp;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence.MotionEffects;

namespace Example;

/// <summary>
/// GetParmsUI returns the Parms array itself, not a copy, so every call yields the same parameter
/// objects.
/// </summary>
public class ExampleEffect : EffectBase
{
    /// <summary>
    /// Readonly fixes only the array reference; its elements can still be replaced.
    /// </summary>
    public readonly object[] Parms =
    [
        new ParmBool("Mirror", false),
        new ParmDecimal("Speed", 1.5m, 0, 10, 1, 0.5m),
        new ParmEnum<SKStrokeCap>("Line cap", SKStrokeCap.Round),
        new ParmFontName("Font", "DejaVu Sans"),
        new ParmHtmlText("Text", "<b>Hello</b>"),
        new ParmMovieFile("Movie", ""),
        new ParmPictureFile("Picture", ""),
        new ParmRange("Size", 1, 1000, 10, 100, 5, true),
        new ParmSides("Sides", true, false, true, false),
        new ParmStartStop("Brightness", 0, 100, "Start", "End", [new ParmPreset("Off", 0), new ParmPreset("Full", 100)], true),
        new ParmStringArray("Direction", ["Up", "Down", "Left", "Right"], 0),
        new ParmMorphPoints("Morph", new MorphPoints(new SKPointI(10, 10), new SKPointI(90, 10), new SKPointI(10, 90), new SKPointI(90, 90))),
        new ParmSketch(),
        new ParmColors("Colors"),
    ];

    public override object[] GetParmsUI() => Parms;
}

public static class Program
{
    /// <summary>
    /// WinForms needs a single-threaded apartment on the UI thread for dialogs, clipboard and
    /// drag-and-drop.
    /// </summary>
    [STAThread]
    public static void Main()
    {
        Application.EnableVisualStyles();
        using Form form = new() { Text = "Motion effect parameters", Width = 900, Height = 800, AutoScroll = true };
        (TableLayoutPanel panel, _) = Utils.CreateUI(new ExampleEffect(), new Padding(3), new Padding(3));
        // Docked to the top, the panel spans the form's width while keeping its own height.
        panel.Dock = DockStyle.Top;
        form.Controls.Add(panel);
        // Resumed only once the panel is docked and in the form, so pending layout runs at its
        // final width.
        panel.ResumeLayout();
        // The panel is released on close, before the using block disposes the form after
        // Application.Run returns.
        form.FormClosed += (sender, e) => Utils.DisposePanel(panel);
        Application.Run(form);
    }
}
