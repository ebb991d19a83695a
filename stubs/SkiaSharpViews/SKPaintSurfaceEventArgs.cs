// Stand-in for the SkiaSharp.Views.Desktop package (not served here): the paint event arguments of the Skia controls.

namespace SkiaSharp.Views.Desktop;

public class SKPaintSurfaceEventArgs : EventArgs
{
    public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
    {
        Surface = surface;
        Info = info;
    }

    /// <summary>The surface to draw on.</summary>
    public SKSurface Surface { get; }

    /// <summary>The surface's size and pixel format.</summary>
    public SKImageInfo Info { get; }
}
