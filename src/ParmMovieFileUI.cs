/*
 * Adds a movie-file chooser button and a read-only path box for a movie-file parameter, each
 * spanning both table columns. A file picked in the dialog is checked first with
 * FrameGrabber.Instance.TestFile. It is written to the parameter only if that check passes, and
 * the parameter's ValueChanged then copies the path into the text box. Both controls take their
 * enabled state from the parameter when created and follow IsEnabledChanged afterwards.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ZenriVel.DotNetShared;
using ZenriVel.Sequence.MotionEffects;

namespace ZenriVel.MotionEffectUI;

public class ParmMovieFileUI : ParmBase, IDisposable
{
    private readonly ParmMovieFile parm;
    private readonly Button buttonFile;
    private readonly TextBox textbox;

    public ParmMovieFileUI(TableLayoutPanel tableLayoutPanel, ParmMovieFile parm)
    {
        this.parm = parm;
        buttonFile = new Button
        {
            Text = "Choose Movie File",
            Enabled = this.parm.IsEnabled
        };
        tableLayoutPanel.Controls.Add(buttonFile);
        tableLayoutPanel.SetColumnSpan(buttonFile, 2);

        textbox = new TextBox
        {
            ReadOnly = true,
            Enabled = this.parm.IsEnabled,
            BorderStyle = BorderStyle.FixedSingle
        };
        tableLayoutPanel.Controls.Add(textbox);
        tableLayoutPanel.SetColumnSpan(textbox, 2);
        // Docking to the top makes the read-only box stretch across the two columns it spans.
        textbox.Dock = DockStyle.Top;
        UpdateUI();

        buttonFile.Click += ButtonFile_Click;
        this.parm.ValueChanged += Parm_ValueChanged;
        this.parm.IsEnabledChanged += Parm_IsEnabledChanged;
    }

    public override void DisconnectEvents()
    {
        buttonFile.Click -= ButtonFile_Click;
        parm.ValueChanged -= Parm_ValueChanged;
        parm.IsEnabledChanged -= Parm_IsEnabledChanged;
    }

    /// <summary>
    /// The text box is filled at creation and refreshed from ValueChanged; the click handler writes the
    /// parameter and never writes the box directly.
    /// </summary>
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
            buttonFile.Dispose();
            textbox.Dispose();
        }
    }

    private void ButtonFile_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog theDialog = new())
        {
            theDialog.Filter = FrameGrabber.Instance.FileDialogFilter;
            theDialog.Title = "Select Movie File";
            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                // TestFile gets CancellationToken.None, so the check runs to the end on the UI
                // thread and cannot be aborted. A failed check shows a message box and leaves the
                // previous value in place.
                if (FrameGrabber.Instance.TestFile(theDialog.FileName, CancellationToken.None))
                {
                    parm.Value = theDialog.FileName;
                }
                else
                {
                    MessageBox.Show("Unable to read frames from this file", "Movie Error");
                }
            }
        }
    }

    private void Parm_IsEnabledChanged(object sender, EventArgs e)
    {
        buttonFile.Enabled = parm.IsEnabled;
        textbox.Enabled = parm.IsEnabled;
    }

    private void Parm_ValueChanged(object sender, EventArgs e) => UpdateUI();
}
