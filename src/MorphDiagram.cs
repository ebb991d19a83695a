/*
 * Shows two line segments, A–B and C–D, on a 0–100 grid scaled to fit the panel, and lets the user
 * edit them with the mouse. OnPaint draws the segments and their labels, stores the inverse of the
 * paint transform, and records each label's box. The mouse handlers use that stored state to turn
 * cursor positions into grid points. Points can change in three ways: a plain left-drag draws A–B,
 * a Shift left-drag draws C–D, and dragging a label moves the point or points under it. Mouse
 * edits raise PointsUpdated; UpdatePoints only repaints.
 */
using System.Drawing.Drawing2D;
using ZenriVel.Sequence.MotionEffects;
using SkiaSharp;

namespace ZenriVel.MotionEffectUI;

internal sealed class MorphDiagram: Panel
{
    /// <summary>
    /// Tracks what the current left-button drag changes; None means the mouse only updates the
    /// cursor.
    /// </summary>
    private enum DragAction
    {
        None,
        Line1,
        Line2,
        DragLabel
    }
    /// <summary>
    /// A label's hit box in grid units, plus a bitmask of the points that label moves. For example,
    /// indices 2 and 3 give 0b1100, so IsSet is true for C and D only.
    /// </summary>
    private readonly struct LabelPosition
    {
        private readonly int flags;

        public LabelPosition(RectangleF rect, int pointIndex)
        {
            Rectangle = rect;
            flags = 1 << pointIndex;
        }

        public LabelPosition(RectangleF rect, int pointIndex1, int pointIndex2)
        {
            Rectangle = rect;
            flags = (1 << pointIndex1) | (1 << pointIndex2);
        }

        public RectangleF Rectangle { get; }

        public bool IsSet(int index) => (flags & (1 << index)) != 0;
    }

    /// <summary>
    /// Inverse of the last paint transform, used to map mouse pixels to grid units; it stays null
    /// until the first paint.
    /// </summary>
    private Matrix? currentMatrix;
    /// <summary>
    /// Grid points in the order A, B, C, D, where indices 0–1 form the start line and 2–3 form the
    /// end line.
    /// </summary>
    private readonly Point[] points = new Point[4];
    private DragAction dragAction;
    private readonly List<LabelPosition> labelPositions = [];
    private LabelPosition mouseDownPosition;

    public Color StartColor { get; set; } = Color.LimeGreen;
    public Color EndColor { get; set; } = Color.Red;

