/*
 * Holds the morph diagram. A change drawn or dragged in the diagram is passed on as UpdateParm;
 * UpdateFromParm puts the parameter's points into the diagram without raising it.
 */
using ZenriVel.Sequence.MotionEffects;

namespace ZenriVel.MotionEffectUI;

public class MorphControl : UserControl
{
    private readonly MorphDiagram morphDiagram;

    public MorphControl()
    {
        morphDiagram = new MorphDiagram { Size = new Size(150, 150), Location = new Point(3, 3) };
        Controls.Add(morphDiagram);
        morphDiagram.PointsUpdated += MorphDiagram_PointsUpdated;
    }

    public event EventHandler? UpdateParm;

    public MorphPoints MorphPoints => morphDiagram.MorphPoints;

    public void UpdateFromParm(MorphPoints morphPoints) => morphDiagram.UpdatePoints(morphPoints);

    private void MorphDiagram_PointsUpdated(object? sender, MorphPoints e) => UpdateParm?.Invoke(this, EventArgs.Empty);
}
