// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): the base of every motion effect.
namespace ZenriVel.Sequence.MotionEffects;

public abstract class EffectBase
{
    /// <summary>The parameters the effect shows in its editor, in display order.</summary>
    public abstract object[] GetParmsUI();

    /// <summary>Called once the editor for the parameters of <see cref="GetParmsUI" /> has been built.</summary>
    public virtual void OnUICreated()
    {
    }
}
