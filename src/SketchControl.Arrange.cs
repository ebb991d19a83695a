/*
 * Holds the sketch editor's tree drag-and-drop and its arrange commands: align, spacing,
 * quarter-turn rotation and staggering of group progress. Align and spacing commands snapshot the
 * selected items with their bounds, move them inside one named undo transaction through
 * MoveWithUndo, then repaint. Each move is an ItemMove record that MoveWithUndo and MoveWithRedo
 * push back and forth. Staggering works differently: FormStaggerOptions raises ValueChanged on
 * every edit, StaggerSelectedGroups rewrites each group's progress, chase type and chase length at
 * once, and the click handler keeps string snapshots to write back on Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Security.AccessControl;
using System.Windows.Forms;
using ZenriVel.CommonControls;
using ZenriVel.CommonControls.TreeViewAdv;
using ZenriVel.DotNetShared;
using ZenriVel.DotNetShared.TreeViewAdvModel;
using ZenriVel.Sequence;
using ZenriVel.Sequence.MotionEffects;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using Control = System.Windows.Forms.Control;
using MenuStrip = System.Windows.Forms.MenuStrip;
using TextBox = System.Windows.Forms.TextBox;
using UserControl = System.Windows.Forms.UserControl;

namespace ZenriVel.MotionEffectUI
{
    public partial class SketchControl : UserControl
    {
        /// <summary>
        /// Dropped tree nodes are moved or copied beside the target, or into it when a path lands
        /// on a group. All changes share one undo transaction: a move first detaches each node,
        /// pushing an undo that re-adds it to its old parent, and each insert pushes an undo that
        /// deletes it again.
        /// </summary>
        private void TreeViewPaths_DragDrop(object sender, DragEventArgs e)
        {
            TreeNodeAdv[] dragNodes;
            TreeNodeAdv targetNode;
            if (!CheckDragDrop(e, out dragNodes, out targetNode))
            {
                return;
            }

            // Dragged nodes whose Tag isn't a ModelNode are skipped; if none is left, nothing
            // happens.
            List<ModelNode> copiedNodes = dragNodes.Select(n => n.Tag).OfType<ModelNode>().ToList();
            if (copiedNodes.Count == 0)
            {
                return;
            }

            ModelNode target = targetNode.Tag as ModelNode;
            // Inserting beside the target needs its parent's Nodes, so a target without a parent
            // ends the drop.
            if (target == null || target.Parent == null)
            {
                return;
            }


            using (undoRedoManager.StartTransaction("Delete"))
            {
                if (e.Effect == DragDropEffects.Copy)
                {
                    for (int i = 0; i < copiedNodes.Count; i++)
                    {
                        // A copy inserts clones, each detached first, and leaves the dragged
                        // originals where they are.
                        copiedNodes[i] = copiedNodes[i].Clone();
                        copiedNodes[i].Parent = null;
                    }
                }
                else
                {
                    foreach (ModelNode selNode in copiedNodes)
                    {
                        if (selNode.Parent != null)
                        {
                            // Pushed while the old parent is still known; the node is detached
                            // right after.
                            undoRedoManager.Push(AddNodeWithUndo, new NodeAndParent(selNode.Parent, selNode), "");
                            selNode.Parent = null;
                        }
                    }
                }
                // After means before the target's next sibling; any other position means before
                // the target itself. If the target is last there is no next sibling, the index
                // becomes -1 and the nodes are appended.
                var targetNextNode = treeViewPaths.DropPosition.Position == NodePosition.After ? target.NextNode : target;
                // Taken after moved nodes have been detached, so the index counts the sibling list
                // without them.
                var targetIndex = targetNextNode == null ? -1 : target.Parent.Nodes.IndexOf(targetNextNode);

                foreach (ModelNode copiedNode in copiedNodes)
                {
                    // A path dropped on a group goes to the end of that group; every other case
                    // goes into the target's parent.
                    if (target is SketchGroup && copiedNode is SketchPath)
                    {
                        target.Nodes.Add(copiedNode);
                        undoRedoManager.Push(DeleteNodeWithUndo, new NodeAndParent(target, copiedNode), "");
                    }
                    else
                    {
                        if (targetIndex == -1)
                        {
                            target.Parent.Nodes.Add(copiedNode);
                            undoRedoManager.Push(DeleteNodeWithUndo, new NodeAndParent(target.Parent, copiedNode), "");
                        }
                        else
                        {

                            // The index grows after each insert so the dropped nodes keep their
                            // order: starting at 2, A goes to 2 and B to 3.
                            target.Parent.Nodes.Insert(targetIndex++, copiedNode);
                            undoRedoManager.Push(DeleteNodeWithUndo, new NodeAndParent(target.Parent, copiedNode), "");
                        }
                    }
                }
            }
        }

        private void ToolStripMenuItemAlignLefts_Click(object sender, EventArgs e)
        {
            AlignLefts();
        }

        private void ToolStripMenuItemAlignCenters_Click(object sender, EventArgs e)
        {
            AlignCenters();
        }

        private void ToolStripMenuItemAlignRights_Click(object sender, EventArgs e)
        {
            AlignRights();
        }

        private void ToolStripMenuItemAlignTops_Click(object sender, EventArgs e)
        {
            AlignTops();
        }

        private void ToolStripMenuItemAlignMiddles_Click(object sender, EventArgs e)
        {
            AlignMiddles();
        }

        private void ToolStripMenuItemAlignBottoms_Click(object sender, EventArgs e)
        {
            AlignBottoms();
        }

        private void ToolStripMenuItemHSpacingEqual_Click(object sender, EventArgs e)
        {
            MakeSpacingEqualHorizontal();
        }

        private void ToolStripMenuItemHSpacingRemove_Click(object sender, EventArgs e)
        {
            RemoveSpacingHorizontal();
        }

        private void ToolStripMenuItemVSpacingEqual_Click(object sender, EventArgs e)
        {
            MakeSpacingEqualVertical();
        }

        private void ToolStripMenuItemVSpacingRemove_Click(object sender, EventArgs e)
        {
            RemoveSpacingVertical();
        }

        private void ToolStripMenuItemRotateRight_Click(object sender, EventArgs e)
        {
            RotateBy(Math.PI / 2); // right angle in radians
        }

        private void ToolStripMenuItemRotateLeft_Click(object sender, EventArgs e)
        {
            RotateBy(-Math.PI / 2); // right angle in radians
        }

        /// <summary>
        /// Bounds are taken once, before anything moves, and every later delta is worked out from
        /// them.
        /// </summary>
        private List<ItemAndBounds> GetSelectedItemsAndBounds()
        {
            return SelectedModelNodes.OfType<ISketchItem>().Select(item => new ItemAndBounds(item, item.GetBounds(false))).ToList();
        }

        /// <summary>
        /// Applies the move and pushes MoveWithRedo with the same record; MoveWithRedo moves back
        /// by the negated deltas and pushes MoveWithUndo, so the two alternate on one ItemMove.
        /// </summary>
        private void MoveWithUndo(ItemMove itemMove)
        {
            itemMove.Item.Translate(itemMove.DeltaX, itemMove.DeltaY);
            undoRedoManager.Push(MoveWithRedo, itemMove, "move");
        }

        private void MoveWithRedo(ItemMove itemMove)
        {
            itemMove.Item.Translate(-itemMove.DeltaX, -itemMove.DeltaY);
            undoRedoManager.Push(MoveWithUndo, itemMove, "move");
        }

        public void AlignLefts()
        {
            List<ItemAndBounds> itemsAndBounds = GetSelectedItemsAndBounds();
            // With no selected items, Min throws InvalidOperationException. Lefts 10 and 40 give
            // min 10, so the first item moves by 0 and the second by -30.
            float min = itemsAndBounds.Min(item => item.Bounds.Left);
            using (undoRedoManager.StartTransaction("Align Left"))
            {
                foreach (var itemAndBounds in itemsAndBounds)
                {
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, min - itemAndBounds.Bounds.Left, 0));
                }
            }
            // The canvas is repainted once, after the transaction closes.
            InvalidateCanvas();
        }

        public void AlignCenters()
        {
            List<ItemAndBounds> itemsAndBounds = GetSelectedItemsAndBounds();
            // The target is the mean of the centres, not the centre of the combined bounds:
            // centres 10, 20 and 60 give 30.
            float xMid = itemsAndBounds.Sum(item => item.Bounds.MidX) / itemsAndBounds.Count;
            using (undoRedoManager.StartTransaction("Align Center"))
            {
                foreach (var itemAndBounds in itemsAndBounds)
                {
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, xMid - itemAndBounds.Bounds.MidX, 0));
                }
            }
            InvalidateCanvas();
        }

        public void AlignRights()
        {
            List<ItemAndBounds> itemsAndBounds = GetSelectedItemsAndBounds();
            // The rightmost right edge is the target; each item moves right by its gap to it.
            float max = itemsAndBounds.Max(item => item.Bounds.Right);
            using (undoRedoManager.StartTransaction("Align Right"))
            {
                foreach (var itemAndBounds in itemsAndBounds)
                {
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, max - itemAndBounds.Bounds.Right, 0));
                }
            }
            InvalidateCanvas();
        }

        public void AlignTops()
        {
            List<ItemAndBounds> itemsAndBounds = GetSelectedItemsAndBounds();
            float min = itemsAndBounds.Min(item => item.Bounds.Top);
            using (undoRedoManager.StartTransaction("Align Top"))
            {
                foreach (var itemAndBounds in itemsAndBounds)
                {
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, 0, min - itemAndBounds.Bounds.Top));
                }
            }
            InvalidateCanvas();
        }

        public void AlignMiddles()
        {
            List<ItemAndBounds> itemsAndBounds = GetSelectedItemsAndBounds();
            double yMid = itemsAndBounds.Sum(item => item.Bounds.MidY) / itemsAndBounds.Count;
            using (undoRedoManager.StartTransaction("Align Middle"))
            {
                foreach (var itemAndBounds in itemsAndBounds)
                {
                    // yMid is double, so the difference is cast back to float for the move.
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, 0, (float)(yMid - itemAndBounds.Bounds.MidY)));
                }
            }
            InvalidateCanvas();
        }
        public void AlignBottoms()
        {
            List<ItemAndBounds> itemsAndBounds = GetSelectedItemsAndBounds();
            float max = itemsAndBounds.Max(item => item.Bounds.Bottom);
            using (undoRedoManager.StartTransaction("Align Bottom"))
            {
                foreach (var itemAndBounds in itemsAndBounds)
                {
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, 0, max - itemAndBounds.Bounds.Bottom));
                }
            }
            InvalidateCanvas();
        }

        public void MakeSpacingEqualHorizontal()
        {
            // Items are ordered by centre; the first and last stay put and each inner item is
            // placed so the gaps between neighbours are equal.
            ItemAndBounds[] itemsBoundsOrdered = GetSelectedItemsAndBounds().OrderBy(item => item.Bounds.MidX).ToArray();
            // With fewer than three items there is nothing between the two ends to move.
            if (itemsBoundsOrdered.Length < 3)
            {
                return;
            }
            float left = itemsBoundsOrdered.Min(item => item.Bounds.Left);
            float totalSpace = itemsBoundsOrdered.Max(item => item.Bounds.Right) - left;
            float sumWidth = itemsBoundsOrdered.Sum(item => item.Bounds.Width);
            // Example: A spans 0 to 10, B 15 to 35, C 90 to 100. Total 100, widths 40, so space is
            // 60 / 2 = 30 and B moves to start at 40, leaving gaps of 30 and 30. When the widths
            // exceed the span, space is negative and neighbours overlap evenly.
            float space = (totalSpace - sumWidth) / (itemsBoundsOrdered.Length - 1);
            using (undoRedoManager.StartTransaction("Equal Spacing"))
            {
                float nextX = itemsBoundsOrdered[0].Bounds.Right + space;
                for (int i = 1; i < itemsBoundsOrdered.Length - 1; i++)
                {
                    var itemAndBounds = itemsBoundsOrdered[i];
                    float moveDist = nextX - itemAndBounds.Bounds.Left;
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, moveDist, 0));
                    nextX += itemAndBounds.Bounds.Width + space;
                }
            }
            InvalidateCanvas();
        }

        public void RemoveSpacingHorizontal()
        {
            // Each item after the first is pushed against the right edge of the one before: with A
            // 0 to 10 and B 15 to 35, B moves by -5 to start at 10, and the next item starts at
            // 30.
            ItemAndBounds[] itemsBoundsOrdered = GetSelectedItemsAndBounds().OrderBy(item => item.Bounds.MidX).ToArray();
            if (itemsBoundsOrdered.Length < 2)
            {
                return;
            }
            using (undoRedoManager.StartTransaction("Remove Spacing"))
            {
                float nextX = itemsBoundsOrdered[0].Bounds.Right;
                for (int i = 1; i < itemsBoundsOrdered.Length; i++)
                {
                    var itemAndBounds = itemsBoundsOrdered[i];
                    float moveDist = nextX - itemAndBounds.Bounds.Left;
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, moveDist, 0));
                    nextX += itemAndBounds.Bounds.Width;
                }
            }
            InvalidateCanvas();
        }

        public void MakeSpacingEqualVertical()
        {
            // Same as MakeSpacingEqualHorizontal, with centres, tops, bottoms and heights along y.
            ItemAndBounds[] itemsBoundsOrdered = GetSelectedItemsAndBounds().OrderBy(item => item.Bounds.MidY).ToArray();
            if (itemsBoundsOrdered.Length < 3)
            {
                return;
            }
            float top = itemsBoundsOrdered.Min(item => item.Bounds.Top);
            float totalSpace = itemsBoundsOrdered.Max(item => item.Bounds.Bottom) - top;
            float sumHeight = itemsBoundsOrdered.Sum(item => item.Bounds.Height);
            float space = (totalSpace - sumHeight) / (itemsBoundsOrdered.Length - 1);
            using (undoRedoManager.StartTransaction("Equal Spacing"))
            {
                float nextY = itemsBoundsOrdered[0].Bounds.Bottom + space;
                for (int i = 1; i < itemsBoundsOrdered.Length - 1; i++)
                {
                    var itemAndBounds = itemsBoundsOrdered[i];
                    float moveDist = nextY - itemAndBounds.Bounds.Top;
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, 0, moveDist));
                    nextY += itemAndBounds.Bounds.Height + space;
                }
            }
            InvalidateCanvas();
        }

        public void RemoveSpacingVertical()
        {
            // Same as RemoveSpacingHorizontal, stacking items downwards from the first one's
            // bottom.
            ItemAndBounds[] itemsBoundsOrdered = GetSelectedItemsAndBounds().OrderBy(item => item.Bounds.MidY).ToArray();
            if (itemsBoundsOrdered.Length < 2)
            {
                return;
            }
            using (undoRedoManager.StartTransaction("Remove Spacing"))
            {
                float nextY = itemsBoundsOrdered[0].Bounds.Bottom;
                for (int i = 1; i < itemsBoundsOrdered.Length; i++)
                {
                    var itemAndBounds = itemsBoundsOrdered[i];
                    float moveDist = nextY - itemAndBounds.Bounds.Top;
                    MoveWithUndo(new ItemMove(itemAndBounds.Item, 0, moveDist));
                    nextY += itemAndBounds.Bounds.Height;
                }
            }
            InvalidateCanvas();
        }

        private void StaggerGroupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ParentForm owns the message box; without it the handler does nothing.
            if (ParentForm == null)
            {
                return;
            }
            List<SketchGroup> selGroups = SelectedGroupNodes.ToList();
            if (selGroups.Count < 2)
            {
                MessageBox.Show(ParentForm, "Stagger requires at least 2 groups to be selected", DialogCaption);
                return;
            }

            // The dialog changes groups live, so each group's chase type, progress and chase
            // length are kept first, the last two as strings.
            List<StaggerState> undos = new List<StaggerState>(selGroups.Count);

            foreach (SketchGroup group in selGroups)
            {
                undos.Add(new StaggerState(group, group.Chase.Value, group.Progress.ToString(), group.ChaseLength.ToString()));
            }
            using (FormStaggerOptions staggerDialog = new FormStaggerOptions())
            {
                // The dialog opens on the first selected group's chase settings.
                staggerDialog.ChaseType = selGroups[0].Chase.Value;
                staggerDialog.ChaseLength = selGroups[0].ChaseLength.ToString();
                // Subscribed before ShowDialog so the dialog's raise on load already staggers the
                // groups.
                staggerDialog.ValueChanged += Stagger_ValueChanged;
                if (staggerDialog.ShowDialog() != DialogResult.OK)
                {
                    // Any result but OK writes the snapshots back, reverting every live change.
                    foreach (StaggerState undo in undos)
                    {
                        undo.Group.Chase.Value = undo.ChaseType;
                        undo.Group.Progress.FromString(undo.ProgressValue);
                        undo.Group.ChaseLength.FromString(undo.ChaseLenValue);
                    }
                }
                // Detached before the dialog is disposed, so it is no longer wired to this
                // control.
                staggerDialog.ValueChanged -= Stagger_ValueChanged;
            }
        }

        private void Stagger_ValueChanged(object sender, EventArgs e)
        {
            // Only events raised by FormStaggerOptions carry options to read.
            if (sender is FormStaggerOptions staggerOptions)
            {
                StaggerSelectedGroups(staggerOptions.StaggerOrder, staggerOptions.StartPercent, staggerOptions.EndPercent, staggerOptions.OverlapPercent,
                    staggerOptions.StartTimes, staggerOptions.EndTimes, staggerOptions.ChaseType, staggerOptions.ChaseLength);
            }
        }

        private void StaggerSelectedGroups(SketchStaggerOrder order, double startTime, double endTime, double overlapPercent,
            bool staggerStartTimes, bool staggerEndTimes, SketchGroup.ChaseType staggerChaseType, string staggerChaseLength)
        {
            List<SketchGroup> selectedGroups = SelectedGroupNodes.ToList();
            // The two double orders place a group from each end at every step, so n groups need
            // ceil(n / 2) steps: 5 groups give 3.
            bool isDouble = order is SketchStaggerOrder.Middle_Outward or SketchStaggerOrder.Outer_To_Middle;
            int parts = isDouble ? (selectedGroups.Count + 1) / 2 : selectedGroups.Count;
            double totalLen = endTime - startTime;
            // Each window has length L and windows start L × (1 − overlap) apart, so L + (parts −
            // 1) × L × (1 − overlap) fills the range. With 0 to 1, four parts and overlap 0.5: L =
            // 1 / 2.5 = 0.4, step 0.2, windows 0–0.4, 0.2–0.6, 0.4–0.8, 0.6–1.
            double eachLen = totalLen / (1 + ((parts - 1) * (1 - overlapPercent)));
            // With a single part this is 0 / 0, NaN, but it is only added after the one pass and
            // never read.
            double staggerStep = (totalLen - eachLen) / (parts - 1);
            double curStart = startTime;

            if (isDouble)
            {
                // Middle_Outward starts in the middle and moves out: 5 groups give index 2 alone,
                // then 3 and 1, then 4 and 0; 4 groups give 2 and 1, then 3 and 0. Outer_To_Middle
                // starts at 0 and n − 1 and moves inwards.
                int startIndex = order == SketchStaggerOrder.Middle_Outward ? selectedGroups.Count / 2 : 0;
                int endIndex = order == SketchStaggerOrder.Middle_Outward ? (selectedGroups.Count - 1) / 2 : selectedGroups.Count - 1;

                for (int i = 0; i < parts; i++)
                {
                    // An unchecked box keeps that end at the overall start or end, so only the
                    // other end is staggered.
                    double useStart = staggerStartTimes ? curStart : startTime;
                    double useEnd = staggerEndTimes ? curStart + eachLen : endTime;
                    SketchGroup up = selectedGroups[startIndex];
                    // The progress range's minimum and maximum stay; only its start and end times
                    // change.
                    up.Progress.Update(IntRangeMode.Time, up.Progress.Minimum, up.Progress.Maximum, useStart, useEnd, 2);
                    up.Chase.Value = staggerChaseType;
                    up.ChaseLength.FromString(staggerChaseLength);

                    if (startIndex != endIndex)
                    {// doesn't do an extra one for the middle index
                        SketchGroup down = selectedGroups[endIndex];
                        down.Progress.Update(IntRangeMode.Time, down.Progress.Minimum, down.Progress.Maximum, useStart, useEnd, 2);
                        down.Chase.Value = staggerChaseType;
                        down.ChaseLength.FromString(staggerChaseLength);
                    }

                    curStart += staggerStep;
                    startIndex++;
                    endIndex--;
                }
            }
            else
            {
                if (order == SketchStaggerOrder.Last_Group_To_First_Group)
                {
                    // Reverses this local copy only; the selection order itself is untouched.
                    selectedGroups.Reverse();
                }


                foreach (SketchGroup group in selectedGroups)
                {
                    double useStart = staggerStartTimes ? curStart : startTime;
                    double useEnd = staggerEndTimes ? curStart + eachLen : endTime;
                    group.Progress.Update(IntRangeMode.Time, group.Progress.Minimum, group.Progress.Maximum, useStart, useEnd, 2);
                    group.Chase.Value = staggerChaseType;
                    group.ChaseLength.FromString(staggerChaseLength);
                    curStart += staggerStep;
                }
            }
        }

        /// <summary>
        /// Releases the handlers on undoRedoManager together with components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                undoRedoManager.UndoStackStatusChanged -= UndoRedo_UndoStackStatusChanged;
                undoRedoManager.RedoStackStatusChanged -= UndoRedo_RedoStackStatusChanged;
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
