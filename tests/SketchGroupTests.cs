/*
 * Exercises the sketch editor's group handling. SketchModel builds boxes inside lettered groups
 * and places them in a ParmSketch before the SketchHost is made, so the tree already lists them
 * when each test starts. Tests select nodes, then drive the editor's controls: the Group Settings
 * editors, the stagger dialog, undo and redo, duplicate, rename, delete, and drag-and-drop inside
 * the tree. After each step they check the model objects directly. Every test builds its own host
 * and disposes it through `using`, so no state carries over between tests.
 */
using SkiaSharp;
using ZenriVel.CommonControls;
using ZenriVel.CommonControls.TreeViewAdv;
using ZenriVel.DotNetShared.TreeViewAdvModel;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence.MotionEffects;

namespace MotionEffectUI.Tests;

/// <summary>Sketch content put into the parameter's model before the editor is made.</summary>
internal static class SketchModel
{
    /// <summary>
    /// Returns a closed straight-line path through the rectangle's four corners, with r given in
    /// canvas fractions.
    /// </summary>
    public static SketchPath Box(SKRect r)
    {
        SketchPath path = new() { Name = "Box", DrawMode = SketchMode.StraightLines };
        // Corners are added top-left, top-right, bottom-right, bottom-left. Close then joins the
        // last corner back to the first.
        foreach (SKPoint p in new SKPoint[] { new(r.Left, r.Top), new(r.Right, r.Top), new(r.Right, r.Bottom), new(r.Left, r.Bottom) })
            path.Add(SketchPoint.LineTo(p));
        path.Close();
        return path;
    }

    /// <summary>
    /// Paths are added in argument order, so group.Paths keeps that order. With no paths the group
    /// is empty.
    /// </summary>
    public static SketchGroup Group(string name, params SketchPath[] paths)
    {
        SketchGroup group = new() { Name = name };
        foreach (SketchPath path in paths)
            group.Nodes.Add(path);
        return group;
    }

    /// <summary>Groups named A, B, ... each holding one box.</summary>
    public static SketchGroup[] Groups(int count) => [.. Enumerable.Range(0, count).Select(i => Group(((char)('A' + i)).ToString(), Box(new(0.1f * i, 0.1f, (0.1f * i) + 0.05f, 0.2f))))];

    /// <summary>
    /// The groups go under the model root in argument order before the SketchHost is built, so the
    /// editor starts with them already in its tree.
    /// </summary>
    public static SketchHost Host(params SketchGroup[] groups)
    {
        ParmSketch parm = new();
        foreach (SketchGroup group in groups)
            parm.Model.Root.Nodes.Add(group);
        return new SketchHost(parm);
    }

    /// <summary>
    /// Selects exactly the tree nodes whose Tag is one of the given model objects. Items with no
    /// node are ignored.
    /// </summary>
    public static void Select(SketchHost host, params object[] items)
    {
        // Clearing first makes the call replace the previous selection rather than add to it.
        host.Tree.ClearSelection();
        // AllNodes reaches nested rows as well, so a path inside a group can be selected. ToList
        // finishes the query before any IsSelected change is made.
        foreach (TreeNodeAdv node in host.Tree.AllNodes.Where(n => items.Contains(n.Tag)).ToList())
            node.IsSelected = true;
    }
}

/// <summary>
/// Each test fills the editors or clicks menu items by their field names, then reads the groups'
/// parameters to see what changed.
/// </summary>
public class SketchGroupTests
{
    /// <summary>
    /// These names pair by index with EnumParms, so the order of the two lists must match.
    /// </summary>
    private static readonly string[] EnumEditors = ["pattern", "chaseType", "combine", "lineCap"];
    /// <summary>
    /// These names pair by index with NumberParms. SetEditors types 5 into the first and 12 into
    /// the eighth.
    /// </summary>
    private static readonly string[] NumberEditors = ["strokeWidth", "dashOn", "dashOff", "speed", "chaseLength", "blur", "progress", "miterLimit"];

