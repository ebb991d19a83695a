/*
 * Lets the user choose a start and end colour with a GradientPicker. SetColors loads the picker;
 * after OK, StartColor and EndColor read the chosen colours back from it.
 */
using SkiaSharp;
using ZenriVel.CommonControls;

namespace ZenriVel.MotionEffectUI
{
	public class FormGradientSelectDialog : FormFixedDialog
	{
		private readonly GradientPicker gradientPicker;

		public FormGradientSelectDialog()
		{
			Text = "Select Colors";
			gradientPicker = new GradientPicker { Name = "gradientPicker" };
			// The natural size is read before docking, since Fill resizes the picker; ClientSize
			// at the end is built from it.
			Size pickerSize = gradientPicker.Size;
			gradientPicker.Dock = DockStyle.Fill;
			Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
			Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Left };
			// Row one, sized by percent, holds the picker across both columns; row two fits the
			// buttons. With equal columns, OK anchored right and Cancel anchored left, the buttons
			// meet in the middle.
			TableLayoutPanel tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel.Controls.Add(gradientPicker, 0, 0);
			tableLayoutPanel.SetColumnSpan(gradientPicker, 2);
			tableLayoutPanel.Controls.Add(buttonOK, 0, 1);
			tableLayoutPanel.Controls.Add(buttonCancel, 1, 1);
			Controls.Add(tableLayoutPanel);
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			// For a picker of 300 by 200 the client area becomes 306 by 240.
			ClientSize = new Size(pickerSize.Width + 6, pickerSize.Height + 40);
		}

		/// <summary>
		/// Both colours are read live from the picker, so they still hold the user's picks after
		/// Cancel; only the dialog result tells OK apart.
		/// </summary>
		public SKColor StartColor => gradientPicker.StartColor;

		public SKColor EndColor => gradientPicker.EndColor;

		/// <summary>
		/// Call before ShowDialog so the picker opens on these colours.
		/// </summary>
		public void SetColors(SKColor start, SKColor end) => gradientPicker.SetColors(start, end);
	}
}
