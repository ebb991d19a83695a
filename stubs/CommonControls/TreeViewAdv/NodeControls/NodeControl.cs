// Stand-in for the maker's ZenriVel.CommonControls library (not available): a part of a tree view row.
namespace ZenriVel.CommonControls.TreeViewAdv.NodeControls;

public abstract class NodeControl
{
}
