// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a parameter choosing one string of a list.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>Value: the index of the chosen string in <see cref="Strings" />.</summary>
public class ParmStringArray : Parm<int>
{
    public ParmStringArray(string label, string[] strings, int value)
        : base(label, value)
    {
        Strings = strings;
    }

    public string[] Strings { get; }
}