    private static IParmEnum[] EnumParms(SketchGroup g) => [g.Pattern, g.Chase, g.Combine, g.LineCap];

    /// <summary>
    /// Same order as NumberEditors, which AssertSet relies on when it compares against 5 to 12.
    /// </summary>
    private static ParmStartStop[] NumberParms(SketchGroup g) => [g.StrokeWidth, g.DashOn, g.DashOff, g.DashSpeed, g.ChaseLength, g.Blur, g.Progress, g.MiterLimit];

    /// <summary>
    /// Each editor field holds a wrapper object, and its "combobox" field is the actual ComboBox.
    /// </summary>
    private static ComboBox Combo(SketchHost host, string editor) => UI.Field<ComboBox>(UI.Field<object>(host.Sketch, editor), "combobox");

    private static TextBox Text(SketchHost host, string editor) => UI.Field<TextBox>(UI.Field<object>(host.Sketch, editor), "textboxValue");

    private static CheckBox Fill(SketchHost host) => UI.Field<CheckBox>(UI.Field<object>(host.Sketch, "isFill"), "checkbox");

    /// <summary>
    /// All check boxes inside the colour editor's picker. Index 1 is the second colour entry, which
    /// AssertSet reads through ElementAt(1).
    /// </summary>
    private static CheckBox[] ColorChecks(SketchHost host) => [.. UI.All<CheckBox>(UI.Field<Control>(UI.Field<object>(host.Sketch, "colors"), "colorPicker"))];

    /// <summary>Sets every editor of the Group Settings panel: the choices to index 2, the numbers to 5, 6, ... 12, fill and the second colour pair on.</summary>
    private static void SetEditors(SketchHost host)
    {
        // Index 2 differs from the untouched value 0 that the first test checks on the other
        // group.
        foreach (string editor in EnumEditors)
            Combo(host, editor).SelectedIndex = 2;
        // Worked values: strokeWidth gets "5", dashOn gets "6", and so on up to miterLimit, which
        // gets "12".
        for (int i = 0; i < NumberEditors.Length; i++)
            Text(host, NumberEditors[i]).Text = (5 + i).ToString();
        ColorChecks(host)[1].Checked = true;
        Fill(host).Checked = true;
    }

    private static void AssertSet(SketchGroup group)
    {
        Assert.All(EnumParms(group), p => Assert.Equal(2, p.ToInt()));
        // Enumerable.Range(5, 8) yields 5 through 12, one value for each number editor.
        Assert.Equal(Enumerable.Range(5, 8), NumberParms(group).Select(p => p.StartValue));
        Assert.True(group.Colors.GetAllEntries().ElementAt(1).IsActive);
        Assert.True(group.IsFill.Value);
    }

    [Fact]
    public void GroupSettingsEditTheSelectedGroupAndShowIt()
    {
        // Two groups, A and B, each hold one box. Only A is edited.
        SketchGroup[] groups = SketchModel.Groups(2);
        (SketchGroup first, SketchGroup second) = (groups[0], groups[1]);
        using SketchHost host = SketchModel.Host(groups);
        SketchModel.Select(host, first);
        SetEditors(host);
        AssertSet(first);
        // B stays at pattern 0 with fill off, so edits reach only the selected group.
        Assert.Equal(0, second.Pattern.ToInt());
        Assert.False(second.IsFill.Value);

        // Selecting B reloads the editors from B: its untouched stroke width reads "3", and the
        // pattern, fill and second colour show their unedited state.
        SketchModel.Select(host, second);
        Assert.Equal("3", Text(host, "strokeWidth").Text);
        Assert.Equal(0, Combo(host, "pattern").SelectedIndex);
        Assert.False(Fill(host).Checked);
        Assert.False(ColorChecks(host)[1].Checked);
        // Selecting a path inside B keeps showing B's group settings.
        SketchModel.Select(host, second.Paths.First());
        Assert.Equal("3", Text(host, "strokeWidth").Text);
        // Returning to A shows A's edited values again. AssertSet confirms that reloading the
        // editors wrote nothing back to A.
        SketchModel.Select(host, first);
        Assert.Equal("5", Text(host, "strokeWidth").Text);
        Assert.Equal(2, Combo(host, "lineCap").SelectedIndex);
        Assert.True(Fill(host).Checked);
        Assert.True(ColorChecks(host)[1].Checked);
        AssertSet(first);
    }

