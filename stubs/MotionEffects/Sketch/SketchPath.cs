// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): one path of a sketch.
using SkiaSharp;
using ZenriVel.DotNetShared.TreeViewAdvModel;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// A path of a sketch, a node of the sketch tree under a <see cref="SketchGroup"/>. Coordinates run 0..1 across the
/// canvas. The first point is where the path starts (a <see cref="SketchPoint.LineTo"/>); each further point is a
/// segment from the one before. A closed path runs on from its last point back to its first.
/// </summary>
public class SketchPath : ModelNode, ISketchItem
{
    /// <summary>Pixels from a point within which the mouse is on it (the drawn point's radius).</summary>
    private const float PointRadius = 5;

    private readonly List<SketchPoint> points = [];

    /// <summary>
    /// Where the mouse is on a path's point: <see cref="ArrayIndex"/> the point (as in <see cref="GetScaledPoints"/>),
    /// <see cref="PointIndex"/> which of its points (0 the end point, 1 and 2 the control points).
    /// </summary>
    public sealed class PointInfo
    {
        public PointInfo(SketchPath sketchPath, int arrayIndex, int pointIndex, bool onPoint)
        {
            SketchPath = sketchPath;
            ArrayIndex = arrayIndex;
            PointIndex = pointIndex;
            OnPoint = onPoint;
        }

        public SketchPath SketchPath { get; }

        public int ArrayIndex { get; }

        public int PointIndex { get; }

        public bool OnPoint { get; }
    }

    public string Name
    {
        get => Text;
        set => Text = value;
    }

    public SketchMode DrawMode { get; set; }

    public bool IsClosed { get; private set; }

    /// <summary>Segments after the starting point; -1 for a path with no point yet.</summary>
    public int SegmentCount => points.Count - 1;

    /// <summary>How many of each point's points are shown and can be moved: control points only in LinesAndCurves.</summary>
    public int MaxVisiblePoints => DrawMode == SketchMode.LinesAndCurves ? 3 : 1;

    /// <summary>Whether a vertex can go and leave a line (open) or a triangle (closed).</summary>
    public bool CanDeletePoints => points.Count > (IsClosed ? 3 : 2);

    /// <summary>The segment that ends at the first point of a closed path: the last one stored when it ends there
    /// (an imported outline closed by a curve), else the one <see cref="GetScaledPoints"/> adds.</summary>
    private int ClosingSegment => points[points.Count - 1][0] == points[0][0] ? points.Count - 1 : points.Count;

    /// <summary>Adds a point; extending a closed path opens it.</summary>
    public void Add(SketchPoint point)
    {
        IsClosed = false;
        points.Add(point);
    }

    /// <summary>Adds a quadratic curve to <paramref name="end"/>, its control point halfway, for the user to move.</summary>
    public void AddQuad(SKPoint end)
    {
        SKPoint start = points[points.Count - 1][0];
        Add(SketchPoint.QuadTo(Lerp(start, end, 0.5f), end));
    }

    /// <summary>Adds a cubic curve to <paramref name="end"/>, its control points at the thirds, for the user to move.</summary>
    public void AddCubic(SKPoint end)
    {
        SKPoint start = points[points.Count - 1][0];
        Add(SketchPoint.CubicTo(Lerp(start, end, 1 / 3f), Lerp(start, end, 2 / 3f), end));
    }

    /// <summary>Closes the path; a last line that already ends on the first point is dropped, the closing line
    /// does its work.</summary>
    public void Close()
    {
        SketchPoint last = points[points.Count - 1];
        if (points.Count > 2 && last.PointCount == 1 && last[0] == points[0][0])
        {
            points.RemoveAt(points.Count - 1);
        }

        IsClosed = true;
    }

    /// <summary>Takes back the last step of drawing: the closing of a closed path, else its last point.</summary>
    public void RemoveLastPoint()
    {
        if (IsClosed)
        {
            IsClosed = false;
        }
        else if (points.Count > 0)
        {
            points.RemoveAt(points.Count - 1);
        }
    }

