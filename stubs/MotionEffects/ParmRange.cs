// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a parameter holding a start and an end value.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// A start and an end value between Minimum and a maximum. The editor maps them onto a 0 to 100
/// slider, linearly from Minimum over <see cref="Span" />, or when <see cref="LogScale" /> is set,
/// by their natural log from <see cref="LogMin" /> over the log span (Minimum must then be above 0).
/// </summary>
public class ParmRange : Parm
{
    private readonly int maximum;

    public ParmRange(string label, int minimum, int maximum, int startValue, int endValue, int minRange, bool logScale, string formatString = "{0} to {1}")
        : base(label)
    {
        Minimum = minimum;
        this.maximum = maximum;
        StartValue = startValue;
        EndValue = endValue;
        MinRange = minRange;
        LogScale = logScale;
        FormatString = formatString;
    }

    public int Minimum { get; }

    public int StartValue { get; private set; }

    public int EndValue { get; private set; }

    /// <summary>The least gap the editor keeps between its two handles, in hundredths of the span.</summary>
    public int MinRange { get; }

    public bool LogScale { get; }

    /// <summary>The natural log of Minimum.</summary>
    public double LogMin => Math.Log(Minimum);

    /// <summary>Maximum minus Minimum, or when LogScale is set, ln(maximum) minus ln(Minimum).</summary>
    public double Span => LogScale ? Math.Log(maximum) - LogMin : maximum - Minimum;

    /// <summary>Composite format for string.Format(FormatString, StartValue, EndValue).</summary>
    public string FormatString { get; }

    /// <summary>Stores the start and end values; raises ValueChanged if either differs.</summary>
    public void UpdateRange(int start, int end)
    {
        if (start == StartValue && end == EndValue)
        {
            return;
        }

        StartValue = start;
        EndValue = end;
        OnValueChanged();
    }
}