    [Fact]
    public void MultiGroupBoxChangesEverySelectedGroup()
    {
        SketchGroup[] groups = SketchModel.Groups(3);
        using SketchHost host = SketchModel.Host(groups);
        // With all three groups selected, the editors start disabled.
        SketchModel.Select(host, groups);
        Assert.False(Combo(host, "pattern").Enabled);
        Assert.False(Text(host, "blur").Enabled);
        // Checking the multi-group box enables them, and each edit is then applied to every
        // selected group.
        UI.Field<CheckBox>(host.Sketch, "checkBoxMultiGroup").Checked = true;
        Assert.True(Combo(host, "pattern").Enabled);
        SetEditors(host);
        Assert.All(groups, AssertSet);
    }

    [Fact]
    public void SelectingAnotherGroupLeavesTheEarlierSelectionAlone()
    {
        SketchGroup[] groups = SketchModel.Groups(3);
        // Group C gets a pattern and fill that differ from A and B, so any carry-over onto B would
        // show.
        groups[2].Pattern.Value = SketchGroup.ColorPattern.GradientClamp;
        groups[2].IsFill.Value = true;
        using SketchHost host = SketchModel.Host(groups);
        SketchModel.Select(host, groups[0], groups[1]);
        // Setting SelectedNode replaces the two-group selection with C. B must keep its PerPath
        // pattern and fill off while the editors switch to C.
        host.Tree.SelectedNode = host.Tree.Root.Children[2];
        Assert.Equal(SketchGroup.ColorPattern.PerPath, groups[1].Pattern.Value);
        Assert.False(groups[1].IsFill.Value);
    }

    /// <summary>
    /// Single throws unless exactly one control on the form has that name.
    /// </summary>
    private static T Named<T>(Form form, string name) where T : Control => UI.All<T>(form).Single(c => c.Name == name);

    [Fact]
    public void StaggerNeedsTwoGroups()
    {
        SketchGroup[] groups = SketchModel.Groups(2);
        using SketchHost host = SketchModel.Host(groups);
        SketchModel.Select(host, groups[0]);
        // With only one group selected, the stagger item shows this message instead of the dialog.
        Assert.Equal("Stagger requires at least 2 groups to be selected", UI.MessageBox(() => host.Click("staggerGroupsToolStripMenuItem")));
    }

