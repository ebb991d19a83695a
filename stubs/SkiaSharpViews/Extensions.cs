// Stand-in for the SkiaSharp.Views.Desktop package (not served here): conversions between System.Drawing and SkiaSharp.

namespace SkiaSharp.Views.Desktop;

public static class Extensions
{
    public static SKColor ToSKColor(this Color color) => new(color.R, color.G, color.B, color.A);
}
