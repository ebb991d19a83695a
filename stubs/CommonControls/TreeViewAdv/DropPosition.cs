// Stand-in for the maker's ZenriVel.CommonControls library (not available): where a drag over its tree view would drop.
namespace ZenriVel.CommonControls.TreeViewAdv;

public enum NodePosition
{
    Inside,
    Before,
    After,
}

public readonly struct DropPosition
{
    public DropPosition(TreeNodeAdv? node, NodePosition position)
    {
        Node = node;
        Position = position;
    }

    /// <summary>The node under the mouse, or null when over no node (or over a node being dragged).</summary>
    public TreeNodeAdv? Node { get; }

    public NodePosition Position { get; }
}
