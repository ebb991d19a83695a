// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): how a sketch path is drawn.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// How a <see cref="SketchPath"/> is drawn from its points.
/// </summary>
public enum SketchMode
{
    /// <summary>The segments as stored (lines, or any curve an imported outline brings); only vertices are edited.</summary>
    Line,

    /// <summary>A smooth curve through the vertices; its control points are computed.</summary>
    SmoothCurve,

    /// <summary>Straight lines from vertex to vertex.</summary>
    StraightLines,

    /// <summary>Lines, quadratic and cubic curves, with control points the user can move.</summary>
    LinesAndCurves,
}
