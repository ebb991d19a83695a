/*
 * Lays out a parameter panel holding a drop-down list of names above a table layout, with
 * positions and sizes scaled by values from FormUtils. The constructor adds both controls and caps
 * the maximum size. AddControl then places the table below the running vertical offset, sets up
 * its columns and hooks an optional selection handler. It then grows the panel to fit. A
 * size-change handler keeps the table's width matched to the panel's width.
 */
namespace ZenriVel.MotionEffectUI;

using System.ComponentModel;
using System.Reflection;

using ZenriVel.CommonControls;

/// <summary>
///     is used to keep controls together for parameters.
/// </summary>
[Obfuscation(Exclude = false, Feature = "preset(maximum)")]
[DesignerCategory("Code")]
internal class BubblePanel : LORControl
{
    private readonly TableLayoutPanel mainTableLayout = new();
    private readonly ComboBox comboboxNames = new();
    private int comboboxLeft = 12;
    /// <summary>
    /// Vertical offset where AddControl places the table; it starts at 8 and is moved below the
    /// table after each call.
    /// </summary>
    private int currentBottom = 8;

    public BubblePanel()
    {
        comboboxNames.DropDownStyle = ComboBoxStyle.DropDownList;
        comboboxNames.Size = new Size(200, 20);

        Controls.Add(comboboxNames);
        Controls.Add(mainTableLayout);
        // The cap is the panel's size at construction multiplied by the scale factor, so the panel
        // can grow to its scaled default size but no larger.
        MaximumSize =
            new Size(
                Convert.ToInt32(base.Size.Width * FormUtils.GetScaleFactorF(this)),
                Convert.ToInt32(base.Size.Height * FormUtils.GetScaleFactorF(this)));
        ControlCreated = true;
        SizeChanged += BubblePanel_SizeChanged;
    }

    public ComboBox ComboBoxNames => comboboxNames;
    public int ComboboxLeft { get => comboboxLeft; set => comboboxLeft = value; }
    public TableLayoutPanel MainTableLayout => mainTableLayout;

    /// <summary>
    /// The handler, when given, is added to SelectionChangeCommitted on every call, so calling this
    /// again with the same handler subscribes it twice.
    /// </summary>
    public void AddControl(EventHandler? handler = null)
    {
        const int SocketHeight = 20;
        const int BubbleHeight = SocketHeight + 24;

        mainTableLayout.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        mainTableLayout.Height = Convert.ToInt32(BubbleHeight * FormUtils.GetScaleFactorDpi(this));
        mainTableLayout.Top = Convert.ToInt32(currentBottom * FormUtils.GetScaleFactorDpi(this));
        comboboxNames.Left = Convert.ToInt32(comboboxLeft * FormUtils.GetScaleFactorDpi(this));
        mainTableLayout.Left = Convert.ToInt32(8 * FormUtils.GetScaleFactorDpi(this));
        // Leaves equal left and right margins inside the panel.
        mainTableLayout.Width = Width - mainTableLayout.Left * 2;

        Height = mainTableLayout.Top + mainTableLayout.Height + 8;

        mainTableLayout.ColumnCount = 3;
        mainTableLayout.RowCount = 1;

        mainTableLayout.ColumnStyles.Clear();
        mainTableLayout.ColumnStyles.Add(new ColumnStyle() { SizeType = SizeType.AutoSize });
        mainTableLayout.ColumnStyles.Add(new ColumnStyle() { SizeType = SizeType.AutoSize });
        mainTableLayout.ColumnStyles.Add(new ColumnStyle() { SizeType = SizeType.AutoSize });
        mainTableLayout.ColumnStyles.Add(new ColumnStyle() { SizeType = SizeType.AutoSize });

        comboboxNames.MaximumSize = new Size(500, comboboxNames.Size.Height);

        if (handler != null)
        {
            comboboxNames.SelectionChangeCommitted += handler;
        }

        // At a scale factor of 1.0: Top is 8 and Height is 44, so Bottom is 52, currentBottom
        // becomes 60 and the panel height becomes 68.
        currentBottom = mainTableLayout.Bottom + 8;
        Size = new Size(Size.Width, mainTableLayout.Bottom + 16);
    }

    private void BubblePanel_SizeChanged(object? sender, EventArgs e)
    {
        var scaledBorderWidth = Convert.ToInt32(FormUtils.BorderWidth * FormUtils.GetScaleFactorDpi(this));
        // Also subtracts the scaled border width, so the table stays inside the panel's border
        // after a resize.
        mainTableLayout.Width = (Width - scaledBorderWidth) - (mainTableLayout.Left * 2);
    }
}
