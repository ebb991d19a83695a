// Stand-in for the maker's ZenriVel.CommonControls library (not available): its colour dialog (src sets no title on it).
namespace ZenriVel.CommonControls;

public class ColorDialogWithTitle : ColorDialog
{
}