    [Fact]
    public void StaggerFollowsTheDialogAndCancelRestoresEachGroup()
    {
        SketchGroup[] groups = SketchModel.Groups(3);
        // Each group gets distinct locked values, and the chase alternates between enum values 0
        // and 1, so the three saved strings differ.
        for (int i = 0; i < 3; i++)
        {
            groups[i].Progress.SetLockedValue(50 + i);
            groups[i].ChaseLength.SetLockedValue(10 + i);
            groups[i].Chase.Value = (SketchGroup.ChaseType)(i % 2);
        }

        // The state is snapshotted as strings so it can be compared after Cancel.
        string[] saved = [.. groups.Select(g => $"{g.Progress} {g.ChaseLength} {g.Chase.Value}")];
        using SketchHost host = SketchModel.Host(groups);
        SketchModel.Select(host, groups);
        // Changes in the dialog reach the groups while it is still open, so the asserts inside the
        // callback see them live.
        UI.Modal<FormStaggerOptions>(() => host.Click("staggerGroupsToolStripMenuItem"), f =>
        {
            // At 50% overlap with three groups, each span is 0.5 long and each start is 0.25 after
            // the previous one: 0–0.5, 0.25–0.75, 0.5–1.
            Named<NumericUpDown>(f, "numericUpDownOverlap").Value = 50;
            Assert.Equal([0, 0.25, 0.5], groups.Select(g => g.Progress.TransitionStart));
            Assert.Equal([0.5, 0.75, 1], groups.Select(g => g.Progress.TransitionEnd));
            Assert.All(groups, g => Assert.Equal(IntRangeMode.Linear, g.Progress.Mode));
            // Index 2 of the dialog's chase list sets ChaseType.Backward on every group.
            UI.Field<ComboBox>(UI.Field<object>(f, "chaseTypeUI"), "combobox").SelectedIndex = 2;
            Assert.All(groups, g => Assert.Equal(SketchGroup.ChaseType.Backward, g.Chase.Value));
            UI.Field<TextBox>(UI.Field<object>(f, "chaseLengthUI"), "textboxValue").Text = "40";
            Assert.All(groups, g => Assert.Equal(40, g.ChaseLength.StartValue));
            Named<Button>(f, "buttonCancel").PerformClick();
        });
        Assert.Equal(saved, groups.Select(g => $"{g.Progress} {g.ChaseLength} {g.Chase.Value}"));

        // The same overlap confirmed with OK keeps the staggered timing.
        UI.Modal<FormStaggerOptions>(() => host.Click("staggerGroupsToolStripMenuItem"), f =>
        {
            Named<NumericUpDown>(f, "numericUpDownOverlap").Value = 50;
            Named<Button>(f, "buttonOK").PerformClick();
        });
        Assert.Equal([0, 0.25, 0.5], groups.Select(g => g.Progress.TransitionStart));
    }

    /// <summary>
    /// Four groups without overlap get spans of 0.25. Order 1 reverses them, order 2 starts the
    /// inner two first and order 3 the outer two. Clearing start times makes every span start at 0,
    /// and clearing end times makes every span end at 1. Start 20 and end 60 fit all spans into
    /// 0.2–0.6, so each is 0.1 long.
    /// </summary>
    [Theory]
    [InlineData(0, true, true, 0, 100, "0-0.25 0.25-0.5 0.5-0.75 0.75-1")]
    [InlineData(1, true, true, 0, 100, "0.75-1 0.5-0.75 0.25-0.5 0-0.25")]
    [InlineData(2, true, true, 0, 100, "0.5-1 0-0.5 0-0.5 0.5-1")]
    [InlineData(3, true, true, 0, 100, "0-0.5 0.5-1 0.5-1 0-0.5")]
    [InlineData(0, false, true, 0, 100, "0-0.25 0-0.5 0-0.75 0-1")]
    [InlineData(0, true, false, 0, 100, "0-1 0.25-1 0.5-1 0.75-1")]
    [InlineData(0, true, true, 20, 60, "0.2-0.3 0.3-0.4 0.4-0.5 0.5-0.6")]
    public void StaggerOrdersAndTimes(int order, bool starts, bool ends, int start, int end, string expected)
    {
        SketchGroup[] groups = SketchModel.Groups(4);
        using SketchHost host = SketchModel.Host(groups);
        SketchModel.Select(host, groups);
        UI.Modal<FormStaggerOptions>(() => host.Click("staggerGroupsToolStripMenuItem"), f =>
        {
            Named<ComboBox>(f, "comboBoxOrder").SelectedIndex = order;
            Named<CheckBox>(f, "checkBoxStartTimes").Checked = starts;
            Named<CheckBox>(f, "checkBoxEndTimes").Checked = ends;
            Named<NumericUpDown>(f, "numericUpDownStart").Value = start;
            Named<NumericUpDown>(f, "numericUpDownEnd").Value = end;
            Named<Button>(f, "buttonOK").PerformClick();
        });
        // Rounding to 4 places keeps float noise such as 0.30000001 out of the joined string.
        Assert.Equal(expected, string.Join(" ", groups.Select(g => $"{Math.Round(g.Progress.TransitionStart, 4)}-{Math.Round(g.Progress.TransitionEnd, 4)}")));
    }

