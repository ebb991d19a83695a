// Stand-in for the maker's ZenriVel.OpenGL library (not available): conversions of Svg.Skia's Shim types to SkiaSharp.
using Svg.Skia;

namespace ZenriVel.OpenGL;

/// <summary>Converts the Shim types of an SVG's drawing commands to SkiaSharp, through Svg.Skia's own SkiaModel.</summary>
public static class ShimExtensions
{
    private static readonly SkiaModel Model = new(new SKSvgSettings());

    public static SkiaSharp.SKColor ToSKColor(this ShimSkiaSharp.SKColor color) => Model.ToSKColor(color);

    public static SkiaSharp.SKPath ToSKPath(this ShimSkiaSharp.SKPath path) => Model.ToSKPath(path);

    public static SkiaSharp.SKMatrix ToSKMatrix(this ShimSkiaSharp.SKMatrix matrix) => Model.ToSKMatrix(matrix);
}
