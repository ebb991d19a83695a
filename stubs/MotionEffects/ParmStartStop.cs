// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): an integer that moves from a start value to an end value over an effect.
using System.Globalization;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// An integer between Minimum and Maximum that moves from <see cref="StartValue" /> to
/// <see cref="EndValue" /> over an effect in the way <see cref="Mode" /> says. TransitionStart and
/// TransitionEnd (fractions 0 to 1 of the effect) bound the change, and OscillationFrequency gives
/// the cycles per second of the oscillating modes or the acceleration of the eased ones (see
/// <see cref="IntRangeModes.GetTransition" />). A new parameter is locked at its minimum.
/// </summary>
public class ParmStartStop : Parm
{
    private const char Separator = ',';

    /// <summary>The damped oscillation's swings shrink to 1 percent by the transition end.</summary>
    private static readonly double DampingRate = Math.Log(100);

    public ParmStartStop(string label, int min, int max, string startLabel, string endLabel, ParmPreset[]? presets, bool userCanChangeMode)
        : base(label)
    {
        Minimum = min;
        Maximum = max;
        StartLabel = startLabel;
        EndLabel = endLabel;
        Presets = presets ?? [];
        UserCanChangeMode = userCanChangeMode;
        Mode = IntRangeMode.Locked;
        StartValue = EndValue = min;
        TransitionStart = 0;
        TransitionEnd = 1;
        OscillationFrequency = 2.0;
    }

    public int Minimum { get; }

    public int Maximum { get; }

    /// <summary>Caption under the left end of the slider.</summary>
    public string StartLabel { get; }

    /// <summary>Caption under the right end of the slider.</summary>
    public string EndLabel { get; }

    public ParmPreset[] Presets { get; }

    /// <summary>Whether the editor lets the user pick another mode.</summary>
    public bool UserCanChangeMode { get; }

    public IntRangeMode Mode { get; private set; }

    public int StartValue { get; private set; }

    public int EndValue { get; private set; }

    /// <summary>Where in the effect (0 to 1) the change begins.</summary>
    public double TransitionStart { get; private set; }

    /// <summary>Where in the effect (0 to 1) the change is over.</summary>
    public double TransitionEnd { get; private set; }

    /// <summary>Cycles per second, steps per second or acceleration, as the mode's FreqPurpose says.</summary>
    public double OscillationFrequency { get; private set; }

