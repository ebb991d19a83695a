/*
 * Puts a morph-point editor across both columns of the given table and keeps it in step with the
 * parameter in both directions. Edits in the control go to the parameter through SetPoints, and
 * parameter changes refresh the control through UpdateFromParm. DisconnectEvents removes both
 * subscriptions, and Dispose runs it before disposing the control.
 */
using System;
using System.Windows.Forms;
using ZenriVel.Sequence.MotionEffects;

namespace ZenriVel.MotionEffectUI;

public class ParmMorphPointsUI : ParmBase, IDisposable
{
    private readonly ParmMorphPoints parm;
    private readonly MorphControl morphControl;

    public ParmMorphPointsUI(TableLayoutPanel tableLayoutPanel, ParmMorphPoints parm)
    {
        this.parm = parm;
        morphControl = new MorphControl
        {
            Dock = DockStyle.Top,
            AutoSize = true
        };
        tableLayoutPanel.Controls.Add(morphControl);
        tableLayoutPanel.SetColumnSpan(morphControl, 2);
        // Fills the control from the parameter's current points before any handler is attached.
        UpdateUI();

        this.parm.ValueChanged += Parm_ValueChanged;
        morphControl.UpdateParm += MorphControl_PointsUpdated;
    }

    private void MorphControl_PointsUpdated(object sender, EventArgs e) => parm.SetPoints(morphControl.MorphPoints);

    private void UpdateUI() => morphControl.UpdateFromParm(parm.MorphPoints);

    private void Parm_ValueChanged(object sender, EventArgs e) => UpdateUI();

    public override void DisconnectEvents()
    {
        parm.ValueChanged -= Parm_ValueChanged;
        morphControl.UpdateParm -= MorphControl_PointsUpdated;
    }

    public void Dispose()
    {
        DisconnectEvents();
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEvents();
            morphControl.Dispose();
        }
    }
}
