/*
 * Builds a two-column WinForms table of editing controls for an effect's parameters, and later
 * tears it down. CreateUI asks the effect for its parameter objects and creates a matching UI
 * wrapper for each recognized type, passing it the panel. It stores those wrappers in the panel's
 * Tag and then notifies the effect. DisposePanel reads that Tag back to dispose the wrappers
 * before the panel, so panels built here should be released through it. A helper converts
 * SkiaSharp colors to System.Drawing colors.
 */
using ZenriVel.Sequence.MotionEffects;
using SkiaSharp;
using System.Diagnostics.CodeAnalysis;

namespace ZenriVel.MotionEffectUI
{
    public static class Utils
    {
        public static (TableLayoutPanel panel, int parmCount) CreateUI(EffectBase effect, Padding margin, Padding padding)
        {
            TableLayoutPanel panel = new()
            {
                AutoScroll = true,
                Margin = margin,
                Padding = padding,
                GrowStyle = TableLayoutPanelGrowStyle.AddRows,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                ColumnCount = 2,
            };
            // Layout is suspended while the parameter rows are built.
            panel.SuspendLayout();


            // label column is auto-sized
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            // value column is set to consume the remainder of the control width
            panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            object[] effectParmUI = effect.GetParmsUI();
            List<ParmBase> uiParms = new List<ParmBase>();
            foreach (object o in effectParmUI)
            {
                // The first matching case wins. Objects of any unlisted type fall to default and
                // get no control.
                switch (o)
                {
                    case ParmBool t: uiParms.Add(new ParmBoolUI(panel, t)); break;
                    case ParmDecimal t: uiParms.Add(new ParmDecimalUI(panel, t)); break;
                    // An interface case, so any enum parameter type that implements IParmEnum gets
                    // ParmEnumUI.
                    case IParmEnum t: uiParms.Add(new ParmEnumUI(panel, t)); break;
                    case ParmFontName t: uiParms.Add(new ParmFontNameUI(panel, t)); break;
                    case ParmHtmlText t: uiParms.Add(new ParmHtmlTextUI(panel, t)); break;
                    case ParmMovieFile t: uiParms.Add(new ParmMovieFileUI(panel, t)); break;
                    case ParmPictureFile t: uiParms.Add(new ParmPictureFileUI(panel, t)); break;
                    case ParmRange t: uiParms.Add(new ParmRangeUI(panel, t)); break;
                    case ParmSides t: uiParms.Add(new ParmSidesUI(panel, t)); break;
                    case ParmStartStop t: uiParms.Add(new ParmStartStopUI(panel, t)); break;
                    case ParmStringArray t: uiParms.Add(new ParmStringArrayUI(panel, t)); break;
                    case ParmMorphPoints t: uiParms.Add(new ParmMorphPointsUI(panel, t)); break;
                    case ParmSketch t: uiParms.Add(new ParmSketchUI(panel, t)); break;
                    case ParmColors t: uiParms.Add(new ParmColorsUI(panel, t)); break;

                    default: break;
                }
            }
            // DisposePanel depends on this Tag being enumerable as ParmBase.
            panel.Tag = uiParms.ToArray();    // so we can Dispose() of all parm ui when we're done
            effect.OnUICreated();
            // Counts every object from GetParmsUI, not only the controls created. For example,
            // five objects with one unrecognized returns 5.
            return (panel, effectParmUI.Length);
        }

        public static void DisposePanel(Control panel)
        {
            panel.SuspendLayout();
            // dispose of parm UIs and all it's children
            if (panel.Tag is IEnumerable<ParmBase> uiParms)
                foreach (ParmBase ui in uiParms)
                    if (ui is IDisposable d)
                        d.Dispose();
            // Drops the panel's references to the wrappers before the panel itself is disposed.
            panel.Tag = null;
            panel.Dispose();
        }

        /// <summary>
        /// Copies each channel one to one, so SKColor(255, 0, 0, 128) becomes ARGB (128, 255, 0,
        /// 0).
        /// </summary>
        public static Color GetColor(this SKColor color) => Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
    }
}
