/*
 * Drives the sketch editor through a SketchHost as a user would. Menu and toolbar items are
 * clicked by name or text, points are placed with canvas clicks in 0 to 1 coordinates, and keys
 * are sent through the host; then the resulting SketchModel tree is inspected. The tests cover
 * drawing modes and keys while drawing. They also cover adding shapes, groups, font characters and
 * SVG files, with undo and redo for each, the background picture, and resetting for a new effect.
 * Dialogs are answered through UI.Modal, UI.PickFile and UI.MessageBox.
 */
using SkiaSharp;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence.MotionEffects;

namespace MotionEffectUI.Tests;

public class SketchDrawingTests
{
    /// <summary>
    /// Collects paths one level down, inside the top-level groups; paths placed directly under the
    /// root are not included.
    /// </summary>
    internal static SketchPath[] Paths(SketchHost host) => [.. host.Parm.Model.Root.Nodes.SelectMany(g => g.Nodes).OfType<SketchPath>()];

    /// <summary>
    /// Only groups directly under the root.
    /// </summary>
    internal static SketchGroup[] Groups(SketchHost host) => [.. host.Parm.Model.Root.Nodes.OfType<SketchGroup>()];

    /// <summary>
    /// Passes when the point lies within a square of half-width within around (x, y); the default
    /// 0.01 absorbs float rounding.
    /// </summary>
    internal static void Near(float x, float y, SKPoint point, float within = 0.01f)
    {
        Assert.InRange(point.X, x - within, x + within);
        Assert.InRange(point.Y, y - within, y + within);
    }

    /// <summary>
    /// Picks the draw mode, presses Start, then clicks each x, y pair in order; with no coordinates
    /// the path is started but no point is placed.
    /// </summary>
    private static void Draw(SketchHost host, string mode, params float[] xy)
    {
        host.Click(mode);
        host.Click("toolStripSplitButtonStart");
        for (int i = 0; i < xy.Length; i += 2)
        {
            host.ClickCanvas(xy[i], xy[i + 1]);
        }
    }

    /// <summary>
    /// Reads the item's current Enabled state; items that are refreshed when a drop-down opens need
    /// OnDropDownShow called first, as the tests below do.
    /// </summary>
    private static bool Enabled(SketchHost host, string name) => host.Items.First(i => i.Name == name).Enabled;

    [Fact]
    public void DrawsASmoothCurveThenClosedStraightLines()
    {
        using SketchHost host = new();
        // Three points give two segments; while a path is open, End and Close are enabled and
        // Start is not.
        Draw(host, "smoothCurveToolStripMenuItem", 0.1f, 0.1f, 0.5f, 0.3f, 0.9f, 0.1f);
        Assert.True(Enabled(host, "toolStripButtonEnd") && Enabled(host, "toolStripButtonClose"));
        Assert.False(Enabled(host, "toolStripSplitButtonStart"));
        host.Click("toolStripButtonEnd");
        // Closing a path of three points still reports two segments, so closing is a flag rather
        // than an extra segment.
        Draw(host, "straightLinesToolStripMenuItem", 0.1f, 0.5f, 0.5f, 0.9f, 0.9f, 0.5f);
        host.Click("toolStripButtonClose");

        SketchPath[] paths = Paths(host);
        Assert.Equal(2, paths.Length);
        Assert.Equal((SketchMode.SmoothCurve, false, 2), (paths[0].DrawMode, paths[0].IsClosed, paths[0].SegmentCount));
        Assert.Equal((SketchMode.StraightLines, true, 2), (paths[1].DrawMode, paths[1].IsClosed, paths[1].SegmentCount));
        // GetScaledPoints(1, 1) returns points in the same 0 to 1 space as the clicks; entry 1,
        // point 0 is the second click.
        Near(0.5f, 0.9f, paths[1].GetScaledPoints(1, 1)[1][0]);
        Assert.False(Enabled(host, "toolStripButtonEnd"));
        Assert.True(Enabled(host, "toolStripSplitButtonStart"));
    }

