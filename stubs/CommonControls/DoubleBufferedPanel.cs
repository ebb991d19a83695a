// Stand-in for the maker's ZenriVel.CommonControls library (not available): a panel that paints without flicker.
namespace ZenriVel.CommonControls;

public class DoubleBufferedPanel : Panel
{
    public DoubleBufferedPanel()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;
    }
}
