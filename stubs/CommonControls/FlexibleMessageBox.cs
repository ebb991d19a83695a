// Stand-in for the maker's ZenriVel.CommonControls library (not available): its message box, here the standard one.
namespace ZenriVel.CommonControls;

public static class FlexibleMessageBox
{
    public static DialogResult Show(IWin32Window? owner, string text, string caption)
    {
        return MessageBox.Show(owner, text, caption);
    }
}
