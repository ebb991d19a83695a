/*
 * Arranges DualColorButtons in one table row, one per column, and reads or writes their states in
 * column order. A ColorChanged from any button is forwarded as this control's ColorChanged, except
 * while SetColors runs.
 */
using ZenriVel.DotNetShared;

namespace ZenriVel.MotionEffectUI
{
	public partial class DualColorGroup : UserControl
	{
		private bool updating = false;
		public int ColorCount => tableLayoutPanel1.ColumnCount;

		public event EventHandler? ColorChanged;

		public DualColorGroup()
		{
			InitializeComponent();
		}

		public IEnumerable<ColorPairChecked> GetColors()
		{
			for (int i = 0; i < tableLayoutPanel1.ColumnCount; i++)
			{
				if (tableLayoutPanel1.GetControlFromPosition(i, 0) is DualColorButton dualColorButton)
				{
					yield return dualColorButton.State;
				}
			}
		}

		public void SetColors(IEnumerable<ColorPairChecked> paletteEntries)
		{
			// Setting IsChecked raises the button's ColorChanged, so forwarding is held off for
			// the whole batch.
			updating = true;
			int i = 0;
			foreach (ColorPairChecked item in paletteEntries)
			{
				// Entries past the last column are skipped. If there are fewer entries than
				// columns, the remaining buttons keep their values.
				if (i < tableLayoutPanel1.ColumnCount && tableLayoutPanel1.GetControlFromPosition(i, 0) is DualColorButton dualColorButton)
				{
					dualColorButton.SetColors(item.StartColor, item.EndColor);
					dualColorButton.IsChecked = item.IsActive;
				}
				i++;
			}
			updating = false;
		}

		private void ColorButton_ColorChanged(object? sender, EventArgs e)
		{
			if (!updating)
			{
				ColorChanged?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
