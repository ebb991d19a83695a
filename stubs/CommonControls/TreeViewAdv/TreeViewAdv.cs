// Stand-in for the maker's ZenriVel.CommonControls library (not available): its tree view, built on Windows Forms' TreeView.
namespace ZenriVel.CommonControls.TreeViewAdv;

using System.Collections.ObjectModel;
using ZenriVel.CommonControls.TreeViewAdv.NodeControls;

/// <summary>
/// Shows the Model as a tree: each model object becomes a TreeNodeAdv whose text comes from the NodeTextBox
/// controls. Selection is its own (SelectedNodes): a click selects one node, Ctrl-click adds or removes a node,
/// Shift-click selects the run of siblings from the last clicked node; in MultiSameParent mode all selected nodes
/// share one parent. While something is dragged over it, DropPosition tells the node under the mouse and whether
/// the drop is before, inside or after it.
/// </summary>
public class TreeViewAdv : TreeView
{
    private readonly List<TreeNodeAdv> selection = [];
    private ITreeModel? model;
    private TreeNodeAdv? anchorNode;
    private TreeNodeAdv? pendingClickNode;
    private bool pendingDeselect;
    private TreeNodeAdv[]? draggedNodes;
    private bool settingNativeSelection;

    public TreeViewAdv()
    {
        Root = new TreeNodeAdv(this, null, null);
        NodeControls.CollectionChanged += (_, _) => RefreshText(Root);
        DrawMode = TreeViewDrawMode.OwnerDrawText;
        HideSelection = false;
    }

    public event EventHandler? SelectionChanged;

    public ITreeModel? Model
    {
        get => model;
        set
        {
            if (model == value)
            {
                return;
            }

            if (model != null)
            {
                Unsubscribe(model);
            }

            model = value;
            if (model != null)
            {
                model.NodesChanged += Model_NodesChanged;
                model.NodesInserted += Model_NodesInserted;
                model.NodesRemoved += Model_NodesRemoved;
                model.StructureChanged += Model_StructureChanged;
            }

            RebuildChildren(Root);
        }
    }

    public ObservableCollection<NodeControl> NodeControls { get; } = [];

    /// <summary>The invisible node above the model's top-level nodes.</summary>
    public TreeNodeAdv Root { get; }

    /// <summary>Every node below Root, parents before their children.</summary>
    public IEnumerable<TreeNodeAdv> AllNodes => Descendants(Root, false);

    public TreeSelectionMode SelectionMode { get; set; }

    public ReadOnlyCollection<TreeNodeAdv> SelectedNodes => selection.ToList().AsReadOnly();

    /// <summary>The first selected node; setting it makes it the only selected node (null clears the selection).</summary>
    public new TreeNodeAdv? SelectedNode
    {
        get => selection.Count > 0 ? selection[0] : null;
        set => SelectOnly(value);
    }

    /// <summary>The row of SelectedNode among the shown (expanded) rows, or -1; setting it selects that row.</summary>
    public int SelectedIndex
    {
        get => SelectedNode == null ? -1 : Descendants(Root, true).ToList().IndexOf(SelectedNode);
        set => SelectOnly(value < 0 ? null : Descendants(Root, true).Skip(value).FirstOrDefault());
    }

    public DropPosition DropPosition { get; private set; }

    /// <summary>The colour of the mark showing DropPosition while dragging.</summary>
    public Color DragDropMarkColor { get; set; } = Color.Black;

    /// <summary>Held for the designer: this stand-in draws no picture of the dragged nodes.</summary>
    public bool DisplayDraggingNodes { get; set; }

    /// <summary>Held for the designer: this stand-in shows no tool tips.</summary>
    public object? DefaultToolTipProvider { get; set; }

    /// <summary>Held for the designer: this stand-in has no columns to separate.</summary>
    public Color SeparatorColor { get; set; }

    public void ClearSelection()
    {
        if (selection.Count == 0)
        {
            return;
        }

        selection.Clear();
        OnSelectionChanged(null);
    }

