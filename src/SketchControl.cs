/*
 * Provides a WinForms editor for sketches: a tree of groups and their paths, a Skia canvas that
 * draws them, editors for group parameters, and keyboard commands for editing. The tree selection
 * drives everything. SelectedPaths turns the selected nodes into paths, and the paint handler and
 * the move, scale and rotate commands all act on that set. ProcessCmdKey sends keys one of two
 * ways: while pathNodeBeingDrawn is set they edit the path being drawn, otherwise they transform
 * the selection. Rotations are recorded in undoRedoManager as paired do/undo callbacks, and each
 * edit ends with OnPathUpdated, which notifies listeners and repaints.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using ZenriVel.CommonControls.TreeViewAdv;
using ZenriVel.CommonControls.TreeViewAdv.NodeControls;
using ZenriVel.DotNetShared;
using ZenriVel.DotNetShared.TreeViewAdvModel;
using ZenriVel.OpenGL;
using ZenriVel.Sequence;
using ZenriVel.Sequence.MotionEffects;
using Microsoft.Extensions.Logging;
using SkiaSharp;
using SkiaSharp.Views.Desktop;
using static SkiaSharp.SKPath;
using Message = System.Windows.Forms.Message;

// ReSharper disable InlineTemporaryVariable
// ReSharper disable StringLiteralTypo
// ReSharper disable IdentifierTypo

namespace ZenriVel.MotionEffectUI
{
	[SuppressMessage("Interoperability", "CA1416:Validate platform compatibility", Justification = "<Pending>")]
	public partial class SketchControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Radius in pixels of each vertex handle that DrawPath draws; the same radius is used for
		/// the fill and the outline.
		/// </summary>
		private const int PointRadius = 5;
		private const string DialogCaption = "Sketch";
		/// <summary>
		/// Angle in radians applied by one Ctrl+Right press; Ctrl+Left applies the negated value.
		/// </summary>
		private const double RotateAmount = 0.06283185307179587;
		/// <summary>
		/// Scale factor for one Ctrl+Up press; ScaleDownAmount is close to its reciprocal (1 / 1.01
		/// ≈ 0.990099), so one press up and one press down nearly restore the original size.
		/// </summary>
		private const float ScaleUpAmount = 1.01f;
		private const float ScaleDownAmount = 0.990099f;
		/// <summary>
		/// Holds paired do/undo callbacks; Reset clears it, and the constructor wires its
		/// stack-status events.
		/// </summary>
		private readonly UndoRedoManager undoRedoManager = new();

		/// <summary>
		/// Root nodes are treated as groups and their SketchPath children as paths; GetAllPaths and
		/// Reset rely on this two-level shape.
		/// </summary>
		private readonly TreeModel treeModel;
		private readonly ILogger logger = Global.LogFactory.CreateLogger<SketchControl>();
		private readonly ParmColorsUI colors;
		private readonly ParmStartStopUI strokeWidth;
		private readonly ParmStartStopUI dashOn;
		private readonly ParmStartStopUI dashOff;
		private readonly ParmStartStopUI speed;
		private readonly ParmStartStopUI progress;
		private readonly ParmStartStopUI miterLimit;
		private readonly ParmStartStopUI blur;
		private readonly ParmStartStopUI chaseLength; 
		private readonly ParmEnumUI chaseType;
		private readonly ParmEnumUI pattern;
		private readonly ParmEnumUI lineCap;
		private readonly ParmEnumUI combine;
		private readonly ParmBoolUI isFill;

		/// <summary>
		/// Placeholder group that the parameter editors are bound to when they are built, before
		/// any real group is selected.
		/// </summary>
		private readonly SketchGroup nothingSelectedGroup;
		/// <summary>
		/// Cursor position used by DrawPath for the dashed line from the last placed point while a
		/// path is being drawn.
		/// </summary>
		private Point lastMousePosition = Point.Empty;
		private readonly List<SketchGroup> multiGroupEdit = [];
		private SKBitmap? backgroundBitmap;
		/// <summary>
		/// Opacity of the background image: 0xFF shows it fully and lower values wash it toward
		/// white in the paint handler; SetBackground resets it to 0xFF.
		/// </summary>
		private byte backgroundAlpha = 0xFF;
		private IMoveInfo? dragInfo;
		private SketchPath.PointInfo lastMouseDownPoint;
		private string? lastFontName;
		private Size lastParentSize;
		private bool havePainted = false;


		private SketchMode newPathDrawMode;
		/// <summary>
		/// Non-null only while a path is being drawn; IsDrawing, UpdateButtons and ProcessCmdKey
		/// all switch behaviour on it.
		/// </summary>
		private SketchPath? pathNodeBeingDrawn;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTree;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonEnd;
		private System.Windows.Forms.ToolStripButton toolStripButtonClose;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonPaths;
		private System.Windows.Forms.ToolStripMenuItem deleteSelectedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearAllToolStripMenuItem;
		private ZenriVel.OpenGL.SKHybridControl skglControlDraw;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripVertex;
		private System.Windows.Forms.ToolStripMenuItem insertVertexBeforeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem insertVertexAfterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteVertexToolStripMenuItem;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonStart;
		private System.Windows.Forms.ToolStripMenuItem smoothCurveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem straightLinesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mixedLinesAndCurvesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem convertToToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ConvertToSmoothToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ConvertToStraightLinesToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem addShapeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem extendToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButtonUndo;
		private System.Windows.Forms.ToolStripButton toolStripButtonRedo;
		private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scaleRotateToolStripMenuItem;
		private ZenriVel.CommonControls.TreeViewAdv.TreeViewAdv treeViewPaths;
		private System.Windows.Forms.ToolStripMenuItem tempBackgroundToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBackgroundPct100;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBackgroundPct80;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBackgroundPct60;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBackgroundPct40;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBackgroundPct20;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBackgroundPct0;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripMenuItem addGroupToolStripMenuItem;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelGroupSettings;
		private System.Windows.Forms.ToolStripMenuItem addCharacterOrSymbolFromFontToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripTree;
		private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem addSVGToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem formatToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem alignToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignLefts;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignCenters;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignRights;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignTops;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignMiddles;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlignBottoms;
		private System.Windows.Forms.ToolStripMenuItem horizontalSpacingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHSpacingEqual;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHSpacingRemove;
		private System.Windows.Forms.ToolStripMenuItem verticalSpacingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVSpacingEqual;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVSpacingRemove;
		private System.Windows.Forms.ToolStripMenuItem rotationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRotateRight;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRotateLeft;
		private System.Windows.Forms.ToolStripMenuItem moveToCenterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flipToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flipHorizontalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flipVerticalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reverseToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem staggerGroupsToolStripMenuItem;
		private System.Windows.Forms.CheckBox checkBoxMultiGroup;


		/// <summary>
		/// InitializeComponent must run first so the tree, layout panel and toolbar exist before
		/// they are used. A null model is replaced by an empty one. The editors are created inside
		/// SuspendLayout/ResumeLayout so the panel lays out once. Change handlers are attached only
		/// after the editors exist and UpdateGroupControls has run. Reset comes last to attach the
		/// model and pick an initial selection.
		/// </summary>
		public SketchControl(TreeModel treeModel)
		{
			InitializeComponent();
			// Each tree row shows the node's Text property.
			treeViewPaths.NodeControls.Add(new NodeTextBox { DataPropertyName = "Text" });
			this.treeModel = treeModel ?? new TreeModel();

			nothingSelectedGroup = new SketchGroup {Name = "Nothing"};

			SuspendLayout();
			colors = new ParmColorsUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.Colors);
			pattern = new ParmEnumUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.Pattern);
			strokeWidth = new ParmStartStopUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.StrokeWidth);
			dashOn = new ParmStartStopUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.DashOn);
			dashOff = new ParmStartStopUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.DashOff);
			speed = new ParmStartStopUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.DashSpeed);
			chaseType = new ParmEnumUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.Chase);
			chaseLength = new ParmStartStopUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.ChaseLength);
			blur = new ParmStartStopUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.Blur);
			progress = new ParmStartStopUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.Progress);
			combine = new ParmEnumUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.Combine);
			lineCap = new ParmEnumUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.LineCap);
			miterLimit = new ParmStartStopUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.MiterLimit);
			isFill = new ParmBoolUI(tableLayoutPanelGroupSettings, nothingSelectedGroup.IsFill);
			UpdateGroupControls();
			ResumeLayout(true);

			colors.ColorChanged += Colors_ColorChanged;
			pattern.ValueChanged += Pattern_ValueChanged;
			strokeWidth.ValueChanged += StrokeWidth_ValueChanged;
			dashOn.ValueChanged += DashOn_ValueChanged;
			dashOff.ValueChanged += DashOff_ValueChanged;
			speed.ValueChanged += Speed_ValueChanged;
			chaseType.ValueChanged += ChaseType_ValueChanged;
			chaseLength.ValueChanged += ChaseLength_ValueChanged;
			blur.ValueChanged += Blur_ValueChanged;
			progress.ValueChanged += Progress_ValueChanged;
			combine.ValueChanged += Combine_ValueChanged;
			lineCap.ValueChanged += LineCap_ValueChanged;
			miterLimit.ValueChanged += MiterLimit_ValueChanged;
			isFill.CheckedChanged += IsFill_CheckedChanged;
			checkBoxMultiGroup.CheckedChanged += CheckBoxMultiGroup_CheckedChanged;
			undoRedoManager.UndoStackStatusChanged += UndoRedo_UndoStackStatusChanged;
			undoRedoManager.RedoStackStatusChanged += UndoRedo_RedoStackStatusChanged;
			Reset();
		}

		private bool IsDrawing => pathNodeBeingDrawn != null;


		/// <summary>
		/// Null unless exactly one node is selected; with two nodes selected this is null, so
		/// SelectedPath is null as well.
		/// </summary>
		private ModelNode? SelectedModelNode => treeViewPaths.SelectedNodes.Count == 1 ? treeViewPaths.SelectedNodes[0].Tag as ModelNode : null;

		private IEnumerable<ModelNode> SelectedModelNodes
		{
			get
			{
				foreach (var nodeAdv in treeViewPaths.SelectedNodes)
				{
					if (nodeAdv.Tag is ModelNode node)
					{
						yield return node;
					}
				}
			}
		}

		/// <summary>
		/// Nodes deeper than level 1 are mapped to their parent's tag and level-1 nodes to their
		/// own tag. Only SketchGroup values are kept, each once, so selecting a group together with
		/// two of its paths yields that group a single time.
		/// </summary>
		private IEnumerable<SketchGroup> SelectedGroupNodes
		{
			get
			{
				return treeViewPaths.SelectedNodes.Select(n =>
				{
					if (n.Level > 1)
					{
						return n.Parent?.Tag;
					}

					return n.Tag;

				}).OfType<SketchGroup>().Distinct();
			}
		}

		private SketchPath? SelectedPath => SelectedModelNode as SketchPath;

		/// <summary>
		/// A selected path is yielded directly, and a selected group is expanded into all of its
		/// paths, so selecting a group acts on every path in it.
		/// </summary>
		private IEnumerable<SketchPath> SelectedPaths
		{
			get
			{
				foreach (var selectedNode in treeViewPaths.SelectedNodes)
				{
					if (selectedNode.Tag is SketchPath node)
					{
						yield return node;
					}
					else if (selectedNode.Tag is SketchGroup group)
					{
						foreach (var p in group.Paths)
						{
							yield return p;
						}

					}
				}
			}
		}

		/// <summary>
		/// End and Close are usable only while drawing, and Start only when not drawing.
		/// </summary>
		private void UpdateButtons()
		{
			toolStripButtonEnd.Enabled = IsDrawing;
			toolStripButtonClose.Enabled = IsDrawing;
			toolStripSplitButtonStart.Enabled = !IsDrawing;
		}

		/// <summary>
		/// Walks exactly two levels. The foreach casts each root node to ModelNode, and only
		/// SketchPath children of those nodes are yielded.
		/// </summary>
		private IEnumerable<SketchPath> GetAllPaths()
		{
			foreach (ModelNode g in treeModel.Root.Nodes)
			{
				foreach (SketchPath p in g.Nodes.OfType<SketchPath>())
				{
					yield return p;
				}
			}
		}

		public event EventHandler? PathUpdated;

		/// <summary>
		/// Clears the undo history, drops any background, attaches the model only if none is set,
		/// and expands the tree. If the selection is not exactly one path, it selects the first
		/// child of the first root node that has children, e.g. the first path of the first
		/// non-empty group.
		/// </summary>
		public void Reset()
		{
			undoRedoManager.ClearUndoRedo();
			SetBackground(null);
			treeViewPaths.SuspendLayout();
			if (treeViewPaths.Model == null)
			{
				treeViewPaths.Model = treeModel;
			}

			treeViewPaths.ExpandAll();
			if (SelectedPath == null)
			{
				var node = treeViewPaths.Root.Children.FirstOrDefault(n => n.HasChildren);
				if (node != null)
				{
					node.Children[0].IsSelected = true;
				}
			}

			treeViewPaths.ResumeLayout();
			UpdateButtons();
		}

		/// <summary>
		/// Listeners are notified before the canvas is invalidated, so the repaint follows the
		/// update.
		/// </summary>
		private void OnPathUpdated()
		{
			PathUpdated?.Invoke(this, EventArgs.Empty);
			InvalidateCanvas();
		}

		/// <summary>
		/// Cancelling the dialog leaves the current background untouched; a decode exception is
		/// reported in a message box, and the previous background stays.
		/// </summary>
		private void SelectBackground()
		{
			using var openFileDialog = new OpenFileDialog
			{
				CheckFileExists = true,
				Multiselect = false,
				Filter = @"Picture File (*.jpg, *.bmp, *.png)|*.jpg;*.bmp;*.png"
			};

			if (openFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			try
			{
				SetBackground(SKBitmap.Decode(openFileDialog.FileName));
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to load\n\n" + openFileDialog.FileName + "\n\n" + ex.Message);
			}
		}


		private void SetToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SelectBackground();
		}

		private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetBackground(null);
		}

		/// <summary>
		/// Each percentage item carries its alpha as a decimal string in Tag; a tag that does not
		/// parse as a byte is ignored.
		/// </summary>
		private void ToolStripMenuItemBackgroundPct_Click(object sender, EventArgs e)
		{
			if (sender is ToolStripMenuItem menuItem && menuItem.Tag is string s && byte.TryParse(s, out var b))
			{
				backgroundAlpha = b;
				InvalidateCanvas();
			}
		}

		private void ToolStripDropDownButtonPaths_DropDownOpening(object sender, EventArgs e)
		{
			FinishDrawing(false);
		}

		/// <summary>
		/// Checks the item whose Tag string equals the current alpha, e.g. alpha 255 checks the
		/// item tagged "255". The ordinal comparison means a tag must match digit for digit. Every
		/// item is disabled when there is no background.
		/// </summary>
		private void TempBackgroundToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			var currentValue = backgroundAlpha.ToString();
			bool hasBackground = backgroundBitmap != null;
			foreach (var menuItem in tempBackgroundToolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>())
			{
				if (menuItem.Tag is string s)
				{
					menuItem.Checked = s.Equals(currentValue, StringComparison.Ordinal);
					menuItem.Enabled = hasBackground;
				}
			}

			clearToolStripMenuItem1.Enabled = hasBackground;
		}


		/// <summary>
		/// The new bitmap is stored before the old one is disposed, and alpha is reset to full for
		/// every new or cleared background.
		/// </summary>
		private void SetBackground(SKBitmap? bitmap)
		{
			var oldBitmap = backgroundBitmap;
			backgroundBitmap = bitmap;
			backgroundAlpha = 0xFF;
			oldBitmap?.Dispose();
			InvalidateCanvas();
		}

		/// <summary>
		/// Draws in layers: a white fill, the background stretched to the full surface, unselected
		/// paths in light grey, and then the selected paths in black so they sit on top.
		/// </summary>
		private void SkglControlDraw_PaintSurface(object sender, SKPaintSurfaceEventArgs e)
		{
			var surface = e.Surface!;
			var w = e.Info.Width;
			var h = e.Info.Height;
			var canvas = surface.Canvas;
			using SKPaint paint = new();
			paint.Color = SKColors.White;
			paint.Style = SKPaintStyle.Fill;
			canvas.DrawPaint(paint);
			if (backgroundBitmap != null)
			{
				SKRect rect = SKRect.Create(w, h);
				canvas.DrawBitmap(backgroundBitmap, rect, null);
				if (backgroundAlpha < 0xFF)
				{
					// The Lighten blend keeps the brighter of the two colours per channel. For
					// alpha 153 the grey is 102, so darker pixels rise to 102 and brighter ones
					// are unchanged; alpha 0 gives 255, which turns the background fully white.
					byte factor = (byte)(255 - backgroundAlpha);
					paint.Color = new SKColor(factor, factor, factor);
					paint.BlendMode = SKBlendMode.Lighten;
					canvas.DrawRect(rect, paint);
				}
			}

			List<SketchPath> selectedPaths = SelectedPaths.ToList();
			foreach (var p in GetAllPaths())
			{
				if (!selectedPaths.Contains(p))
				{
					DrawPath(canvas, p, w, h, false, false);
				}
			}

			// Vertex handles appear only when exactly one path is selected; with several selected,
			// only their outlines are drawn.
			bool drawPoints = selectedPaths.Count == 1;
			foreach (var p in selectedPaths)
			{
				DrawPath(canvas, p, w, h, true, drawPoints);
			}

			canvas.Flush();
		}

		/// <summary>
		/// Each scaled point stores its end point at index 0. Two points form a quad or conic whose
		/// control point is index 1. Three points form a cubic whose control points are index 2
		/// (near the previous end) and index 1 (near this end). Other counts add no segment, but
		/// lastPt still advances to index 0.
		/// </summary>
		private void DrawPath(SKCanvas canvas, SketchPath path, int width, int height, bool isSelected, bool drawPoints)
		{
			SketchPoint[] scaledPoints = path.GetScaledPoints(width, height);
			using SKPath linePath = new();
			using SKPath ctrlPath = new();
			using SKPaint paint = new();
			SKPoint lastPt =  SKPoint.Empty;
			// The first point only starts the figure; its segment data is not used.
			if (scaledPoints.Length > 0)
			{
				lastPt = scaledPoints[0].LinePoint;
				linePath.MoveTo(lastPt);
			}

			for (int i = 1; i < scaledPoints.Length; ++i)
			{
				var p = scaledPoints[i];
				switch (p.PointCount)
				{
					case 1:
						linePath.LineTo(p[0]);
						break;
					case 2:
						if (p.IsConic)
						{
							linePath.ConicTo(p[1], p[0], p.Weight);
						}
						else
						{
							linePath.QuadTo(p[1], p[0]);
						}

						break;
					case 3:
						linePath.CubicTo(p[2], p[1], p[0]);
						// For a selected path not in Line mode, the control lines run from the
						// previous end point to the first control point and from this end point to
						// the second.
						if (isSelected && path.DrawMode != SketchMode.Line)
						{
							ctrlPath.MoveTo(lastPt);
							ctrlPath.LineTo(p[2]);
							ctrlPath.MoveTo(p[0]);
							ctrlPath.LineTo(p[1]);
						}

						break;
				}

				lastPt = p[0];
			}

			paint.Color = isSelected ? SKColors.Black : SKColors.LightGray;
			paint.Style = SKPaintStyle.Stroke;
			canvas.DrawPath(linePath, paint);

			// The dash is set after the outline has been stroked, so only the control lines and
			// the drawing guide line are dashed, 6 pixels on and 6 off.
			paint.PathEffect = SKPathEffect.CreateDash(new float[] {6, 6}, 0);

			if (ctrlPath.PointCount > 0)
			{
				paint.Color = SKColors.Blue;
				canvas.DrawPath(ctrlPath, paint);
			}

			if (drawPoints)
			{
				// While this path is being drawn, a guide line runs from its last end point to the
				// cursor.
				if (path == pathNodeBeingDrawn && scaledPoints.Length > 0)
				{
					paint.Color = SKColors.Black;
					canvas.DrawLine(lastPt.X, lastPt.Y, lastMousePosition.X, lastMousePosition.Y, paint);
				}

				using SKPaint borderPaint = new();
				borderPaint.Style = SKPaintStyle.Stroke;
				borderPaint.Color = SKColors.Black;
				using SKPaint fillPaint = new();
				fillPaint.Style = SKPaintStyle.Fill;


				for (int index = 0; index < scaledPoints.Length; index++)
				{
					var point = scaledPoints[index];
					// MaxVisiblePoints caps how many handles each point shows; e.g. with a cap of
					// 1 only end points get circles, even on curves.
					for (int pointIndex = 0, count = Math.Min(path.MaxVisiblePoints, point.PointCount); pointIndex < count; ++pointIndex)
					{
						// Control handles are blue on cubics and DodgerBlue on quads or conics.
						// The start end point is lime and the final end point red, and on a closed
						// path the final end point gets no circle. All other end points are white.
						if (pointIndex > 0)
						{
							fillPaint.Color = count == 3 ? SKColors.Blue : SKColors.DodgerBlue;
						}
						else if (index == 0)
						{
							fillPaint.Color = SKColors.Lime;
						}
						else if (index == (scaledPoints.Length - 1))
						{
							if (path.IsClosed)
							{
								continue;
							}

							fillPaint.Color = SKColors.Red;
						}
						else
						{
							fillPaint.Color = SKColors.White;
						}

						canvas.DrawCircle(point[pointIndex], PointRadius, fillPaint);
						canvas.DrawCircle(point[pointIndex], PointRadius, borderPaint);
					}
				}
			}
		}


		/// <summary>
		/// Keys are handled here only when the canvas or a child of it has focus; otherwise normal
		/// processing applies. Returning true marks a key as consumed, so it does not reach other
		/// controls.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			Debug.WriteLine(keyData);
			if (ActiveControl != skglControlDraw && ActiveControl?.Parent != skglControlDraw)
			{
				return base.ProcessCmdKey(ref msg, keyData);
			}

			// While drawing, Backspace removes the last point, Enter finishes with true, and
			// Escape or Space finish with false. Every other key falls through to default
			// handling.
			if (IsDrawing)
			{
				switch (keyData)
				{
					case Keys.Back:
						SelectedPath?.RemoveLastPoint();
						InvalidateCanvas();
						break;

					case Keys.Enter:
						FinishDrawing(true);
						OnPathUpdated();
						break;

					case Keys.Escape:
					case Keys.Space:
						FinishDrawing(false);
						OnPathUpdated();
						break;

					default:
						return base.ProcessCmdKey(ref msg, keyData);
				}

				return true;
			}

			// When not drawing, plain arrows move the selection by one unit, Ctrl+Up/Down scale
			// it, Ctrl+Right/Left rotate it, and Ctrl+Z, Ctrl+Y and Ctrl+A undo, redo and select
			// all groups.
			switch (keyData)
			{
				case Keys.Left:
					MoveSelectedItems(-1, 0);
					break;
				case Keys.Right:
					MoveSelectedItems(1, 0);
					break;
				case Keys.Up:
					MoveSelectedItems(0, -1);
					break;
				case Keys.Down:
					MoveSelectedItems(0, 1);
					break;
				case Keys.Control | Keys.Up:
					ScaleSelectedItems(ScaleUpAmount, ScaleUpAmount);
					break;
				case Keys.Control | Keys.Down:
					ScaleSelectedItems(ScaleDownAmount, ScaleDownAmount);
					break;
				case Keys.Control | Keys.Right:
					RotateBy(RotateAmount);
					break;
				case Keys.Control | Keys.Left:
					RotateBy(-RotateAmount);
					break;
				case Keys.Control|Keys.Y:
					Redo();
					break;
				case Keys.Control|Keys.Z:
					Undo();
					break;
				case Keys.Control|Keys.A:
					SelectAllGroups();
					break;
				default:
					return base.ProcessCmdKey(ref msg, keyData);
			}

			return true;
		}

		/// <summary>
		/// Selects every root node; because SelectedPaths expands groups, this brings every path
		/// under the root groups into the selection.
		/// </summary>
		private void SelectAllGroups()
		{
			treeViewPaths.ClearSelection();
			foreach (TreeNodeAdv node in treeViewPaths.Root.Children)
			{
				node.IsSelected = true;
			}
		}

		/// <summary>
		/// Returns early when nothing is selected, so no empty operation is recorded. The paths are
		/// copied into an array so the same set is rotated back on undo, even if the selection
		/// changes later.
		/// </summary>
		private void RotateBy(double deltaRadians)
		{
			var paths = SelectedPaths.ToArray();

			if (paths.Length == 0)
			{
				return;
			}

			RotateInfo rotateInfo = new RotateInfo(paths, deltaRadians);
			RotateWithUndo(rotateInfo);
			OnPathUpdated();
		}

		/// <summary>
		/// Reverses a rotation and pushes RotateWithUndo with the same info, so undo and redo can
		/// alternate indefinitely; e.g. +0.06 is undone by -0.06, and redoing applies +0.06 again.
		/// </summary>
		private void UndoRotate(RotateInfo rotateInfo)
		{
			RotateGroup(rotateInfo.Paths, -rotateInfo.DeltaRadians);
			undoRedoManager.Push(RotateWithUndo, rotateInfo);
		} 

		/// <summary>
		/// Applies the rotation and pushes UndoRotate as its reverse; RotateBy and UndoRotate both
		/// call it.
		/// </summary>
		private void RotateWithUndo(RotateInfo rotateInfo)
		{
			RotateGroup(rotateInfo.Paths, rotateInfo.DeltaRadians);
			undoRedoManager.Push(UndoRotate, rotateInfo);
		}

		/// <summary>
		/// Rotates all paths about the centre of their combined bounds, so the group turns as one
		/// unit rather than each path around its own centre. The bounds are measured once before
		/// anything moves; for bounds spanning x 0–10 and y 0–4 the pivot is (5, 2). The paths are
		/// shifted to the origin, rotated, and shifted back.
		/// </summary>
		private static void RotateGroup(IReadOnlyList<SketchPath> paths, double deltaRadians)
		{
			var bounds = PathBounds(paths);
			var centerX = bounds.MidX;
			var centerY = bounds.MidY;
			foreach (var p in paths)
			{
				p.Translate(-centerX,-centerY);
			}

			foreach (var p in paths)
			{
				p.Rotate(deltaRadians);
			}

			foreach (var p in paths)
			{
				p.Translate(centerX,centerY);
			}
		}
	}
}
