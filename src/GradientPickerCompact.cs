/*
 * Lets the user pick a start and end color for a horizontal gradient, or a single color, and keeps
 * a list of saved favorites in step with the current pick. Every color change goes through the
 * private StartColor and EndColor setters, which raise ValueChanged only when the value really
 * differs. Button handlers clear the list selection, write new colors and invalidate the preview
 * panel so Panel1_Paint redraws it. UpdateListBox rebuilds the favorites from
 * SequenceCollections.ColorTransitions for the current mode and transparency setting, and
 * UpdateSelectedFavorite selects the entry matching the current colors. The radio buttons switch
 * modes, which enables or disables the end-color buttons and rebuilds the list.
 */
using System.Drawing.Drawing2D;
using ZenriVel.CommonControls;
using ZenriVel.DotNetShared;
using ZenriVel.Sequence;
using SkiaSharp;
using SkiaSharp.Views.Desktop;

namespace ZenriVel.MotionEffectUI
{

    public sealed partial class GradientPickerCompact : UserControl
    {
        /// <summary>
        /// Shared source for the three random-color buttons; NextDouble gives a value in [0, 1)
        /// used as a hue.
        /// </summary>
        private readonly Random random = new Random();

        /// <summary>
        /// Kept even in single-color mode, where EndColor hides it, so switching back to transition
        /// mode restores the earlier end color.
        /// </summary>
        private SKColor endColor;

        private SKColor startColor;

        /// <summary>
        /// UpdateListBox runs after InitializeComponent because it reads the radio buttons and the
        /// transparency button. It also attaches ListBoxFavs_SelectedIndexChanged for the first
        /// time, since the designer does not wire it.
        /// </summary>
        public GradientPickerCompact()
        {
            Font = SystemFonts.MessageBoxFont;
            InitializeComponent();
            UpdateListBox();
        }

        /// <summary>
        /// Raised once per property that changes, so an edit touching both colors can raise it
        /// twice.
        /// </summary>
        public event EventHandler ValueChanged;