    /// <summary>
    /// The path as drawn, in pixels of a <paramref name="width"/> by <paramref name="height"/> canvas, one point per
    /// stored point (SmoothCurve: cubic segments through the vertices; StraightLines: lines between them), and for a
    /// closed path one more back to the first point unless the last already ends there.
    /// </summary>
    public SketchPoint[] GetScaledPoints(float width, float height)
    {
        List<SketchPoint> shape = DrawMode switch
        {
            SketchMode.SmoothCurve => SmoothCurve(),
            SketchMode.StraightLines => points.ConvertAll(p => SketchPoint.LineTo(p[0])),
            _ => [.. points],
        };

        if (IsClosed && shape.Count > 1 && shape[shape.Count - 1][0] != shape[0][0])
        {
            shape.Add(SketchPoint.LineTo(shape[0][0]));
        }

        return shape.ConvertAll(p => p.Map(pt => new SKPoint(pt.X * width, pt.Y * height))).ToArray();
    }

    /// <summary>
    /// The shown point nearest to pixel (<paramref name="x"/>, <paramref name="y"/>) of a
    /// <paramref name="width"/> by <paramref name="height"/> canvas, if within the point radius; else OnPoint is false.
    /// </summary>
    public PointInfo GetPointIndex(float x, float y, float width, float height)
    {
        SketchPoint[] scaled = GetScaledPoints(width, height);
        PointInfo found = new(this, -1, -1, false);
        float nearest = PointRadius * PointRadius;
        for (int index = 0; index < scaled.Length; index++)
        {
            SketchPoint point = scaled[index];
            for (int pointIndex = 0, count = Math.Min(MaxVisiblePoints, point.PointCount); pointIndex < count; pointIndex++)
            {
                // A closed path's last point lies on its first and is not shown.
                if (pointIndex == 0 && index > 0 && index == scaled.Length - 1 && IsClosed)
                {
                    continue;
                }

                float dx = point[pointIndex].X - x;
                float dy = point[pointIndex].Y - y;
                float distance = (dx * dx) + (dy * dy);
                if (distance <= nearest)
                {
                    nearest = distance;
                    found = new PointInfo(this, index, pointIndex, true);
                }
            }
        }

        return found;
    }

    /// <summary>Moves one point (0..1 coordinates). Moving the first point of a closed path whose last point lies on
    /// it moves that one too, so the outline stays closed.</summary>
    public void UpdatePoint(int arrayIndex, int pointIndex, SKPoint point)
    {
        int last = points.Count - 1;
        if (arrayIndex == 0 && pointIndex == 0 && IsClosed && last > 1 && points[last][0] == points[0][0])
        {
            points[last] = points[last].With(0, point);
        }

        points[arrayIndex] = points[arrayIndex].With(pointIndex, point);
    }

    /// <summary>Adds a vertex halfway along the segment that ends at vertex <paramref name="arrayIndex"/>.</summary>
    public void InsertPointBefore(int arrayIndex)
    {
        if (arrayIndex > 0)
        {
            SplitSegment(arrayIndex);
        }
        else if (IsClosed)
        {
            SplitSegment(ClosingSegment);
        }
    }

    /// <summary>Adds a vertex halfway along the segment that starts at vertex <paramref name="arrayIndex"/>.</summary>
    public void InsertPointAfter(int arrayIndex)
    {
        if (arrayIndex + 1 < points.Count)
        {
            SplitSegment(arrayIndex + 1);
        }
        else if (IsClosed)
        {
            SplitSegment(ClosingSegment);
        }
    }

    /// <summary>Deletes a vertex; the segment after it then comes from the vertex before. Deleting the first vertex
    /// makes the next one the start.</summary>
    public void DeletePoint(int arrayIndex)
    {
        points.RemoveAt(arrayIndex);
        if (arrayIndex == 0 && points.Count > 0)
        {
            points[0] = SketchPoint.LineTo(points[0][0]);
        }
    }

    public void Translate(float dx, float dy) => Map(p => new SKPoint(p.X + dx, p.Y + dy));

    /// <summary>Moves the path, but no further off the canvas (0..1) than it already is.</summary>
    public void TranslateWithBoundsCheck(float dx, float dy)
    {
        SKRect bounds = GetBounds();
        dx = dx < 0 ? Math.Max(dx, Math.Min(0, -bounds.Left)) : Math.Min(dx, Math.Max(0, 1 - bounds.Right));
        dy = dy < 0 ? Math.Max(dy, Math.Min(0, -bounds.Top)) : Math.Min(dy, Math.Max(0, 1 - bounds.Bottom));
        Translate(dx, dy);
    }

