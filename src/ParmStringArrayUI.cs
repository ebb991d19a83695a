namespace ZenriVel.MotionEffectUI;

using Sequence.MotionEffects;

/// <summary>
///     A UI for the <see cref="Sequence.MotionEffects.ParmStringArray" />.
/// </summary>
public class ParmStringArrayUI : ParmBase, IDisposable
{
    private readonly ParmStringArray parm;
    private readonly ComboBox combobox;

    /// <summary>
    ///     Initializes a new instance of the <see cref="ParmStringArrayUI" /> class.
    /// </summary>
    /// <param name="tableLayoutPanel">The table layout panel.</param>
    /// <param name="parm">The parm.</param>
    public ParmStringArrayUI(TableLayoutPanel tableLayoutPanel, ParmStringArray parm)
    {
        this.parm = parm;

        AddLabel(tableLayoutPanel, this.parm.Label);

        // Add a combobox for the strings
        combobox = new()
                   {
                       DropDownStyle = ComboBoxStyle.DropDownList,
                       Enabled = this.parm.IsEnabled,
                   };

        combobox.Items.AddRange(this.parm.Strings.OfType<object>().ToArray());
        SetDropDownWidth(combobox);

        tableLayoutPanel.Controls.Add(combobox);

        UpdateUI();

        combobox.SelectedValueChanged += Combobox_SelectedValueChanged;

        this.parm.ValueChanged += Parm_ValueChanged;
        this.parm.IsEnabledChanged += Parm_IsEnabledChanged;
    }

    private void UpdateUI() => combobox.SelectedIndex = parm.Value;

    /// <inheritdoc />
    public override void DisconnectEvents()
    {
        combobox.SelectedValueChanged -= Combobox_SelectedValueChanged;
        parm.ValueChanged -= Parm_ValueChanged;
        parm.IsEnabledChanged -= Parm_IsEnabledChanged;
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    ///     Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing">
    ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only
    ///     unmanaged resources.
    /// </param>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            combobox.Dispose();
        }
    }

    private void Combobox_SelectedValueChanged(object? sender, EventArgs e) => parm.Value = combobox.SelectedIndex;

    private void Parm_IsEnabledChanged(object? sender, EventArgs e) => combobox.Enabled = parm.IsEnabled;

    private void Parm_ValueChanged(object? sender, EventArgs e) => UpdateUI();
}
