/*
 * Checks the sketch editor's layout and transform commands on three box paths in one group, all
 * selected. Each command's result is compared with points computed here. A single Ctrl+Z and
 * Ctrl+Y must then restore the points from before and after the command. Points are compared to
 * four decimal places.
 */
using SkiaSharp;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence.MotionEffects;

namespace MotionEffectUI.Tests;

public class SketchFormatTests
{
    /// <summary>
    /// Cosine and sine of one turn step, which match a turn of 3.6 degrees.
    /// </summary>
    private const float Cos = 0.99802673f;
    private const float Sin = 0.06279052f;
    /// <summary>
    /// Down is 1/1.01, so one shrink step exactly undoes one grow step of 1.01.
    /// </summary>
    private const float Down = 0.990099f;

    /// <summary>
    /// Boxes of different sizes, used for the align and spacing cases.
    /// </summary>
    private static readonly SKRect[] Uneven = [new(0.1f, 0.1f, 0.2f, 0.3f), new(0.4f, 0.5f, 0.7f, 0.6f), new(0.8f, 0.2f, 0.9f, 0.25f)];

    /// <summary>Symmetric about their middle (0.45, 0.52), which turning about it keeps, so that undoing a turn is exact.</summary>
    private static readonly SKRect[] Symmetric = [new(0.05f, 0.12f, 0.15f, 0.32f), new(0.35f, 0.47f, 0.55f, 0.57f), new(0.75f, 0.72f, 0.85f, 0.92f)];

    /// <summary>Three boxes in one group, all three selected.</summary>
    private static SketchHost ThreeBoxes(out SketchPath[] paths, SKRect[]? boxes = null)
    {
        SketchGroup group = SketchModel.Group("G", [.. (boxes ?? Uneven).Select(SketchModel.Box)]);
        SketchHost host = SketchModel.Host(group);
        paths = [.. group.Paths];
        SketchModel.Select(host, paths);
        return host;
    }

    /// <summary>
    /// Takes the first point of each entry of each path, in path order.
    /// </summary>
    private static SKPoint[][] Points(SketchPath[] paths) => [.. paths.Select(p => p.GetScaledPoints(1, 1).Select(s => s[0]).ToArray())];

    private static void AssertPoints(SKPoint[][] expected, SketchPath[] paths)
    {
        SKPoint[][] actual = Points(paths);
        for (int i = 0; i < expected.Length; i++)
        {
            for (int j = 0; j < expected[i].Length; j++)
            {
                Assert.Equal(expected[i][j].X, actual[i][j].X, 4);
                Assert.Equal(expected[i][j].Y, actual[i][j].Y, 4);
            }
        }
    }

    /// <summary>The points mapped by the matrix (a b / c d) about the middle of all of them.</summary>
    private static SKPoint[][] Transformed(SKPoint[][] points, float a, float b, float c, float d)
    {
        SKPoint[] all = [.. points.SelectMany(p => p)];
        // The middle is the centre of the bounding box of all the points, not their mean.
        float x = (all.Min(p => p.X) + all.Max(p => p.X)) / 2;
        float y = (all.Min(p => p.Y) + all.Max(p => p.Y)) / 2;
        // Each point p goes to middle + M(p − middle), where M = (a b / c d); with the
        // rotate-right matrix (0 −1 / 1 0), a point 0.1 right of the middle moves to 0.1 below it.
        return [.. points.Select(ps => ps.Select(p => new SKPoint(x + (a * (p.X - x)) + (b * (p.Y - y)), y + (c * (p.X - x)) + (d * (p.Y - y)))).ToArray())];
    }

    private static void AssertUndoRedo(SketchHost host, SketchPath[] paths, SKPoint[][] before, SKPoint[][] after)
    {
        // A single undo must reverse the whole command.
        Assert.True(host.Key(Keys.Control | Keys.Z));
        AssertPoints(before, paths);
        Assert.True(host.Key(Keys.Control | Keys.Y));
        AssertPoints(after, paths);
    }

