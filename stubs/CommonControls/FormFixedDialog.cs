// Stand-in for the maker's ZenriVel.CommonControls library (not available): the base form of its fixed-size dialogs.
namespace ZenriVel.CommonControls;

public class FormFixedDialog : Form
{
    public FormFixedDialog()
    {
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
    }
}
