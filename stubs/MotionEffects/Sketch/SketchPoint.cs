// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): one step of a sketch path.
using SkiaSharp;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// One step of a sketch path: a line, quadratic, conic or cubic segment to an end point.
/// Index 0 is the end point; 1 and 2 are the control points, the one nearest the end first.
/// </summary>
public sealed class SketchPoint
{
    private readonly SKPoint[] points;

    private SketchPoint(SKPoint[] points, bool isConic = false, float weight = 1)
    {
        this.points = points;
        IsConic = isConic;
        Weight = weight;
    }

    public static SketchPoint LineTo(SKPoint end) => new([end]);

    public static SketchPoint QuadTo(SKPoint control, SKPoint end) => new([end, control]);

    public static SketchPoint ConicTo(SKPoint control, SKPoint end, float weight) => new([end, control], true, weight);

    public static SketchPoint CubicTo(SKPoint control1, SKPoint control2, SKPoint end) => new([end, control2, control1]);

    /// <summary>1 for a line, 2 for a quadratic or conic, 3 for a cubic.</summary>
    public int PointCount => points.Length;

    public SKPoint this[int index] => points[index];

    /// <summary>The point on the line: the end point.</summary>
    public SKPoint LinePoint => points[0];

    public bool IsConic { get; }

    /// <summary>The conic weight (1 for other segments).</summary>
    public float Weight { get; }

    internal SketchPoint Map(Func<SKPoint, SKPoint> map) => new(Array.ConvertAll(points, p => map(p)), IsConic, Weight);

    internal SketchPoint With(int index, SKPoint point)
    {
        SKPoint[] copy = (SKPoint[])points.Clone();
        copy[index] = point;
        return new SketchPoint(copy, IsConic, Weight);
    }
}
