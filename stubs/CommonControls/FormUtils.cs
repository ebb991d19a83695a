// Stand-in for the maker's ZenriVel.CommonControls library (not available): small helpers for sizing and placing controls.
namespace ZenriVel.CommonControls;

public static class FormUtils
{
    private const float DesignDpi = 96f;

    /// <summary>Width in pixels (at 96 DPI) of a window border; callers scale it with GetScaleFactorDpi.</summary>
    public static int BorderWidth => SystemInformation.BorderSize.Width;

    /// <summary>The control's DPI scaling (1 at 96 DPI) as a float.</summary>
    public static float GetScaleFactorF(Control control)
    {
        return GetDpi(control) / DesignDpi;
    }

    /// <summary>The control's DPI scaling (1 at 96 DPI). Mono has no Control.DeviceDpi, so it comes from Graphics.DpiX.</summary>
    public static double GetScaleFactorDpi(Control control)
    {
        return GetDpi(control) / DesignDpi;
    }

    /// <summary>Sets the control's value, clamped into its Minimum..Maximum.</summary>
    public static void SetNumericUpDown(NumericUpDown control, decimal value)
    {
        control.Value = Math.Min(control.Maximum, Math.Max(control.Minimum, value));
    }

    /// <summary>Moves the rectangle (keeping its size) so that it lies within the screen's working area.</summary>
    public static Rectangle ConstrainToScreen(Rectangle rect, Screen screen)
    {
        Rectangle area = screen.WorkingArea;
        int x = Math.Max(area.Left, Math.Min(rect.X, area.Right - rect.Width));
        int y = Math.Max(area.Top, Math.Min(rect.Y, area.Bottom - rect.Height));
        return new Rectangle(x, y, rect.Width, rect.Height);
    }

    private static float GetDpi(Control control)
    {
        // A control without a window yet is measured on the screen rather than forced to create one.
        using Graphics graphics = control.IsHandleCreated ? control.CreateGraphics() : Graphics.FromHwnd(IntPtr.Zero);
        return graphics.DpiX;
    }
}
