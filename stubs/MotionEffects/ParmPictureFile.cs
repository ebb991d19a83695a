// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a picture file parameter.
using SkiaSharp;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// Value: the path of a picture file (or the name of an embedded picture). The parameter keeps the
/// picture it decodes from that file until <see cref="ReleaseResources" /> or a new value.
/// </summary>
public class ParmPictureFile : Parm<string>
{
    private SKBitmap? picture;
    private string? pictureSource;

    public ParmPictureFile(string label, string value)
        : base(label, value)
    {
    }

    /// <summary>The picture of the file named by Value, decoded once and kept; null when Value is no readable picture file.</summary>
    public SKBitmap? GetPicture()
    {
        if (pictureSource != Value)
        {
            ReleaseResources();
            pictureSource = Value;
            picture = File.Exists(Value) ? SKBitmap.Decode(Value) : null;
        }

        return picture;
    }

    /// <summary>Frees the picture the parameter holds; the next <see cref="GetPicture" /> decodes it again.</summary>
    public void ReleaseResources()
    {
        picture?.Dispose();
        picture = null;
        pictureSource = null;
    }
}
