// Stand-in for the maker's ZenriVel.CommonControls library (not available): how many nodes its tree view lets the user select.
namespace ZenriVel.CommonControls.TreeViewAdv;

public enum TreeSelectionMode
{
    /// <summary>One node at a time.</summary>
    Single,

    /// <summary>Several nodes by Ctrl/Shift-click, all with the same parent.</summary>
    MultiSameParent,
}
