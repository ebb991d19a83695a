/*
 * Draws and edits a range as two fractions from 0 to 1: a green start thumb above a horizontal bar
 * and a red end thumb below it. The thumbs can be dragged with the left mouse button. In locked
 * mode, start and end always move together. Dragging and changes to IsLocked raise ValueChanged,
 * while SetPercentages and Init update the display without raising it. The arrow keys are accepted
 * as input keys so that KeyDown reaches a subscriber. The bar and thumb heights come from OnPaint
 * and are also used by the mouse hit tests.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace ZenriVel.MotionEffectUI;

[DesignerCategory("code")]
[Obfuscation(Exclude = false, Feature = "preset(maximum)")]
public sealed class StartStopSliderPanel : Panel
{
    private int barHeight;
    private bool draggingEnd;
    private bool draggingStart;
    private int mouseDownEndPixel;
    private int mouseDownStartPixel;
    private int mouseDownX;
    private double startPercent;
    private double endPercent;
    private bool isLocked = true;
    /// <summary>
    /// Start fraction saved the last time the panel was unlocked; locking again moves both thumbs
    /// back to this saved value.
    /// </summary>
    private double lastLockedPercent;
    private int thumbHeight;
    private int thumbWidth = 7;
    /// <summary>
    /// Kept equal to thumbWidth / 2 with integer division, so 7 gives 3. It insets the bar so that
    /// a thumb drawn at pixel x is centred on bar position x.
    /// </summary>
    private int halfThumb = 3;

    public StartStopSliderPanel()
    {
        DoubleBuffered = true;
        SetStyle(ControlStyles.Selectable, true);
        TabStop = true;
    }
    
    [Description("Raised when the value of the ValueStart or ValueEnd property is changed"),
     Category("Action")]
    public event EventHandler ValueChanged;

    public string StartLabel { get; set; }

    public string EndLabel { get; set; }

    /// <summary>
    /// Unlocking saves the shared position and sends the end thumb to the far side. For example, if
    /// start is 0.7 the end goes to 0, and if start is 0.3 the end goes to 1. Locking sets both
    /// thumbs to the saved fraction. Each real change raises ValueChanged and repaints.
    /// </summary>
    public bool IsLocked
    {
        get => isLocked;
        set
        {
            if (isLocked == value) 
                return;
            
            if (isLocked)
                lastLockedPercent = startPercent;

            isLocked = value;

            if (isLocked)
                endPercent = startPercent = lastLockedPercent;
            else
                endPercent = endPercent > 0.5 ? 0 : 1;
            
            OnValueChanged();
            Invalidate();
        }
    }
    
	[Description("Width of draggable thumbs"),
	 DefaultValue(7),
	 Category("Appearance")]
	public int ThumbWidth
	{
		get => thumbWidth;
		set
		{
			thumbWidth = value;
            halfThumb = thumbWidth / 2;
			Invalidate();
		}
	}

	/// <summary>
	/// The usable track length in pixels. For example, Width 147 with halfThumb 3 gives 141, and a
	/// fraction of 0.5 maps to StartPixel 70.
	/// </summary>
	private int BarWidth => Width - halfThumb * 2;

    private int EndPixel => (int)(endPercent * BarWidth);

    private int StartPixel => (int)(startPercent * BarWidth);

    public void GetPercentages(out double valueStart, out double valueEnd)
    {
        valueStart = startPercent;
        valueEnd = endPercent;
    }
    
    /// <summary>
    /// Both values are clamped into [0, 1]. In locked mode valueEnd is ignored and the end copies
    /// the start. No event is raised.
    /// </summary>
    public void SetPercentages(double valueStart, double valueEnd)
    {
        startPercent = Math.Clamp(valueStart, 0, 1);
        endPercent = Math.Clamp(IsLocked ? startPercent : valueEnd, 0, 1);
        Invalidate();
    }
    
	/// <summary>
	/// Sets the field directly instead of using IsLocked, so none of the unlock or lock movement
	/// happens and no event is raised.
	/// </summary>
	public void Init(bool locked, double valueStart, double valueEnd)
	{
		isLocked = locked;
		SetPercentages(valueStart, valueEnd);
	}

	protected override bool IsInputKey(Keys keyData)
	{
		return keyData switch
		{
			Keys.Left => true,
			Keys.Right => true,
			Keys.Left | Keys.Shift => true,
			Keys.Right | Keys.Shift => true,
			_ => base.IsInputKey(keyData)
		};
	}

	protected override void OnEnter(EventArgs e)
	{
        Invalidate();
        base.OnEnter(e);
    }

    protected override void OnLeave(EventArgs e)
    {
        Invalidate();
        base.OnLeave(e);
    }

    /// <summary>
    /// Focus is taken on any click so that keyboard input comes here. When locked, grabbing either
    /// thumb drags both. The press position and the thumbs' pixel positions are stored so that
    /// OnMouseMove can apply the offset from them.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        Focus();

        if (e.Button == MouseButtons.Left)
        {
            if (OverStartThumb(e.Location))
            {
                draggingStart = true;
                if (IsLocked)
                    draggingEnd = true;

                Invalidate();
            }
            else if (OverEndThumb(e.Location))
            {
                draggingEnd = true;
                if (IsLocked)
                    draggingStart = true;

                Invalidate();
            }

            mouseDownX = e.X;
            mouseDownStartPixel = StartPixel;
            mouseDownEndPixel = EndPixel;
        }

        base.OnMouseDown(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        EndDragging();
        base.OnMouseLeave(e);
    }

    /// <summary>
    /// While dragging, the horizontal offset from the press is added to the stored pixel, clamped
    /// to [0, BarWidth] and divided by BarWidth. For example, with BarWidth 141, start at pixel 70
    /// and a move of +20, the start becomes 90 / 141 ≈ 0.638. When not dragging, the cursor becomes
    /// a hand over either thumb.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        if (draggingStart || draggingEnd)
        {
            var xOffset = e.X - mouseDownX;
            var maxPixel = BarWidth;

            if (draggingStart)
                startPercent = Math.Max(0, Math.Min(maxPixel, mouseDownStartPixel + xOffset)) / (double)BarWidth;

            // In locked mode the end is always copied from the start, so dragging the end thumb
            // alone cannot separate them.
            if (IsLocked)
                endPercent = startPercent;
            else if (draggingEnd)
                endPercent = Math.Max(0, Math.Min(maxPixel, mouseDownEndPixel + xOffset)) / (double)BarWidth;
    
            Invalidate();
            OnValueChanged();
        }
        else if (OverStartThumb(e.Location))
        {
            if (!Cursor.Equals(Cursors.Hand))
                Cursor = Cursors.Hand;
        }
        else if (OverEndThumb(e.Location))
        {
            if (!Cursor.Equals(Cursors.Hand))
                Cursor = Cursors.Hand;
        }
        else if (Cursor.Equals(Cursors.Hand))
            Cursor = Cursors.Default;

        base.OnMouseMove(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        EndDragging();
        base.OnMouseUp(e);
    }

    /// <summary>
    /// Thumbs are skipped on controls shorter than 10 pixels, but the focus rectangle is still
    /// drawn.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        if (Focused)
        {
            var rect = ClientRectangle;
            rect.Inflate(-2, -2);
 
            ControlPaint.DrawFocusRectangle(e.Graphics, rect);
        }

        if (this.Height < 10)
			return;
		
        // For example, Height 54 gives spare 0, barHeight 4 and thumbHeight (54 - 4) / 2 - 1 = 24.
        // The start thumb then fills rows 0 to 22, the bar rows 25 to 28, and the end thumb starts
        // at row 31. An odd height such as 55 gives barHeight 5.
        var spare = Height % 2;
        barHeight = Height >= 10 ? 4 + spare : spare;
        thumbHeight = (Height - barHeight) / 2 - 1;
        var xStart = StartPixel;
        var xEnd = EndPixel;
        var g = e.Graphics;
        g.FillRectangle(Enabled ? Brushes.LightSlateGray : Brushes.LightGray, halfThumb, thumbHeight + 1, BarWidth, barHeight);

		// Labels share the lower band with the end thumb: the start label is left-aligned and the
		// end label right-aligned through StringFormat.Far.
		var rectLabels = new Rectangle(0, thumbHeight + barHeight + 2, Width, thumbHeight);
        if (!string.IsNullOrEmpty(StartLabel))
        {
            g.DrawString(StartLabel, Font, Enabled ? SystemBrushes.WindowText : SystemBrushes.GrayText, rectLabels);
        }
        using (var sf = new StringFormat())
        {
            sf.Alignment = StringAlignment.Far;
            if (!string.IsNullOrEmpty(EndLabel))
            {
                g.DrawString(EndLabel, Font, Enabled ? SystemBrushes.WindowText : SystemBrushes.GrayText, rectLabels, sf);
            }
        }
        // A thumb being dragged is drawn as an outline; otherwise it is filled, in gray when the
        // control is disabled.
        if (draggingStart)
        {
            g.DrawRectangle(Pens.LimeGreen, xStart, 0, ThumbWidth - 1, thumbHeight - 2);
        }
        else
        {
            g.FillRectangle(Enabled ? Brushes.LimeGreen : Brushes.LightGray, xStart, 0, ThumbWidth, thumbHeight-1);
        }
        if (draggingEnd)
        {
            g.DrawRectangle(Pens.Red, xEnd, thumbHeight+barHeight+3, ThumbWidth-1, thumbHeight-2);
        }
        else
        {
            g.FillRectangle(Enabled ? Brushes.Red : Brushes.LightGray, xEnd, thumbHeight+barHeight+3, ThumbWidth, thumbHeight-1);
        }

        // In locked mode a double blue line joins the thumbs at their shared centre. Otherwise the
        // span between them is filled blue, with short ticks linking each thumb to the bar.
        // Nothing is highlighted while the control is disabled.
        if(Enabled)
        {
            if (IsLocked)
            {
                g.DrawLine(Pens.Blue, xStart + halfThumb - 1, thumbHeight - 1, xStart + halfThumb - 1, thumbHeight + barHeight + 2);
                g.DrawLine(Pens.Blue, xStart + halfThumb + 1, thumbHeight - 1, xStart + halfThumb + 1, thumbHeight + barHeight + 2);
            }
            else
            {
                var xToEnd = Math.Min(xStart, xEnd) + halfThumb;
                var length = Math.Abs(xEnd - xStart) + 1;
                g.FillRectangle(Brushes.Blue, xToEnd, thumbHeight + 1, length, barHeight);
                g.DrawLine(Pens.LimeGreen, xStart + halfThumb, thumbHeight - 1, xStart + halfThumb, thumbHeight + 1);
                g.DrawLine(Pens.Red, xEnd + halfThumb, thumbHeight + barHeight, xEnd + halfThumb, thumbHeight + barHeight + 2);
            }
        }
    }

    protected override void OnResize(EventArgs eventargs)
    {
        Invalidate();
        base.OnResize(eventargs);
    }

    /// <summary>
    /// Called on mouse up and on mouse leave, so moving the pointer out of the panel also ends a
    /// drag.
    /// </summary>
    private void EndDragging()
    {
        if (Cursor.Equals(Cursors.Hand))
        {
            Cursor = Cursors.Default;
        }
        if (draggingStart || draggingEnd)
        {
            draggingStart = false;
            draggingEnd = false;
            Invalidate();
        }
    }
    
    private void OnValueChanged()
    {
        ValueChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Uses thumbHeight and barHeight from the last paint. The end thumb matches only below the
    /// bar, and the start thumb only above it, with both ends of ThumbWidth included.
    /// </summary>
    private bool OverEndThumb(Point location)
    {
        var thumbX = EndPixel;
        return thumbX <= location.X && location.X <= thumbX + ThumbWidth && location.Y > thumbHeight + barHeight;
    }

    private bool OverStartThumb(Point location)
    {
        var thumbX = StartPixel;
        return thumbX <= location.X && location.X <= thumbX + ThumbWidth && location.Y < thumbHeight;
    }
}