    /// <summary>
    /// Worked from Uneven: the x centres are 0.15, 0.55 and 0.85, with mean 0.516667, so
    /// AlignCenters moves them by 0.366667, −0.033333 and −0.333333. Equal horizontal spacing
    /// leaves 0.15 gaps, moving the middle box from 0.4 to 0.35.
    /// </summary>
    [Theory]
    [InlineData("toolStripMenuItemAlignLefts", 0, 0, -0.3, 0, -0.7, 0)]
    [InlineData("toolStripMenuItemAlignCenters", 0.366667, 0, -0.033333, 0, -0.333333, 0)]
    [InlineData("toolStripMenuItemAlignRights", 0.7, 0, 0.2, 0, 0, 0)]
    [InlineData("toolStripMenuItemAlignTops", 0, 0, 0, -0.4, 0, -0.1)]
    [InlineData("toolStripMenuItemAlignMiddles", 0, 0.125, 0, -0.225, 0, 0.1)]
    [InlineData("toolStripMenuItemAlignBottoms", 0, 0.3, 0, 0, 0, 0.35)]
    [InlineData("toolStripMenuItemHSpacingEqual", 0, 0, -0.05, 0, 0, 0)]
    [InlineData("toolStripMenuItemHSpacingRemove", 0, 0, -0.2, 0, -0.3, 0)]
    [InlineData("toolStripMenuItemVSpacingEqual", 0, 0, 0, 0, 0, 0.175)]
    [InlineData("toolStripMenuItemVSpacingRemove", 0, 0, 0, -0.15, 0, 0.1)]
    [InlineData("moveToCenterToolStripMenuItem", 0, 0.15, 0, 0.15, 0, 0.15)]
    public void MovesEachPathAndUndoes(string item, double ax, double ay, double bx, double by, double cx, double cy)
    {
        using SketchHost host = ThreeBoxes(out SketchPath[] paths);
        SKPoint[][] before = Points(paths);
        SKPoint[] moves = [new((float)ax, (float)ay), new((float)bx, (float)by), new((float)cx, (float)cy)];
        // Each path moves rigidly by its own offset.
        SKPoint[][] after = [.. before.Select((ps, i) => ps.Select(p => p + moves[i]).ToArray())];
        host.Click(item);
        AssertPoints(after, paths);
        AssertUndoRedo(host, paths, before, after);
    }

    [Theory]
    [InlineData("toolStripMenuItemRotateRight", 0, -1, 1, 0)]
    [InlineData("toolStripMenuItemRotateLeft", 0, 1, -1, 0)]
    [InlineData("flipHorizontalToolStripMenuItem", -1, 0, 0, 1)]
    [InlineData("flipVerticalToolStripMenuItem", 1, 0, 0, -1)]
    [InlineData("Control, Up", 1.01f, 0, 0, 1.01f)]
    [InlineData("Control, Down", Down, 0, 0, Down)]
    [InlineData("Control, Right", Cos, -Sin, Sin, Cos)]
    [InlineData("Control, Left", Cos, Sin, -Sin, Cos)]
    public void TransformsAboutTheMiddleAndUndoes(string itemOrKey, float a, float b, float c, float d)
    {
        using SketchHost host = ThreeBoxes(out SketchPath[] paths, Symmetric);
        SKPoint[][] before = Points(paths);
        SKPoint[][] after = Transformed(before, a, b, c, d);
        // Data that parses as Keys, such as "Control, Up", is sent as a key; anything else is a
        // menu item name.
        if (Enum.TryParse(itemOrKey, out Keys keys))
            Assert.True(host.Key(keys));
        else
            host.Click(itemOrKey);
        AssertPoints(after, paths);
        AssertUndoRedo(host, paths, before, after);
    }

    [Fact]
    public void ScaleRotateDialogStepsTheSelectionLive()
    {
        using SketchHost host = ThreeBoxes(out SketchPath[] paths, Symmetric);
        // One matrix per dialog action, indexed by the enum's integer value, so this order must
        // match FormScaleAndRotate.Action.
        float[][] steps = [[1, 0, 0, Down], [1, 0, 0, 1.01f], [Down, 0, 0, 1], [1.01f, 0, 0, 1], [Down, 0, 0, Down], [1.01f, 0, 0, 1.01f], [Cos, Sin, -Sin, Cos], [Cos, -Sin, Sin, Cos]];
        SKPoint[][] before = [];
        UI.Modal<FormScaleAndRotate>(() => host.Click("scaleRotateToolStripMenuItem"), f =>
        {
            foreach (FormScaleAndRotate.Action action in Enum.GetValues(typeof(FormScaleAndRotate.Action)))
            {
                float[] m = steps[(int)action];
                // Each step is checked against the points just before it, so the steps compose.
                before = Points(paths);
                UI.All<Button>(f).Single(b => b.Name == "button" + action).PerformClick();
                AssertPoints(Transformed(before, m[0], m[1], m[2], m[3]), paths);
            }

            UI.All<Button>(f).Single(b => b.Text == "Close").PerformClick();
            // Closing gives Cancel, but the steps already taken stay applied.
            Assert.Equal(DialogResult.Cancel, f.DialogResult);
        });
        SKPoint[][] last = Points(paths);
        // One undo is expected to reverse only the last dialog step, back to the points before it.
        AssertUndoRedo(host, paths, before, last);
    }

    [Fact]
    public void ReverseRunsThePathsBackwards()
    {
        using SketchHost host = ThreeBoxes(out SketchPath[] paths);
        SKPoint[][] before = Points(paths);
        // Each box has five points; the first four come in reverse order, then the old fourth
        // appears again, so p0..p4 become p3, p2, p1, p0, p3.
        SKPoint[][] after = [.. before.Select(ps => ps.Take(4).Reverse().Append(ps[3]).ToArray())];
        host.Click("reverseToolStripMenuItem1");
        AssertPoints(after, paths);
        AssertUndoRedo(host, paths, before, after);
    }
}
