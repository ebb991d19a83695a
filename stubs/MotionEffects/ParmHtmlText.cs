// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): an HTML text parameter.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>Value: HTML text.</summary>
public class ParmHtmlText : Parm<string?>
{
    public ParmHtmlText(string label, string? value)
        : base(label, value)
    {
    }
}