    /// <summary>Rotates about the origin, clockwise on the canvas (y runs down) for positive angles.</summary>
    public void Rotate(double radians)
    {
        float cos = (float)Math.Cos(radians);
        float sin = (float)Math.Sin(radians);
        Map(p => new SKPoint((p.X * cos) - (p.Y * sin), (p.X * sin) + (p.Y * cos)));
    }

    /// <summary>Scales about the origin.</summary>
    public void Scale(float scaleX, float scaleY) => Map(p => new SKPoint(p.X * scaleX, p.Y * scaleY));

    /// <summary>Mirrors about the vertical line at <paramref name="x"/>.</summary>
    public void FlipHorizontal(float x) => Map(p => new SKPoint((2 * x) - p.X, p.Y));

    /// <summary>Mirrors about the horizontal line at <paramref name="y"/>.</summary>
    public void FlipVertical(float y) => Map(p => new SKPoint(p.X, (2 * y) - p.Y));

    /// <summary>Runs the path the other way: same shape, last point first.</summary>
    public void Reverse()
    {
        List<SketchPoint> reversed = [];
        if (points.Count > 0)
        {
            reversed.Add(SketchPoint.LineTo(points[points.Count - 1][0]));
        }

        for (int i = points.Count - 2; i >= 0; i--)
        {
            // The segment that ended at point i + 1 now runs from there to point i.
            SketchPoint segment = points[i + 1];
            SKPoint end = points[i][0];
            reversed.Add(segment.PointCount switch
            {
                1 => SketchPoint.LineTo(end),
                2 when segment.IsConic => SketchPoint.ConicTo(segment[1], end, segment.Weight),
                2 => SketchPoint.QuadTo(segment[1], end),
                _ => SketchPoint.CubicTo(segment[1], segment[2], end),
            });
        }

        points.Clear();
        points.AddRange(reversed);
    }

    /// <summary>A copy with the same name, mode, closing and points, in no tree.</summary>
    public new SketchPath Clone()
    {
        SketchPath copy = new() { Name = Name, DrawMode = DrawMode, IsClosed = IsClosed };
        copy.points.AddRange(points);
        return copy;
    }

    protected override ModelNode CloneNode() => Clone();

    public SKRect GetBounds() => GetBounds(false);

    public SKRect GetBounds(bool tight)
    {
        using SKPath path = new();
        SketchPoint[] shape = GetScaledPoints(1, 1);
        if (shape.Length > 0)
        {
            path.MoveTo(shape[0][0]);
        }

        for (int i = 1; i < shape.Length; i++)
        {
            SketchPoint p = shape[i];
            switch (p.PointCount)
            {
                case 1:
                    path.LineTo(p[0]);
                    break;
                case 2 when p.IsConic:
                    path.ConicTo(p[1], p[0], p.Weight);
                    break;
                case 2:
                    path.QuadTo(p[1], p[0]);
                    break;
                default:
                    path.CubicTo(p[2], p[1], p[0]);
                    break;
            }
        }

        return tight ? path.TightBounds : path.Bounds;
    }

    /// <summary>The bounds of all the paths that have points (SKRect.Empty if none).</summary>
    public static SKRect GetBounds(IEnumerable<SketchPath> paths) => GetBounds(paths, false);

    internal static SKRect GetBounds(IEnumerable<SketchPath> paths, bool tight)
    {
        SKRect? bounds = null;
        foreach (SketchPath path in paths.Where(p => p.points.Count > 0))
        {
            SKRect pathBounds = path.GetBounds(tight);
            bounds = bounds is { } b ? SKRect.Union(b, pathBounds) : pathBounds;
        }

        return bounds ?? SKRect.Empty;
    }

    private static SKPoint Lerp(SKPoint a, SKPoint b, float t) => new(a.X + ((b.X - a.X) * t), a.Y + ((b.Y - a.Y) * t));

    private void Map(Func<SKPoint, SKPoint> map)
    {
        for (int i = 0; i < points.Count; i++)
        {
            points[i] = points[i].Map(map);
        }
    }

