// Stand-in for the maker's ZenriVel.CommonControls library (not available): the base user control of its panels.
namespace ZenriVel.CommonControls;

public class LORControl : UserControl
{
    /// <summary>Set by a derived control once its constructor has built its child controls.</summary>
    public bool ControlCreated { get; set; }
}
