// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): the moment of an effect being rendered.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// A tick inside an effect's tick range. A tick is a twentieth of a second, so the 60-tick preview
/// of the transition editor spans three seconds.
/// </summary>
public class RenderTime
{
    private const double TicksPerSecond = 20;

    private int startTick;
    private int endTick;

    /// <summary>A moment in the effect running from <paramref name="startTick" /> to <paramref name="endTick" />, at its start.</summary>
    public RenderTime(int startTick, int endTick)
    {
        SetTickRange(startTick, endTick);
        AbsoluteTick = startTick;
    }

    /// <summary>The tick of the moment, counted on the same scale as the tick range.</summary>
    public int AbsoluteTick { get; set; }

    /// <summary>How far through the effect the moment is, 0 at its start tick to 1 at its end tick.</summary>
    internal double Progress => endTick > startTick ? Math.Clamp((AbsoluteTick - startTick) / (double)(endTick - startTick), 0, 1) : 0;

    /// <summary>Seconds from the effect's start to the moment.</summary>
    internal double Seconds => (AbsoluteTick - startTick) / TicksPerSecond;

    /// <summary>The effect's length in seconds.</summary>
    internal double DurationSeconds => (endTick - startTick) / TicksPerSecond;

    /// <summary>Sets the ticks the effect starts and ends at.</summary>
    public void SetTickRange(int start, int end)
    {
        startTick = start;
        endTick = end;
    }
}