    /// <summary>
    /// The assert requires the editor to report Ctrl+Z as handled.
    /// </summary>
    private static void Undo(SketchHost host) => Assert.True(host.Key(Keys.Control | Keys.Z));

    private static void Redo(SketchHost host) => Assert.True(host.Key(Keys.Control | Keys.Y));

    [Fact]
    public void UndoRedoButtonsAreEnabledOnlyWithSomethingToUndoOrRedo()
    {
        SketchGroup[] groups = SketchModel.Groups(1);
        using SketchHost host = SketchModel.Host(groups);
        ToolStripButton undo = UI.Field<ToolStripButton>(host.Sketch, "toolStripButtonUndo");
        ToolStripButton redo = UI.Field<ToolStripButton>(host.Sketch, "toolStripButtonRedo");
        // A fresh editor has nothing to undo or redo.
        Assert.False(undo.Enabled);
        Assert.False(redo.Enabled);
        // The single box is 0.05 wide and 0.1 high. A quarter turn makes it 0.1 wide, which the
        // redo check confirms.
        host.Click("toolStripMenuItemRotateRight");
        Assert.True(undo.Enabled);
        Assert.False(redo.Enabled);
        host.Click("toolStripButtonUndo");
        Assert.Equal(0.05f, groups[0].GetBounds(false).Width, 4);
        Assert.False(undo.Enabled);
        Assert.True(redo.Enabled);
        host.Click("toolStripButtonRedo");
        Assert.Equal(0.1f, groups[0].GetBounds(false).Width, 4);
        Assert.True(undo.Enabled);
        Assert.False(redo.Enabled);
        // Clear all empties the root and leaves undo disabled, so no undo step remains after it.
        host.Click("clearAllToolStripMenuItem");
        Assert.Empty(host.Parm.Model.Root.Nodes);
        Assert.False(undo.Enabled);
    }

    [Fact]
    public void DuplicateCopiesPathsAndGroupsAndUndoes()
    {
        SketchGroup[] groups = SketchModel.Groups(1);
        groups[0].Pattern.Value = SketchGroup.ColorPattern.GradientRepeat;
        using SketchHost host = SketchModel.Host(groups);
        SketchPath path = groups[0].Paths.Single();
        SketchModel.Select(host, path);
        // The path copy is added last in the same group, offset 0.05 on both axes.
        host.Click("duplicateToolStripMenuItem");
        SketchPath copy = groups[0].Paths.Last();
        Assert.NotSame(path, copy);
        Assert.Equal(path.GetBounds().Left + 0.05f, copy.GetBounds().Left, 4);
        Assert.Equal(path.GetBounds().Top + 0.05f, copy.GetBounds().Top, 4);
        SketchModel.Select(host, groups[0]);
        // The group menu's duplicate inserts a second root group that copies the pattern and every
        // path's bounds.
        host.Click("duplicateToolStripMenuItem1");
        SketchGroup group = Assert.IsType<SketchGroup>(host.Parm.Model.Root.Nodes[1]);
        Assert.Equal(SketchGroup.ColorPattern.GradientRepeat, group.Pattern.Value);
        Assert.Equal(groups[0].Paths.Select(p => p.GetBounds()), group.Paths.Select(p => p.GetBounds()));
        // The first undo removes the duplicated group, and the second removes the duplicated path.
        Undo(host);
        Assert.Single(host.Parm.Model.Root.Nodes);
        Undo(host);
        Assert.Single(groups[0].Paths);
        // Redo brings back the same copy object rather than a new one.
        Redo(host);
        Assert.Same(copy, groups[0].Paths.Last());
    }

