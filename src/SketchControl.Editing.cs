/*
 * Handles editing in the sketch canvas and its path tree: drawing new paths from mouse clicks,
 * dragging whole paths or single vertices, scaling, moving, reversing, deleting, renaming, and
 * copying group style settings from the property controls into the selected groups. Canvas
 * positions become 0..1 fractions of the control size before any path is changed. Most edits come
 * as pairs of methods that each apply a change and then push the other onto undoRedoManager with
 * the same info object, so whichever runs registers its opposite. pathNodeBeingDrawn, dragInfo and
 * lastMouseDownPoint are shared state set by the mouse handlers and cleared by FinishDrawing,
 * StopDragging and each new mouse press.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using ZenriVel.CommonControls;
using ZenriVel.CommonControls.TreeViewAdv;
using ZenriVel.DotNetShared.TreeViewAdvModel;
using ZenriVel.DotNetShared.UndoRedoManager;
using ZenriVel.Sequence.MotionEffects;

using SkiaSharp;

namespace ZenriVel.MotionEffectUI;

public partial class SketchControl : UserControl
{
	private void ScaleSelectedItems(float scaleX, float scaleY)
	{
		// Copies the selection into an array so the same paths are scaled and later unscaled even
		// if the selection changes.
		SketchPath[] paths = [.. SelectedPaths];
		if (paths.Length == 0) return;

		// The ScaleInfo keeps the paths and both factors for the undo pair below.
		ScaleInfo scaleInfo = new(paths, scaleX, scaleY);
		ScaleWithUndo(scaleInfo);
		OnPathUpdated();
	}

	private void UndoScale(ScaleInfo scaleInfo)
	{
		// Reverses a scale by applying the reciprocal factors: a scale of 2 is undone with 0.5.
		// This assumes both factors are nonzero.
		ScaleGroup(scaleInfo.Paths, 1 / scaleInfo.ScaleX, 1 / scaleInfo.ScaleY);
		undoRedoManager.Push(ScaleWithUndo, scaleInfo, "Scale");
	}

	private void ScaleWithUndo(ScaleInfo scaleInfo)
	{
		ScaleGroup(scaleInfo.Paths, scaleInfo.ScaleX, scaleInfo.ScaleY);
		undoRedoManager.Push(UndoScale, scaleInfo, "Scale");
	}

	private static void ScaleGroup(IReadOnlyList<SketchPath> paths, float scaleX, float scaleY)
	{
		// The pivot is the centre of the union of all paths' bounds, so the group scales as one
		// shape rather than each path about its own centre.
		SKRect bounds = PathBounds(paths);
		float centerX = bounds.MidX;
		float centerY = bounds.MidY;
		// Shifting the pivot to the origin, scaling, then shifting back scales about the pivot.
		// With midX 0.4 and scaleX 2, a point at 0.6 becomes 0.2, then 0.4, then 0.8. Scaling
		// about the centre leaves the centre in place, so UndoScale pivots at the same point.
		foreach (SketchPath path in paths) path.Translate(-centerX, -centerY);
		foreach (SketchPath path in paths) path.Scale(scaleX, scaleY);
		foreach (SketchPath path in paths) path.Translate(centerX, centerY);
	}

	private static SKRect PathBounds(IReadOnlyList<SketchPath> paths)
	{
		// An empty list yields SKRect.Empty; otherwise the result grows from the first path's
		// bounds by union with each of the others.
		if (paths.Count == 0) return SKRect.Empty;

		SKRect bounds = paths[0].GetBounds();
		for (int i = 1; i < paths.Count; i++) bounds.Union(paths[i].GetBounds());
		return bounds;
	}

	private void MoveSelectedItems(int dirX, int dirY)
	{
		SketchPath[] paths = [.. SelectedPaths];
		if (paths.Length == 0) return;

		// Each direction unit is 0.01 of the canvas, so dirX of -1 moves one hundredth of the
		// width to the left.
		float stepX = 0.01f * dirX;
		float stepY = 0.01f * dirY;

		// The anchor starts at 0.5, so the clamp to 0..1 in MoveWithBoundsCheck never cuts a 0.01
		// step short; only the paths' own bounds check can limit it.
		MoveInfo moveInfo = new(paths, 0.5f, 0.5f);
		moveInfo.MoveRelative(stepX, stepY);

		// The move has already been applied, so only its undo is pushed.
		undoRedoManager.Push(UndoMove, moveInfo, "move");
		OnPathUpdated();
	}

	private void SkglControlDraw_MouseDown(object? sender, MouseEventArgs e)
	{
		// Converts the click to a fraction of the canvas: x 200 on an 800 pixel wide control gives
		// 0.25.
		float changeX = e.X / (float)skglControlDraw.Width;
		float changeY = e.Y / (float)skglControlDraw.Height;

		// Cleared on every press so the vertex context menu only reacts to a point hit by this
		// press.
		lastMouseDownPoint = null;

		if (pathNodeBeingDrawn is not null && e.Button == MouseButtons.Left)
		{
			SKPoint point = new(changeX, changeY);

			// Shift is tested before Control, so holding both adds a quadratic segment. Without a
			// modifier, or outside LinesAndCurves mode, a straight LineTo point is added.
			bool mixedMode = pathNodeBeingDrawn.SegmentCount >= 0 && pathNodeBeingDrawn.DrawMode == SketchMode.LinesAndCurves;

			if (mixedMode && ModifierKeys.HasFlag(Keys.Shift))
			{
				pathNodeBeingDrawn.AddQuad(point);
			}
			else if (mixedMode && ModifierKeys.HasFlag(Keys.Control))
			{
				pathNodeBeingDrawn.AddCubic(point);
			}
			else
			{
				pathNodeBeingDrawn.Add(SketchPoint.LineTo(point));
			}

			OnPathUpdated();
			return;
		}

		// The hit test runs before the button check so a right click also records which vertex it
		// landed on, for ContextMenuStripVertex_Opening. It only runs when exactly one path is
		// selected.
		SketchPath[] selectedPaths = [.. SelectedPaths];
		if (selectedPaths.Length == 0) return;

		if (selectedPaths.Length == 1)
		{
			lastMouseDownPoint = selectedPaths[0].GetPointIndex(e.X, e.Y, skglControlDraw.Width, skglControlDraw.Height);
		}

		if (e.Button != MouseButtons.Left) return;

		if (lastMouseDownPoint is not null && lastMouseDownPoint.OnPoint)
		{
			// Unit scale returns the point in 0..1 coordinates, the same space MovePointInfo
			// clamps and writes back, so its start is the vertex's original position.
			SKPoint start = lastMouseDownPoint.SketchPath.GetScaledPoints(1, 1)[lastMouseDownPoint.ArrayIndex][lastMouseDownPoint.PointIndex];
			dragInfo = new MovePointInfo(lastMouseDownPoint, start.X, start.Y);
			skglControlDraw.Cursor = Cursors.SizeAll;
		}
		else
		{
			// Anchoring at the mouse's fractional position lets each later mouse move translate
			// the paths by the distance the mouse has travelled.
			dragInfo = new MoveInfo(selectedPaths, changeX, changeY);
			skglControlDraw.Cursor = Cursors.SizeAll;
		}
	}

	private void SkglControlDraw_MouseUp(object? sender, MouseEventArgs e)
	{
		StopDragging();
	}

	private void SkglControlDraw_MouseMove(object? sender, MouseEventArgs e)
	{
		if (IsDrawing)
		{
			// While drawing, only the latest pointer position is stored and the canvas repainted;
			// no path changes until a click.
			lastMousePosition = e.Location;
			InvalidateCanvas();
			return;
		}

		if (dragInfo is not null)
		{
			float changeX = e.X / (float)skglControlDraw.Width;
			float changeY = e.Y / (float)skglControlDraw.Height;

			// The drag receives the absolute mouse fraction and works out the movement itself from
			// its own last position.
			dragInfo.MoveWithBoundsCheck(changeX, changeY);

			OnPathUpdated();
			return;
		}

		SketchPath? selectedPath = SelectedPath;
		if (selectedPath is not null)
		{
			// With nothing being drawn or dragged, hovering over a vertex of the selected path
			// switches to the move cursor.
			SketchPath.PointInfo pointInfo = selectedPath.GetPointIndex(e.X, e.Y, skglControlDraw.Width, skglControlDraw.Height);

			skglControlDraw.Cursor = pointInfo.OnPoint ? Cursors.SizeAll : Cursors.Default;
		}
	}

	private void SkglControlDraw_MouseLeave(object? sender, EventArgs e)
	{
		// Leaving the canvas ends a drag just as a button release does, so the drag is closed and
		// recorded once.
		StopDragging();
	}

	private void StopDragging()
	{
		if (dragInfo is not null)
		{
			// A whole drag, however many mouse moves it took, becomes one undo entry. Nulling
			// dragInfo afterwards keeps a later MouseUp or MouseLeave from pushing it again.
			undoRedoManager.Push(UndoMove, dragInfo, "move");

			dragInfo = null;

			skglControlDraw.Cursor = Cursors.Default;
		}
	}

	private void StartDrawing()
	{
		int total = GetAllPaths().Count();
		// The number comes from the count of existing paths: with 3 paths the new one is "Path 4".
		string name = "Path " + (total + 1);
		SketchPath path = new()
		{
			Name = name,
			DrawMode = newPathDrawMode,
		};
		// The path joins the selected group, the selected path's parent, or a fallback group from
		// GetOrCreateGroupNode.
		GetSelectedParentNode().Nodes.Add(path);
		SelectTreeNode(path);

		pathNodeBeingDrawn = path;

		UpdateButtons();
	}

	private void FinishDrawing(bool close)
	{
		SketchPath? path = pathNodeBeingDrawn;
		if (path is null) return;

		// Cleared first so drawing has ended even when the path is then removed.
		pathNodeBeingDrawn = null;

		// A path left with no segments is dropped with no undo entry. Closing needs at least two
		// segments; with fewer, the path stays open.
		if (path.SegmentCount < 1)
		{
			path.Parent?.Nodes.Remove(path);
		}
		else
		{
			if (close && path.SegmentCount >= 2) path.Close();
			// The pushed undo removes the finished path, whether it was new or an existing one
			// being extended.
			if (path.Parent is not null) undoRedoManager.Push(DeleteNodeWithUndo, new NodeAndParent(path.Parent, path), "");
		}

		UpdateButtons();
	}

	private void SelectTreeNode(SketchPath path)
	{
		// Matches tree nodes by reference on Tag. With no match the current selection stays as it
		// is.
		foreach (TreeNodeAdv node in treeViewPaths.AllNodes)
		{
			if (node.Tag == path)
			{
				treeViewPaths.SelectedNode = node;
				return;
			}
		}
	}

	private void SelectTreeNode(SketchGroup group)
	{
		foreach (TreeNodeAdv node in treeViewPaths.AllNodes)
		{
			if (node.Tag == group)
			{
				treeViewPaths.SelectedNode = node;
				return;
			}
		}
	}

	private void ToolStripSplitButtonStart_ButtonClick(object? sender, EventArgs e)
	{
		StartDrawing();
	}

	private void ToolStripSplitButtonStart_DropDownOpening(object? sender, EventArgs e)
	{
		smoothCurveToolStripMenuItem.Checked = newPathDrawMode == SketchMode.SmoothCurve;
		straightLinesToolStripMenuItem.Checked = newPathDrawMode == SketchMode.StraightLines;
		mixedLinesAndCurvesToolStripMenuItem.Checked = newPathDrawMode == SketchMode.LinesAndCurves;

		// Extend is offered only when no path is being drawn and SelectedPath is set.
		extendToolStripMenuItem.Enabled = !IsDrawing && SelectedPath is not null;
	}

	private void SmoothCurveToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		newPathDrawMode = SketchMode.SmoothCurve;
	}

	private void StraightLinesToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		newPathDrawMode = SketchMode.StraightLines;
	}

	private void MixedLinesAndCurvesToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		newPathDrawMode = SketchMode.LinesAndCurves;
	}

	private void ToolStripButtonEnd_Click(object? sender, EventArgs e)
	{
		FinishDrawing(false);

		OnPathUpdated();
	}

	private void ToolStripButtonClose_Click(object? sender, EventArgs e)
	{
		FinishDrawing(true);

		OnPathUpdated();
	}

	private void ToolStripButtonExtend_Click(object? sender, EventArgs e)
	{
		SketchPath? path = SelectedPath;
		if (path is null) return;

		pathNodeBeingDrawn = path;

		UpdateButtons();

		InvalidateCanvas();
	}

	private void IsFill_CheckedChanged(object? sender, EventArgs e)
	{
		// Filled shapes have no stroke, so the dash, speed, width, miter and cap controls are
		// disabled while fill is on.
		bool enable = !isFill.Checked;
		dashOn.Enabled = enable;
		dashOff.Enabled = enable;
		speed.Enabled = enable;
		strokeWidth.Enabled = enable;
		miterLimit.Enabled = enable;
		lineCap.Enabled = enable;

		// multiGroupEdit holds the selected groups after the first. The first group is bound to
		// each control through Parm in UpdateGroupControls, so these loops copy the change only to
		// the rest.
		foreach (SketchGroup group in multiGroupEdit)
		{
			group.IsFill.Value = isFill.Checked;
		}
	}

	private void LineCap_ValueChanged(object? sender, EventArgs e)
	{
		int stroke = lineCap.Value;
		// A negative value is skipped; other values are cast directly to SKStrokeCap.
		if (stroke < 0) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.LineCap.Value = (SKStrokeCap)stroke;
		}
	}

	private void Combine_ValueChanged(object? sender, EventArgs e)
	{
		int mode = combine.Value;
		if (mode < 0) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.Combine.Value = (SketchGroup.CombineMode)mode;
		}
	}

	private void ChaseType_ValueChanged(object? sender, EventArgs e)
	{
		int type = chaseType.Value;
		if (type < 0) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.Chase.Value = (SketchGroup.ChaseType)type;
		}
	}

	private void Pattern_ValueChanged(object? sender, EventArgs e)
	{
		int pattern = this.pattern.Value;
		if (pattern < 0) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.Pattern.Value = (SketchGroup.ColorPattern)pattern;
		}
	}

	private void Colors_ColorChanged(object? sender, EventArgs e)
	{
		foreach (SketchGroup group in multiGroupEdit)
		{
			group.Colors.Load(colors.Colors);
		}
	}

	private void MiterLimit_ValueChanged(object? sender, EventArgs e)
	{
		// The value travels as the text of the first group's parameter and is parsed into each
		// other group with FromString. Null or empty text is skipped.
		string? value = miterLimit.Parm?.ToString();
		if (string.IsNullOrEmpty(value)) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.MiterLimit.FromString(value);
		}
	}

	private void Progress_ValueChanged(object? sender, EventArgs e)
	{
		string? value = progress.Parm?.ToString();
		if (string.IsNullOrEmpty(value)) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.Progress.FromString(value);
		}
	}

	private void Blur_ValueChanged(object? sender, EventArgs e)
	{
		string? value = blur.Parm?.ToString();
		if (string.IsNullOrEmpty(value)) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.Blur.FromString(value);
		}
	}

	private void ChaseLength_ValueChanged(object? sender, EventArgs e)
	{
		string? value = chaseLength.Parm?.ToString();
		if (string.IsNullOrEmpty(value)) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.ChaseLength.FromString(value);
		}
	}

	private void Speed_ValueChanged(object? sender, EventArgs e)
	{
		string? value = speed.Parm?.ToString();
		if (string.IsNullOrEmpty(value)) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.DashSpeed.FromString(value);
		}
	}

	private void DashOff_ValueChanged(object? sender, EventArgs e)
	{
		string? value = dashOff.Parm?.ToString();
		if (string.IsNullOrEmpty(value)) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.DashOff.FromString(value);
		}
	}

	private void DashOn_ValueChanged(object? sender, EventArgs e)
	{
		string? value = dashOn.Parm?.ToString();
		if (string.IsNullOrEmpty(value)) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.DashOn.FromString(value);
		}
	}

	private void StrokeWidth_ValueChanged(object? sender, EventArgs e)
	{
		string? value = strokeWidth.Parm?.ToString();
		if (string.IsNullOrEmpty(value)) return;

		foreach (SketchGroup group in multiGroupEdit)
		{
			group.StrokeWidth.FromString(value);
		}
	}

	private void UpdateGroupControls()
	{
		// Uses the first selected group, or the nothingSelectedGroup placeholder when none is
		// selected, as the source the controls show and edit.
		List<SketchGroup> groups = SelectedGroupNodes.ToList();
		multiGroupEdit.Clear();
		SketchGroup firstGroup = groups.Count >= 1 ? groups[0] : nothingSelectedGroup;

		colors.Parm = firstGroup.Colors;
		strokeWidth.Parm = firstGroup.StrokeWidth;
		dashOn.Parm = firstGroup.DashOn;
		dashOff.Parm = firstGroup.DashOff;
		speed.Parm = firstGroup.DashSpeed;
		progress.Parm = firstGroup.Progress;
		miterLimit.Parm = firstGroup.MiterLimit;
		blur.Parm = firstGroup.Blur;
		chaseType.Parm = firstGroup.Chase;
		chaseLength.Parm = firstGroup.ChaseLength;
		pattern.Parm = firstGroup.Pattern;
		lineCap.Parm = firstGroup.LineCap;
		combine.Parm = firstGroup.Combine;
		isFill.Parm = firstGroup.IsFill;

		// Controls are enabled for exactly one group, or for several only with the multi-group box
		// checked. With 3 groups and the box unchecked they are disabled.
		bool enable = groups.Count == 1 || (checkBoxMultiGroup.Checked && groups.Count > 1);
		colors.Enabled = enable;
		strokeWidth.Enabled = enable;
		dashOn.Enabled = enable;
		dashOff.Enabled = enable;
		speed.Enabled = enable;
		progress.Enabled = enable;
		miterLimit.Enabled = enable;
		blur.Enabled = enable;
		chaseType.Enabled = enable;
		chaseLength.Enabled = enable;
		pattern.Enabled = enable;
		lineCap.Enabled = enable;
		combine.Enabled = enable;
		isFill.Enabled = enable;

		// The first group is removed because the controls already edit it directly. The rest go
		// into multiGroupEdit even when the controls are disabled.
		if (groups.Count > 0)
		{
			groups.RemoveAt(0);
			multiGroupEdit.AddRange(groups);
		}
	}

	private void CheckBoxMultiGroup_CheckedChanged(object? sender, EventArgs e)
	{
		UpdateGroupControls();
	}

	private void TreeViewPaths_SelectionChanged(object? sender, EventArgs e)
	{
		if (IsDrawing)
		{
			// Selecting another node ends drawing with the path left open.
			FinishDrawing(false);
			OnPathUpdated();
		}
		else
		{
			InvalidateCanvas();
		}

		UpdateGroupControls();
	}

	private void DeleteSelectedToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		DeleteNodesWithUndo(SelectedModelNodes);
	}

	private void DeleteNodesWithUndo(IEnumerable<ModelNode> nodes)
	{
		// The transaction makes a multi-node delete one undo step. ToList takes a snapshot because
		// removing nodes changes the collections being walked.
		using (undoRedoManager.StartTransaction("Delete"))
		{
			foreach (ModelNode node in nodes.ToList())
			{
				if (node.Parent is not null)
				{
					// NodeAndParent reads the child's index when built, so it is pushed before
					// removal while the node still sits at its old position.
					undoRedoManager.Push(AddNodeWithUndo, new NodeAndParent(node.Parent, node), "");
					node.Parent.Nodes.Remove(node);
				}
			}
		}

		UpdateButtons();
		OnPathUpdated();
	}

	private void DeleteNodeWithUndo(NodeAndParent nodeAndParent)
	{
		nodeAndParent.Parent.Nodes.Remove(nodeAndParent.Child);

		UpdateButtons();
		OnPathUpdated();

		undoRedoManager.Push(AddNodeWithUndo, nodeAndParent, "Delete");
	}

	private void AddNodeWithUndo(NodeAndParent nodeAndParent)
	{
		// Reinserts at the saved index when it is inside the parent's current range; otherwise,
		// including an index of -1, the node is appended.
		if (nodeAndParent.Index >= 0 && nodeAndParent.Index < nodeAndParent.Parent.Nodes.Count)
		{
			nodeAndParent.Parent.Nodes.Insert(nodeAndParent.Index, nodeAndParent.Child);
		}
		else
		{
			nodeAndParent.Parent.Nodes.Add(nodeAndParent.Child);
		}

		UpdateButtons();
		OnPathUpdated();

		undoRedoManager.Push(DeleteNodeWithUndo, nodeAndParent, "Add");
	}

	private void ClearAllToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// History is cleared first because the removed nodes are not recorded. The clear itself
		// cannot be undone.
		undoRedoManager.ClearUndoRedo();

		treeModel.Root.Nodes.Clear();

		SetBackground(null);

		UpdateButtons();

		OnPathUpdated();
	}

	private void ContextMenuStripVertex_Opening(object? sender, CancelEventArgs e)
	{
		// The menu opens only when the last press hit a point whose PointIndex is 0; any other
		// press cancels it.
		if (lastMouseDownPoint is null || !lastMouseDownPoint.OnPoint || lastMouseDownPoint.PointIndex != 0)
		{
			e.Cancel = true;
			return;
		}

		deleteVertexToolStripMenuItem.Enabled = lastMouseDownPoint.SketchPath.CanDeletePoints;
	}

	private void InsertVertexBeforeToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		if (lastMouseDownPoint is null) return;

		// Acts on the hit path at the ArrayIndex stored in lastMouseDownPoint.
		lastMouseDownPoint.SketchPath.InsertPointBefore(lastMouseDownPoint.ArrayIndex);

		OnPathUpdated();
	}

	private void InsertVertexAfterToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		if (lastMouseDownPoint is null) return;

		lastMouseDownPoint.SketchPath.InsertPointAfter(lastMouseDownPoint.ArrayIndex);

		OnPathUpdated();
	}

	private void DeleteVertexToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		if (lastMouseDownPoint is null) return;

		lastMouseDownPoint.SketchPath.DeletePoint(lastMouseDownPoint.ArrayIndex);

		OnPathUpdated();
	}

	private void SetPathDrawMode(SketchMode newDrawMode)
	{
		SketchPath? path = SelectedPath;
		// Nothing is recorded when no path is selected or the mode is already the requested one.
		if (path is null || path.DrawMode == newDrawMode) return;

		DrawModeInfo drawModeInfo = new(path, path.DrawMode, newDrawMode);
		SetPathDrawModeWithUndo(drawModeInfo);
	}

	private void SetPathDrawModeWithUndo(DrawModeInfo drawModeInfo)
	{
		drawModeInfo.Path.DrawMode = drawModeInfo.NewMode;

		undoRedoManager.Push(UndoSetPathDrawMode, drawModeInfo, "");

		OnPathUpdated();
	}

	private void UndoSetPathDrawMode(DrawModeInfo drawModeInfo)
	{
		drawModeInfo.Path.DrawMode = drawModeInfo.OldMode;

		undoRedoManager.Push(SetPathDrawModeWithUndo, drawModeInfo, "");

		OnPathUpdated();
	}

	private void ConvertToSmoothToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		SetPathDrawMode(SketchMode.SmoothCurve);
	}

	private void ConvertToStraightLinesToolStripMenuItem1_Click(object? sender, EventArgs e)
	{
		SetPathDrawMode(SketchMode.StraightLines);
	}

	private void ReverseWithUndo(SketchPath[] paths)
	{
		// Reversing twice restores the original order, so the method pushes itself as its own
		// opposite.
		foreach (SketchPath path in paths) path.Reverse();

		undoRedoManager.Push(ReverseWithUndo, paths, "reverse");

		OnPathUpdated();
	}

	private void ReverseToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		SketchPath[] paths = [.. SelectedPaths];
		if (paths.Length == 0) return;

		ReverseWithUndo(paths);
	}

	private void AddShapeToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// The chosen list index is cast directly to Shape.
		object[] names = [.. Enum.GetNames(typeof(Shape)).OfType<object>()];
		if (InputDropDown.ShowDialog(DialogCaption, "Shape to add:", names, 0, out int shapeIndex) != DialogResult.OK) return;

		if (!Shapes.Dictionary.TryGetValue((Shape)shapeIndex, out IDrawShape? drawShape)) return;

		ModelNode nodeGroupParent = GetSelectedParentNode();

		SketchPath? addedOrLastPath = null;

		// The transaction makes a multi-path shape one undo step. Each path goes through
		// AddNodeWithUndo, which pushes its removal.
		using (undoRedoManager.StartTransaction(""))
		{
			foreach (SketchPath path in drawShape.CreateSketchPaths())
			{
				NodeAndParent nodeAndParent = new(nodeGroupParent, path);

				AddNodeWithUndo(nodeAndParent);

				addedOrLastPath = path;
			}
		}

		// The last path added is selected; a shape that yields no paths changes the selection in
		// no way.
		if (addedOrLastPath is not null)
		{
			SelectTreeNode(addedOrLastPath);
		}
	}

	private void AddGroupToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		string suggestedName;
		int i = 1;
		// Picks the first unused name among the root's nodes: with "Group 1" and "Group 2" present
		// it suggests "Group 3".
		do
		{
			suggestedName = "Group " + i;
			++i;
		} while (treeModel.Root.Nodes.Any(n => suggestedName.Equals(n.Text, StringComparison.CurrentCulture)));

		if (InputBox.ShowDialog(DialogCaption, "Enter group name", suggestedName,
			out string? newValue, InputBoxResultType.NonEmptyString) != DialogResult.OK) return;

		SketchGroup group = new();
		group.NameParm.Value = newValue.Trim();
		// New groups are always added at the root.
		AddNodeWithUndo(new NodeAndParent(treeModel.Root, group));
		SelectTreeNode(group);
	}

	private ModelNode GetSelectedParentNode()
	{
		// A selected group is used as is, a selected path gives its parent, and anything else
		// falls back to GetOrCreateGroupNode.
		object? tag = treeViewPaths.SelectedNode?.Tag;

		if (tag is SketchGroup group)
		{
			return group;
		}

		if (tag is SketchPath path && path.Parent is not null)
		{
			return path.Parent;
		}

		return GetOrCreateGroupNode();
	}

	private ModelNode GetOrCreateGroupNode()
	{
		// Returns the last root node, whatever its type. Only an empty tree gets a new group, and
		// that addition is not recorded for undo.
		if (treeModel.Root.Nodes.Count > 0)
		{
			Collection<ModelNode> nodes = treeModel.Root.Nodes;
			return nodes[nodes.Count - 1];
		}

		SketchGroup group = new();
		treeModel.Root.Nodes.Add(group);
		return group;
	}

	private void RenameToolStripMenuItem_Click(object? sender, EventArgs e)
	{
		// Only nodes implementing ISketchItem can be renamed; other selections are ignored.
		if (SelectedModelNode is not ISketchItem item) return;

		string oldName = item.Name;
		string message = "Enter new name for \"" + oldName + "\"";

		if (InputBox.ShowDialog(DialogCaption, message, oldName,
			out string? newName, InputBoxResultType.NonEmptyString) != DialogResult.OK) return;

		// On OK the dialog returns non-blank text, which is trimmed before use.
		newName = newName.Trim();

		RenameInfo renameInfo = new(item, item.Name, newName);
		RenameWithUndo(renameInfo);
	}

	private void RenameWithUndo(RenameInfo renameInfo)
	{
		renameInfo.Node.Name = renameInfo.NewName;

		undoRedoManager.Push(UndoRename, renameInfo, "");
	}

	private void UndoRename(RenameInfo renameInfo)
	{
		renameInfo.Node.Name = renameInfo.OldName;

		undoRedoManager.Push(RenameWithUndo, renameInfo, "");
	}

	private void EnableToolStripButtonSafe(ToolStripButton button, bool enabled)
	{
		// Called from a non-UI thread, it re-enters itself through Invoke on the control's thread
		// and only sets Enabled there.
		if (InvokeRequired)
		{
			Invoke(new Action<ToolStripButton, bool>(EnableToolStripButtonSafe), button, enabled);
			return;
		}

		button.Enabled = enabled;
	}
}
