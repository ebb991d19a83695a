// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a font family name parameter.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>Value: the name of a font family.</summary>
public class ParmFontName : Parm<string?>
{
    public ParmFontName(string label, string? value)
        : base(label, value)
    {
    }
}
