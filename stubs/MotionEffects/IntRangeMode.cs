// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): how a start/stop value moves over an effect.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// The twelve ways a <see cref="ParmStartStop" /> value moves from its start value to its end value.
/// The second set of names are aliases used by other editors for the same modes.
/// </summary>
public enum IntRangeMode
{
    Locked,
    MusicNote,
    Linear,
    LinearHold,
    EaseIn,
    EaseOut,
    Saw,
    Sine,
    Step,
    Oscillate,
    DampedOsc,
    Triangle,

    Lock = Locked,
    Audio = MusicNote,
    Time = Linear,
    SlowTransition = EaseIn,
    FastTransition = EaseOut,
    LinearReturn = Saw,
    LockedTransition = Saw,
    SmoothReturn = Sine,
    ReverseLockedTransition = Sine,
    Oscillation = Oscillate,
    DampedOscillation = DampedOsc,
    TriangleWave = Triangle,
}

/// <summary>
/// What each <see cref="IntRangeMode" /> is called, what it does and which settings it uses.
/// </summary>
public static class IntRangeModes
{
    /// <summary>What a mode does with the frequency setting.</summary>
    public enum FreqPurpose
    {
        /// <summary>The mode does not use it.</summary>
        None,

        /// <summary>Cycles (or steps) per second.</summary>
        Speed,

        /// <summary>How sharply the change speeds up or slows down.</summary>
        Acceleration,
    }

    public static TransitionClass GetTransition(IntRangeMode mode) => mode switch
    {
        IntRangeMode.Locked => new("Locked", "The value stays at the start value for the whole effect.", false, false, FreqPurpose.None),
        IntRangeMode.MusicNote => new("Audio", "The value follows the audio: quiet gives the start value, loud the end value.", false, false, FreqPurpose.None),
        IntRangeMode.Linear => new("Linear ramp", "Holds the start value until the transition start, moves evenly to the end value by the transition end, then holds it.", true, true, FreqPurpose.None),
        IntRangeMode.LinearHold => new("Linear with hold", "Climbs from the start value to the end value in equal steps during the transition, holding each step; the frequency sets the steps per second.", true, true, FreqPurpose.Speed),
        IntRangeMode.EaseIn => new("Slow change", "Moves from the start value to the end value during the transition, starting slowly and speeding up.", true, true, FreqPurpose.Acceleration),
        IntRangeMode.EaseOut => new("Fast change", "Moves from the start value to the end value during the transition, starting quickly and slowing down.", true, true, FreqPurpose.Acceleration),
        IntRangeMode.Saw => new("Linear ramp - return to start", "Moves evenly from the start value to the end value and back during the transition.", true, true, FreqPurpose.None),
        IntRangeMode.Sine => new("Smooth curve - return to start", "Swings smoothly from the start value to the end value and back during the transition.", true, true, FreqPurpose.None),
        IntRangeMode.Step => new("Step", "Holds the start value, then jumps to the end value at the transition start.", true, false, FreqPurpose.None),
        IntRangeMode.Oscillate => new("Smooth oscillation", "Swings smoothly between the start and end values for the whole effect, at the set frequency.", false, false, FreqPurpose.Speed),
        IntRangeMode.DampedOsc => new("Damped oscillation", "From the transition start, swings between the start and end values at the set frequency, each swing smaller, settling at the end value by the transition end.", true, true, FreqPurpose.Speed),
        IntRangeMode.Triangle => new("Triangle wave", "Moves evenly between the start and end values and back for the whole effect, at the set frequency.", false, false, FreqPurpose.Speed),
        _ => throw new ArgumentOutOfRangeException(nameof(mode), mode, "Unrecognized IntRangeMode"),
    };

    /// <summary>A mode's name, one-line description, the transition settings it uses and what its frequency means.</summary>
    public sealed class TransitionClass
    {
        public TransitionClass(string name, string description, bool usesStartTransition, bool usesEndTransition, FreqPurpose freqPurpose)
        {
            Name = name;
            Description = description;
            UsesStartTransition = usesStartTransition;
            UsesEndTransition = usesEndTransition;
            FreqPurpose = freqPurpose;
        }

        public string Name { get; }

        public string Description { get; }

        public bool UsesStartTransition { get; }

        public bool UsesEndTransition { get; }

        public FreqPurpose FreqPurpose { get; }
    }
}