    /// <summary>The same format as <see cref="ToString" />, for these settings.</summary>
    public static string Serialize(IntRangeMode mode, int start, int end, double transitionStart, double transitionEnd, double frequency)
    {
        return string.Join(
            Separator.ToString(),
            ModeName(mode),
            start.ToString(CultureInfo.InvariantCulture),
            end.ToString(CultureInfo.InvariantCulture),
            transitionStart.ToString("R", CultureInfo.InvariantCulture),
            transitionEnd.ToString("R", CultureInfo.InvariantCulture),
            frequency.ToString("R", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Reads a string made by <see cref="Serialize" /> or <see cref="ToString" />: the mode name (any
    /// of its aliases), start, end, transition start, transition end and frequency, separated by
    /// commas, numbers in invariant culture, spaces allowed around each.
    /// </summary>
    public static bool TryParse(string? text, out int start, out int end, out double transitionStart, out double transitionEnd, out double frequency, out IntRangeMode mode)
    {
        start = end = 0;
        transitionStart = transitionEnd = frequency = 0;
        mode = IntRangeMode.Locked;

        string[] parts = text?.Split(Separator).Select(p => p.Trim()).ToArray() ?? [];

        return parts.Length == 6
               && Enum.TryParse(parts[0], true, out mode) && Enum.IsDefined(typeof(IntRangeMode), mode)
               && int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out start)
               && int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out end)
               && double.TryParse(parts[3], NumberStyles.Float, CultureInfo.InvariantCulture, out transitionStart)
               && double.TryParse(parts[4], NumberStyles.Float, CultureInfo.InvariantCulture, out transitionEnd)
               && double.TryParse(parts[5], NumberStyles.Float, CultureInfo.InvariantCulture, out frequency);
    }

    /// <summary>Sets every setting; values are kept inside Minimum..Maximum. Raises ValueChanged if anything differs.</summary>
    public void Update(IntRangeMode mode, int start, int end, double transitionStart, double transitionEnd, double frequency)
    {
        if (Set(mode, start, end, transitionStart, transitionEnd, frequency))
        {
            OnValueChanged();
        }
    }

    /// <summary>As the other Update, keeping the mode.</summary>
    public void Update(int start, int end, double transitionStart, double transitionEnd, double frequency)
    {
        Update(Mode, start, end, transitionStart, transitionEnd, frequency);
    }

    /// <summary>Locks the parameter at the value (kept inside Minimum..Maximum); returns whether anything changed.</summary>
    public bool SetLockedValue(int value)
    {
        bool changed = Set(IntRangeMode.Locked, value, value, TransitionStart, TransitionEnd, OscillationFrequency);

        if (changed)
        {
            OnValueChanged();
        }

        return changed;
    }

    /// <summary>Takes the settings from a string in the format of <see cref="ToString" />; a string that does not parse is ignored.</summary>
    public void FromString(string text)
    {
        if (TryParse(text, out int start, out int end, out double transitionStart, out double transitionEnd, out double frequency, out IntRangeMode mode))
        {
            Update(mode, start, end, transitionStart, transitionEnd, frequency);
        }
    }

    /// <summary>All settings as one string, for example "Linear,0,100,0.25,0.75,2".</summary>
    public override string ToString() => Serialize(Mode, StartValue, EndValue, TransitionStart, TransitionEnd, OscillationFrequency);

    /// <summary>The value at that moment of the effect, inside Minimum..Maximum.</summary>
    public int GetValue(RenderTime time)
    {
        double progress = time.Progress;
        double window = WindowFraction(progress);
        double frequency = OscillationFrequency;

        // How far the value is from the start value towards the end value (0 start, 1 end).
        double fraction = Mode switch
        {
            IntRangeMode.Locked => 0,
            // No audio to follow here: a plain ramp over the whole effect.
            IntRangeMode.MusicNote => progress,
            IntRangeMode.Linear => window,
            IntRangeMode.LinearHold => HeldSteps(window, (TransitionEnd - TransitionStart) * time.DurationSeconds * frequency),
            IntRangeMode.EaseIn => Math.Pow(window, 1 + frequency),
            IntRangeMode.EaseOut => 1 - Math.Pow(1 - window, 1 + frequency),
            IntRangeMode.Saw => 1 - Math.Abs((2 * window) - 1),
            IntRangeMode.Sine => (1 - Math.Cos(2 * Math.PI * window)) / 2,
            IntRangeMode.Step => progress < TransitionStart ? 0 : 1,
            IntRangeMode.Oscillate => (1 - Math.Cos(2 * Math.PI * frequency * time.Seconds)) / 2,
            IntRangeMode.DampedOsc => progress < TransitionStart ? 0
                : progress >= TransitionEnd ? 1
                : 1 - (Math.Exp(-DampingRate * window) * (1 + Math.Cos(2 * Math.PI * frequency * (progress - TransitionStart) * time.DurationSeconds)) / 2),
            IntRangeMode.Triangle => TriangleWave(frequency * time.Seconds),
            _ => 0,
        };

        double value = StartValue + ((EndValue - StartValue) * fraction);
        return Math.Clamp((int)Math.Round(value, MidpointRounding.AwayFromZero), Minimum, Maximum);
    }

    private static string ModeName(IntRangeMode mode) => mode switch
    {
        IntRangeMode.Locked => nameof(IntRangeMode.Locked),
        IntRangeMode.MusicNote => nameof(IntRangeMode.MusicNote),
        IntRangeMode.Linear => nameof(IntRangeMode.Linear),
        IntRangeMode.LinearHold => nameof(IntRangeMode.LinearHold),
        IntRangeMode.EaseIn => nameof(IntRangeMode.EaseIn),
        IntRangeMode.EaseOut => nameof(IntRangeMode.EaseOut),
        IntRangeMode.Saw => nameof(IntRangeMode.Saw),
        IntRangeMode.Sine => nameof(IntRangeMode.Sine),
        IntRangeMode.Step => nameof(IntRangeMode.Step),
        IntRangeMode.Oscillate => nameof(IntRangeMode.Oscillate),
        IntRangeMode.DampedOsc => nameof(IntRangeMode.DampedOsc),
        IntRangeMode.Triangle => nameof(IntRangeMode.Triangle),
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, "Unrecognized IntRangeMode"),
    };

    /// <summary>0 before the transition start, rising evenly to 1 at the transition end, 1 after it.</summary>
    private double WindowFraction(double progress)
    {
        if (progress <= TransitionStart)
        {
            return 0;
        }

        if (progress >= TransitionEnd)
        {
            return 1;
        }

        return (progress - TransitionStart) / (TransitionEnd - TransitionStart);
    }

    /// <summary>The ramp 0..1 held in equal steps, about one per cycle of the frequency across the transition.</summary>
    private static double HeldSteps(double window, double stepCount)
    {
        double steps = Math.Max(1, Math.Round(stepCount));
        return Math.Min(1, Math.Floor(window * steps) / steps);
    }

    /// <summary>0 at whole cycles, 1 at half cycles, straight lines between.</summary>
    private static double TriangleWave(double cycles) => 1 - Math.Abs((2 * (cycles - Math.Floor(cycles))) - 1);

    private bool Set(IntRangeMode mode, int start, int end, double transitionStart, double transitionEnd, double frequency)
    {
        start = Math.Clamp(start, Minimum, Maximum);
        end = Math.Clamp(end, Minimum, Maximum);

        if (mode == Mode && start == StartValue && end == EndValue && transitionStart == TransitionStart
            && transitionEnd == TransitionEnd && frequency == OscillationFrequency)
        {
            return false;
        }

        Mode = mode;
        StartValue = start;
        EndValue = end;
        TransitionStart = transitionStart;
        TransitionEnd = transitionEnd;
        OscillationFrequency = frequency;
        return true;
    }
}
