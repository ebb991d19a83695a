// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a group of sketch paths.
using SkiaSharp;
using ZenriVel.DotNetShared.TreeViewAdvModel;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// A group of sketch paths (its child nodes) drawn with the same settings. Its name is <see cref="NameParm"/>,
/// shown as the node's text.
/// </summary>
public class SketchGroup : ModelNode, ISketchItem
{
    /// <summary>How the group's colours are laid on its paths.</summary>
    public enum ColorPattern
    {
        /// <summary>Each path takes the next colour in turn.</summary>
        PerPath,

        /// <summary>A gradient of the colours across the group, the end colours beyond it.</summary>
        GradientClamp,

        /// <summary>A gradient of the colours across the group, mirrored over and over beyond it.</summary>
        GradientRepeat,
    }

    /// <summary>How <see cref="Progress"/> shows the paths.</summary>
    public enum ChaseType
    {
        /// <summary>The paths are drawn from their start as far as the progress.</summary>
        None,

        /// <summary>A piece <see cref="ChaseLength"/> percent of the path long runs from start to end.</summary>
        Forward,

        /// <summary>A piece <see cref="ChaseLength"/> percent of the path long runs from end to start.</summary>
        Backward,
    }

    /// <summary>How the group's paths are combined into one outline.</summary>
    public enum CombineMode
    {
        /// <summary>Each path is drawn by itself.</summary>
        None,
        Union,
        Intersect,
        Difference,

        /// <summary>Where paths overlap is left out (holes of letters).</summary>
        Xor,
    }

    public SketchGroup()
    {
        NameParm = new Parm<string>("Name", "Group");
        Text = NameParm.Value;
        NameParm.ValueChanged += (_, _) => Text = NameParm.Value;

        _ = StrokeWidth.SetLockedValue(3);
        _ = DashOn.SetLockedValue(10);
        _ = DashSpeed.SetLockedValue(0);
        _ = ChaseLength.SetLockedValue(25);
        _ = Progress.SetLockedValue(100);
        _ = MiterLimit.SetLockedValue(4);
    }

    public Parm<string> NameParm { get; }

    public string Name
    {
        get => NameParm.Value;
        set => NameParm.Value = value;
    }

    public IEnumerable<SketchPath> Paths => Nodes.OfType<SketchPath>();

    public ParmColors Colors { get; } = new("Colors");

    public ParmEnum<ColorPattern> Pattern { get; } = new("Color pattern", ColorPattern.PerPath);

    public ParmEnum<ChaseType> Chase { get; } = new("Chase", ChaseType.None);

    public ParmEnum<CombineMode> Combine { get; } = new("Combine paths", CombineMode.None);

    public ParmEnum<SKStrokeCap> LineCap { get; } = new("Line cap", SKStrokeCap.Round);

    public ParmBool IsFill { get; } = new("Fill", false);

    /// <summary>Line width in pixels, 1..100 (3).</summary>
    public ParmStartStop StrokeWidth { get; } = new("Stroke width", 1, 100, "Start", "End", null, true);

    /// <summary>Length of the dashes, 1..100 (10).</summary>
    public ParmStartStop DashOn { get; } = new("Dash on", 1, 100, "Start", "End", null, true);

    /// <summary>Length of the gaps between dashes, 0..100 (0: a solid line).</summary>
    public ParmStartStop DashOff { get; } = new("Dash off", 0, 100, "Start", "End", null, true);

    /// <summary>How fast the dashes run along the path, -100..100 (0: still; below 0 backwards).</summary>
    public ParmStartStop DashSpeed { get; } = new("Dash speed", -100, 100, "Start", "End", null, true);

    /// <summary>Length of the chasing piece in percent of the path, 1..100 (25).</summary>
    public ParmStartStop ChaseLength { get; } = new("Chase length", 1, 100, "Start", "End", null, true);

    /// <summary>Blur radius, 0..100 (0: sharp).</summary>
    public ParmStartStop Blur { get; } = new("Blur", 0, 100, "Start", "End", null, true);

    /// <summary>Percent of the way along the paths, 0..100 (100: all drawn).</summary>
    public ParmStartStop Progress { get; } = new("Progress", 0, 100, "Start", "End", null, true);

    /// <summary>Miter limit of sharp corners, 1..100 (4).</summary>
    public ParmStartStop MiterLimit { get; } = new("Miter limit", 1, 100, "Start", "End", null, true);

    /// <summary>A group with the same settings and no paths.</summary>
    public new SketchGroup Clone()
    {
        SketchGroup copy = new();
        copy.NameParm.Value = NameParm.Value;
        copy.Colors.Load(Colors.GetAllEntries());
        copy.Pattern.Value = Pattern.Value;
        copy.Chase.Value = Chase.Value;
        copy.Combine.Value = Combine.Value;
        copy.LineCap.Value = LineCap.Value;
        copy.IsFill.Value = IsFill.Value;
        copy.StrokeWidth.FromString(StrokeWidth.ToString());
        copy.DashOn.FromString(DashOn.ToString());
        copy.DashOff.FromString(DashOff.ToString());
        copy.DashSpeed.FromString(DashSpeed.ToString());
        copy.ChaseLength.FromString(ChaseLength.ToString());
        copy.Blur.FromString(Blur.ToString());
        copy.Progress.FromString(Progress.ToString());
        copy.MiterLimit.FromString(MiterLimit.ToString());
        return copy;
    }

    /// <summary>A copy of the settings with copies of the paths (tree drag-copy).</summary>
    protected override ModelNode CloneNode()
    {
        SketchGroup copy = Clone();
        foreach (SketchPath path in Paths)
        {
            copy.Nodes.Add(path.Clone());
        }

        return copy;
    }

    public SKRect GetBounds(bool tight) => SketchPath.GetBounds(Paths, tight);

    public void Translate(float dx, float dy)
    {
        foreach (SketchPath path in Paths)
        {
            path.Translate(dx, dy);
        }
    }
}
