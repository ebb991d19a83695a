// Stand-in for the maker's ZenriVel.CommonControls library (not available): a slider with two thumbs selecting a range.
namespace ZenriVel.CommonControls;

/// <summary>
/// Selects SelectedMin..SelectedMax within Min..Max, the two at least MinRange apart. The user drags the thumb
/// nearer the mouse, or moves the active thumb with the keys (arrows by 1, Page Up/Down by a tenth of the scale,
/// Home/End to its limit; Tab passes from the low thumb to the high one, Shift+Tab back); each move raises
/// SelectionChanged. Values set by code are clamped (pushing the other thumb if need be) and raise nothing.
/// </summary>
public class SelectionRangeSlider : Control
{
    private int min;
    private int max = 100;
    private int minRange;
    private int selectedMin;
    private int selectedMax = 100;
    private bool maxThumbActive;
    private bool dragging;

    public SelectionRangeSlider()
    {
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
            | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        TabStop = true;
    }

    public event EventHandler? SelectionChanged;

    public int Min
    {
        get => min;
        set
        {
            min = value;
            max = Math.Max(max, min);
            SetSelection(selectedMin, selectedMax, true);
        }
    }

    public int Max
    {
        get => max;
        set
        {
            max = value;
            min = Math.Min(min, max);
            SetSelection(selectedMin, selectedMax, true);
        }
    }

    public int MinRange
    {
        get => minRange;
        set
        {
            minRange = Math.Max(0, value);
            SetSelection(selectedMin, selectedMax, true);
        }
    }

    public int SelectedMin
    {
        get => selectedMin;
        set => SetSelection(value, selectedMax, true);
    }

    public int SelectedMax
    {
        get => selectedMax;
        set => SetSelection(selectedMin, value, false);
    }

    private int EffectiveMinRange => Math.Min(minRange, max - min);

    private int ThumbWidth => Math.Max(6, Height / 4);

    private int TrackLeft => ThumbWidth / 2 + 1;

    private int TrackWidth => Math.Max(1, ClientSize.Width - ThumbWidth - 2);

    public override string ToString()
    {
        return $"{selectedMin} - {selectedMax}";
    }

    protected override bool IsInputKey(Keys keyData)
    {
        switch (keyData)
        {
            case Keys.Left:
            case Keys.Right:
            case Keys.Up:
            case Keys.Down:
            case Keys.PageUp:
            case Keys.PageDown:
            case Keys.Home:
            case Keys.End:
                return true;
            default:
                return base.IsInputKey(keyData);
        }
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
        if (keyData == Keys.Tab && !maxThumbActive)
        {
            maxThumbActive = true;
            Invalidate();
            return true;
        }

        if (keyData == (Keys.Tab | Keys.Shift) && maxThumbActive)
        {
            maxThumbActive = false;
            Invalidate();
            return true;
        }

        return base.ProcessDialogKey(keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        int value = maxThumbActive ? selectedMax : selectedMin;
        int largeStep = Math.Max(1, (max - min) / 10);
        switch (e.KeyCode)
        {
            case Keys.Left:
            case Keys.Down:
                MoveThumb(value - 1);
                break;
            case Keys.Right:
            case Keys.Up:
                MoveThumb(value + 1);
                break;
            case Keys.PageDown:
                MoveThumb(value - largeStep);
                break;
            case Keys.PageUp:
                MoveThumb(value + largeStep);
                break;
            case Keys.Home:
                MoveThumb(min);
                break;
            case Keys.End:
                MoveThumb(max);
                break;
            default:
                return;
        }

        e.Handled = true;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (e.Button != MouseButtons.Left)
        {
            return;
        }

        Focus();
        int minX = ValueToX(selectedMin);
        int maxX = ValueToX(selectedMax);
        int minDistance = Math.Abs(e.X - minX);
        int maxDistance = Math.Abs(e.X - maxX);
        maxThumbActive = minDistance == maxDistance ? e.X > maxX : maxDistance < minDistance;
        dragging = true;
        MoveThumb(XToValue(e.X));
        Invalidate();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (dragging && e.Button == MouseButtons.Left)
        {
            MoveThumb(XToValue(e.X));
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        dragging = false;
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        Invalidate();
    }

    protected override void OnLostFocus(EventArgs e)
    {
        base.OnLostFocus(e);
        dragging = false;
        Invalidate();
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        Graphics g = e.Graphics;
        g.Clear(BackColor);

        int midY = ClientSize.Height / 2;
        int trackRight = TrackLeft + TrackWidth;
        int minX = ValueToX(selectedMin);
        int maxX = ValueToX(selectedMax);

        using (var trackBrush = new SolidBrush(SystemColors.ControlDark))
        {
            g.FillRectangle(trackBrush, TrackLeft, midY - 2, trackRight - TrackLeft, 4);
        }

        using (var rangeBrush = new SolidBrush(Enabled ? SystemColors.Highlight : SystemColors.GrayText))
        {
            g.FillRectangle(rangeBrush, minX, midY - 3, maxX - minX, 6);
        }

        DrawThumb(g, minX, Focused && !maxThumbActive);
        DrawThumb(g, maxX, Focused && maxThumbActive);
    }

    private void DrawThumb(Graphics g, int x, bool active)
    {
        int thumbHeight = Math.Max(8, ClientSize.Height - 8);
        var rect = new Rectangle(x - ThumbWidth / 2, (ClientSize.Height - thumbHeight) / 2, ThumbWidth, thumbHeight);
        using (var fill = new SolidBrush(Enabled ? SystemColors.ControlLightLight : SystemColors.Control))
        {
            g.FillRectangle(fill, rect);
        }

        using var border = new Pen(Enabled ? (active ? SystemColors.Highlight : SystemColors.ControlDarkDark) : SystemColors.GrayText,
            active ? 2 : 1);
        g.DrawRectangle(border, rect);
    }

    private int ValueToX(int value)
    {
        return max == min ? TrackLeft : TrackLeft + (int)Math.Round((double)(value - min) * TrackWidth / (max - min));
    }

    private int XToValue(int x)
    {
        return min + (int)Math.Round((double)(x - TrackLeft) * (max - min) / TrackWidth);
    }

    /// <summary>The user moves the active thumb: it stops at the scale's ends and MinRange short of the other thumb.</summary>
    private void MoveThumb(int value)
    {
        int range = EffectiveMinRange;
        int oldMin = selectedMin;
        int oldMax = selectedMax;
        if (maxThumbActive)
        {
            selectedMax = Math.Max(selectedMin + range, Math.Min(max, value));
        }
        else
        {
            selectedMin = Math.Min(selectedMax - range, Math.Max(min, value));
        }

        if (selectedMin != oldMin || selectedMax != oldMax)
        {
            Invalidate();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Code sets the values: each is clamped into Min..Max, and the one not being set gives way to keep MinRange.</summary>
    private void SetSelection(int newMin, int newMax, bool minWins)
    {
        int range = EffectiveMinRange;
        newMin = Math.Max(min, Math.Min(max - range, newMin));
        newMax = Math.Max(min + range, Math.Min(max, newMax));
        if (newMax - newMin < range)
        {
            if (minWins)
            {
                newMax = newMin + range;
            }
            else
            {
                newMin = newMax - range;
            }
        }

        selectedMin = newMin;
        selectedMax = newMax;
        Invalidate();
    }
}