    /// <summary>
    /// A null name types nothing and clicks Cancel. Any other name is typed and confirmed with OK.
    /// </summary>
    private static void Rename(SketchHost host, string item, string? name) =>
        UI.Modal<FormFixedDialog>(() => host.Click(item), f =>
        {
            UI.All<TextBox>(f).Single().Text = name ?? "";
            UI.All<Button>(f).Single(b => b.Name == (name == null ? "buttonCancel" : "buttonOK")).PerformClick();
        });

    [Fact]
    public void RenameTakesTheNewNameAndUndoes()
    {
        SketchGroup[] groups = SketchModel.Groups(1);
        using SketchHost host = SketchModel.Host(groups);
        SketchPath path = groups[0].Paths.Single();
        SketchModel.Select(host, path);
        // The surrounding spaces are trimmed, so the stored name is "Outline".
        Rename(host, "renameToolStripMenuItem", " Outline ");
        Assert.Equal("Outline", path.Name);
        SketchModel.Select(host, groups[0]);
        Rename(host, "renameToolStripMenuItem1", "Letters");
        Assert.Equal("Letters", groups[0].Name);
        // The tree row's text follows the group's new name.
        Assert.Equal("Letters", host.Tree.Nodes[0].Text);
        Rename(host, "renameToolStripMenuItem1", null);
        Assert.Equal("Letters", groups[0].Name);
        // The cancelled rename added no undo step, so this first undo already reverts "Letters" to
        // "A".
        Undo(host);
        Assert.Equal("A", groups[0].Name);
        Undo(host);
        Assert.Equal("Box", path.Name);
        Redo(host);
        Assert.Equal("Outline", path.Name);
    }

    [Fact]
    public void DeleteRemovesTheSelectionAndUndoes()
    {
        SketchGroup group = SketchModel.Group("A", [.. Enumerable.Range(0, 3).Select(i => SketchModel.Box(new(0.1f * i, 0.1f, (0.1f * i) + 0.05f, 0.2f)))]);
        SketchPath[] paths = [.. group.Paths];
        using SketchHost host = SketchModel.Host(group);
        // Paths 0 and 2 are selected, leaving only path 1.
        SketchModel.Select(host, paths[0], paths[2]);
        host.Click("deleteSelectedToolStripMenuItem");
        Assert.Equal([paths[1]], group.Paths);
        SketchModel.Select(host, paths[1]);
        // The path's own delete item removes the remaining path, leaving the group empty.
        host.Click("deleteToolStripMenuItem1");
        Assert.Empty(group.Paths);
        Undo(host);
        // Two undos, one per delete, restore all three paths in their original order.
        Undo(host);
        Assert.Equal(paths, group.Paths);
        // Redo re-applies only the first delete.
        Redo(host);
        Assert.Equal([paths[1]], group.Paths);
    }

    /// <summary>
    /// Flattens the rows depth-first, with each parent before its children. A row's Tag holds the
    /// TreeNodeAdv, whose Tag is the model node.
    /// </summary>
    private static IEnumerable<TreeNode> Native(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => Native(n.Nodes).Prepend(n));

    /// <summary>Drags the items in the tree to the target as TreeViewAdv does (Ctrl: a copy), dropping if DragOver allows it.</summary>
    private static DragDropEffects DragInTree(SketchHost host, ModelNode target, NodePosition position, bool ctrl, params ModelNode[] items)
    {
        // Selecting the items first means SelectedNodes carries the dragged nodes in the data
        // object, keyed by TreeNodeAdv[].
        SketchModel.Select(host, items);
        DataObject data = new();
        data.SetData(typeof(TreeNodeAdv[]), host.Tree.SelectedNodes.ToArray());
        Rectangle b = Native(host.Tree.Nodes).Single(n => ((TreeNodeAdv)n.Tag).Tag == target).Bounds;
        // Worked example for a row with Top 40 and Height 20: Before uses y 40, After uses 59, and
        // Inside uses 50.
        int y = position == NodePosition.Before ? b.Top : position == NodePosition.After ? b.Bottom - 1 : b.Top + (b.Height / 2);
        // WinForms drag events take screen coordinates, so the client point is converted.
        Point p = host.Tree.PointToScreen(new Point(b.Left + 2, y));
        // Holding Ctrl offers only Copy, otherwise only Move.
        DragDropEffects allowed = ctrl ? DragDropEffects.Copy : DragDropEffects.Move;
        DragEventArgs over = new(data, 0, p.X, p.Y, allowed, DragDropEffects.None);
        UI.Call(host.Tree, "OnDragOver", over);
        // OnDragDrop runs only when OnDragOver accepted the drop, and the returned None means the
        // drop was refused.
        if (over.Effect != DragDropEffects.None)
            UI.Call(host.Tree, "OnDragDrop", new DragEventArgs(data, 0, p.X, p.Y, allowed, over.Effect));
        return over.Effect;
    }

