/*
 * Hosts a sketch control that spans both table columns and is built from the parameter's Model.
 * Unlike the other panels, this one does not sync values in either direction. Its only
 * subscription is NewEffect, which clears the control through Reset. DisconnectEvents removes that
 * subscription, and disposal also disposes the control.
 */
using System;
using System.Windows.Forms;
using ZenriVel.Sequence.MotionEffects;

namespace ZenriVel.MotionEffectUI;

public class ParmSketchUI : ParmBase, IDisposable
{
    private readonly ParmSketch parm;
    private readonly SketchControl sketchControl;

    public ParmSketchUI(TableLayoutPanel tableLayoutPanel, ParmSketch parm)
    {
        this.parm = parm;
        sketchControl = new SketchControl(parm.Model)
        {
            Dock = DockStyle.Top,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink
        };
        tableLayoutPanel.Controls.Add(sketchControl);
        tableLayoutPanel.SetColumnSpan(sketchControl, 2);
        // After construction, this event is the only link from the parameter to the control.
        this.parm.NewEffect += Parm_NewEffect;
    }

    private void Parm_NewEffect(object sender, EventArgs e) => sketchControl.Reset();

    public override void DisconnectEvents()
    {
        parm.NewEffect -= Parm_NewEffect;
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
            sketchControl.Dispose();
        }
    }
}
