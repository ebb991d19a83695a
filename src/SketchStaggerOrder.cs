/*
 * Lists the orders in which sketch groups can be staggered.
 */
namespace ZenriVel.MotionEffectUI
{
    public enum SketchStaggerOrder
    {
        First_Group_To_Last_Group,
        Last_Group_To_First_Group,
        Middle_Outward,
        Outer_To_Middle
    }
}
