// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a ready-made value offered beside a start/stop parameter.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>A button label and the value it sets (as both start and end value).</summary>
public class ParmPreset
{
    public ParmPreset(string label, int value)
    {
        Label = label;
        Value = value;
    }

    public string Label { get; }

    public int Value { get; }
}
