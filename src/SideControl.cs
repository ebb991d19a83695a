namespace ZenriVel.MotionEffectUI;

using System.Reflection;

using ZenriVel.Sequence.MotionEffects;

/// <summary>
///     A parameter side control for the UI.
/// </summary>
[Obfuscation(Exclude = false, Feature = "preset(maximum)")]
public sealed partial class SideControl : UserControl
{
    private bool processChanges = true;

    /// <summary>Initializes a new instance of the <see cref="SideControl" /> class.</summary>
    public SideControl()
    {
        if (SystemFonts.MessageBoxFont != null)
        {
            Font = SystemFonts.MessageBoxFont;
        }

        InitializeComponent();
    }

    /// <summary>
    ///     An event that raises when one of the sides changes.
    /// </summary>
    public event EventHandler? SideChanged;

    /// <summary>
    ///     Updates the UI.
    /// </summary>
    /// <param name="sides">The parm sides.</param>
    public void UpdateControl(ParmSides sides)
    {
        processChanges = false;

        CheckBoxLeft.Checked = sides.Left;
        CheckBoxRight.Checked = sides.Right;
        CheckBoxTop.Checked = sides.Top;
        CheckBoxBottom.Checked = sides.Bottom;

        processChanges = true;
    }

    /// <summary>
    ///     True if the left side/checkbox has been checked.
    /// </summary>
    public bool LeftSelected { get => CheckBoxLeft.Checked; set => CheckBoxLeft.Checked = value; }

    /// <summary>
    ///     True if the right side/checkbox has been checked.
    /// </summary>
    public bool RightSelected { get => CheckBoxRight.Checked; set => CheckBoxRight.Checked = value; }

    /// <summary>
    ///     True if the top side/checkbox has been checked.
    /// </summary>
    public bool TopSelected { get => CheckBoxTop.Checked; set => CheckBoxTop.Checked = value; }

    /// <summary>
    ///     True if the bottom side/checkbox has been checked.
    /// </summary>
    public bool BottomSelected { get => CheckBoxBottom.Checked; set => CheckBoxBottom.Checked = value; }

    /// <summary>The on side changed event handler.</summary>
    /// <param name="e">Empty event args.</param>
    private void OnSideChanged(EventArgs e) => SideChanged?.Invoke(this, e);

    /// <summary>
    ///     The handle side changed method.
    /// </summary>
    private void HandleSideChanged()
    {
        if (processChanges)
        {
            OnSideChanged(EventArgs.Empty);
        }
    }

    private void CheckBoxLeft_CheckedChanged(object? sender, EventArgs e) => HandleSideChanged();

    private void CheckBoxTop_CheckedChanged(object? sender, EventArgs e) => HandleSideChanged();

    private void CheckBoxRight_CheckedChanged(object? sender, EventArgs e) => HandleSideChanged();

    private void CheckBoxBottom_CheckedChanged(object? sender, EventArgs e) => HandleSideChanged();
}
