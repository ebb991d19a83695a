// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): ready-made sketch shapes.
using SkiaSharp;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>The shapes a sketch can add; the values run 0..n-1 in the order offered.</summary>
public enum Shape
{
    Rectangle,
    Ellipse,
    Triangle,
    Star,
}

/// <summary>Makes the paths of a shape.</summary>
public interface IDrawShape
{
    IEnumerable<SketchPath> CreateSketchPaths();
}

/// <summary>The shapes, each a closed path about the middle of the canvas (0..1 coordinates).</summary>
public static class Shapes
{
    public static IReadOnlyDictionary<Shape, IDrawShape> Dictionary { get; } = new Dictionary<Shape, IDrawShape>
    {
        [Shape.Rectangle] = new DrawShape(() => Polygon("Rectangle", [new(0.25f, 0.25f), new(0.75f, 0.25f), new(0.75f, 0.75f), new(0.25f, 0.75f)])),
        [Shape.Ellipse] = new DrawShape(Ellipse),
        [Shape.Triangle] = new DrawShape(() => Polygon("Triangle", RoundPoints(3, 0.3f, 0.3f))),
        [Shape.Star] = new DrawShape(() => Polygon("Star", RoundPoints(10, 0.3f, 0.3f * 0.381966f))),
    };

    private static SketchPath Polygon(string name, IEnumerable<SKPoint> corners)
    {
        SketchPath path = new() { Name = name, DrawMode = SketchMode.StraightLines };
        foreach (SKPoint corner in corners)
        {
            path.Add(SketchPoint.LineTo(corner));
        }

        path.Close();
        return path;
    }

    /// <summary><paramref name="count"/> points round the middle from the top, clockwise, at radii taking turns.</summary>
    private static IEnumerable<SKPoint> RoundPoints(int count, float radius, float otherRadius)
    {
        for (int i = 0; i < count; i++)
        {
            double angle = (2 * Math.PI * i / count) - (Math.PI / 2);
            float r = i % 2 == 0 ? radius : otherRadius;
            yield return new SKPoint(0.5f + (r * (float)Math.Cos(angle)), 0.5f + (r * (float)Math.Sin(angle)));
        }
    }

    /// <summary>A circle of four cubic quarters, its control points free to move.</summary>
    private static SketchPath Ellipse()
    {
        const float r = 0.25f;
        const float k = r * 0.5522848f;
        SketchPath path = new() { Name = "Ellipse", DrawMode = SketchMode.LinesAndCurves };
        path.Add(SketchPoint.LineTo(new SKPoint(0.75f, 0.5f)));
        path.Add(SketchPoint.CubicTo(new SKPoint(0.75f, 0.5f + k), new SKPoint(0.5f + k, 0.75f), new SKPoint(0.5f, 0.75f)));
        path.Add(SketchPoint.CubicTo(new SKPoint(0.5f - k, 0.75f), new SKPoint(0.25f, 0.5f + k), new SKPoint(0.25f, 0.5f)));
        path.Add(SketchPoint.CubicTo(new SKPoint(0.25f, 0.5f - k), new SKPoint(0.5f - k, 0.25f), new SKPoint(0.5f, 0.25f)));
        path.Add(SketchPoint.CubicTo(new SKPoint(0.5f + k, 0.25f), new SKPoint(0.75f, 0.5f - k), new SKPoint(0.75f, 0.5f)));
        path.Close();
        return path;
    }

    private sealed class DrawShape(Func<SketchPath> create) : IDrawShape
    {
        public IEnumerable<SketchPath> CreateSketchPaths() => [create()];
    }
}
