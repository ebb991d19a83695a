using ZenriVel.Sequence.MotionEffects;
using Microsoft.Extensions.Logging;

namespace ZenriVel.MotionEffectUI;

public abstract class ParmBase
{
    public abstract void DisconnectEvents();

    /// <summary>
    /// Sets the width of the combobox to the width of the longest item so that they can fit within.
    /// </summary>
    /// <param name="effectCombo"></param>
    protected static void SetDropDownWidth(ComboBox effectCombo)
    {
        var width = effectCombo.Width;
        foreach (var i in effectCombo.Items)
        {
            var w = TextRenderer.MeasureText(effectCombo.GetItemText(i), effectCombo.Font).Width;
            if (w > width)
                width = w;
        }

        if(effectCombo.Items.Count > effectCombo.MaxDropDownItems)
            width +=  SystemInformation.VerticalScrollBarWidth;

        effectCombo.Width = width;
    }

    protected static void AddLabel(TableLayoutPanel tableLayoutPanel, string text)
    {
        var label = new Label() { Text = text, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft, Margin = new Padding(1, 5, 3, 2) };
        tableLayoutPanel.Controls.Add(label);
    }
}

/// <summary>
/// Boolean check box control.  Used to set values of a boolean Parm.
/// </summary>
public class ParmBoolUI : ParmBase, IDisposable
{
    private readonly CheckBox checkbox;
    private ParmBool? parm;

    /// <summary>
    /// Create true/false check box.
    /// </summary>
    /// <param name="tableLayoutPanel"></param>
    /// <param name="parm"></param>
    public ParmBoolUI(TableLayoutPanel tableLayoutPanel, ParmBool parm)
    {
        checkbox = new CheckBox { Text = parm.Label, AutoSize = true };
        tableLayoutPanel.Controls.Add(checkbox);
        tableLayoutPanel.SetColumnSpan(checkbox, 2);
        this.Parm = parm; //Use property to ensure event gets connected
        checkbox.CheckedChanged += Checkbox_CheckedChanged;
    }

    internal event EventHandler? CheckedChanged;

    /// <summary>
    /// Gets the Bounds of the checkbox UI control.
    /// </summary>
    internal Rectangle Bounds => checkbox.Bounds;

    /// <summary>
    /// Gets whether UI control is enabled.  If disabled, it will be greyed out and not editable.
    /// </summary>
    internal bool Enabled
    {
        get => checkbox.Enabled;
        set => checkbox.Enabled = value;
    }

    /// <summary>
    /// Gets whether the UI controls is checked.  Reflects the <see cref="Parm"/>.Value property.
    /// </summary>
    internal bool Checked => checkbox.Checked;

    /// <summary>
    /// Gets or sets the parm used for connection/updating.
    /// </summary>
    public ParmBool? Parm
    {
        get => parm;
        set
        {
            if (parm != null)
            {
                parm.ValueChanged -= Parm_ValueChanged;
                parm.IsEnabledChanged -= Parm_IsEnabledChanged;
            }

            parm = value;

            if (parm != null)
            {
                Enabled = parm.IsEnabled;
                UpdateUI();

                parm.ValueChanged += Parm_ValueChanged;
                parm.IsEnabledChanged += Parm_IsEnabledChanged;
            }
        }
    }

    private void UpdateUI()
    {
        if(Parm != null)
            checkbox.Checked = Parm.Value;
    }

    public override void DisconnectEvents()
    {
        checkbox.CheckedChanged -= Checkbox_CheckedChanged;
        if (Parm != null)
        {
            Parm.ValueChanged -= Parm_ValueChanged;
            Parm.IsEnabledChanged -= Parm_IsEnabledChanged;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            checkbox.Dispose();
        }
    }

    private void Checkbox_CheckedChanged(object? sender, EventArgs e)
    {
        if(Parm != null)
            Parm.Value = checkbox.Checked;
        CheckedChanged?.Invoke(this, EventArgs.Empty);
    }

    private void Parm_IsEnabledChanged(object? sender, EventArgs e)
    {
        if (Parm != null)
            Enabled = Parm.IsEnabled;
    }


