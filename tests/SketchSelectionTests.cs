/*
 * Tests selecting and editing paths on the canvas. Square builds paths in canvas fractions, and
 * Host puts them in one group before the editor is built. Each test selects tree rows through
 * SketchHost.SelectNodes, then sends arrow keys, canvas drags or vertex-menu clicks. Points are
 * read back with At and checked after each undo and redo.
 */
using System.ComponentModel;
using SkiaSharp;
using ZenriVel.Sequence.MotionEffects;
using static MotionEffectUI.Tests.SketchDrawingTests;

namespace MotionEffectUI.Tests;

public class SketchSelectionTests
{
    /// <summary>
    /// xy holds x, y pairs in canvas fractions, one straight segment per pair.
    /// </summary>
    private static SketchPath Line(SketchMode mode, bool closed, params float[] xy)
    {
        SketchPath path = new() { Name = "Path", DrawMode = mode };
        for (int i = 0; i < xy.Length; i += 2)
        {
            path.Add(SketchPoint.LineTo(new SKPoint(xy[i], xy[i + 1])));
        }

        if (closed)
        {
            path.Close();
        }

        return path;
    }

    /// <summary>
    /// A square with corners at 0.2 and 0.4 on each axis. Its first point is (0.2, 0.2).
    /// </summary>
    private static SketchPath Square() => Line(SketchMode.StraightLines, true, 0.2f, 0.2f, 0.4f, 0.2f, 0.4f, 0.4f, 0.2f, 0.4f);

    private static SketchHost Host(SketchGroup group, params SketchPath[] paths)
    {
        ParmSketch parm = new();
        parm.Model.Root.Nodes.Add(group);
        foreach (SketchPath path in paths)
        {
            group.Nodes.Add(path);
        }

        return new SketchHost(parm);
    }

    /// <summary>
    /// At scale 1 the points stay in canvas fractions. The result is the first entry of the
    /// index-th segment's points.
    /// </summary>
    private static SKPoint At(SketchPath path, int index) => path.GetScaledPoints(1, 1)[index][0];

    [Fact]
    public void ArrowKeysMoveEverySelectedPathWithUndoAndRedo()
    {
        SketchGroup group = new();
        SketchPath a = Square(), b = Square(), c = Square();
        using SketchHost host = Host(group, a, b, c);
        // Paths a and c are selected and b is not, which the next assert confirms.
        host.SelectNodes(a, c);
        Assert.Equal([a, c], host.Tree.SelectedNodes.Select(n => n.Tag));

        // Each arrow press nudges by 0.01, so Right then Down takes (0.2, 0.2) to (0.21, 0.21).
        Assert.True(host.Key(Keys.Right));
        Assert.True(host.Key(Keys.Down));
        Near(0.21f, 0.21f, At(a, 0), 0.001f);
        Near(0.21f, 0.21f, At(c, 0), 0.001f);
        Near(0.2f, 0.2f, At(b, 0), 0.001f);
        host.Click("toolStripButtonUndo");
        host.Click("toolStripButtonUndo");
        Near(0.2f, 0.2f, At(a, 0), 0.001f);
        // Redo re-applies only the Right step, giving (0.21, 0.2).
        host.Click("toolStripButtonRedo");
        Near(0.21f, 0.2f, At(c, 0), 0.001f);

        // With the group selected, Up moves its paths too, so b goes from 0.2 to 0.19 on the y
        // axis.
        host.SelectNodes(group);
        host.Key(Keys.Up);
        Near(0.2f, 0.19f, At(b, 0), 0.001f);
    }

    [Fact]
    public void DraggingMovesTheSelectionWithUndoAndRedo()
    {
        SketchPath square = Square();
        using SketchHost host = Host(new SketchGroup(), square);
        host.SelectNodes(square);
        // The drag starts inside the square, away from any vertex, so the whole path moves by
        // (0.2, 0.1), from (0.2, 0.2) to (0.4, 0.3).
        host.Drag(0.3f, 0.3f, 0.5f, 0.4f);
        Near(0.4f, 0.3f, At(square, 0));
        host.Click("toolStripButtonUndo");
        Near(0.2f, 0.2f, At(square, 0), 0.001f);
        host.Click("toolStripButtonRedo");
        Near(0.4f, 0.3f, At(square, 0));

        // The drag toward x 1.5 stops the right edge at 1, and undo reverts it as one step.
        host.Drag(0.5f, 0.4f, 1.5f, 0.4f);
        Assert.Equal(1f, square.GetBounds().Right, 3);
        host.Click("toolStripButtonUndo");
        Near(0.4f, 0.3f, At(square, 0));
    }