    [Fact]
    public void MixedModeAddsAQuadWithShiftAndACubicWithCtrl()
    {
        using SketchHost host = new();
        // In mixed mode a plain click adds a line point, Shift adds a quadratic and Control adds a
        // cubic, giving entries of 1, 1, 2 and 3 points.
        Draw(host, "mixedLinesAndCurvesToolStripMenuItem", 0.1f, 0.1f, 0.3f, 0.1f);
        host.ClickCanvas(0.5f, 0.3f, Keys.Shift);
        host.ClickCanvas(0.7f, 0.1f, Keys.Control);
        // Escape ends the path without closing it.
        host.Key(Keys.Escape);

        SketchPath path = Assert.Single(Paths(host));
        Assert.Equal(SketchMode.LinesAndCurves, path.DrawMode);
        SketchPoint[] points = path.GetScaledPoints(1, 1);
        Assert.Equal([1, 1, 2, 3], points.Select(p => p.PointCount));
        // Point 0 of the cubic entry is expected at the last click, (0.7, 0.1).
        Near(0.7f, 0.1f, points[3][0]);
    }

    [Fact]
    public void BackspaceTakesBackAPointEnterClosesAndEscapeEnds()
    {
        using SketchHost host = new();
        // Four points; Backspace then removes the last, (0.9, 0.9), leaving three, and Enter
        // closes them into two segments whose third point is (0.5, 0.5).
        Draw(host, "straightLinesToolStripMenuItem", 0.1f, 0.1f, 0.5f, 0.1f, 0.5f, 0.5f, 0.9f, 0.9f);
        // Key returns whether the editor took the key.
        Assert.True(host.Key(Keys.Back));
        Assert.True(host.Key(Keys.Enter));
        Draw(host, "straightLinesToolStripMenuItem", 0.1f, 0.6f, 0.4f, 0.6f, 0.4f, 0.9f);
        Assert.True(host.Key(Keys.Escape));

        SketchPath[] paths = Paths(host);
        Assert.Equal((true, 2), (paths[0].IsClosed, paths[0].SegmentCount));
        Near(0.5f, 0.5f, paths[0].GetScaledPoints(1, 1)[2][0]);
        Assert.Equal((false, 2), (paths[1].IsClosed, paths[1].SegmentCount));
        // With no path being drawn, Backspace is not taken.
        Assert.False(host.Key(Keys.Back));
    }

    [Fact]
    public void KeysTheEditorDoesNotTakeReachTheFormsMenu()
    {
        using SketchHost host = new();
        // A menu with a Ctrl+S shortcut is added to the editor's form to check that the key
        // reaches it when the editor does not use it.
        int saves = 0;
        ToolStripMenuItem save = new("Save") { ShortcutKeys = Keys.Control | Keys.S };
        save.Click += (_, _) => saves++;
        MenuStrip menu = new();
        menu.Items.Add(save);
        Form form = host.Sketch.FindForm()!;
        form.Controls.Add(menu);
        form.MainMenuStrip = menu;
        // Ctrl+S must reach the menu in three states: idle, while a path is being drawn, and with
        // the tree view active, giving three saves.
        Assert.True(host.Key(Keys.Control | Keys.S));
        Draw(host, "straightLinesToolStripMenuItem", 0.1f, 0.1f);
        Assert.True(host.Key(Keys.Control | Keys.S));
        host.Sketch.ActiveControl = host.Tree;
        Assert.True(UI.Key(host.Sketch, Keys.Control | Keys.S));
        Assert.Equal(3, saves);
    }

    [Fact]
    public void APathWithNoSegmentIsDroppedAndOneSegmentDoesNotClose()
    {
        using SketchHost host = new();
        // One point makes no segment, so ending with Escape leaves no path; starting and then
        // closing with no points leaves none either.
        Draw(host, "straightLinesToolStripMenuItem", 0.2f, 0.2f);
        host.Key(Keys.Escape);
        Assert.Empty(Paths(host));
        Draw(host, "straightLinesToolStripMenuItem");
        host.Click("toolStripButtonClose");
        Assert.Empty(Paths(host));

        // Two points make one segment, and Enter then ends the path without closing it.
        Draw(host, "straightLinesToolStripMenuItem", 0.2f, 0.2f, 0.6f, 0.2f);
        host.Key(Keys.Enter);
        Assert.False(Assert.Single(Paths(host)).IsClosed);
    }