    private void Parm_ValueChanged(object? sender, EventArgs e)
    {
        UpdateUI();
    }
}

/// <summary>
/// Colors UI control.  Used to set values of a ParmColors Parm.
/// </summary>
public class ParmColorsUI : ParmBase, IDisposable
{
    private readonly DualColorGroup colorPicker;
    private ParmColors? parm;

    /// <summary>
    /// Create a set of color pickers.
    /// </summary>
    /// <param name="tableLayoutPanel"></param>
    /// <param name="parm"></param>
    public ParmColorsUI(TableLayoutPanel tableLayoutPanel, ParmColors parm)
    {
        colorPicker = new DualColorGroup { Dock = DockStyle.Top, AutoSize = true };
        tableLayoutPanel.Controls.Add(colorPicker);
        tableLayoutPanel.SetColumnSpan(colorPicker, 2);
        this.Parm = parm; //Use property to ensure event gets connected
        colorPicker.ColorChanged += ColorPicker_ColorChanged;
    }

    internal event EventHandler? ColorChanged;

    /// <summary>
    /// Gets or sets the parm used for connection/updating.
    /// </summary>
    public ParmColors? Parm
    {
        get => parm;
        set
        {
            if (parm != null)
            {
                parm.IsEnabledChanged -= Parm_IsEnabledChanged;
            }

            parm = value;

            if (parm != null)
            {
                colorPicker.Enabled = parm.IsEnabled;
                UpdateUI();
                parm.IsEnabledChanged += Parm_IsEnabledChanged;
            }
        }
    }

    /// <summary>
    /// Gets or sets whether current UI control is enabled.
    /// </summary>
    public bool Enabled
    {
        get => colorPicker.Enabled;
        set => colorPicker.Enabled = value;
    }

    public override void DisconnectEvents()
    {
        Parm = null;

        colorPicker.ColorChanged -= ColorPicker_ColorChanged;
    }

    public void Dispose()
    {
        DisconnectEvents();
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The text colors from the color picker.
    /// </summary>
    internal IEnumerable<DotNetShared.ColorPairChecked> Colors => colorPicker.GetColors();

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            colorPicker.Dispose();
        }
    }

    private void ColorPicker_ColorChanged(object? sender, EventArgs e)
    {
        Parm?.Load(colorPicker.GetColors());
        ColorChanged?.Invoke(this, EventArgs.Empty);
    }

    private void UpdateUI()
    {
        if(Parm != null)
            colorPicker.SetColors(Parm.GetAllEntries());
    }

    private void Parm_IsEnabledChanged(object? sender, EventArgs e)
    {
        if (Parm != null)
            colorPicker.Enabled = Parm.IsEnabled;
    }
}

/// <summary>
/// Decimal numbers.  Used to set values of a ParmDecimal Parm.
/// </summary>
public class ParmDecimalUI : ParmBase, IDisposable
{
    private readonly ParmDecimal parm;
    private readonly NumericUpDown numctl;

    /// <summary>
    /// Create decimal number UI.
    /// </summary>
    /// <param name="tableLayoutPanel"></param>
    /// <param name="parm"></param>
    public ParmDecimalUI(TableLayoutPanel tableLayoutPanel, ParmDecimal parm)
    {
        this.parm = parm;

        AddLabel(tableLayoutPanel, parm.Label);

        numctl = new NumericUpDown
        {
            Minimum = this.parm.MinValue,
            Maximum = this.parm.MaxValue,
            DecimalPlaces = this.parm.DecimalPlaces,
            Enabled = this.parm.IsEnabled,
            Increment = this.parm.Increment
        };
        tableLayoutPanel.Controls.Add(numctl);
        UpdateUI();
        numctl.ValueChanged += Numctl_ValueChanged;
        this.parm.ValueChanged += Parm_ValueChanged;
        this.parm.IsEnabledChanged += Parm_IsEnabledChanged;
    }

    private void UpdateUI()
    {
        CommonControls.FormUtils.SetNumericUpDown(numctl, parm.Value);
    }

