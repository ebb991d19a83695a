/*
 * Shows a parameter's label and a selector for the left, right, top and bottom sides, kept in step
 * with the parameter in both directions. Any side toggle sends all four flags to parm.Update at
 * once. A parameter change copies all four flags back into the control, and the control's enabled
 * state follows IsEnabledChanged.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ZenriVel.Sequence.MotionEffects;

namespace ZenriVel.MotionEffectUI;

[Obfuscation(Exclude = false, Feature = "preset(maximum)")]
public class ParmSidesUI : ParmBase, IDisposable
{
    private readonly ParmSides parm;
    private readonly SideControl sideControl;

    public ParmSidesUI(TableLayoutPanel tableLayoutPanel, ParmSides parm)
    {
        this.parm = parm;
        AddLabel(tableLayoutPanel, this.parm.Label);
        sideControl = new SideControl { Enabled = this.parm.IsEnabled };
        tableLayoutPanel.Controls.Add(sideControl);
        // Sets the four flags before SideChanged is subscribed.
        UpdateUI();

        sideControl.SideChanged += SideControl_SideChanged;
        this.parm.ValueChanged += Parm_ValueChanged;
        this.parm.IsEnabledChanged += Parm_IsEnabledChanged;
    }

    private void UpdateUI() => sideControl.UpdateControl(parm);

    public override void DisconnectEvents()
    {
        sideControl.SideChanged -= SideControl_SideChanged;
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
            sideControl.Dispose();
        }
    }

    private void SideControl_SideChanged(object sender, EventArgs e)
    {
        // Update takes the sides in left, top, right, bottom order, which differs from the left,
        // right, top, bottom order that UpdateUI uses when reading them.
        parm.Update(sideControl.LeftSelected, sideControl.TopSelected, sideControl.RightSelected, sideControl.BottomSelected);
    }

    private void Parm_IsEnabledChanged(object sender, EventArgs e)
    {
        sideControl.Enabled = parm.IsEnabled;
    }

    private void Parm_ValueChanged(object sender, EventArgs e) => UpdateUI();
}