    /// <summary>
    /// Splits segment <paramref name="segment"/> (from point segment - 1 to point segment; points.Count is the
    /// closing line of a closed path) in two at its middle, keeping its shape.
    /// </summary>
    private void SplitSegment(int segment)
    {
        SKPoint start = points[segment - 1][0];
        if (segment == points.Count)
        {
            points.Add(SketchPoint.LineTo(Lerp(start, points[0][0], 0.5f)));
            return;
        }

        SketchPoint p = points[segment];
        SKPoint end = p[0];
        SketchPoint first;
        SketchPoint second;
        if (p.PointCount == 1)
        {
            first = SketchPoint.LineTo(Lerp(start, end, 0.5f));
            second = p;
        }
        else if (p.IsConic)
        {
            // Halving a conic: both halves share the weight sqrt((1 + w) / 2).
            float w = p.Weight;
            SKPoint control = p[1];
            SKPoint middle = new((start.X + (2 * w * control.X) + end.X) / (2 * (1 + w)), (start.Y + (2 * w * control.Y) + end.Y) / (2 * (1 + w)));
            SKPoint control1 = new((start.X + (w * control.X)) / (1 + w), (start.Y + (w * control.Y)) / (1 + w));
            SKPoint control2 = new(((w * control.X) + end.X) / (1 + w), ((w * control.Y) + end.Y) / (1 + w));
            float halfWeight = (float)Math.Sqrt((1 + w) / 2);
            first = SketchPoint.ConicTo(control1, middle, halfWeight);
            second = SketchPoint.ConicTo(control2, end, halfWeight);
        }
        else if (p.PointCount == 2)
        {
            SKPoint a = Lerp(start, p[1], 0.5f);
            SKPoint b = Lerp(p[1], end, 0.5f);
            first = SketchPoint.QuadTo(a, Lerp(a, b, 0.5f));
            second = SketchPoint.QuadTo(b, end);
        }
        else
        {
            SKPoint a = Lerp(start, p[2], 0.5f);
            SKPoint b = Lerp(p[2], p[1], 0.5f);
            SKPoint c = Lerp(p[1], end, 0.5f);
            SKPoint d = Lerp(a, b, 0.5f);
            SKPoint e = Lerp(b, c, 0.5f);
            first = SketchPoint.CubicTo(a, d, Lerp(d, e, 0.5f));
            second = SketchPoint.CubicTo(e, c, end);
        }

        points[segment] = second;
        points.Insert(segment, first);
    }

    /// <summary>
    /// Cubic segments through the vertices with Catmull-Rom tangents (the handles a sixth of the way from the vertex
    /// before to the one after); a closed path runs round, and ends with the segment back to the first vertex.
    /// </summary>
    private List<SketchPoint> SmoothCurve()
    {
        List<SKPoint> vertices = points.ConvertAll(p => p[0]);
        if (IsClosed && vertices.Count > 3 && vertices[vertices.Count - 1] == vertices[0])
        {
            vertices.RemoveAt(vertices.Count - 1);
        }

        List<SketchPoint> curve = [];
        int n = vertices.Count;
        if (n == 0)
        {
            return curve;
        }

        bool closed = IsClosed && n > 2;
        curve.Add(SketchPoint.LineTo(vertices[0]));
        for (int i = 1, segments = closed ? n : n - 1; i <= segments; i++)
        {
            SKPoint start = vertices[i - 1];
            SKPoint end = vertices[i % n];
            SKPoint startTangent = Tangent(i - 1);
            SKPoint endTangent = Tangent(i % n);
            curve.Add(SketchPoint.CubicTo(
                new SKPoint(start.X + startTangent.X, start.Y + startTangent.Y),
                new SKPoint(end.X - endTangent.X, end.Y - endTangent.Y),
                end));
        }

        return curve;

        SKPoint Tangent(int i)
        {
            SKPoint before = closed ? vertices[(i + n - 1) % n] : vertices[Math.Max(i - 1, 0)];
            SKPoint after = closed ? vertices[(i + 1) % n] : vertices[Math.Min(i + 1, n - 1)];
            return new SKPoint((after.X - before.X) / 6, (after.Y - before.Y) / 6);
        }
    }
}