    /// <summary>Starts dragging the selected nodes; the data is a TreeNodeAdv[] of them.</summary>
    public DragDropEffects DoDragDropSelectedNodes(DragDropEffects allowedEffects)
    {
        if (selection.Count == 0)
        {
            return DragDropEffects.None;
        }

        draggedNodes = [.. selection];
        try
        {
            var data = new DataObject();
            data.SetData(typeof(TreeNodeAdv[]), draggedNodes);
            return DoDragDrop(data, allowedEffects);
        }
        finally
        {
            draggedNodes = null;
            SetDropPosition(default);
        }
    }

    internal bool IsNodeSelected(TreeNodeAdv node)
    {
        return selection.Contains(node);
    }

    internal void SetNodeSelected(TreeNodeAdv node, bool value)
    {
        if (value == selection.Contains(node) || !IsInTree(node) || node == Root)
        {
            return;
        }

        if (!value)
        {
            selection.Remove(node);
            OnSelectionChanged(selection.LastOrDefault());
            return;
        }

        if (SelectionMode == TreeSelectionMode.Single || selection.Any(n => n.Parent != node.Parent))
        {
            selection.Clear();
        }

        selection.Add(node);
        anchorNode = node;
        OnSelectionChanged(node);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && model != null)
        {
            Unsubscribe(model);
            model = null;
        }

        base.Dispose(disposing);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        TreeViewHitTestInfo hit = HitTest(e.Location);
        if (hit.Location != TreeViewHitTestLocations.PlusMinus)
        {
            SelectByClick(hit.Node?.Tag as TreeNodeAdv, e.Button);
        }

        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        if (pendingClickNode != null)
        {
            if (pendingDeselect)
            {
                SetNodeSelected(pendingClickNode, false);
            }
            else
            {
                SelectOnly(pendingClickNode);
            }

            pendingClickNode = null;
        }

