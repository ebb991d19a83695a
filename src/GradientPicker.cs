/*
 * A user control for choosing the start and end colors of a horizontal gradient, in either a
 * two-color transition mode or a single-color mode set by two radio buttons. StartColor and the
 * endColor field hold the state. The color buttons change that state and then invalidate panel1,
 * whose Paint handler draws the gradient. A favorites list shows the shared transitions or colors
 * for the current mode; UpdateListBox rebuilds it and UpdateSelectedFavorite highlights the entry
 * that matches the current colors. Picking an entry copies its colors back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using ZenriVel.CommonControls;
using ZenriVel.DotNetShared;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence;

using SkiaSharp;
using SkiaSharp.Views.Desktop;

namespace ZenriVel.MotionEffectUI
{
	public sealed class GradientPicker: UserControl
	{
		public GradientPicker()
		{
			Font = System.Drawing.SystemFonts.MessageBoxFont;
			InitializeComponent();
			// The designer sets radioButtonTransition.Checked before it attaches CheckedChanged,
			// so no handler fills the list; this call does the first fill in transition mode.
			UpdateListBox();
		}

		public SKColor StartColor { get; private set; }

		/// <summary>
		/// In single-color mode the getter returns StartColor and ignores the stored endColor, so
		/// one stored value can serve both modes.
		/// </summary>
		public SKColor EndColor
		{
			//if in static mode, end color == start color
			get => radioButtonTransition.Checked ? endColor : StartColor;
			private set => endColor = value;
		}

		public bool TransparencyEnabled
		{
			// forward to a child control
			get => buttonTransparentLeft.Enabled;
			// The right Transparent button also needs buttonChooseRight to be enabled, and that
			// button is enabled only in transition mode.
			set
			{
				buttonTransparentLeft.Enabled = value;
				buttonTransparentRight.Enabled = buttonChooseRight.Enabled && value;
			}
		}

		/// <summary>
		/// Sets both colors, then picks the mode: transition if the RGB values differ, single color
		/// if they match.
		/// </summary>
		public void SetColors(SKColor newStartColor, SKColor newEndColor)
		{
			StartColor = newStartColor;
			EndColor = newEndColor;

			var newTransitionMode = !newStartColor.RgbMatch(newEndColor);
			// This is true when the current mode already equals the new one. For example, Static
			// is checked and the colors match: true != false, so only the favorite is reselected.
			// If Static is checked but the colors differ, the else branch checks Transition, and
			// its CheckedChanged handler rebuilds the list and repaints.
			if (radioButtonStatic.Checked != newTransitionMode)
			{
				UpdateSelectedFavorite();
			}
			else
			{
				radioButtonTransition.Checked = newTransitionMode;
			}
		}

		/// <summary>
		/// Clearing the list selection first keeps a highlighted favorite from showing while the
		/// colors no longer match it; the index-changed handler ignores -1.
		/// </summary>
		private void ButtonRandomLeft_Click(object sender, EventArgs e)
		{
			listBoxFavs.SelectedIndex = -1;
			// NextDouble gives a hue in [0, 1).
			StartColor = HSV.Hue2Color(random.NextDouble());
			panel1.Invalidate();
		}

		private void ButtonChooseLeft_Click(object sender, EventArgs e)
		{
			using (var colorDialog = new ColorDialogWithTitle { Color = StartColor.GetColor(), FullOpen = true })
			{
				// A cancelled dialog leaves the colors and the list selection as they were.
				if (colorDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				listBoxFavs.SelectedIndex = -1;
				StartColor = colorDialog.Color.ToSKColor();
				panel1.Invalidate();
			}
		}

		private void ButtonCopyLeft_Click(object sender, EventArgs e)
		{
			// Both arguments are the same color, so SetColors switches the picker to single-color
			// mode.
			SetColors(EndColor, EndColor);
		}

		private void ButtonSwap_Click(object sender, EventArgs e)
		{
			listBoxFavs.SelectedIndex = -1;
			// Both values are read before either is assigned, so the second assignment does not
			// see the first one's result.
			var toStart = EndColor;
			var toEnd = StartColor;
			StartColor = toStart;
			EndColor = toEnd;
			panel1.Invalidate();
		}

		private void ButtonCopyRight_Click(object sender, EventArgs e)
		{
			SetColors(StartColor, StartColor);
		}

		private void ButtonChooseRight_Click(object sender, EventArgs e)
		{
			using (var colorDialog = new ColorDialogWithTitle { Color = EndColor.GetColor(), FullOpen = true })
			{
				if (colorDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				listBoxFavs.SelectedIndex = -1;
				EndColor = colorDialog.Color.ToSKColor();
				panel1.Invalidate();
			}
		}

		private void ButtonRandomCenter_Click(object sender, EventArgs e)
		{
			listBoxFavs.SelectedIndex = -1;
			var hue = random.NextDouble();
			// Example: hue 0.7 gives (0.7 + 0.5) % 1 = 0.2.
			var end = (hue + 0.5) % 1; // +0.5 is opposite on the color wheel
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

		private void Panel1_Paint(object sender, PaintEventArgs e)
		{
			// In single-color mode EndColor equals StartColor, so the fill is solid. Alpha colors
			// show panel1's tiled background image through the fill.
			using (var gradientTexture = new LinearGradientBrush(panel1.ClientRectangle, StartColor.GetColor(), EndColor.GetColor(), LinearGradientMode.Horizontal))
			{
				e.Graphics.FillRectangle(gradientTexture, panel1.ClientRectangle);
			}
		}

		private void EnableTransitionButtons(bool enabled)
		{
			buttonRandomCenter.Enabled = enabled;
			buttonRandomRight.Enabled = enabled;
			buttonSwap.Enabled = enabled;
			buttonCopyLeft.Enabled = enabled;
			buttonCopyRight.Enabled = enabled;
			buttonChooseRight.Enabled = enabled;
			// The right Transparent button stays enabled only if transparency is allowed (left
			// button enabled) and the picker is in transition mode.
			buttonTransparentRight.Enabled = buttonTransparentLeft.Enabled && enabled;
			labelSaved.Text = enabled ? sTransitionLabel : sSingleLabel;
			// The list holds transitions or single colors depending on the mode, so it must be
			// rebuilt whenever the mode changes.
			UpdateListBox();
		}

		private void RadioButtonTransition_CheckedChanged(object sender, EventArgs e)
		{
			EnableTransitionButtons(radioButtonTransition.Checked);
			// This handler runs on both check and uncheck, including when code sets Checked, and
			// it keeps the Static button as the opposite of Transition.
			radioButtonStatic.Checked = !radioButtonTransition.Checked;
			panel1.Invalidate();
		}

		private void UpdateListBox()
		{
			//avoid a stack of selected index changed events
			listBoxFavs.SelectedIndexChanged -= ListBoxFavs_SelectedIndexChanged;
			// Items are cleared, added and selected while the handler is detached, so none of
			// these steps can write favorite colors back into StartColor or EndColor.
			listBoxFavs.SuspendLayout();

			listBoxFavs.Items.Clear();
			// When transparency is off, only fully opaque transitions and colors are listed.
			var allowTransparency = TransparencyEnabled;
			var items = radioButtonTransition.Checked
				? SequenceCollections.ColorTransitions.TransitionList
					.Where(t => allowTransparency || t.IsOpaque)
					.OfType<object>()
					.ToArray()
				: SequenceCollections.ColorTransitions.ColorList
					.Where(c => allowTransparency || c.Alpha == 255)
					.OfType<object>()
					.ToArray();
			// OfType<object> gives the object array that AddRange expects.
			listBoxFavs.Items.AddRange(items);
			UpdateSelectedFavorite();
			listBoxFavs.ResumeLayout();
			listBoxFavs.SelectedIndexChanged += ListBoxFavs_SelectedIndexChanged;
		}

		private void UpdateSelectedFavorite()
		{
			//sort out which favorite is selected
			var curStart = StartColor;
			var curEnd = EndColor;
			if (radioButtonTransition.Checked)
			{
				var found = false;
				int foundIndex;
				// The loop increments after a match before it tests !found, so foundIndex ends one
				// past the hit. A match at item 2 leaves 3, and 3 - 1 selects item 2.
				for (foundIndex = 0; foundIndex < listBoxFavs.Items.Count && !found; ++foundIndex)
				{
					if (listBoxFavs.Items[foundIndex] is ColorTransitionCollection.ColorTransition ct && ct.StartColor.RgbMatch(curStart) && ct.EndColor.RgbMatch(curEnd))
					{
						found = true;
					}
				}
				listBoxFavs.SelectedIndex = found ? foundIndex - 1 : -1;
			}
			else
			{
				var found = false;
				int foundIndex;
				for (foundIndex = 0; foundIndex < listBoxFavs.Items.Count && !found; ++foundIndex)
				{
					// In single-color mode the items come from ColorList, and only StartColor is
					// compared.
					if (((SKColor)listBoxFavs.Items[foundIndex]).RgbMatch(curStart))
					{
						found = true;
					}
				}
				listBoxFavs.SelectedIndex = found ? foundIndex - 1 : -1;
			}
		}

		private void ListBoxFavs_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The list can raise DrawItem with a negative index, and there is no item to draw for
			// it.
			if (e.Index < 0)
			{
				return;
			}

			var item = listBoxFavs.Items[e.Index];

			// The fill is inset 1 pixel on each side, leaving room for the selection outline drawn
			// over it below.
			var adjustedBounds = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 2, e.Bounds.Height - 2);

			//draw fav
			if (item is ColorTransitionCollection.ColorTransition color)
			{
				// A checkerboard tile is painted under any translucent entry so its alpha can be
				// seen.
				if (color.StartColor.Alpha < 255 || color.EndColor.Alpha < 255)
				{
					using (var backTexture = new TextureBrush(Properties.Resources.TransparentBackgroundTile))
					{
						e.Graphics.FillRectangle(backTexture, e.Bounds);
					}
				}

				using (var gradientTexture = new LinearGradientBrush(e.Bounds, color.StartColor.GetColor(),
					color.EndColor.GetColor(), LinearGradientMode.Horizontal))
				{
					e.Graphics.FillRectangle(gradientTexture, adjustedBounds);
				}
			}
			else
			{
				var itemColor = (SKColor)item;
				if (itemColor.Alpha < 255)
				{
					using (var backTexture = new TextureBrush(Properties.Resources.TransparentBackgroundTile))
					{
						e.Graphics.FillRectangle(backTexture, e.Bounds);
					}
				}

				using (var solidBrush = new SolidBrush(itemColor.GetColor()))
				{
					e.Graphics.FillRectangle(solidBrush, adjustedBounds);
				}
			}

			if (e.State.HasFlag(DrawItemState.Selected))
			{
				using (var selectedPen = new Pen(System.Drawing.Color.Black, 2.0f))
				{
					selectedPen.DashStyle = DashStyle.Dash;
					e.Graphics.DrawRectangle(selectedPen, adjustedBounds);
				}
			}
			else
			{
				// Unselected items get a border in the control's BackColor, which covers a dashed
				// outline left from an earlier selection.
				using (var selectedPen = new Pen(BackColor, 2.0f))
				{
					e.Graphics.DrawRectangle(selectedPen, adjustedBounds);
				}
			}
		}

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

			// Rebuilding the list also selects the newly added entry if it matches the current
			// colors.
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
				// The list box may hide non-opaque entries, so its index can differ from the
				// collection's index; IndexOf maps the selected item back.
				SequenceCollections.ColorTransitions.DeleteTransition(SequenceCollections.ColorTransitions.TransitionList.IndexOf((ColorTransitionCollection.ColorTransition)listBoxFavs.SelectedItem));
			}
			else
			{
				SequenceCollections.ColorTransitions.DeleteColor(SequenceCollections.ColorTransitions.ColorList.IndexOf((SKColor)listBoxFavs.SelectedItem));
			}

			UpdateListBox();
		}

		private void ListBoxFavs_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A cleared selection (-1) leaves the current colors unchanged.
			if (listBoxFavs.SelectedIndex >= 0)
			{
				if (listBoxFavs.SelectedItem is ColorTransitionCollection.ColorTransition transition)
				{
					StartColor = transition.StartColor;
					EndColor = transition.EndColor;
				}
				else if (listBoxFavs.SelectedItem is SKColor color)
				{
					// A single-color favorite sets only StartColor; EndColor then follows it
					// through the getter.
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

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.buttonChooseLeft = new System.Windows.Forms.Button();
			this.buttonCopyLeft = new System.Windows.Forms.Button();
			this.buttonSwap = new System.Windows.Forms.Button();
			this.buttonCopyRight = new System.Windows.Forms.Button();
			this.buttonChooseRight = new System.Windows.Forms.Button();
			this.buttonRandomLeft = new System.Windows.Forms.Button();
			this.buttonRandomCenter = new System.Windows.Forms.Button();
			this.buttonRandomRight = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.radioButtonStatic = new System.Windows.Forms.RadioButton();
			this.radioButtonTransition = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.labelSaved = new System.Windows.Forms.Label();
			this.buttonAddFav = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.listBoxFavs = new ZenriVel.CommonControls.ListBoxReorderable();
			this.buttonTransparentLeft = new System.Windows.Forms.Button();
			this.buttonTransparentRight = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel3.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 6;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 187F));
			this.tableLayoutPanel3.Controls.Add(this.buttonChooseLeft, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.buttonCopyLeft, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.buttonSwap, 2, 1);
			this.tableLayoutPanel3.Controls.Add(this.buttonCopyRight, 3, 1);
			this.tableLayoutPanel3.Controls.Add(this.buttonChooseRight, 4, 1);
			this.tableLayoutPanel3.Controls.Add(this.buttonRandomLeft, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.buttonRandomCenter, 2, 3);
			this.tableLayoutPanel3.Controls.Add(this.buttonRandomRight, 4, 3);
			this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 5, 0);
			this.tableLayoutPanel3.Controls.Add(this.listBoxFavs, 5, 1);
			this.tableLayoutPanel3.Controls.Add(this.buttonTransparentLeft, 0, 4);
			this.tableLayoutPanel3.Controls.Add(this.buttonTransparentRight, 4, 4);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 5;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(749, 170);
			this.tableLayoutPanel3.TabIndex = 1;
			// 
			// buttonChooseLeft
			// 
			this.buttonChooseLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonChooseLeft.Location = new System.Drawing.Point(4, 34);
			this.buttonChooseLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
			this.buttonChooseLeft.Name = "buttonChooseLeft";
			this.buttonChooseLeft.Size = new System.Drawing.Size(102, 31);
			this.buttonChooseLeft.TabIndex = 0;
			this.buttonChooseLeft.Text = "Choose...";
			this.buttonChooseLeft.UseVisualStyleBackColor = true;
			this.buttonChooseLeft.Click += new System.EventHandler(this.ButtonChooseLeft_Click);
			// 
			// buttonCopyLeft
			// 
			this.buttonCopyLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonCopyLeft.Location = new System.Drawing.Point(114, 34);
			this.buttonCopyLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
			this.buttonCopyLeft.Name = "buttonCopyLeft";
			this.buttonCopyLeft.Size = new System.Drawing.Size(102, 31);
			this.buttonCopyLeft.TabIndex = 1;
			this.buttonCopyLeft.Text = "<< Copy";
			this.buttonCopyLeft.UseVisualStyleBackColor = true;
			this.buttonCopyLeft.Click += new System.EventHandler(this.ButtonCopyLeft_Click);
			// 
			// buttonSwap
			// 
			this.buttonSwap.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.buttonSwap.AutoSize = true;
			this.buttonSwap.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonSwap.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.swap_23x17;
			this.buttonSwap.Location = new System.Drawing.Point(266, 42);
			this.buttonSwap.Margin = new System.Windows.Forms.Padding(0);
			this.buttonSwap.Name = "buttonSwap";
			this.buttonSwap.Size = new System.Drawing.Size(29, 23);
			this.buttonSwap.TabIndex = 2;
			this.toolTip1.SetToolTip(this.buttonSwap, "Swap colors");
			this.buttonSwap.UseVisualStyleBackColor = true;
			this.buttonSwap.Click += new System.EventHandler(this.ButtonSwap_Click);
			// 
			// buttonCopyRight
			// 
			this.buttonCopyRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buttonCopyRight.Location = new System.Drawing.Point(346, 34);
			this.buttonCopyRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
			this.buttonCopyRight.Name = "buttonCopyRight";
			this.buttonCopyRight.Size = new System.Drawing.Size(102, 31);
			this.buttonCopyRight.TabIndex = 3;
			this.buttonCopyRight.Text = "Copy >>";
			this.buttonCopyRight.UseVisualStyleBackColor = true;
			this.buttonCopyRight.Click += new System.EventHandler(this.ButtonCopyRight_Click);
			// 
			// buttonChooseRight
			// 
			this.buttonChooseRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buttonChooseRight.Location = new System.Drawing.Point(456, 34);
			this.buttonChooseRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 0);
			this.buttonChooseRight.Name = "buttonChooseRight";
			this.buttonChooseRight.Size = new System.Drawing.Size(102, 31);
			this.buttonChooseRight.TabIndex = 4;
			this.buttonChooseRight.Text = "Choose...";
			this.buttonChooseRight.UseVisualStyleBackColor = true;
			this.buttonChooseRight.Click += new System.EventHandler(this.ButtonChooseRight_Click);
			// 
			// buttonRandomLeft
			// 
			this.buttonRandomLeft.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonRandomLeft.Location = new System.Drawing.Point(4, 99);
			this.buttonRandomLeft.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
			this.buttonRandomLeft.Name = "buttonRandomLeft";
			this.buttonRandomLeft.Size = new System.Drawing.Size(102, 31);
			this.buttonRandomLeft.TabIndex = 6;
			this.buttonRandomLeft.Text = "Random";
			this.buttonRandomLeft.UseVisualStyleBackColor = true;
			this.buttonRandomLeft.Click += new System.EventHandler(this.ButtonRandomLeft_Click);
			// 
			// buttonRandomCenter
			// 
			this.buttonRandomCenter.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonRandomCenter.Location = new System.Drawing.Point(230, 99);
			this.buttonRandomCenter.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
			this.buttonRandomCenter.Name = "buttonRandomCenter";
			this.buttonRandomCenter.Size = new System.Drawing.Size(102, 31);
			this.buttonRandomCenter.TabIndex = 7;
			this.buttonRandomCenter.Text = "Random";
			this.buttonRandomCenter.UseVisualStyleBackColor = true;
			this.buttonRandomCenter.Click += new System.EventHandler(this.ButtonRandomCenter_Click);
			// 
			// buttonRandomRight
			// 
			this.buttonRandomRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.buttonRandomRight.Location = new System.Drawing.Point(456, 99);
			this.buttonRandomRight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
			this.buttonRandomRight.Name = "buttonRandomRight";
			this.buttonRandomRight.Size = new System.Drawing.Size(102, 31);
			this.buttonRandomRight.TabIndex = 8;
			this.buttonRandomRight.Text = "Random";
			this.buttonRandomRight.UseVisualStyleBackColor = true;
			this.buttonRandomRight.Click += new System.EventHandler(this.ButtonRandomRight_Click);
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = global::ZenriVel.MotionEffectUI.Properties.Resources.TransparentBackgroundTile;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tableLayoutPanel3.SetColumnSpan(this.panel1, 5);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(4, 66);
			this.panel1.Margin = new System.Windows.Forms.Padding(4, 1, 4, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(554, 32);
			this.panel1.TabIndex = 5;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel1_Paint);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel1, 3);
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.radioButtonStatic, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.radioButtonTransition, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(238, 31);
			this.tableLayoutPanel1.TabIndex = 13;
			// 
			// radioButtonStatic
			// 
			this.radioButtonStatic.AutoSize = true;
			this.radioButtonStatic.Location = new System.Drawing.Point(143, 6);
			this.radioButtonStatic.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.radioButtonStatic.Name = "radioButtonStatic";
			this.radioButtonStatic.Size = new System.Drawing.Size(89, 19);
			this.radioButtonStatic.TabIndex = 9;
			this.radioButtonStatic.Text = "Single Color";
			this.radioButtonStatic.UseVisualStyleBackColor = true;
			// 
			// radioButtonTransition
			// 
			this.radioButtonTransition.AutoSize = true;
			this.radioButtonTransition.Checked = true;
			this.radioButtonTransition.Location = new System.Drawing.Point(6, 6);
			this.radioButtonTransition.Margin = new System.Windows.Forms.Padding(6, 6, 23, 6);
			this.radioButtonTransition.Name = "radioButtonTransition";
			this.radioButtonTransition.Size = new System.Drawing.Size(108, 19);
			this.radioButtonTransition.TabIndex = 10;
			this.radioButtonTransition.TabStop = true;
			this.radioButtonTransition.Text = "Color Transition";
			this.radioButtonTransition.UseVisualStyleBackColor = true;
			this.radioButtonTransition.CheckedChanged += new System.EventHandler(this.RadioButtonTransition_CheckedChanged);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.labelSaved, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.buttonAddFav, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.buttonDelete, 2, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(562, 7);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(187, 24);
			this.tableLayoutPanel2.TabIndex = 14;
			// 
			// labelSaved
			// 
			this.labelSaved.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelSaved.AutoSize = true;
			this.labelSaved.Location = new System.Drawing.Point(4, 6);
			this.labelSaved.Margin = new System.Windows.Forms.Padding(4, 0, 4, 3);
			this.labelSaved.Name = "labelSaved";
			this.labelSaved.Size = new System.Drawing.Size(97, 15);
			this.labelSaved.TabIndex = 11;
			this.labelSaved.Text = "Saved Transitions";
			// 
			// buttonAddFav
			// 
			this.buttonAddFav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAddFav.AutoSize = true;
			this.buttonAddFav.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonAddFav.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAddFav.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.buttonAddFav.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.plus_16;
			this.buttonAddFav.Location = new System.Drawing.Point(137, 1);
			this.buttonAddFav.Margin = new System.Windows.Forms.Padding(0, 1, 2, 1);
			this.buttonAddFav.Name = "buttonAddFav";
			this.buttonAddFav.Size = new System.Drawing.Size(22, 22);
			this.buttonAddFav.TabIndex = 12;
			this.toolTip1.SetToolTip(this.buttonAddFav, "Add");
			this.buttonAddFav.UseVisualStyleBackColor = false;
			this.buttonAddFav.Click += new System.EventHandler(this.ButtonAddFav_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDelete.AutoSize = true;
			this.buttonDelete.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonDelete.Image = global::ZenriVel.MotionEffectUI.Properties.Resources.DeleteHS;
			this.buttonDelete.Location = new System.Drawing.Point(163, 1);
			this.buttonDelete.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(22, 22);
			this.buttonDelete.TabIndex = 13;
			this.toolTip1.SetToolTip(this.buttonDelete, "Delete");
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
			// 
			// listBoxFavs
			// 
			this.listBoxFavs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxFavs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listBoxFavs.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.listBoxFavs.FormattingEnabled = true;
			this.listBoxFavs.Location = new System.Drawing.Point(566, 34);
			this.listBoxFavs.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.listBoxFavs.Name = "listBoxFavs";
			this.tableLayoutPanel3.SetRowSpan(this.listBoxFavs, 4);
			this.listBoxFavs.Size = new System.Drawing.Size(179, 133);
			this.listBoxFavs.TabIndex = 15;
			this.listBoxFavs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ListBoxFavs_DrawItem);
			// 
			// buttonTransparentLeft
			// 
			this.buttonTransparentLeft.Location = new System.Drawing.Point(4, 136);
			this.buttonTransparentLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.buttonTransparentLeft.Name = "buttonTransparentLeft";
			this.buttonTransparentLeft.Size = new System.Drawing.Size(102, 31);
			this.buttonTransparentLeft.TabIndex = 16;
			this.buttonTransparentLeft.Text = "Transparent";
			this.buttonTransparentLeft.UseVisualStyleBackColor = true;
			this.buttonTransparentLeft.Click += new System.EventHandler(this.ButtonTransparentStart_Click);
			// 
			// buttonTransparentRight
			// 
			this.buttonTransparentRight.Location = new System.Drawing.Point(456, 136);
			this.buttonTransparentRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.buttonTransparentRight.Name = "buttonTransparentRight";
			this.buttonTransparentRight.Size = new System.Drawing.Size(102, 31);
			this.buttonTransparentRight.TabIndex = 17;
			this.buttonTransparentRight.Text = "Transparent";
			this.buttonTransparentRight.UseVisualStyleBackColor = true;
			this.buttonTransparentRight.Click += new System.EventHandler(this.ButtonTransparentEnd_Click);
			// 
			// GradientPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel3);
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.Name = "GradientPicker";
			this.Size = new System.Drawing.Size(749, 170);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private TableLayoutPanel tableLayoutPanel3;
		private Button buttonChooseLeft;
		private Button buttonCopyLeft;
		private Button buttonSwap;
		private Button buttonCopyRight;
		private Button buttonChooseRight;
		private Button buttonRandomLeft;
		private Button buttonRandomCenter;
		private Button buttonRandomRight;
		private Panel panel1;
		/// <summary>
		/// Read only while in transition mode; see EndColor.
		/// </summary>
		private SKColor endColor = SKColor.Empty;
		private RadioButton radioButtonStatic;
		private RadioButton radioButtonTransition;
		private Label labelSaved;
		private TableLayoutPanel tableLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel2;
		private Button buttonAddFav;
		private ListBoxReorderable listBoxFavs;
		private Button buttonDelete;
		private ToolTip toolTip1;
		private IContainer components;
		/// <summary>
		/// One Random instance serves every click.
		/// </summary>
		private readonly Random random = new Random();
		/// <summary>
		/// Used as the favorites label in transition mode.
		/// </summary>
		private const string sTransitionLabel = "Saved Transitions";
		/// <summary>
		/// Used as the favorites label in single-color mode.
		/// </summary>
		private const string sSingleLabel = "Saved Colors";
		private Button buttonTransparentLeft;
		private Button buttonTransparentRight;
	}
}
