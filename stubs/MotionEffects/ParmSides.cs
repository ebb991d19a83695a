// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a parameter choosing sides of a rectangle.
namespace ZenriVel.Sequence.MotionEffects;

public class ParmSides : Parm
{
    public ParmSides(string label, bool left, bool top, bool right, bool bottom)
        : base(label)
    {
        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
    }

    public bool Left { get; private set; }

    public bool Top { get; private set; }

    public bool Right { get; private set; }

    public bool Bottom { get; private set; }

    /// <summary>Sets all four sides (in left, top, right, bottom order); raises ValueChanged if any differs.</summary>
    public void Update(bool left, bool top, bool right, bool bottom)
    {
        if (left == Left && top == Top && right == Right && bottom == Bottom)
        {
            return;
        }

        Left = left;
        Top = top;
        Right = right;
        Bottom = bottom;
        OnValueChanged();
    }
}
