/*
 * Handles the sketch editor's commands: undo and redo, flipping, duplicating, moving to the
 * center, the scale and rotate dialog, importing font glyphs and SVG drawings, laying out the
 * canvas, tree and settings panels, and checking tree drag-drop. Edits that change paths go
 * through undoRedoManager. Commands that add several nodes open one StartTransaction and add each
 * node with AddNodeWithUndo. After undo, redo, flip or move, OnPathUpdated is called to refresh
 * dependent state. Imported geometry is normalised into the unit square, then split into
 * SketchPath nodes by AddSkiaPath. Layout waits for the first paint and reruns only when the
 * parent's size changes.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using System.Diagnostics.CodeAnalysis;
namespace ZenriVel.MotionEffectUI
{
    using ZenriVel.CommonControls;
    using ZenriVel.CommonControls.TreeViewAdv;
    using ZenriVel.DotNetShared;
    using ZenriVel.DotNetShared.TreeViewAdvModel;
    using ZenriVel.OpenGL;
    using ZenriVel.Sequence.MotionEffects;
    using SkiaSharp;
    using Svg.Skia;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Windows.Forms;

    public partial class SketchControl : UserControl
    {
        #region undo stuff


        /// <summary>
        /// The undo and redo buttons are enabled or disabled from the manager's stack-status
        /// events, so their state follows whether each stack has items rather than being polled.
        /// </summary>
        private void UndoRedo_RedoStackStatusChanged(object? sender, UndoRedoManager.UndoRedoStatusEventArgs e) => EnableToolStripButtonSafe(toolStripButtonRedo, e.HasItems);

        private void UndoRedo_UndoStackStatusChanged(object? sender, UndoRedoManager.UndoRedoStatusEventArgs e) => EnableToolStripButtonSafe(toolStripButtonUndo, e.HasItems);

        /// <summary>
        /// When the undo stack is empty this does nothing, and OnPathUpdated is skipped as well.
        /// Redo below follows the same guard.
        /// </summary>
        private void Undo()
        {
            if ( undoRedoManager.HasUndoOperations ) {
                undoRedoManager.Undo();
                OnPathUpdated();
            }
        }
        private void Redo()
        {
            if ( undoRedoManager.HasRedoOperations ) {
                undoRedoManager.Redo();
                OnPathUpdated();
            }
        }

        #endregion undo stuff
        #region lots of event stuff

        private void InvalidateCanvas() => skglControlDraw.Invalidate();


        private void ToolStripButtonUndo_Click(object sender, EventArgs e) => Undo();
        private void ToolStripButtonRedo_Click(object sender, EventArgs e) => Redo();

        /// <summary>
        /// Registers itself, with the same FlipInfo, as the reversing action. Reversal therefore
        /// depends on a second flip about the same FlipParm axis restoring the paths. The push
        /// comes after the paths are mutated.
        /// </summary>
        private void FlipHorizontalWithUndo(FlipInfo flipInfo)
        {
            foreach ( SketchPath path in flipInfo.Paths ) {
                path.FlipHorizontal(flipInfo.FlipParm);
            }
            undoRedoManager.Push(FlipHorizontalWithUndo, flipInfo, "flip");
            OnPathUpdated();
        }
        private void FlipVerticalWithUndo(FlipInfo flipInfo)
        {
            foreach ( SketchPath path in flipInfo.Paths ) {
                path.FlipVertical(flipInfo.FlipParm);
            }
            undoRedoManager.Push(FlipVerticalWithUndo, flipInfo, "flip");
            OnPathUpdated();
        }

        /// <summary>
        /// The mirror axis is the horizontal midpoint of the combined bounds of all selected paths,
        /// so the selection flips in place. For bounds from 0.2 to 0.6 the axis is 0.4. With
        /// nothing selected no flip and no undo entry are made.
        /// </summary>
        private void FlipHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SketchPath[] paths = SelectedPaths.ToArray();
            if ( paths.Length > 0 ) {
                var bounds = PathBounds(paths);
                FlipHorizontalWithUndo(new FlipInfo(paths, bounds.MidX));
            }
        }

        private void FlipVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SketchPath[] paths = SelectedPaths.ToArray();
            if ( paths.Length > 0 ) {
                var bounds = PathBounds(paths);
                FlipVerticalWithUndo(new FlipInfo(paths, bounds.MidY));
            }
        }


        /// <summary>
        /// Compares against every path's name using the current culture and ignoring case, so
        /// "Star" and "star" count as the same name.
        /// </summary>
        private bool HasPathName(string name) => GetAllPaths().Any(p => p.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase));

        /// <summary>
        /// Tries the base name first, then numbered variants starting at 2, because index is
        /// incremented before its first use. If "Star" and "Star (2)" both exist, the result is
        /// "Star (3)". The loop stops at the first name HasPathName does not find.
        /// </summary>
        private string GetUniquePathName(string baseName)
        {
            int index = 1;
            string name = baseName;
            while ( HasPathName(name) ) {
                ++index;
                name = $"{baseName} ({index})";
            }
            return name;
        }


        /// <summary>
        /// The selection is copied to a list before any node is added. All additions share one undo
        /// transaction. The root node, which has no parent, is skipped. A cloned path is offset by
        /// 0.05 on both axes so it does not sit exactly on the original. A cloned group is added to
        /// the same parent first, then each child path is cloned and added under the new group
        /// without an offset.
        /// </summary>
        private void DuplicateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<ModelNode> nodes = SelectedModelNodes.ToList();
            using ( undoRedoManager.StartTransaction("") ) {
                foreach ( ModelNode node in nodes ) {
                    // Don't consider root node.
                    if ( node.Parent != null ) {

                        if ( node is SketchPath path ) {
                            SketchPath newPath = path.Clone();
                            newPath.Translate(0.05f, 0.05f);
                            AddNodeWithUndo(new NodeAndParent(node.Parent, newPath));
                        } else if ( node is SketchGroup group ) {
                            SketchGroup newGroup = group.Clone();
                            AddNodeWithUndo(new NodeAndParent(node.Parent, newGroup));
                            foreach ( SketchPath childPath in group.Paths ) {
                                SketchPath newPath = childPath.Clone();
                                AddNodeWithUndo(new NodeAndParent(newGroup, newPath));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RedoMove and UndoMove push each other, with the same IMoveInfo, before applying the
        /// move. Each undo therefore queues the matching redo, and each redo queues the matching
        /// undo.
        /// </summary>
        private void RedoMove(IMoveInfo oldMoveInfo)
        {
            undoRedoManager.Push(UndoMove, oldMoveInfo, "move");
            oldMoveInfo.RedoMove();
        }
        private void UndoMove(IMoveInfo oldMoveInfo)
        {
            undoRedoManager.Push(RedoMove, oldMoveInfo, "move");
            oldMoveInfo.UndoMove();
        }

        /// <summary>
        /// The canvas is scrolled into view and pending messages are processed first, so its screen
        /// position is final before the dialog is placed.
        /// </summary>
        private void ScaleRotateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ( Parent is TableLayoutPanel parent ) {
                // Let's hope this scrolls the parent control...
                parent.ScrollControlIntoView(skglControlDraw);
                Application.DoEvents();
            }

            using ( FormScaleAndRotate form = new FormScaleAndRotate() ) {
                form.StartPosition = FormStartPosition.Manual;
                // Places the dialog just below the canvas's bottom-left corner. If it doesn't fit,
                // it goes just above the canvas instead. For example, with the canvas bottom at y
                // 900, canvas height 300, screen bottom 1080 and dialog height 250, the space is
                // 180, so y becomes 900 - 300 - 250 = 350. The dialog then ends at 600, where the
                // canvas begins. ConstrainToScreen then keeps the rectangle on that screen.
                Point screenLocation = skglControlDraw.PointToScreen(new Point(0, skglControlDraw.Height));
                var screen = Screen.FromPoint(screenLocation);
                int spaceBelowControl = screen.Bounds.Bottom - screenLocation.Y;
                if ( form.Size.Height > spaceBelowControl ) {
                    screenLocation.Offset(0, -skglControlDraw.Height - form.Size.Height);
                }

                var formBounds = FormUtils.ConstrainToScreen(
                    new Rectangle(screenLocation, form.Size),
                    screen);
                form.Location = formBounds.Location;

                // While the modal dialog is open, each press raises ScaleOrRotate and is applied
                // at once. The dialog is disposed when the using block ends.
                form.ScaleOrRotate += OnScaleOrRotate;
                _ = form.ShowDialog(this);
            }
        }

        /// <summary>
        /// A factor of 1f leaves that axis unchanged. Width and height actions scale one axis, size
        /// actions scale both equally, and rotation uses a signed step. Unknown actions are
        /// ignored.
        /// </summary>
        private void OnScaleOrRotate(object? sender, FormScaleAndRotate.Action e)
        {
            // Need these tiny amounts or else it will scale down to nothingz.
            switch ( e ) {
                case FormScaleAndRotate.Action.HeightDecrease:
                    ScaleSelectedItems(1f, ScaleDownAmount);
                    break;
                case FormScaleAndRotate.Action.HeightIncrease:
                    ScaleSelectedItems(1f, ScaleUpAmount);
                    break;
                case FormScaleAndRotate.Action.WidthDecrease:
                    ScaleSelectedItems(ScaleDownAmount, 1f);
                    break;
                case FormScaleAndRotate.Action.WidthIncrease:
                    ScaleSelectedItems(ScaleUpAmount, 1f);
                    break;
                case FormScaleAndRotate.Action.SizeDecrease:
                    ScaleSelectedItems(ScaleDownAmount, ScaleDownAmount);
                    break;
                case FormScaleAndRotate.Action.SizeIncrease:
                    ScaleSelectedItems(ScaleUpAmount, ScaleUpAmount);
                    break;
                case FormScaleAndRotate.Action.RotateDecrease:
                    RotateBy(-RotateAmount);
                    break;
                case FormScaleAndRotate.Action.RotateIncrease:
                    RotateBy(RotateAmount);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Something to play with.
        /// </summary>
        private void AddCharacterOrSymbolFromFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The last chosen font is kept in lastFontName and preselected the next time.
            // Cancelling returns before lastFontName is updated.
            using ( FormSymbolPicker form = new FormSymbolPicker() ) {
                form.SelectedFontName = lastFontName;
                if ( form.ShowDialog(this) != DialogResult.OK ) {
                    return;
                }

                lastFontName = form.SelectedFontName;

                var path = form.SelectedPath;
                if ( path == null || path.IsEmpty ) {
                    return;
                }

                using ( undoRedoManager.StartTransaction("") ) {
                    // Normalises the glyph by moving its top-left corner to the origin, then
                    // scaling uniformly by one over its longer side. A 40 by 20 glyph gets scale
                    // 0.025 and ends up 1 by 0.5, keeping its aspect ratio.
                    var bounds = path.TightBounds;
                    var max = Math.Max(bounds.Width, bounds.Height);
                    var scale = 1f / max;
                    path.Transform(SKMatrix.CreateTranslation(-bounds.Left, -bounds.Top));
                    path.Transform(SKMatrix.CreateScale(scale, scale));
                    var newGroup = new SketchGroup();
                    // Produces a name such as "Font / 65", or "? Font / 65" when no font name is
                    // set.
                    string pathName = form.SelectedFontName ?? "? Font";
                    pathName += " / " + form.SelectedSymbolNumber.ToString();
                    newGroup.NameParm.Value = pathName.Trim();
                    // Xor combining together with fill lets overlapping contours, such as the
                    // inside of a glyph, cancel out.
                    newGroup.Combine.Value = SketchGroup.CombineMode.Xor;
                    newGroup.IsFill.Value = true;

                    // The group is added under the root before AddSkiaPath runs, so the paths it
                    // creates have a parent already in the tree. The same transaction covers the
                    // group and its paths.
                    AddNodeWithUndo(new NodeAndParent(treeModel.Root, newGroup));
                    AddSkiaPath(newGroup, path);
                    SelectTreeNode(newGroup);
                }
            }
        }

        /// <summary>
        /// Reads the raw path verbs. Each Move starts a new SketchPath whose first point is the
        /// move target. For later verbs, ptArray[0] repeats the previous point, so the new points
        /// are read from index 1. Four slots cover a cubic, the largest verb. Segments that come
        /// before any Move are dropped through the null-conditional calls. Each finished path is
        /// flushed on the next Move or on Done.
        /// </summary>
        private void AddSkiaPath(SketchGroup groupNode, SKPath path)
        {
            using ( var iter = path.CreateRawIterator() ) {
                var ptArray = new SKPoint[4];   // We only need four.
                SketchPath? newPath = null;
                while ( true ) {
                    switch ( iter.Next(ptArray) ) {
                        case SKPathVerb.Line:
                            newPath?.Add(SketchPoint.LineTo(ptArray[1]));
                            break;
                        case SKPathVerb.Quad:
                            newPath?.Add(SketchPoint.QuadTo(ptArray[1], ptArray[2]));
                            break;
                        case SKPathVerb.Conic:
                            newPath?.Add(SketchPoint.ConicTo(ptArray[1], ptArray[2], iter.ConicWeight()));
                            break;
                        case SKPathVerb.Cubic:
                            newPath?.Add(SketchPoint.CubicTo(ptArray[1], ptArray[2], ptArray[3]));
                            break;
                        case SKPathVerb.Close:
                            newPath?.Close();
                            break;
                        case SKPathVerb.Move:
                            // Flush
                            if ( newPath != null && newPath.SegmentCount > 0 ) {
                                // Numbered from the group's current child count. With two nodes
                                // already under the group, the name is "Path 3".
                                newPath.Name = $"Path {groupNode.Nodes.Count + 1}";
                                AddNodeWithUndo(new NodeAndParent(groupNode, newPath));
                            }
                            newPath = new SketchPath() { DrawMode = SketchMode.Line };
                            newPath.Add(SketchPoint.LineTo(ptArray[0]));
                            break;

                        case SKPathVerb.Done:
                            // Flush
                            if ( newPath != null && newPath.SegmentCount > 0 ) {
                                newPath.Name = $"Path {groupNode.Nodes.Count + 1}";
                                AddNodeWithUndo(new NodeAndParent(groupNode, newPath));
                            }

                            return;
                    }
                }
            }
        }

        private void AddSVGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using ( OpenFileDialog dialog = new OpenFileDialog() ) {
                // Only a single existing .svg file can be chosen. Nothing happens if the dialog is
                // cancelled.
                dialog.Filter = "SVG file (*.svg)|*.svg";
                dialog.CheckFileExists = true;
                dialog.Multiselect = false;
                if ( dialog.ShowDialog() == DialogResult.OK ) {
                    ReadSVG(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Loads the SVG with Svg.Skia, then walks its recorded canvas commands. Each path-drawing
        /// command becomes its own SketchGroup, named "SVG 1", "SVG 2" and so on, under the root.
        /// Only SetMatrix, Save and Restore affect the transform, and other commands are ignored.
        /// Any exception is logged, and a message is shown when a parent form exists.
        /// </summary>
        private void ReadSVG(string filepath)
        {
            try {
                using var svg = new SKSvg();
                _ = svg.Load(filepath);
                // A missing picture, or one with zero width or height, is rejected here, before 1
                // / Width or 1 / Height would be computed.
                if ( svg.Picture == null || svg.Picture.CullRect.Width == 0 || svg.Picture.CullRect.Height == 0 ) {
                    _ = MessageBox.Show(ParentForm, $"Unable to determine SVG size:\n\n{filepath}");
                    return;
                }

                // Scales each axis separately into the unit square, so the aspect ratio is not
                // kept. In a 200 by 100 picture, the point (100, 50) maps to (0.5, 0.5).
                var ratioMatrix = SKMatrix.CreateScale(1 / svg.Picture.CullRect.Width, 1 / svg.Picture.CullRect.Height);

                var commands = svg.Model?.Commands;
                if ( commands == null ) {
                    return;
                }

                int svgCount = 1;
                Stack<SKMatrix> matrixStack = new();
                var currentMatrix = ratioMatrix;
                using ( undoRedoManager.StartTransaction("") ) {
                    foreach ( var c in commands ) {
                        switch ( c ) {
                            case ShimSkiaSharp.DrawPathCanvasCommand drawPath:
                                var skiaModel = new SketchGroup();
                                skiaModel.NameParm.Value = "SVG " + svgCount;
                                AddNodeWithUndo(new NodeAndParent(treeModel.Root, skiaModel));

                                // Each gradient stop becomes a colour pair with the same colour on
                                // both sides. Mirror tiling maps to a repeating gradient, and
                                // every other tile mode clamps. A gradient without colours falls
                                // back to white.
                                if ( drawPath.Paint?.Shader is ShimSkiaSharp.LinearGradientShader gradient ) {
                                    if ( gradient.Colors == null ) {
                                        skiaModel.Colors.Load(new ColorPairChecked(SKColors.White, SKColors.White, true));
                                    } else {
                                        skiaModel.Colors.Load(gradient.Colors.Select(c => ((ShimSkiaSharp.SKColor)c).ToSKColor())
                                                                              .Select(c => new ColorPairChecked(c, c, true)));

                                        skiaModel.Pattern.Value = gradient.Mode switch {
                                            ShimSkiaSharp.SKShaderTileMode.Mirror => SketchGroup.ColorPattern.GradientRepeat,
                                            _ => SketchGroup.ColorPattern.GradientClamp,
                                        };
                                    }
                                } else {
                                    // Just do a single color?
                                    SKColor color = SKColors.White;
                                    if ( drawPath.Paint != null ) {
                                        if ( drawPath.Paint.Color.HasValue ) {
                                            color = drawPath.Paint.Color.Value.ToSKColor();
                                        }
                                        if ( drawPath.Paint.Shader is ShimSkiaSharp.ColorShader colorShader ) {
                                            color = colorShader.Color.ToSKColor();
                                        }
                                    }
                                    skiaModel.Colors.Load(new ColorPairChecked(color, color, true));
                                }

                                if ( drawPath.Paint != null ) {
                                    // Any paint style except a pure stroke counts as fill.
                                    // Convert.ToInt32 rounds the stroke width half to even, so 2.5
                                    // becomes 2 and 3.5 becomes 4. The cap is cast across enums by
                                    // numeric value.
                                    skiaModel.IsFill.Value = drawPath.Paint.Style != ShimSkiaSharp.SKPaintStyle.Stroke;
                                    _ = skiaModel.StrokeWidth.SetLockedValue(Convert.ToInt32(drawPath.Paint.StrokeWidth));
                                    skiaModel.LineCap.Value = (SKStrokeCap)drawPath.Paint.StrokeCap;
                                }

                                skiaModel.Combine.Value = SketchGroup.CombineMode.Xor;
                                if ( drawPath.Path != null ) {
                                    // The SVG's current transform and the unit-square scaling are
                                    // applied to the path before it is split into sketch paths.
                                    var path = drawPath.Path.ToSKPath();
                                    path.Transform(currentMatrix);
                                    AddSkiaPath(skiaModel, path);
                                }

                                ++svgCount;
                                break;
                            case ShimSkiaSharp.SetMatrixCanvasCommand setMatrixCmd:
                                SKMatrix skiaMatrix = setMatrixCmd.Matrix.ToSKMatrix();
                                // PreConcat applies the SVG matrix first and the unit-square
                                // scaling second. SetMatrix replaces any earlier matrix rather
                                // than combining with it.
                                currentMatrix = ratioMatrix.PreConcat(skiaMatrix);
                                break;
                            case ShimSkiaSharp.SaveCanvasCommand:
                                matrixStack.Push(currentMatrix);
                                break;
                            case ShimSkiaSharp.RestoreCanvasCommand:
                                // A Restore with no matching Save is ignored, so the current
                                // matrix is left unchanged.
                                if ( matrixStack.Count > 0 ) {
                                    currentMatrix = matrixStack.Pop();
                                }
                                break;
                        }
                    }
                }
            } catch ( Exception ex ) {
                logger.LogWarning("Unable to read SVG: " + filepath + "\n" + ex);
                if ( ParentForm != null ) {
                    _ = MessageBox.Show(ParentForm, $"A problem occurred while reading the file:\n\n{filepath}\n\n{ex.Message}");
                }
            }
        }

        /// <summary>
        /// Layout is deferred until the first paint. OnSizeChanged checks havePainted so that
        /// resizes before then don't run DoLayout.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if ( !havePainted ) {
                // Just want to do this the first time, not in the constructor.
                havePainted = true;
                DoLayout();
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if ( havePainted ) {
                DoLayout();
            }
        }

        /// <summary>
        /// The move is recorded with UndoMove as its reversal. A later undo therefore queues a redo
        /// through the RedoMove and UndoMove pair. An empty selection does nothing.
        /// </summary>
        private void MoveToCenterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SketchPath[] paths = SelectedPaths.ToArray();
            if ( paths.Length > 0 ) {
                var bounds = SketchPath.GetBounds(paths);
                var moveInfo = new MoveInfo(paths, bounds.MidX, bounds.MidY);
                // Moves the selection so that the centre of its bounds lands at 0.5, 0.5.
                moveInfo.Move(0.5f, 0.5f);
                undoRedoManager.Push(UndoMove, moveInfo, "move");
                OnPathUpdated();
            }
        }

        #endregion

        /// <summary>
        /// Does nothing without a parent or when the parent's size matches the cached
        /// lastParentSize, which also avoids repeat layout from nested size changes. The canvas is
        /// square, with its side limited to the control width and to 80% of the parent's height in
        /// integer math. A parent height of 700 gives at most 560.
        /// </summary>
        private void DoLayout()
        {
            if ( Parent == null || Parent.Size == lastParentSize ) {
                return;
            }

            lastParentSize = Parent.Size;
            var pathW = Math.Min(Width, lastParentSize.Height * 4 / 5);
            // Below 400 pixels wide the panels stack vertically: canvas, then a tree 120 high,
            // then settings at full width.
            if ( Width < 400 ) {

                SuspendLayout();
                skglControlDraw.Width = skglControlDraw.Height = pathW;

                tableLayoutPanelTree.Width = tableLayoutPanelGroupSettings.Width
                    = Width;

                tableLayoutPanelTree.Left = skglControlDraw.Left;
                tableLayoutPanelTree.Top = skglControlDraw.Bottom + 6;
                tableLayoutPanelTree.Height = 120;

                tableLayoutPanelGroupSettings.Left = skglControlDraw.Left;
                tableLayoutPanelGroupSettings.Top = tableLayoutPanelTree.Bottom + 6;
                ResumeLayout(true);

                var rect = isFill.Bounds;
                // Set after ResumeLayout, so the settings panel's height ends 3 pixels below the
                // laid-out isFill control.
                tableLayoutPanelGroupSettings.Height = rect.Bottom + 3;
            } else if ( Width < 800 ) {
                // Between 400 and 799 pixels wide the tree sits to the right of the canvas at the
                // same height. The canvas shrinks so the tree gets at least 180 pixels.
                SuspendLayout();
                // Can reduce width by up to 180, if necessary.
                pathW = Math.Min(pathW, Width - 180);
                skglControlDraw.Width = skglControlDraw.Height = pathW;

                tableLayoutPanelTree.Width = Width - pathW;
                tableLayoutPanelTree.Height = pathW;
                tableLayoutPanelTree.Left = skglControlDraw.Right;
                tableLayoutPanelTree.Top = skglControlDraw.Top;

                tableLayoutPanelGroupSettings.Left = skglControlDraw.Left;
                tableLayoutPanelGroupSettings.Top = tableLayoutPanelTree.Bottom + 6;
                tableLayoutPanelGroupSettings.Width = Width;
                ResumeLayout(true);

                var rect = isFill.Bounds;
                tableLayoutPanelGroupSettings.Height = rect.Bottom + 3;
            } else {
                // Can reduce width by up to 180 + 200, if necessary.
                SuspendLayout();
                // From 800 pixels wide, the canvas, tree and settings sit side by side. At least
                // 380 pixels are left for the two panels, split 180 to 200. With a width of 1000
                // and pathW 560, the remaining 440 gives w1 = 208 and w2 = 231. Integer division
                // leaves 1 pixel unused.
                pathW = Math.Min(pathW, Width - 180 - 200);

                var wrkW = Width - pathW;
                var w1 = wrkW * 180 / (180 + 200);
                var w2 = wrkW * 200 / (180 + 200);

                skglControlDraw.Width = skglControlDraw.Height = pathW;

                tableLayoutPanelTree.Width = w1;
                tableLayoutPanelTree.Height = pathW;
                tableLayoutPanelTree.Left = skglControlDraw.Right;
                tableLayoutPanelTree.Top = skglControlDraw.Top;

                tableLayoutPanelGroupSettings.Left = tableLayoutPanelTree.Right;
                tableLayoutPanelGroupSettings.Top = skglControlDraw.Top;
                tableLayoutPanelGroupSettings.Width = w2;
                ResumeLayout(true);

                var rect = isFill.Bounds;
                tableLayoutPanelGroupSettings.Height = rect.Bottom + 3;
            }
        }

        /// <summary>
        /// Refuses the drop when the drag data isn't a TreeNodeAdv array, when there is no target,
        /// or when the target is one of the dragged nodes. Groups may not go onto a path. Paths may
        /// go onto a group only as children. No node may be dropped under its own descendant. The
        /// out values are still assigned when the method returns false.
        /// </summary>
        private bool CheckDragDrop(DragEventArgs e, [NotNullWhen(true)] out TreeNodeAdv[]? draggedNodes, [NotNullWhen(true)] out TreeNodeAdv? dropNode)
        {
            // Abort if the object being dragged is not what we're looking for
            draggedNodes = e.Data?.GetData(typeof(TreeNodeAdv[])) as TreeNodeAdv[];
            dropNode = treeViewPaths.DropPosition.Node;
            if ( draggedNodes == null || dropNode == null || draggedNodes.Contains(dropNode) ) {
                return false;
            }

            // Both filters are lazy and are evaluated only by the Any checks that follow.
            IEnumerable<SketchGroup> draggedGroups = draggedNodes.Select(n => n.Tag).OfType<SketchGroup>();

            // Don't allow groups to be children of paths.
            if ( dropNode.Tag is SketchPath && draggedGroups.Any() ) {
                return false;
            }

            IEnumerable<SketchPath> draggedPaths = draggedNodes.Select(n => n.Tag).OfType<SketchPath>();

            // Dragged nodes were path and drop node is a group.  OK only when dropping "inside".
            if ( dropNode.Tag is SketchGroup && draggedPaths.Any() ) {
                if ( treeViewPaths.DropPosition.Position != NodePosition.Inside ) {
                    return false;
                }
            }

            // Don't drop items in children of themselves
            foreach ( TreeNodeAdv dn in draggedNodes ) {
                // HasAncestor walks up from the target. A dragged node found above it means the
                // drop would make that node a descendant of itself.
                if ( dropNode.HasAncestor(dn) ) {
                    return false;
                }
            }
            return true;
        }


        private void TreeViewPaths_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // The event arguments contain a list of all items
            // currently selected that are being dragged.

            if ( e.Button == System.Windows.Forms.MouseButtons.Left ) {
                // Only left-button drags start. Holding Ctrl requests Copy, and otherwise the drag
                // is a Move.
                DragDropEffects dde = Control.ModifierKeys.HasFlag(Keys.Control) ? DragDropEffects.Copy : DragDropEffects.Move;
                _ = treeViewPaths.DoDragDropSelectedNodes(dde);
            }
        }

        private void TreeViewPaths_DragOver(object? sender, DragEventArgs e)
        {
            // Called whenever the mouse moves over the treeView
            // while dragging something likely to be draggable.

            if ( !CheckDragDrop(e, out _, out _) ) {
                // An invalid drop shows the no-drop cursor. A valid one takes whatever effect the
                // drag source allowed.
                e.Effect = DragDropEffects.None;
                return;
            }

            // Update the display effect to what it should currently be
            // (i.e. move or possibly copy).
            e.Effect = e.AllowedEffect;
        }
    }
}