    [Fact]
    public void DraggingAPointMovesItAloneAndUndoPutsItBack()
    {
        SketchPath square = Square();
        using SketchHost host = Host(new SketchGroup(), square);
        host.SelectNodes(square);
        // A drag starting 0.01 from vertex 0 grabs that vertex only, and vertex 1 stays at (0.4,
        // 0.2).
        host.Drag(0.21f, 0.21f, 0.1f, 0.1f);
        Near(0.1f, 0.1f, At(square, 0));
        Near(0.4f, 0.2f, At(square, 1), 0.001f);

        host.Click("toolStripButtonUndo");
        Near(0.2f, 0.2f, At(square, 0), 0.001f);
        host.Click("toolStripButtonRedo");
        Near(0.1f, 0.1f, At(square, 0));
    }

    /// <summary>
    /// Right-clicks at (x, y), then raises Opening. Returns true when the menu was not cancelled,
    /// meaning a vertex was hit.
    /// </summary>
    private static bool OpenVertexMenu(SketchHost host, float x, float y)
    {
        UI.Mouse(host.Canvas, "OnMouseDown", x, y, MouseButtons.Right);
        UI.Mouse(host.Canvas, "OnMouseUp", x, y, MouseButtons.Right);
        CancelEventArgs opening = new();
        UI.Call(host.Canvas.ContextMenuStrip!, "OnOpening", opening);
        return !opening.Cancel;
    }

    [Fact]
    public void TheVertexMenuInsertsAndDeletesVertices()
    {
        SketchPath path = Line(SketchMode.StraightLines, false, 0.2f, 0.2f, 0.6f, 0.2f, 0.6f, 0.6f);
        using SketchHost host = Host(new SketchGroup(), path);
        host.SelectNodes(path);
        Assert.False(OpenVertexMenu(host, 0.4f, 0.4f));

        Assert.True(OpenVertexMenu(host, 0.6f, 0.2f));
        // Inserting after vertex (0.6, 0.2) adds the midpoint toward the next vertex (0.6, 0.6),
        // which is (0.6, 0.4).
        host.Click("Insert vertex after");
        Near(0.6f, 0.4f, At(path, 2), 0.001f);
        Assert.True(OpenVertexMenu(host, 0.6f, 0.2f));
        // Inserting before adds the midpoint toward the previous vertex (0.2, 0.2), which is (0.4,
        // 0.2) at index 1.
        host.Click("Insert vertex before");
        Near(0.4f, 0.2f, At(path, 1), 0.001f);
        Assert.Equal(4, path.SegmentCount);

        Assert.True(OpenVertexMenu(host, 0.4f, 0.2f));
        Assert.True(host.Items.First(i => i.Text == "Delete vertex").Enabled);
        host.Click("Delete vertex");
        Assert.Equal(3, path.SegmentCount);
        Near(0.6f, 0.2f, At(path, 1), 0.001f);

        SketchPath triangle = Line(SketchMode.StraightLines, true, 0.2f, 0.2f, 0.6f, 0.2f, 0.6f, 0.6f);
        // A path added to the group after the host was built still gets a tree row that
        // SelectNodes can find.
        host.Parm.Model.Root.Nodes[0].Nodes.Add(triangle);
        host.SelectNodes(triangle);
        Assert.True(OpenVertexMenu(host, 0.6f, 0.2f));
        // On this closed three-point path, the delete-vertex item is disabled.
        Assert.False(host.Items.First(i => i.Text == "Delete vertex").Enabled);
    }

    [Fact]
    public void ConvertsAPathToSmoothOrStraightWithUndoAndRedo()
    {
        SketchPath path = Line(SketchMode.LinesAndCurves, false, 0.2f, 0.2f, 0.6f, 0.2f, 0.6f, 0.6f);
        using SketchHost host = Host(new SketchGroup(), path);
        host.SelectNodes(path);
        host.Click("ConvertToSmoothToolStripMenuItem");
        Assert.Equal(SketchMode.SmoothCurve, path.DrawMode);
        host.Click("ConvertToStraightLinesToolStripMenuItem1");
        Assert.Equal(SketchMode.StraightLines, path.DrawMode);

        // The undos revert the straight-lines conversion first, then the smooth one.
        host.Click("toolStripButtonUndo");
        Assert.Equal(SketchMode.SmoothCurve, path.DrawMode);
        host.Click("toolStripButtonUndo");
        Assert.Equal(SketchMode.LinesAndCurves, path.DrawMode);
        host.Click("toolStripButtonRedo");
        Assert.Equal(SketchMode.SmoothCurve, path.DrawMode);
    }
}
