/*
 * A small tool window for the sketch editor: each button asks for one scale or rotate step of the
 * selection through ScaleOrRotate, and can be pressed again and again until Close.
 */
using ZenriVel.CommonControls;

namespace ZenriVel.MotionEffectUI
{
    public class FormScaleAndRotate : FormFixedDialog
    {
        /// <summary>
        /// Member order must match the texts array in the constructor: each value cast to int
        /// indexes it, so a new member without a text at the same position throws
        /// IndexOutOfRangeException.
        /// </summary>
        public enum Action
        {
            HeightDecrease,
            HeightIncrease,
            WidthDecrease,
            WidthIncrease,
            SizeDecrease,
            SizeIncrease,
            RotateDecrease,
            RotateIncrease
        }

        public event EventHandler<Action>? ScaleOrRotate;

        public FormScaleAndRotate()
        {
            Text = "Scale/Rotate";
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            string[] texts = { "Height -", "Height +", "Width -", "Width +", "Size -", "Size +", "Rotate left", "Rotate right" };
            // Values come in numeric order, so with two columns each decrease button sits left of
            // its increase button.
            foreach (Action action in Enum.GetValues(typeof(Action)))
            {
                Button button = new Button { Name = "button" + action, Text = texts[(int)action], Dock = DockStyle.Fill };
                // The dialog changes nothing itself; each button only raises ScaleOrRotate with
                // its own action, captured per iteration, and the dialog stays open.
                button.Click += (sender, e) => ScaleOrRotate?.Invoke(this, action);
                tableLayoutPanel.Controls.Add(button);
            }
            // Only Close carries a DialogResult, and as CancelButton it also answers Esc.
            Button buttonClose = new Button { Name = "buttonClose", Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Fill };
            tableLayoutPanel.Controls.Add(buttonClose);
            tableLayoutPanel.SetColumnSpan(buttonClose, 2);
            Controls.Add(tableLayoutPanel);
            CancelButton = buttonClose;
            ClientSize = new Size(200, 160);
        }
    }
}