    [Fact]
    public void DraggingInTheTreeMovesAndCtrlCopies()
    {
        SketchGroup[] groups = SketchModel.Groups(2);
        groups[0].Nodes.Add(SketchModel.Box(new(0.5f, 0.5f, 0.6f, 0.6f)));
        SketchPath[] a = [.. groups[0].Paths];
        SketchPath b = groups[1].Paths.Single();
        using SketchHost host = SketchModel.Host(groups);
        // a[0] is moved into group B and appended after B's own box.
        Assert.Equal(DragDropEffects.Move, DragInTree(host, groups[1], NodePosition.Inside, false, a[0]));
        Assert.Equal([a[1]], groups[0].Paths);
        Assert.Equal([b, a[0]], groups[1].Paths);
        Undo(host);
        Assert.Equal(a, groups[0].Paths);
        Assert.Equal([b], groups[1].Paths);
        Redo(host);
        Assert.Equal([b, a[0]], groups[1].Paths);
        // A Ctrl drag leaves b in B and appends a new path with the same bounds to A.
        Assert.Equal(DragDropEffects.Copy, DragInTree(host, groups[0], NodePosition.Inside, true, b));
        Assert.Equal([b, a[0]], groups[1].Paths);
        Assert.Equal(b.GetBounds(), groups[0].Paths.Last().GetBounds());
        Assert.NotSame(b, groups[0].Paths.Last());
    }

    [Fact]
    public void TreeDropsOnlyWhereThePartsFit()
    {
        SketchGroup[] groups = SketchModel.Groups(3);
        groups[0].Nodes.Add(SketchModel.Box(new(0.5f, 0.5f, 0.6f, 0.6f)));
        SketchPath[] a = [.. groups[0].Paths];
        using SketchHost host = SketchModel.Host(groups);
        ModelNode root = host.Parm.Model.Root;
        // A group cannot be dropped inside a path.
        Assert.Equal(DragDropEffects.None, DragInTree(host, a[0], NodePosition.Inside, false, groups[1]));
        // A path cannot be placed before a group at root level.
        Assert.Equal(DragDropEffects.None, DragInTree(host, groups[1], NodePosition.Before, false, a[0]));
        DragInTree(host, a[0], NodePosition.Before, false, a[1]);
        Assert.Equal([a[1], a[0]], groups[0].Paths);
        // Dropping after a path in another group moves a[1] into that group.
        DragInTree(host, groups[1].Paths.Single(), NodePosition.After, false, a[1]);
        Assert.Equal(a[1], groups[1].Paths.Last());
        DragInTree(host, groups[0], NodePosition.Before, false, groups[2]);
        Assert.Equal([groups[2], groups[0], groups[1]], root.Nodes);
        DragInTree(host, groups[1], NodePosition.After, false, groups[2]);
        Assert.Equal(groups, root.Nodes);
        // Two dragged groups keep their relative order: B then C, now ahead of A.
        DragInTree(host, groups[0], NodePosition.Before, false, groups[1], groups[2]);
        Assert.Equal([groups[1], groups[2], groups[0]], root.Nodes);
    }
}