    [Fact]
    public void ExtendAddsToTheSelectedPath()
    {
        using SketchHost host = new();
        ToolStripItem start = host.Items.First(i => i.Name == "toolStripSplitButtonStart");
        // Opening the Start drop-down refreshes the Extend item; with nothing drawn it is
        // disabled.
        UI.Call(start, "OnDropDownShow", EventArgs.Empty);
        Assert.False(Enabled(host, "extendToolStripMenuItem"));
        Draw(host, "straightLinesToolStripMenuItem", 0.1f, 0.1f, 0.5f, 0.1f);
        // The ended path stays selected for Extend; the single added click makes a second segment
        // ending at (0.5, 0.5).
        host.Click("toolStripButtonEnd");
        UI.Call(start, "OnDropDownShow", EventArgs.Empty);
        host.Click("extendToolStripMenuItem");
        host.ClickCanvas(0.5f, 0.5f);
        host.Click("toolStripButtonEnd");

        SketchPath path = Assert.Single(Paths(host));
        Assert.Equal(2, path.SegmentCount);
        Near(0.5f, 0.5f, path.GetScaledPoints(1, 1)[2][0]);
    }

    [Fact]
    public void UndoRemovesADrawnPathAndRedoBringsItBack()
    {
        using SketchHost host = new();
        Draw(host, "straightLinesToolStripMenuItem", 0.1f, 0.1f, 0.5f, 0.1f);
        host.Key(Keys.Escape);
        SketchPath path = Assert.Single(Paths(host));

        // Undo removes the path, and Redo restores the same object rather than a copy.
        host.Click("toolStripButtonUndo");
        Assert.Empty(Paths(host));
        host.Click("toolStripButtonRedo");
        Assert.Same(path, Assert.Single(Paths(host)));
    }

    [Fact]
    public void AddsAShapeWithUndoAndRedo()
    {
        using SketchHost host = new();
        // Cancelling the shape dialog adds nothing.
        UI.Modal(f => f.Text == "Sketch", () => host.Click("Add shape"), f => UI.All<Button>(f).First(b => b.Text == "Cancel").PerformClick());
        Assert.Empty(Paths(host));
        UI.Modal(f => f.Text == "Sketch", () => host.Click("Add shape"), f =>
        {
            UI.All<ComboBox>(f).Single().SelectedItem = "Star";
            UI.All<Button>(f).First(b => b.Text == "OK").PerformClick();
        });

        SketchPath star = Assert.Single(Paths(host));
        // The star is closed with ten points, checked as segment count plus one, and it becomes
        // the tree's selected node.
        Assert.Equal(("Star", true, 10), (star.Name, star.IsClosed, star.SegmentCount + 1));
        Assert.Same(star, host.Tree.SelectedNode?.Tag);
        host.Click("toolStripButtonUndo");
        Assert.Empty(Paths(host));
        host.Click("toolStripButtonRedo");
        Assert.Same(star, Assert.Single(Paths(host)));
    }

    [Fact]
    public void AddsAGroupRefusingABlankNameWithUndoAndRedo()
    {
        using SketchHost host = new();
        // The dialog suggests "Group 1"; a blank name disables OK, and the entered name is stored
        // trimmed.
        UI.Modal(f => f.Text == "Sketch", () => host.Click("Add group"), f =>
        {
            TextBox name = UI.All<TextBox>(f).Single();
            Button ok = UI.All<Button>(f).First(b => b.Text == "OK");
            Assert.Equal("Group 1", name.Text);
            name.Text = "  ";
            Assert.False(ok.Enabled);
            name.Text = " Trees ";
            ok.PerformClick();
        });

        SketchGroup group = Assert.Single(Groups(host));
        Assert.Equal("Trees", group.Name);
        Assert.Same(group, host.Tree.SelectedNode?.Tag);
        host.Click("toolStripButtonUndo");
        Assert.Empty(Groups(host));
        host.Click("toolStripButtonRedo");
        Assert.Same(group, Assert.Single(Groups(host)));
    }