    public override void DisconnectEvents()
    {
        numctl.ValueChanged -= Numctl_ValueChanged;
        parm.ValueChanged -= Parm_ValueChanged;
        parm.IsEnabledChanged -= Parm_IsEnabledChanged;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            numctl.Dispose();
        }
    }

    private void Numctl_ValueChanged(object? sender, EventArgs e)
    {
        parm.Value = numctl.Value;
    }

    private void Parm_IsEnabledChanged(object? sender, EventArgs e)
    {
        numctl.Enabled = parm.IsEnabled;
    }

    private void Parm_ValueChanged(object? sender, EventArgs e)
    {
        UpdateUI();
    }
}

/// <summary>
/// Dropdown list.  Used to set values of a ParmEnum Parm.
/// </summary>
public class ParmEnumUI : ParmBase, IDisposable
{
    private readonly ComboBox combobox;
    private IParmEnum? parm;

    /// <summary>
    /// Create new dropdown list.
    /// </summary>
    /// <param name="tableLayoutPanel"></param>
    /// <param name="parm"></param>
    public ParmEnumUI(TableLayoutPanel tableLayoutPanel, IParmEnum parm)
    {
        AddLabel(tableLayoutPanel, parm.Label);
        combobox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        combobox.Items.AddRange(parm.EnumStrings);
        SetDropDownWidth(combobox);
        tableLayoutPanel.Controls.Add(combobox);
        this.Parm = parm; //Use property to ensure event gets connected
        combobox.SelectedValueChanged += Combobox_SelectedValueChanged;
    }

    internal event EventHandler? ValueChanged;

    /// <summary>
    /// Gets or sets the parm used for connection/updating.
    /// </summary>
    public IParmEnum? Parm
    {
        get => parm;
        set
        {
            if (parm != null)
            {
                parm.ValueChanged -= Parm_ValueChanged;
                parm.IsEnabledChanged -= Parm_IsEnabledChanged;
            }

            parm = value;

            if (parm != null)
            {
                Enabled = parm.IsEnabled;
                UpdateUI();

                parm.ValueChanged += Parm_ValueChanged;
                parm.IsEnabledChanged += Parm_IsEnabledChanged;
            }
        }
    }

    /// <summary>
    /// Gets or sets whether UI control is enabled.  If false, control is greyed out and not editable.
    /// </summary>
    internal bool Enabled
    {
        get => combobox.Enabled;
        set => combobox.Enabled = value;
    }

    /// <summary>
    /// Gets the current UI control value.  Use this instead of <see cref="Parm"/>.Value to always have an updated value.
    /// </summary>
    internal int Value => combobox.SelectedIndex;

    private void UpdateUI()
    {
        if (Parm != null)
            combobox.SelectedIndex = Math.Clamp(Parm.ToInt(), 0, combobox.Items.Count - 1);
    }

    public override void DisconnectEvents()
    {
        combobox.SelectedValueChanged -= Combobox_SelectedValueChanged;
        if (Parm != null)
        {
            Parm.ValueChanged -= Parm_ValueChanged;
            Parm.IsEnabledChanged -= Parm_IsEnabledChanged;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            combobox.Dispose();
        }
    }

    private void Combobox_SelectedValueChanged(object? sender, EventArgs e)
    {
        Parm?.FromInt(combobox.SelectedIndex);
        ValueChanged?.Invoke(this, EventArgs.Empty);
    }

    private void Parm_IsEnabledChanged(object? sender, EventArgs e)
    {
        if (Parm != null)
            Enabled = Parm.IsEnabled;
    }

    private void Parm_ValueChanged(object? sender, EventArgs e)
    {
        UpdateUI();
    }
}

/// <summary>
/// Font family dropdown list.  Used to set values of a ParmFontName Parm.
/// </summary>
public class ParmFontNameUI : ParmBase, IDisposable
{
    private static readonly object[] FontArray =
        (from FontFamily font in FontFamily.Families where font.IsStyleAvailable(FontStyle.Regular) select font.Name).OfType<object>().ToArray();

