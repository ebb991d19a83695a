// Stand-in for the maker's ZenriVel.DotNetShared library (not available): a tree of nodes as the model of its tree view.
namespace ZenriVel.DotNetShared.TreeViewAdvModel;

using System.Collections;
using System.Collections.ObjectModel;
using ZenriVel.CommonControls.TreeViewAdv;

/// <summary>The model of a TreeViewAdv: Root's children are the top level, and every change below Root is told to the view.</summary>
public class TreeModel : ITreeModel
{
    public TreeModel()
    {
        Root = new ModelNode { Model = this };
    }

    public event EventHandler<TreeModelEventArgs>? NodesChanged;

    public event EventHandler<TreeModelEventArgs>? NodesInserted;

    public event EventHandler<TreeModelEventArgs>? NodesRemoved;

    public event EventHandler<TreeModelEventArgs>? StructureChanged;

    public ModelNode Root { get; }

    public IEnumerable GetChildren(object? parent)
    {
        return ((parent as ModelNode) ?? Root).Nodes;
    }

    internal void OnNodeChanged(ModelNode node)
    {
        if (node.Parent != null)
        {
            NodesChanged?.Invoke(this, new TreeModelEventArgs(ViewParent(node.Parent), node.Index, node));
        }
    }

    internal void OnNodeInserted(ModelNode parent, int index, ModelNode node)
    {
        NodesInserted?.Invoke(this, new TreeModelEventArgs(ViewParent(parent), index, node));
    }

    internal void OnNodeRemoved(ModelNode parent, int index, ModelNode node)
    {
        NodesRemoved?.Invoke(this, new TreeModelEventArgs(ViewParent(parent), index, node));
    }

    internal void OnStructureChanged(ModelNode parent)
    {
        StructureChanged?.Invoke(this, new TreeModelEventArgs(ViewParent(parent), -1, null));
    }

    /// <summary>The view names the top level (Root) null.</summary>
    private object? ViewParent(ModelNode parent)
    {
        return parent == Root ? null : parent;
    }
}

/// <summary>A node of a TreeModel. Changes to its Text and to its Nodes are told to the model it is in, if any.</summary>
public class ModelNode
{
    private string text = "";

    public ModelNode()
    {
        Nodes = new NodeCollection(this);
    }

    /// <summary>Shown by the tree view; setting it updates the view at once.</summary>
    public string Text
    {
        get => text;
        set
        {
            if (text == value)
            {
                return;
            }

            text = value;
            FindModel()?.OnNodeChanged(this);
        }
    }

    /// <summary>The children. Adding a node sets its Parent (taking it from its old parent); removing one clears it.</summary>
    public Collection<ModelNode> Nodes { get; }

    /// <summary>Setting it moves the node to the end of the new parent's Nodes; null removes it from its parent.</summary>
    public ModelNode? Parent
    {
        get => ParentNode;
        set
        {
            if (value == ParentNode)
            {
                return;
            }

            ParentNode?.Nodes.Remove(this);
            value?.Nodes.Add(this);
        }
    }

    /// <summary>The position in the parent's Nodes, or -1 without a parent.</summary>
    public int Index => ParentNode?.Nodes.IndexOf(this) ?? -1;

    /// <summary>The next sibling, or null for the last child or a node without a parent.</summary>
    public ModelNode? NextNode
    {
        get
        {
            int index = Index;
            return index >= 0 && index + 1 < ParentNode!.Nodes.Count ? ParentNode.Nodes[index + 1] : null;
        }
    }

    /// <summary>Set on the root node of a TreeModel only.</summary>
    internal TreeModel? Model { get; set; }

    private ModelNode? ParentNode { get; set; }

    public ModelNode Clone() => CloneNode();

    /// <summary>A copy without a parent: the same Text and clones of all children. Subclasses copy their own data.</summary>
    protected virtual ModelNode CloneNode()
    {
        var copy = new ModelNode { Text = Text };
        foreach (ModelNode child in Nodes)
        {
            copy.Nodes.Add(child.Clone());
        }

        return copy;
    }

    private TreeModel? FindModel()
    {
        ModelNode top = this;
        while (top.ParentNode != null)
        {
            top = top.ParentNode;
        }

        return top.Model;
    }

    private sealed class NodeCollection(ModelNode owner) : Collection<ModelNode>
    {
        protected override void InsertItem(int index, ModelNode item)
        {
            ModelNode? oldParent = item.ParentNode;
            if (oldParent != null)
            {
                if (oldParent == owner && IndexOf(item) < index)
                {
                    --index;
                }

                oldParent.Nodes.Remove(item);
            }

            base.InsertItem(index, item);
            item.ParentNode = owner;
            owner.FindModel()?.OnNodeInserted(owner, index, item);
        }

        protected override void RemoveItem(int index)
        {
            ModelNode item = this[index];
            base.RemoveItem(index);
            item.ParentNode = null;
            owner.FindModel()?.OnNodeRemoved(owner, index, item);
        }

        protected override void SetItem(int index, ModelNode item)
        {
            RemoveItem(index);
            InsertItem(Math.Min(index, Count), item);
        }

        protected override void ClearItems()
        {
            foreach (ModelNode item in this)
            {
                item.ParentNode = null;
            }

            base.ClearItems();
            owner.FindModel()?.OnStructureChanged(owner);
        }
    }
}