        public SKColor StartColor
        {
            get => startColor;

            private set
            {
                if (startColor == value)
                {
                    return;
                }

                startColor = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SKColor EndColor
        {
            // In single-color mode this returns StartColor, so callers and the preview always see
            // a solid color there.
            get => radioButtonTransition.Checked ? endColor : StartColor;

            private set
            {
                if (endColor == value)
                {
                    return;
                }

                endColor = value;
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The right transparency button needs both this flag and an enabled end-color chooser, so
        /// it stays disabled in single-color mode.
        /// </summary>
        public bool TransparencyEnabled
        {
            get => buttonTransparentLeft.Enabled;
            set
            {
                buttonTransparentLeft.Enabled = value;
                buttonTransparentRight.Enabled = buttonChooseRight.Enabled && value;
            }
        }

        /// <summary>
        /// Both colors are stored before the mode is chosen. Example: SetColors(red, red) while in
        /// transition mode gives isStatic true, which differs from radioButtonStatic.Checked
        /// (false). Unchecking Transition then fires RadioButtonTransition_CheckedChanged, and that
        /// handler rebuilds and reselects the list. If the mode already matches, no event fires, so
        /// the favorite is reselected here directly.
        /// </summary>
        public void SetColors(SKColor newStartColor, SKColor newEndColor)
        {
            StartColor = newStartColor;
            EndColor = newEndColor;

            var isStatic = ColorUtils.RgbMatch(newStartColor, newEndColor);
            if (radioButtonStatic.Checked == isStatic)
            {
                UpdateSelectedFavorite();
                return;
            }

            radioButtonTransition.Checked = !isStatic;
        }

        private void ButtonRandomLeft_Click(object sender, EventArgs e)
        {
            listBoxFavs.SelectedIndex = -1;
            StartColor = HSV.Hue2Color(random.NextDouble());
            panel1.Invalidate();
        }

        private void ButtonChooseLeft_Click(object sender, EventArgs e)
        {
            using (var dialog = new ColorDialogWithTitle { Color = Utils.GetColor(StartColor), FullOpen = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                listBoxFavs.SelectedIndex = -1;
                StartColor = dialog.Color.ToSKColor();
                panel1.Invalidate();
            }
        }

        /// <summary>
        /// Making both ends equal lets SetColors switch the control to single-color mode; the
        /// copy-right button behaves the same way.
        /// </summary>
        private void ButtonCopyLeft_Click(object sender, EventArgs e) => SetColors(EndColor, EndColor);

        /// <summary>
        /// Both values go into locals first so the second assignment uses the old start color
        /// rather than the one just written.
        /// </summary>
        private void ButtonSwap_Click(object sender, EventArgs e)
        {
            listBoxFavs.SelectedIndex = -1;
            var toStart = EndColor;
            var toEnd = StartColor;
            StartColor = toStart;
            EndColor = toEnd;
            panel1.Invalidate();
        }

        private void ButtonCopyRight_Click(object sender, EventArgs e) => SetColors(StartColor, StartColor);

        private void ButtonChooseRight_Click(object sender, EventArgs e)
        {
            using (var dialog = new ColorDialogWithTitle { Color = Utils.GetColor(EndColor), FullOpen = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                listBoxFavs.SelectedIndex = -1;
                EndColor = dialog.Color.ToSKColor();
                panel1.Invalidate();
            }
        }

        /// <summary>
        /// The end hue is half a turn from the start: hue 0.7 gives (0.7 + 0.5) % 1 = 0.2.
        /// </summary>
        private void ButtonRandomCenter_Click(object sender, EventArgs e)
        {
            listBoxFavs.SelectedIndex = -1;
            var hue = random.NextDouble();
            var end = (hue + 0.5) % 1;

            StartColor = HSV.Hue2Color(hue);
            EndColor = HSV.Hue2Color(end);
            panel1.Invalidate();
        }

        private void ButtonRandomRight_Click(object sender, EventArgs e)
        {
            listBoxFavs.SelectedIndex = -1;
            EndColor = HSV.Hue2Color(random.NextDouble());
            panel1.Invalidate();
        }

        /// <summary>
        /// The panel's checkerboard background image is drawn first, so it shows through any color
        /// with alpha below 255. In single-color mode both gradient ends are the same color, which
        /// gives a solid fill.
        /// </summary>
        private void Panel1_Paint(object sender, PaintEventArgs e)
        {
            using (LinearGradientBrush gradientTexture = new LinearGradientBrush(
                       panel1.ClientRectangle,
                       Utils.GetColor(StartColor),
                       Utils.GetColor(EndColor),
                       LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(gradientTexture, panel1.ClientRectangle);
            }
        }

        /// <summary>
        /// Enables or disables every control that only makes sense with a separate end color. The
        /// list is rebuilt last because its contents depend on the mode.
        /// </summary>
        private void EnableTransitionButtons(bool enabled)
        {
            buttonRandomCenter.Enabled = enabled;
            buttonRandomRight.Enabled = enabled;
            buttonSwap.Enabled = enabled;
            buttonCopyLeft.Enabled = enabled;
            buttonCopyRight.Enabled = enabled;
            buttonChooseRight.Enabled = enabled;
            buttonTransparentRight.Enabled = buttonTransparentLeft.Enabled && enabled;

            UpdateListBox();
        }

        /// <summary>
        /// Only this radio button has a handler, and it runs both when Transition is checked and
        /// when it is unchecked. Setting the static button here keeps the two radio buttons
        /// opposite.
        /// </summary>
        private void RadioButtonTransition_CheckedChanged(object sender, EventArgs e)
        {
            EnableTransitionButtons(radioButtonTransition.Checked);
            radioButtonStatic.Checked = !radioButtonTransition.Checked;
            panel1.Invalidate();
        }

        /// <summary>
        /// The selection handler is detached while the list is cleared and refilled, so reselection
        /// does not write colors back into StartColor and EndColor. Detaching a handler that is not
        /// attached does nothing, which covers the first call from the constructor.
        /// </summary>
        private void UpdateListBox()
        {
            listBoxFavs.SelectedIndexChanged -= ListBoxFavs_SelectedIndexChanged;
            listBoxFavs.SuspendLayout();
            listBoxFavs.Items.Clear();

            var allowTransparency = TransparencyEnabled;
            // With transparency off, only opaque transitions or colors with alpha 255 are listed.
            // OfType<object> boxes the items for Items.AddRange.
            var itemsToDraw = radioButtonTransition.Checked
                ? SequenceCollections.ColorTransitions.TransitionList
                    .Where(t => allowTransparency || t.IsOpaque).OfType<object>().ToArray()
                : SequenceCollections.ColorTransitions.ColorList
                    .Where(c => allowTransparency || c.Alpha == 255).OfType<object>().ToArray();

            listBoxFavs.Items.AddRange(itemsToDraw);
            UpdateSelectedFavorite();
            listBoxFavs.ResumeLayout();
            listBoxFavs.SelectedIndexChanged += ListBoxFavs_SelectedIndexChanged;
        }

        /// <summary>
        /// Linear search for the first entry that matches the current colors, compared with
        /// ColorUtils.RgbMatch. Transitions must match at both ends, and single colors are matched
        /// against the start color only. If nothing matches, the index is set to -1, which clears
        /// the selection.
        /// </summary>
        private void UpdateSelectedFavorite()
        {
            var start = StartColor;
            var end = EndColor;
            if (radioButtonTransition.Checked)
            {
                var foundTransition = false;
                var transitionIndex = 0;
                while (transitionIndex < listBoxFavs.Items.Count && !foundTransition)
                {
                    if (!(listBoxFavs.Items[transitionIndex] is ColorTransitionCollection.ColorTransition transition) ||
                        !ColorUtils.RgbMatch(transition.StartColor, start) ||
                        !ColorUtils.RgbMatch(transition.EndColor, end))
                    {
                        ++transitionIndex;
                        continue;
                    }

                    foundTransition = true;
                }

                listBoxFavs.SelectedIndex = foundTransition ? transitionIndex : -1;
                return;
            }

            var foundColor = false;
            var colorIndex = 0;
            while (colorIndex < listBoxFavs.Items.Count && !foundColor)
            {
                // This cast relies on UpdateListBox having filled the list with SKColor items for
                // single-color mode.
                if (!ColorUtils.RgbMatch((SKColor)listBoxFavs.Items[colorIndex], start))
                {
                    ++colorIndex;
                    continue;
                }

                foundColor = true;
            }

            listBoxFavs.SelectedIndex = foundColor ? colorIndex : -1;
        }

        private void ListBoxFavs_DrawItem(object sender, DrawItemEventArgs e)
        {
            // A negative index arrives when the list is empty, and there is no item to draw.
            if (e.Index < 0)
            {
                return;
            }

            var item = listBoxFavs.Items[e.Index];
            // The item is inset by one pixel on each side so the selection outline fits inside the
            // row.
            var adjustedBounds = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);

            if (item is ColorTransitionCollection.ColorTransition transition)
            {
                // The checkerboard is drawn only when an end is partly transparent, so opaque
                // items skip the texture brush.
                if (transition.StartColor.Alpha < 255 || transition.EndColor.Alpha < 255)
                {
                    using (TextureBrush backTexture =
                           new TextureBrush(Properties.Resources.TransparentBackgroundTile))
                    {
                        e.Graphics.FillRectangle(backTexture, e.Bounds);
                    }
                }

                using (var gradientTexture = new LinearGradientBrush(
                           e.Bounds,
                           Utils.GetColor(transition.StartColor),
                           Utils.GetColor(transition.EndColor),
                           LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(gradientTexture, adjustedBounds);
                }
            }
            else
            {
                var color = (SKColor)item;
                if (color.Alpha < 255)
                {
                    using (TextureBrush backTexture =
                           new TextureBrush(Properties.Resources.TransparentBackgroundTile))
                    {
                        e.Graphics.FillRectangle(backTexture, e.Bounds);
                    }
                }

                using (var solidBrush = new SolidBrush(Utils.GetColor(color)))
                {
                    e.Graphics.FillRectangle(solidBrush, adjustedBounds);
                }
            }

            if (e.State.HasFlag(DrawItemState.Selected))
            {
                using (var pen = new Pen(Color.Black, 2) { DashStyle = DashStyle.Dot })
                {
                    e.Graphics.DrawRectangle(pen, adjustedBounds);
                }
            }
            else
            {
                // The unselected outline is drawn in the control's back color to cover a dotted
                // outline left from an earlier selection.
                using (var pen = new Pen(BackColor, 2))
                {
                    e.Graphics.DrawRectangle(pen, adjustedBounds);
                }
            }
        }

        /// <summary>
        /// The rebuild runs UpdateSelectedFavorite, which selects the entry matching the current
        /// colors if it is shown.
        /// </summary>
        private void ButtonAddFav_Click(object sender, EventArgs e)
        {
            if (radioButtonTransition.Checked)
            {
                SequenceCollections.ColorTransitions.AddTransition(StartColor, EndColor);
            }
            else
            {
                SequenceCollections.ColorTransitions.AddColor(StartColor);
            }

            UpdateListBox();
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            if (listBoxFavs.SelectedIndex < 0)
            {
                FlexibleMessageBox.Show(ParentForm, "Please select an item from the list first", "Delete Color");
            }
            else if (radioButtonTransition.Checked)
            {
                // The index is looked up in the full collection rather than taken from the list
                // box, because filtered-out items can make the two indexes differ.
                SequenceCollections.ColorTransitions.DeleteTransition(SequenceCollections.ColorTransitions.TransitionList.IndexOf((ColorTransitionCollection.ColorTransition)listBoxFavs.SelectedItem));
            }
            else
            {
                SequenceCollections.ColorTransitions.DeleteColor(SequenceCollections.ColorTransitions.ColorList.IndexOf((SKColor)listBoxFavs.SelectedItem));
            }

            UpdateListBox();
        }

        /// <summary>
        /// A single-color entry sets only the start color. The stored end color is left as it is,
        /// and EndColor hides it in this mode.
        /// </summary>
        private void ListBoxFavs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxFavs.SelectedIndex >= 0)
            {
                var item = listBoxFavs.SelectedItem;
                if (item is ColorTransitionCollection.ColorTransition transition)
                {
                    StartColor = transition.StartColor;
                    EndColor = transition.EndColor;
                }
                else if (item is SKColor color)
                {
                    StartColor = color;
                }

                panel1.Invalidate();
            }
        }

        private void ButtonTransparentStart_Click(object sender, EventArgs e)
        {
            StartColor = SKColor.Empty;
            panel1.Invalidate();
        }

        private void ButtonTransparentEnd_Click(object sender, EventArgs e)
        {
            EndColor = SKColor.Empty;
            panel1.Invalidate();
        }
    }
}