        base.OnMouseUp(e);
    }

    protected override void OnItemDrag(ItemDragEventArgs e)
    {
        // A drag keeps the selection that the click would have changed on mouse up.
        pendingClickNode = null;
        base.OnItemDrag(e);
    }

    protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
    {
        // The Windows Forms selection only follows this control's own; the keyboard may still move it.
        if (!settingNativeSelection && e.Action != TreeViewAction.ByKeyboard)
        {
            e.Cancel = true;
            return;
        }

        base.OnBeforeSelect(e);
    }

    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
        base.OnAfterSelect(e);
        if (!settingNativeSelection && e.Node?.Tag is TreeNodeAdv node)
        {
            SelectOnly(node);
        }
    }

    protected override void OnDrawNode(DrawTreeNodeEventArgs e)
    {
        if (e.Node?.Tag is not TreeNodeAdv node || e.Bounds.IsEmpty)
        {
            e.DrawDefault = true;
            base.OnDrawNode(e);
            return;
        }

        bool selected = selection.Contains(node);
        using (var back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
        {
            e.Graphics.FillRectangle(back, e.Bounds);
        }

        TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? Font, e.Bounds,
            selected ? SystemColors.HighlightText : ForeColor,
            TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);

        if (DropPosition.Node == node)
        {
            using var pen = new Pen(DragDropMarkColor, 2);
            Rectangle b = e.Bounds;
            switch (DropPosition.Position)
            {
                case NodePosition.Before:
                    e.Graphics.DrawLine(pen, b.Left, b.Top + 1, b.Right, b.Top + 1);
                    break;
                case NodePosition.After:
                    e.Graphics.DrawLine(pen, b.Left, b.Bottom - 1, b.Right, b.Bottom - 1);
                    break;
                default:
                    e.Graphics.DrawRectangle(pen, b.Left + 1, b.Top + 1, b.Width - 2, b.Height - 2);
                    break;
            }
        }

        base.OnDrawNode(e);
    }

    protected override void OnDragEnter(DragEventArgs drgevent)
    {
        UpdateDropPosition(drgevent);
        base.OnDragEnter(drgevent);
    }

    protected override void OnDragOver(DragEventArgs drgevent)
    {
        UpdateDropPosition(drgevent);
        base.OnDragOver(drgevent);
    }

    protected override void OnDragDrop(DragEventArgs drgevent)
    {
        UpdateDropPosition(drgevent);
        base.OnDragDrop(drgevent);
        SetDropPosition(default);
    }

    protected override void OnDragLeave(EventArgs e)
    {
        base.OnDragLeave(e);
        SetDropPosition(default);
    }

    private static IEnumerable<TreeNodeAdv> Descendants(TreeNodeAdv parent, bool shownOnly)
    {
        foreach (TreeNodeAdv child in parent.ChildList)
        {
            yield return child;
            if (!shownOnly || child.NativeNode!.IsExpanded)
            {
                foreach (TreeNodeAdv descendant in Descendants(child, shownOnly))
                {
                    yield return descendant;
                }
            }
        }
    }

    private bool IsInTree(TreeNodeAdv node)
    {
        TreeNodeAdv top = node;
        while (top.Parent != null)
        {
            top = top.Parent;
        }

        return top == Root;
    }

    private void SelectByClick(TreeNodeAdv? node, MouseButtons button)
    {
        pendingClickNode = null;
        if (node == null)
        {
            ClearSelection();
            return;
        }

        bool ctrl = (ModifierKeys & Keys.Control) != 0;
        bool shift = (ModifierKeys & Keys.Shift) != 0;
        if (button != MouseButtons.Left || SelectionMode == TreeSelectionMode.Single || !(ctrl || shift))
        {
            if (button == MouseButtons.Left && selection.Count > 1 && selection.Contains(node))
            {
                // Wait for mouse up, so that the whole selection can still be dragged.
                pendingClickNode = node;
                pendingDeselect = false;
            }
            else if (button == MouseButtons.Left || !selection.Contains(node))
            {
                SelectOnly(node);
            }

            return;
        }

        if (ctrl)
        {
            if (selection.Contains(node))
            {
                // Deselected on mouse up, so that a Ctrl-drag (a copy) can still take it.
                pendingClickNode = node;
                pendingDeselect = true;
            }
            else
            {
                SetNodeSelected(node, true);
            }

            anchorNode = node;
            return;
        }

        if (anchorNode == null || anchorNode.Parent != node.Parent || !IsInTree(anchorNode))
        {
            SelectOnly(node);
            return;
        }

        List<TreeNodeAdv> siblings = node.Parent!.ChildList;
        int from = siblings.IndexOf(anchorNode);
        int to = siblings.IndexOf(node);
        selection.Clear();
        selection.AddRange(siblings.GetRange(Math.Min(from, to), Math.Abs(to - from) + 1));
        OnSelectionChanged(node);
    }

    private void SelectOnly(TreeNodeAdv? node)
    {
        if (node != null && (node == Root || !IsInTree(node)))
        {
            node = null;
        }

        if (node == null ? selection.Count == 0 : selection.Count == 1 && selection[0] == node)
        {
            return;
        }

        selection.Clear();
        if (node != null)
        {
            selection.Add(node);
        }

        anchorNode = node;
        OnSelectionChanged(node);
    }

    /// <summary>Moves the Windows Forms selection (the keyboard's starting point) to current, repaints and tells the listeners.</summary>
    private void OnSelectionChanged(TreeNodeAdv? current)
    {
        settingNativeSelection = true;
        try
        {
            base.SelectedNode = current?.NativeNode;
            current?.NativeNode?.EnsureVisible();
        }
        finally
        {
            settingNativeSelection = false;
        }

        Invalidate();
        SelectionChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Drops from the selection the nodes that are no longer in the tree.</summary>
    private void PruneSelection()
    {
        if (selection.RemoveAll(n => !IsInTree(n)) > 0)
        {
            OnSelectionChanged(selection.LastOrDefault());
        }
    }

    private void UpdateDropPosition(DragEventArgs e)
    {
        Point point = PointToClient(new Point(e.X, e.Y));
        TreeNode? nativeNode = GetNodeAt(point);
        if (nativeNode?.Tag is not TreeNodeAdv node || (draggedNodes != null && draggedNodes.Contains(node)))
        {
            SetDropPosition(default);
            return;
        }

        Rectangle bounds = nativeNode.Bounds;
        int edge = Math.Max(1, bounds.Height / 4);
        NodePosition position = point.Y < bounds.Top + edge ? NodePosition.Before
            : point.Y >= bounds.Bottom - edge ? NodePosition.After
            : NodePosition.Inside;
        SetDropPosition(new DropPosition(node, position));
    }

    private void SetDropPosition(DropPosition dropPosition)
    {
        if (dropPosition.Node == DropPosition.Node && dropPosition.Position == DropPosition.Position)
        {
            return;
        }

        DropPosition = dropPosition;
        Invalidate();
    }

    private void Unsubscribe(ITreeModel oldModel)
    {
        oldModel.NodesChanged -= Model_NodesChanged;
        oldModel.NodesInserted -= Model_NodesInserted;
        oldModel.NodesRemoved -= Model_NodesRemoved;
        oldModel.StructureChanged -= Model_StructureChanged;
    }

    private TreeNodeCollection NativeNodes(TreeNodeAdv node)
    {
        return node.NativeNode?.Nodes ?? Nodes;
    }

    /// <summary>The node showing tag (the root for null), or null if none does.</summary>
    private TreeNodeAdv? FindNode(object? tag)
    {
        return tag == null ? Root : AllNodes.FirstOrDefault(n => n.Tag == tag);
    }

    /// <summary>The child of parent showing child, looked for at index first.</summary>
    private static TreeNodeAdv? FindChild(TreeNodeAdv parent, int index, object? child)
    {
        return index >= 0 && index < parent.ChildList.Count && parent.ChildList[index].Tag == child
            ? parent.ChildList[index]
            : parent.ChildList.FirstOrDefault(n => n.Tag == child);
    }

    private TreeNodeAdv CreateNode(TreeNodeAdv parent, object tag)
    {
        var node = new TreeNodeAdv(this, parent, tag);
        node.NativeNode!.Text = GetText(tag);
        foreach (object child in model!.GetChildren(tag))
        {
            TreeNodeAdv childNode = CreateNode(node, child);
            node.ChildList.Add(childNode);
            node.NativeNode.Nodes.Add(childNode.NativeNode!);
        }

        return node;
    }

    private void RebuildChildren(TreeNodeAdv parent)
    {
        BeginUpdate();
        try
        {
            foreach (TreeNodeAdv child in parent.ChildList)
            {
                child.Parent = null;
            }

            parent.ChildList.Clear();
            NativeNodes(parent).Clear();
            if (model != null)
            {
                foreach (object child in model.GetChildren(parent.Tag))
                {
                    TreeNodeAdv childNode = CreateNode(parent, child);
                    parent.ChildList.Add(childNode);
                    NativeNodes(parent).Add(childNode.NativeNode!);
                }
            }
        }
        finally
        {
            EndUpdate();
        }

        PruneSelection();
    }

    private string GetText(object? tag)
    {
        return string.Join(" ", NodeControls.OfType<NodeTextBox>().Select(c => c.GetText(tag)));
    }

    private void RefreshText(TreeNodeAdv parent)
    {
        foreach (TreeNodeAdv node in Descendants(parent, false))
        {
            node.NativeNode!.Text = GetText(node.Tag);
        }
    }

    private void Model_NodesChanged(object? sender, TreeModelEventArgs e)
    {
        TreeNodeAdv? parent = FindNode(e.Parent);
        TreeNodeAdv? node = parent == null ? null : FindChild(parent, e.Index, e.Child);
        if (node != null)
        {
            node.NativeNode!.Text = GetText(node.Tag);
        }
    }

    private void Model_NodesInserted(object? sender, TreeModelEventArgs e)
    {
        TreeNodeAdv? parent = FindNode(e.Parent);
        if (parent == null || e.Child == null)
        {
            return;
        }

        TreeNodeAdv node = CreateNode(parent, e.Child);
        int index = Math.Max(0, Math.Min(e.Index, parent.ChildList.Count));
        parent.ChildList.Insert(index, node);
        NativeNodes(parent).Insert(index, node.NativeNode!);
    }

    private void Model_NodesRemoved(object? sender, TreeModelEventArgs e)
    {
        TreeNodeAdv? parent = FindNode(e.Parent);
        TreeNodeAdv? node = parent == null ? null : FindChild(parent, e.Index, e.Child);
        if (node == null)
        {
            return;
        }

        parent!.ChildList.Remove(node);
        node.NativeNode!.Remove();
        node.Parent = null;
        if (anchorNode != null && !IsInTree(anchorNode))
        {
            anchorNode = null;
        }

        PruneSelection();
    }

    private void Model_StructureChanged(object? sender, TreeModelEventArgs e)
    {
        TreeNodeAdv? parent = FindNode(e.Parent);
        if (parent != null)
        {
            RebuildChildren(parent);
        }
    }
}