    public MorphDiagram()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;
        MinimumSize = new Size(150,150);
        Dock = DockStyle.None;
        BorderStyle = BorderStyle.FixedSingle;
    }

    public event EventHandler<MorphPoints> PointsUpdated;

    /// <summary>
    /// Builds a new value on every read, using the current grid points in A, B, C, D order.
    /// </summary>
    public MorphPoints MorphPoints => new(ConvertPoint(points[0]), ConvertPoint(points[1]), ConvertPoint(points[2]),
        ConvertPoint(points[3]));

    public void UpdatePoints(MorphPoints morphPoints)
    {
        points[0] = ConvertPoint(morphPoints.Line1A);
        points[1] = ConvertPoint(morphPoints.Line1B);
        points[2] = ConvertPoint(morphPoints.Line2C);
        points[3] = ConvertPoint(morphPoints.Line2D);
        Invalidate();
    }

    private void OnPointsUpdated()
    {
        PointsUpdated?.Invoke(this, MorphPoints);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        const float fontSize = 6;

        using var font = new Font(Font.FontFamily, fontSize);

        // Maps the 0–100 grid onto the panel. TranslateTransform prepends, so the offset (2,3) is
        // in grid units; with Width 110 the x scale is 1, and grid x 50 lands at pixel 52.
        e.Graphics.ScaleTransform((Width - 10) / 100f, (Height - 12) / 100f);
        e.Graphics.TranslateTransform(2, 3);

        // The previous matrix is disposed before the new one replaces it, because the matrix is
        // rebuilt on every paint.
        currentMatrix?.Dispose();
        currentMatrix = e.Graphics.Transform;
        currentMatrix.Invert();

        using var pen = new Pen(Color.DarkSlateGray) { DashStyle = DashStyle.Dash };

        // The dashed lines pair each start point with its end point, A with C and B with D.
        e.Graphics.DrawLine(pen, points[0], points[2]);
        e.Graphics.DrawLine(pen, points[1], points[3]);

        labelPositions.Clear();

        // When both ends of a line coincide, a single "AB" label with both flags is drawn, so
        // dragging it moves both points together.
        if (points[0] == points[1])
        {
            var rect = DrawString(e.Graphics, "AB", font, points[0], StartColor);
            labelPositions.Add(new LabelPosition(rect, 0, 1));
        }
        else
        {
            using var pen1 = new Pen(StartColor, 5f);
            e.Graphics.DrawLine(pen1, points[0], points[1]);
            var rect = DrawString(e.Graphics, "A", font, points[0], StartColor);
            labelPositions.Add(new LabelPosition(rect, 0));
            var rect1 = DrawString(e.Graphics, "B", font, points[1], StartColor);
            labelPositions.Add(new LabelPosition(rect1, 1));
        }

        if (points[2] == points[3])
        {
            var rect = DrawString(e.Graphics, "CD", font, points[2], EndColor);
            labelPositions.Add(new LabelPosition(rect, 2, 3));
        }
        else
        {
            using var pen1 = new Pen(EndColor, 5f);
            e.Graphics.DrawLine(pen1, points[2], points[3]);
            var rect = DrawString(e.Graphics, "C", font, points[2], EndColor);
            labelPositions.Add(new LabelPosition(rect, 2));
            var rect1 = DrawString(e.Graphics, "D", font, points[3], EndColor);
            labelPositions.Add(new LabelPosition(rect1, 3));
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        var (onLabel, onLabelPosition, x, y) = CheckIfOnLabel(e.Location);

        // Line drags move only the second point (B or D), while the first stays where the button
        // went down.
        if (dragAction == DragAction.Line1)
        {
            points[1] = new Point(x, y);
            OnPointsUpdated();
            Invalidate();
        }
        else if (dragAction == DragAction.Line2)
        {
            points[3] = new Point(x, y);
            OnPointsUpdated();
            Invalidate();
        }
        else if (dragAction == DragAction.DragLabel)
        {
            UpdateLabelPoints(mouseDownPosition, x, y);
            Invalidate();
        }
        else
        {
            // Outside a drag, only the cursor changes, showing a hand over labels.
            Cursor = onLabel ? Cursors.Hand : Cursors.Default;
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        if (e.Button != MouseButtons.Left)
        {
            dragAction = DragAction.None;
            return;
        }

        var (onLabel, labelPosition, x, y) = CheckIfOnLabel(e.Location);

        mouseDownPosition = labelPosition;

        // A press on a label takes precedence over starting a new line.
        if (onLabel)
        {
            dragAction = DragAction.DragLabel;
            mouseDownPosition = labelPosition;
            Cursor = Cursors.Hand;
        }
        else if (ModifierKeys == Keys.None)
        {
            dragAction = DragAction.Line1;
            Cursor = Cursors.Cross;
            // Both ends of the new line start at the cursor, so the line is zero length until the
            // mouse moves.
            points[0] = points[1] = new Point( x, y );
            OnPointsUpdated();
            Invalidate();
        }
        else if (ModifierKeys == Keys.Shift)
        {
            dragAction = DragAction.Line2;
            Cursor = Cursors.Cross;
            points[2] = points[3] = new Point( x, y );
            OnPointsUpdated();
            Invalidate();
        }
        else
            dragAction = DragAction.None;
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        EndMouseAction();
    }

    /// <summary>
    /// Leaving the panel ends any drag, the same as releasing the button.
    /// </summary>
    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        EndMouseAction();
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        currentMatrix?.Dispose();
    }

    private void EndMouseAction()
    {
        dragAction = DragAction.None;
        Cursor = Cursors.Default;
    }

    /// <summary>
    /// Returns default values until the first paint has stored a matrix.
    /// </summary>
    private (bool OnLabel, LabelPosition position, int X, int Y) CheckIfOnLabel(Point point)
    {
        if (currentMatrix == null)
            return (false, default, 0, 0);

        PointF[] pts = [point];
        currentMatrix.TransformPoints(pts);
        // The returned coordinates are clamped to 0–100, so dragged points stay on the grid, but
        // the hit test below uses the unclamped point.
        var x = Math.Clamp(Convert.ToInt32(pts[0].X), 0, 100);
        var y = Math.Clamp(Convert.ToInt32(pts[0].Y), 0, 100);

        // Start labels are added before end labels, so where boxes overlap the first match in that
        // order wins.
        foreach (var position in labelPositions)
        {
            if (position.Rectangle.Contains(pts[0]))
                return (true, position, x, y);
        }

        return (false, default, x, y);
    }

    /// <summary>
    /// Draws the label box offset by (-4,-5) from its point and returns the box in grid units,
    /// which matches the mapped mouse point in CheckIfOnLabel.
    /// </summary>
    private static RectangleF DrawString(Graphics g, string text, Font font, Point p, Color outlineColor)
    {
        var size = g.MeasureString(text, font);

        var x = p.X - 4;
        var y = p.Y - 5;

        var rect = new RectangleF(x, y, size.Width, size.Height);

        g.FillRectangle(Brushes.WhiteSmoke, rect);
        g.DrawString(text, font, Brushes.Black, x, y);
        using var pen = new Pen(outlineColor, 1);
        g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        return rect;
    }

    /// <summary>
    /// Sets every point flagged in the label to the cursor position, then raises PointsUpdated.
    /// </summary>
    private void UpdateLabelPoints(LabelPosition position, int x, int y)
    {
        for (var i = 0; i < points.Length; i++)
        {
            if(position.IsSet(i))
                points[i] = new Point(x, y);
        }
        OnPointsUpdated();
    }

    private static Point ConvertPoint(SKPointI p) => new(p.X, p.Y);
    private static SKPointI ConvertPoint(Point p) => new(p.X, p.Y);
}
