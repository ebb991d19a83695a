// Stand-in for the maker's ZenriVel.OpenGL library (not available): its GPU Skia control, here drawing on a raster surface.
using System.Drawing.Imaging;
using SkiaSharp;
using SkiaSharp.Views.Desktop;

namespace ZenriVel.OpenGL;

/// <summary>
/// A control drawn with Skia: each paint raises <see cref="PaintSurface"/> with a raster surface of the client size
/// and then shows what was drawn. It takes the focus when clicked, so keys reach its form's key handling.
/// </summary>
public class SKHybridControl : Control
{
    public SKHybridControl()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
            | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
    }

    public event EventHandler<SKPaintSurfaceEventArgs>? PaintSurface;

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        Size size = ClientSize;
        if (size.Width <= 0 || size.Height <= 0) return;

        SKImageInfo info = new(size.Width, size.Height, SKColorType.Bgra8888, SKAlphaType.Premul);
        using SKSurface surface = SKSurface.Create(info);
        PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
        surface.Canvas.Flush();

        using SKPixmap pixmap = surface.PeekPixels();
        using Bitmap bitmap = new(info.Width, info.Height, pixmap.RowBytes, PixelFormat.Format32bppPArgb, pixmap.GetPixels());
        e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        // OnPaint covers the whole client area.
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        Focus();
        base.OnMouseDown(e);
    }
}
