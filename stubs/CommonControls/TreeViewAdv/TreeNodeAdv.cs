// Stand-in for the maker's ZenriVel.CommonControls library (not available): a node of its tree view, showing one model object.
namespace ZenriVel.CommonControls.TreeViewAdv;

using System.Collections.ObjectModel;

public class TreeNodeAdv
{
    private readonly TreeViewAdv tree;

    internal TreeNodeAdv(TreeViewAdv tree, TreeNodeAdv? parent, object? tag)
    {
        this.tree = tree;
        Parent = parent;
        Tag = tag;
        Children = ChildList.AsReadOnly();
        if (parent != null)
        {
            NativeNode = new TreeNode { Tag = this };
        }
    }

    /// <summary>The model object this node shows (null for the root).</summary>
    public object? Tag { get; }

    /// <summary>0 for the root, 1 for the model's top-level nodes, and so on.</summary>
    public int Level => Parent == null ? 0 : Parent.Level + 1;

    public TreeNodeAdv? Parent { get; internal set; }

    public ReadOnlyCollection<TreeNodeAdv> Children { get; }

    public bool HasChildren => ChildList.Count > 0;

    /// <summary>Setting it selects or deselects the node (as TreeViewAdv's selection mode allows) and raises SelectionChanged.</summary>
    public bool IsSelected
    {
        get => tree.IsNodeSelected(this);
        set => tree.SetNodeSelected(this, value);
    }

    internal List<TreeNodeAdv> ChildList { get; } = [];

    /// <summary>The Windows Forms node that shows this one; null for the root.</summary>
    internal TreeNode? NativeNode { get; }

    /// <summary>Whether node is this node's parent, grandparent, and so on (a node is not its own ancestor).</summary>
    public bool HasAncestor(TreeNodeAdv node)
    {
        for (TreeNodeAdv? ancestor = Parent; ancestor != null; ancestor = ancestor.Parent)
        {
            if (ancestor == node)
            {
                return true;
            }
        }

        return false;
    }
}
