// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): what paths and groups share.
using SkiaSharp;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// A node of the sketch tree (a path or a group) that can be renamed, measured and moved.
/// Coordinates run 0..1 across the canvas.
/// </summary>
public interface ISketchItem
{
    string Name { get; set; }

    /// <summary>
    /// The bounds of what is drawn: with <paramref name="tight"/> false, of every point of the drawn path including
    /// control points; with true, of the curve itself.
    /// </summary>
    SKRect GetBounds(bool tight);

    void Translate(float dx, float dy);
}
