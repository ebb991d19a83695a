/*
 * Lets the user set a picture parameter from a file on disk or from a built-in picture chosen in
 * FormSelectEmbeddedPicture. The chosen value is shown in a read-only box that spans both columns.
 * Each button writes the text box and the parameter in one chained assignment, and the parameter's
 * ValueChanged later refreshes the box from parm.Value. All three controls follow the parameter's
 * enabled state, and disposing the panel also calls ReleaseResources on the parameter.
 */
using System;
using System.Windows.Forms;
using ZenriVel.DotNetShared;
using ZenriVel.Sequence.MotionEffects;

namespace ZenriVel.MotionEffectUI;

public class ParmPictureFileUI : ParmBase, IDisposable
{
    private readonly ParmPictureFile parm;
    private readonly Button buttonFile;
    private readonly Button buttonEmbed;
    private readonly TextBox textbox;
    /// <summary>
    /// Stays null until the first Select File click and is then reused for every later dialog.
    /// </summary>
    private string fileFilter;

    public ParmPictureFileUI(TableLayoutPanel tableLayoutPanel, ParmPictureFile parm)
    {
        this.parm = parm;
        buttonFile = new Button
        {
            Text = "Select File",
            AutoSize = true,
            Enabled = this.parm.IsEnabled
        };
        tableLayoutPanel.Controls.Add(buttonFile);
        buttonEmbed = new Button
        {
            Text = "Embedded Picture",
            AutoSize = true,
            Enabled = this.parm.IsEnabled
        };
        tableLayoutPanel.Controls.Add(buttonEmbed);
        textbox = new TextBox
        {
            ReadOnly = true,
            Enabled = this.parm.IsEnabled,
            BorderStyle = BorderStyle.FixedSingle
        };
        tableLayoutPanel.Controls.Add(textbox);
        tableLayoutPanel.SetColumnSpan(textbox, 2);
        textbox.Dock = DockStyle.Top;
        // Shows the current value before any handler is wired.
        UpdateUI();

        buttonFile.Click += ButtonFile_Click;
        buttonEmbed.Click += ButtonEmbed_Click;
        this.parm.ValueChanged += Parm_ValueChanged;
        this.parm.IsEnabledChanged += Parm_IsEnabledChanged;
    }

    public override void DisconnectEvents()
    {
        buttonFile.Click -= ButtonFile_Click;
        buttonEmbed.Click -= ButtonEmbed_Click;
        parm.ValueChanged -= Parm_ValueChanged;
        parm.IsEnabledChanged -= Parm_IsEnabledChanged;
    }

    private void UpdateUI() => textbox.Text = parm.Value;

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
            // Unlike the control disposals, this call reaches into the parameter object itself.
            parm.ReleaseResources();
            buttonFile.Dispose();
            buttonEmbed.Dispose();
            textbox.Dispose();
        }
    }

    private void ButtonEmbed_Click(object sender, EventArgs e)
    {
        using FormSelectEmbeddedPicture selectDialog = new();
        if (selectDialog.ShowDialog() != DialogResult.OK) return;
        // The chained assignment runs right to left: the text box gets the selected name first,
        // and that same string is then stored as the parameter value.
        parm.Value = textbox.Text = selectDialog.SelectedFileName;
    }

    private void ButtonFile_Click(object sender, EventArgs e)
    {
        using OpenFileDialog theDialog = new();
        // The ??= reads FileUtils.PictureFileFilter only while the field is still null.
        fileFilter ??= FileUtils.PictureFileFilter;
        theDialog.Filter = fileFilter;
        if (theDialog.ShowDialog() != DialogResult.OK) return;
        parm.Value = textbox.Text = theDialog.FileName;
    }

    private void Parm_IsEnabledChanged(object sender, EventArgs e)
    {
        buttonFile.Enabled = parm.IsEnabled;
        buttonEmbed.Enabled = parm.IsEnabled;
        textbox.Enabled = parm.IsEnabled;
    }

    private void Parm_ValueChanged(object sender, EventArgs e) => UpdateUI();
}
