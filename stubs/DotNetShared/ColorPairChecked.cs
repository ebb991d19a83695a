// Stand-in for the maker's ZenriVel.DotNetShared library (not available): a start/end colour pair and whether it is in use.
using SkiaSharp;

namespace ZenriVel.DotNetShared;

public sealed record ColorPairChecked
{
    public ColorPairChecked(SKColor start, SKColor end, bool isActive)
    {
        StartColor = start;
        EndColor = end;
        IsActive = isActive;
    }

    public SKColor StartColor { get; }

    public SKColor EndColor { get; }

    public bool IsActive { get; }
}