    [Fact]
    public void AddsACharacterFromAFont()
    {
        using SketchHost host = new();
        // Picks the letter B from a named font; the group name ends with its character code, 66.
        UI.Modal<FormSymbolPicker>(() => host.Click("Add character or symbol from font"), f =>
        {
            f.SelectedFontName = "DejaVu Sans";
            UI.All<TextBox>(f).Single().Text = "B";
            UI.All<Button>(f).First(b => b.Text == "OK").PerformClick();
        });

        SketchGroup group = Assert.Single(Groups(host));
        // The outline of B and its two inner holes give three paths, combined with Xor and filled.
        Assert.Equal(("DejaVu Sans / 66", SketchGroup.CombineMode.Xor, true), (group.Name, group.Combine.Value, group.IsFill.Value));
        Assert.Equal(3, group.Paths.Count());
        // Bounds are normalised: the larger side is 1 to three decimals, and the top-left corner
        // is at the origin.
        SKRect bounds = group.GetBounds(true);
        Assert.Equal(1f, Math.Max(bounds.Width, bounds.Height), 3);
        Near(0, 0, bounds.Location, 0.001f);
        host.Click("toolStripButtonUndo");
        Assert.Empty(Groups(host));
        host.Click("toolStripButtonRedo");
        Assert.Equal(3, Assert.Single(Groups(host)).Paths.Count());
    }

    [Fact]
    public void AddsAnSvgFilesPathsColoursGradientFillAndStroke()
    {
        // A 200 by 100 SVG holding a green rectangle, an open stroked blue path, and a circle
        // filled with a reflected red-to-blue gradient.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".svg");
        File.WriteAllText(file, """
            <svg xmlns="http://www.w3.org/2000/svg" width="200" height="100">
              <defs><linearGradient id="g" spreadMethod="reflect"><stop offset="0" stop-color="#ff0000"/><stop offset="1" stop-color="#0000ff"/></linearGradient></defs>
              <rect x="20" y="10" width="40" height="30" fill="#00ff00"/>
              <path d="M100 10 L180 10 L180 90" fill="none" stroke="#0000ff" stroke-width="6"/>
              <circle cx="50" cy="70" r="20" fill="url(#g)"/>
            </svg>
            """);
        try
        {
            using SketchHost host = new();
            UI.PickFile(() => host.Click("Add SVG"), file);

            SketchGroup[] groups = Groups(host);
            // Each SVG element becomes its own numbered group.
            Assert.Equal(["SVG 1", "SVG 2", "SVG 3"], groups.Select(g => g.Name));
            Assert.Equal((SKColors.Lime, true), (groups[0].Colors.GetAllEntries().First().StartColor, groups[0].IsFill.Value));
            // Coordinates are divided by the SVG size: the rectangle's corner (20, 10) becomes
            // (20/200, 10/100) = (0.1, 0.1), and its far corner (60, 40) becomes (0.3, 0.4).
            SKRect rect = groups[0].GetBounds(false);
            Near(0.1f, 0.1f, rect.Location);
            Near(0.3f, 0.4f, new SKPoint(rect.Right, rect.Bottom));
            // The path has fill="none", so its group is stroked with width 6; the two L commands
            // give two segments.
            Assert.Equal((false, 6), (groups[1].IsFill.Value, groups[1].StrokeWidth.StartValue));
            Assert.Equal(2, Assert.Single(groups[1].Paths).SegmentCount);
            Assert.Equal([SKColors.Red, SKColors.Blue], groups[2].Colors.GetAllEntries().Take(2).Select(c => c.StartColor));
            // spreadMethod="reflect" is expected to map to GradientRepeat.
            Assert.Equal(SketchGroup.ColorPattern.GradientRepeat, groups[2].Pattern.Value);

            host.Click("toolStripButtonUndo");
            Assert.Empty(Groups(host));
            host.Click("toolStripButtonRedo");
            Assert.Equal(3, Groups(host).Length);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void AnSvgWithoutASizeIsRefused()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".svg");
        // A zero width and height must be refused with a message, and nothing is added.
        File.WriteAllText(file, """<svg xmlns="http://www.w3.org/2000/svg" width="0" height="0"></svg>""");
        try
        {
            using SketchHost host = new();
            string text = UI.MessageBox(() => UI.PickFile(() => host.Click("Add SVG"), file));
            Assert.StartsWith("Unable to determine SVG size", text);
            Assert.Empty(Groups(host));
        }
        finally
        {
            File.Delete(file);
        }
    }

