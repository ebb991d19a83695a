// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): the two lines of a morph.
using SkiaSharp;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// Two lines, A to B and C to D, in the 0 to 100 coordinates of the morph diagram. Equal when all four points are.
/// </summary>
public sealed record MorphPoints(SKPointI Line1A, SKPointI Line1B, SKPointI Line2C, SKPointI Line2D);

public class ParmMorphPoints : Parm
{
    public ParmMorphPoints(string label, MorphPoints morphPoints)
        : base(label)
    {
        MorphPoints = morphPoints;
    }

    public MorphPoints MorphPoints { get; private set; }

    /// <summary>Stores the points; raises ValueChanged if they differ from the current ones.</summary>
    public void SetPoints(MorphPoints morphPoints)
    {
        if (morphPoints == MorphPoints)
        {
            return;
        }

        MorphPoints = morphPoints;
        OnValueChanged();
    }
}
