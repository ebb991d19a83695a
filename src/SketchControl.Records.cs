/*
 * Declares private immutable records nested in SketchControl, each bundling sketch paths or items
 * with values for a rotation, scale, mode change, rename, flip, bounds, move or group stagger
 * setting.
 */
using System.Windows.Forms;
using ZenriVel.Sequence.MotionEffects;
using SkiaSharp;

namespace ZenriVel.MotionEffectUI;

public partial class SketchControl : UserControl
{
    private record RotateInfo(SketchPath[] Paths, double DeltaRadians);

    private record ScaleInfo(SketchPath[] Paths, float ScaleX, float ScaleY);

    private record DrawModeInfo(SketchPath Path, SketchMode OldMode, SketchMode NewMode);

    private record RenameInfo(ISketchItem Node, string OldName, string NewName);

    private record FlipInfo(SketchPath[] Paths, float FlipParm);

    private record ItemAndBounds(ISketchItem Item, SKRect Bounds);

    private record ItemMove(ISketchItem Item, float DeltaX, float DeltaY);

    /// <summary>
    /// The progress and chase-length values are held as strings rather than numbers.
    /// </summary>
    private record StaggerState(SketchGroup Group, SketchGroup.ChaseType ChaseType, string ProgressValue, string ChaseLenValue);
}