    private readonly ParmFontName parm;
    private readonly ComboBox combobox;

    /// <summary>
    /// Create new font family dropdown.
    /// </summary>
    /// <param name="tableLayoutPanel"></param>
    /// <param name="parm"></param>
    public ParmFontNameUI(TableLayoutPanel tableLayoutPanel, ParmFontName parm)
    {
        this.parm = parm;
        AddLabel(tableLayoutPanel, this.parm.Label);
        combobox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Enabled = this.parm.IsEnabled };
        combobox.Items.AddRange(FontArray);
        SetDropDownWidth(combobox);
        tableLayoutPanel.Controls.Add(combobox);
        UpdateUI();
        combobox.SelectedValueChanged += Combobox_SelectedValueChanged;
        this.parm.ValueChanged += Parm_ValueChanged;
        this.parm.IsEnabledChanged += Parm_IsEnabledChanged;
    }

    public override void DisconnectEvents()
    {
        combobox.SelectedValueChanged -= Combobox_SelectedValueChanged;
        parm.ValueChanged -= Parm_ValueChanged;
        parm.IsEnabledChanged -= Parm_IsEnabledChanged;
    }

    private void UpdateUI()
    {
        combobox.SelectedItem = parm.Value;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            combobox.Dispose();
        }
    }

    private void Combobox_SelectedValueChanged(object? sender, EventArgs e)
    {
        parm.Value = combobox.SelectedItem?.ToString();
    }

    private void Parm_IsEnabledChanged(object? sender, EventArgs e)
    {
        combobox.Enabled = parm.IsEnabled;
    }

    private void Parm_ValueChanged(object? sender, EventArgs e)
    {
        UpdateUI();
    }
}

/// <summary>
/// HTML text edit control.  Used to set values of a ParmHtmlText Parm.
/// </summary>
public class ParmHtmlTextUI : ParmBase, IDisposable
{
    private readonly ParmHtmlText parm;
    private readonly HtmlEdit.HtmlEditControl textBox;
    private readonly Microsoft.Extensions.Logging.ILogger<ParmHtmlTextUI> logger = DotNetShared.Global.LogFactory.CreateLogger<ParmHtmlTextUI>();

    /// <summary>
    /// Create new HTML editor.
    /// </summary>
    /// <param name="tableLayoutPanel"></param>
    /// <param name="parm"></param>
    public ParmHtmlTextUI(TableLayoutPanel tableLayoutPanel, ParmHtmlText parm)
    {
        this.parm = parm;
        textBox = new HtmlEdit.HtmlEditControl() { Height = 120, Dock = DockStyle.Top, Enabled = this.parm.IsEnabled };
        tableLayoutPanel.Controls.Add(textBox);
        tableLayoutPanel.SetColumnSpan(textBox, 2);
        UpdateUI();
        textBox.TextChanged += TextBox_TextChanged;
        this.parm.ValueChanged += Parm_ValueChanged;
        this.parm.IsEnabledChanged += Parm_IsEnabledChanged;
    }

    public override void DisconnectEvents()
    {
        textBox.TextChanged -= TextBox_TextChanged;
        parm.ValueChanged -= Parm_ValueChanged;
        parm.IsEnabledChanged -= Parm_IsEnabledChanged;
    }

    private void UpdateUI()
    {
        textBox.HTML = parm.Value ?? string.Empty;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            textBox.Dispose();
        }
    }

    private void TextBox_TextChanged(object? sender, EventArgs e)
    {
        parm.ValueChanged -= Parm_ValueChanged;
        try
        {
            parm.Value = textBox.HTML;
        }
        catch (Exception ex)
        {
            logger.LogError(ex.ToString());
        }
        parm.ValueChanged += Parm_ValueChanged;
    }

    private void Parm_IsEnabledChanged(object? sender, EventArgs e)
    {
        textBox.Enabled = parm.IsEnabled;
    }

    private void Parm_ValueChanged(object? sender, EventArgs e)
    {
        UpdateUI();
    }
}
