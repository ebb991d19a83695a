/*
 * Shows a horizontal gradient between two SkiaSharp colors, with a check box on top, and lets the
 * user edit the pair in a gradient dialog. A click opens the dialog next to the control, and an OK
 * result stores the new colors and raises ColorChanged. Toggling the check box also raises
 * ColorChanged. SetColors on its own only repaints and raises nothing. Painting draws a tiled
 * background under any color that is not fully opaque.
 */
using System.Drawing.Drawing2D;

using ZenriVel.DotNetShared;
using ZenriVel.CommonControls;

using SkiaSharp;

namespace ZenriVel.MotionEffectUI
{
	public partial class DualColorButton : UserControl
	{
		/// <summary>
		/// Built from BackgroundImage on the first paint that needs the tile, then reused until
		/// Dispose releases it.
		/// </summary>
		private TextureBrush? textureBrush;

		public bool AllowChanges { get; set; } = true;

		public event EventHandler? ColorChanged;

		public SKColor StartColor { get; private set; }

		public SKColor EndColor { get; private set; }

		/// <summary>
		/// A fresh snapshot of both colors and the check state on each read.
		/// </summary>
		public ColorPairChecked State => new ColorPairChecked(StartColor, EndColor, IsChecked);

		public bool IsChecked
		{
			get => CheckBox1.Checked;
			set => CheckBox1.Checked = value;
		}

		public DualColorButton()
		{
			InitializeComponent();
		}

		/// <summary>Get a string describing the start and end colors, for use in a tooltip</summary>
		/// <param name="asPercent">If true, the RGB colors are shown as percentages.  If false, they are shown as 0-255 byte values.</param>
		public string GetToolTipText(bool asPercent)
		{
			string str = TooltipRGBString(StartColor, asPercent);

			// Equal colors give a single description, such as "R=255, G=0, B=0", with no " to "
			// part.
			if (StartColor != EndColor)
			{
				str += " to " + TooltipRGBString(EndColor, asPercent);
			}

			return str;
		}

        private static string TooltipRGBString(SKColor c, bool asPercent)
        {
			// Any color with zero alpha reads as "Transparent", whatever its RGB values.
			if (c.Alpha == 0)
			{
				return "Transparent";
			}
			else if (asPercent)
			{
				return "R=" + MathUtils.ByteToPct(c.Red) + "%, G=" + MathUtils.ByteToPct(c.Green) + "%, B=" + MathUtils.ByteToPct(c.Blue) + "%";
			}
			else
			{
				return "R=" + c.Red + ", G=" + c.Green + ", B=" + c.Blue;
			}
        }

        public void SetColors(SKColor newStartColor, SKColor newEndColor)
		{
			StartColor = newStartColor;
			EndColor = newEndColor;
			// Only repaints, so callers that change colors in code get no ColorChanged.
			Invalidate();
		}

		protected virtual void OnChanged(EventArgs e)
		{
			ColorChanged?.Invoke(this, e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// Don't call base.OnPaintBackground(e) because we don't want a background that we can't control

			// If either color actually has some transparency, then draw the tile background first
			if (StartColor.Alpha < 255 || EndColor.Alpha < 255)
			{
				if (BackgroundImage != null && textureBrush == null)
				{
					textureBrush = new TextureBrush(BackgroundImage);
				}
				if (textureBrush != null)
				{
					e.Graphics.FillRectangle(textureBrush, ClientRectangle);
				}
			}

			// Both ends are mapped through AdjustForEnabled, so a disabled control paints in
			// grays.
			Color start = AdjustForEnabled(StartColor.GetColor());
			Color end = AdjustForEnabled(EndColor.GetColor());
			using LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, start, end, LinearGradientMode.Horizontal);
			e.Graphics.FillRectangle(brush, ClientRectangle);
		}

		protected override void OnClick(EventArgs e)
		{
			// With changes turned off, the click goes through the normal handling and no dialog
			// opens.
			if (!AllowChanges)
			{
				base.OnClick(e);
				return;
			}

			using FormGradientSelectDialog dialog = new FormGradientSelectDialog();
			dialog.StartPosition = FormStartPosition.Manual;
			Point pt = PointToScreen(new Point(0, Height));
			Screen screen = Screen.FromPoint(pt);
			int verticalSpace = screen.Bounds.Bottom - pt.Y;
			// The dialog goes below the control unless it doesn't fit. For example, a 300-high
			// dialog with 200 pixels left below moves up by the control height plus 300, so its
			// bottom meets the control's top.
			if (dialog.Size.Height > verticalSpace)
			{
				pt.Offset(0, -Height - dialog.Size.Height);
			}
			Rectangle constrainedLocation = FormUtils.ConstrainToScreen(new Rectangle(pt, dialog.Size), screen);
			dialog.Location = constrainedLocation.Location;
			dialog.SetColors(StartColor, EndColor);
			if (dialog.ShowDialog(ParentForm) == DialogResult.OK)
			{
				SetColors(dialog.StartColor, dialog.EndColor);
				OnChanged(EventArgs.Empty);
			}
		}

		private Color AdjustForEnabled(Color color)
		{
			if (Enabled)
			{
				return color;
			}
			if (color.A == 0)
			{
				return Color.FromArgb(128, 128, 128, 128);
			}
			// The gray level runs from 64 to 191. For example, white gives 765/6+64=191 and black
			// gives 64.
			int whiteness = (color.R + color.G + color.B) / 6 + 64;
			return Color.FromArgb(whiteness, whiteness, whiteness);
		}

		private void CheckBox1_CheckedChanged(object? sender, EventArgs e)
		{
			// This also fires when IsChecked is set from code, not only on a user click.
			OnChanged(EventArgs.Empty);
		}
	}
}
