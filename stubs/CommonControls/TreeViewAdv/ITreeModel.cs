// Stand-in for the maker's ZenriVel.CommonControls library (not available): the model interface its tree view shows.
namespace ZenriVel.CommonControls.TreeViewAdv;

using System.Collections;

/// <summary>
/// A tree of objects for TreeViewAdv. A parent of null stands for the top level (the model's root); each event
/// tells of one child of Parent at Index, and StructureChanged of all of Parent's children at once.
/// </summary>
public interface ITreeModel
{
    event EventHandler<TreeModelEventArgs>? NodesChanged;

    event EventHandler<TreeModelEventArgs>? NodesInserted;

    event EventHandler<TreeModelEventArgs>? NodesRemoved;

    event EventHandler<TreeModelEventArgs>? StructureChanged;

    IEnumerable GetChildren(object? parent);
}

public class TreeModelEventArgs : EventArgs
{
    public TreeModelEventArgs(object? parent, int index, object? child)
    {
        Parent = parent;
        Index = index;
        Child = child;
    }

    public object? Parent { get; }

    public int Index { get; }

    public object? Child { get; }
}
