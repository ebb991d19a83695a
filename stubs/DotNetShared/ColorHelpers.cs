// Stand-in for the maker's ZenriVel.DotNetShared library (not available): small colour and number helpers.
using SkiaSharp;

namespace ZenriVel.DotNetShared;

public static class MathUtils
{
    /// <summary>A byte 0..255 as a whole percentage 0..100.</summary>
    public static int ByteToPct(byte value) => (int)Math.Round(value * 100.0 / 255.0);
}

public static class HSV
{
    /// <summary>The fully saturated, full value colour of a hue given as a fraction 0..1 of the colour wheel.</summary>
    public static SKColor Hue2Color(double hue)
    {
        double h = (hue - Math.Floor(hue)) * 6.0;
        int sector = (int)h % 6;
        byte rising = (byte)Math.Round((h - Math.Floor(h)) * 255.0);
        byte falling = (byte)(255 - rising);
        return sector switch
        {
            0 => new SKColor(255, rising, 0),
            1 => new SKColor(falling, 255, 0),
            2 => new SKColor(0, 255, rising),
            3 => new SKColor(0, falling, 255),
            4 => new SKColor(rising, 0, 255),
            _ => new SKColor(255, 0, falling),
        };
    }
}

public static class ColorUtils
{
    /// <summary>Whether two colours have the same red, green and blue (alpha is not compared).</summary>
    public static bool RgbMatch(this SKColor color, SKColor other) =>
        color.Red == other.Red && color.Green == other.Green && color.Blue == other.Blue;
}

public static class FileUtils
{
    public const string PictureFileFilter =
        "Picture files (*.png;*.jpg;*.jpeg;*.bmp;*.gif)|*.png;*.jpg;*.jpeg;*.bmp;*.gif|All files (*.*)|*.*";
}
