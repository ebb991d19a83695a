// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a yes/no parameter.
namespace ZenriVel.Sequence.MotionEffects;

public class ParmBool : Parm<bool>
{
    public ParmBool(string label, bool value)
        : base(label, value)
    {
    }
}
