// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a decimal number parameter.
namespace ZenriVel.Sequence.MotionEffects;

public class ParmDecimal : Parm<decimal>
{
    public ParmDecimal(string label, decimal value, decimal minValue, decimal maxValue, int decimalPlaces, decimal increment)
        : base(label, value)
    {
        MinValue = minValue;
        MaxValue = maxValue;
        DecimalPlaces = decimalPlaces;
        Increment = increment;
    }

    public decimal MinValue { get; }

    public decimal MaxValue { get; }

    public int DecimalPlaces { get; }

    /// <summary>The step of the editor's up and down buttons.</summary>
    public decimal Increment { get; }
}