    /// <summary>
    /// Renders the canvas into a bitmap and returns its centre pixel.
    /// </summary>
    private static Color Pixel(SketchHost host)
    {
        using Bitmap bitmap = new(host.Canvas.Width, host.Canvas.Height);
        host.Canvas.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
        return bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2);
    }

    /// <summary>
    /// Writes a 4×4 solid red PNG to the file and picks it as the background through the set menu
    /// item.
    /// </summary>
    private static void SetBackground(SketchHost host, string file)
    {
        using SKBitmap red = new(4, 4);
        red.Erase(SKColors.Red);
        using (FileStream stream = File.Create(file))
        {
            red.Encode(stream, SKEncodedImageFormat.Png, 100);
        }

        UI.PickFile(() => host.Click("setToolStripMenuItem1"), file);
    }

    [Fact]
    public void TheBackgroundPictureShowsFadesAndClears()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        try
        {
            using SketchHost host = new();
            ToolStripDropDownItem menu = (ToolStripDropDownItem)host.Items.First(i => i.Name == "tempBackgroundToolStripMenuItem");
            // Before a background exists, Clear and the percentage items are disabled once the
            // drop-down refreshes them.
            UI.Call(menu, "OnDropDownShow", EventArgs.Empty);
            Assert.False(Enabled(host, "clearToolStripMenuItem1") || Enabled(host, "toolStripMenuItemBackgroundPct40"));

            SetBackground(host, file);
            Assert.Equal(Color.Red.ToArgb(), Pixel(host).ToArgb());
            UI.Call(menu, "OnDropDownShow", EventArgs.Empty);
            host.Click("40%");
            // At 40% the red is mixed with the white canvas: green and blue become 255 × (1 − 0.4)
            // = 153, and red stays 255.
            Assert.Equal(Color.FromArgb(255, 153, 153).ToArgb(), Pixel(host).ToArgb());
            UI.Call(menu, "OnDropDownShow", EventArgs.Empty);
            // Reopening the drop-down marks the chosen percentage as checked.
            Assert.True(((ToolStripMenuItem)host.Items.First(i => i.Text == "40%")).Checked);
            Assert.True(Enabled(host, "clearToolStripMenuItem1") && Enabled(host, "toolStripMenuItemBackgroundPct40"));
            // 0% shows plain white and 100% shows full red; Clear then removes the picture.
            host.Click("0%");
            Assert.Equal(Color.White.ToArgb(), Pixel(host).ToArgb());
            host.Click("100%");
            Assert.Equal(Color.Red.ToArgb(), Pixel(host).ToArgb());

            host.Click("clearToolStripMenuItem1");
            Assert.Equal(Color.White.ToArgb(), Pixel(host).ToArgb());
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void NewEffectResetsTheEditor()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
        try
        {
            using SketchHost host = new();
            Draw(host, "straightLinesToolStripMenuItem", 0.1f, 0.1f, 0.5f, 0.1f);
            host.Key(Keys.Escape);
            SetBackground(host, file);
            // The model's nodes are replaced without going through the editor. OnNewEffect must
            // then clear the undo history, select the loaded path in the tree and drop the
            // background.
            host.Parm.Model.Root.Nodes.Clear();
            SketchGroup group = new();
            SketchPath loaded = new();
            host.Parm.Model.Root.Nodes.Add(group);
            group.Nodes.Add(loaded);

            host.Parm.OnNewEffect();
            Assert.False(Enabled(host, "toolStripButtonUndo"));
            Assert.Same(loaded, host.Tree.SelectedNode?.Tag);
            Assert.Equal(Color.White.ToArgb(), Pixel(host).ToArgb());
        }
        finally
        {
            File.Delete(file);
        }
    }
}
