// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): the parameter holding a sketch.
using ZenriVel.DotNetShared.TreeViewAdvModel;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// The sketch's groups and paths live in <see cref="Model" />; the host fills it and calls
/// <see cref="OnNewEffect" /> when it has loaded another effect into it.
/// </summary>
public class ParmSketch
{
    public event EventHandler? NewEffect;

    public TreeModel Model { get; } = new TreeModel();

    /// <summary>Tells the editor that Model now holds another effect's sketch (raises NewEffect).</summary>
    public void OnNewEffect() => NewEffect?.Invoke(this, EventArgs.Empty);
}
