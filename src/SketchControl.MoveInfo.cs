/*
 * Records drag and move operations in 0..1 canvas coordinates so they can be undone and redone.
 * MoveInfo translates whole paths while tracking a virtual anchor point. MovePointInfo moves one
 * vertex of a path to an absolute position. Both implement IMoveInfo, the shape dragInfo takes
 * during a mouse drag. NodeAndParent captures a node, its parent and its index at construction, so
 * a removed node can be put back where it was.
 */
using System;
using System.Windows.Forms;

using ZenriVel.Sequence.MotionEffects;

using SkiaSharp;
using SkiaSharp.Views.Desktop;

using ZenriVel.DotNetShared.TreeViewAdvModel;

namespace ZenriVel.MotionEffectUI
{
    public partial class SketchControl : UserControl
    {

        private class MoveInfo : IMoveInfo
        {
            /// <summary>
            /// The paths array is kept by reference, so undo and redo translate the same path
            /// objects that were moved.
            /// </summary>
            private readonly SketchPath[] paths;
            private readonly float startX;
            private readonly float startY;
            private float lastX;
            private float lastY;

            public MoveInfo(SketchPath[] paths, float startX = 0.5f, float startY = 0.5f)
            {
                this.paths = paths;
                this.startX = lastX = startX;
                this.startY = lastY = startY;
            }

            public void UndoMove()
            {
                // Undo and redo translate by the net offset between the anchor's start and last
                // positions, so a drag of many steps is reversed in one translation.
                foreach (var path in paths)
                {
                    path.Translate(startX - lastX, startY - lastY);
                }
            }
            public void RedoMove()
            {
                foreach (var path in paths)
                {
                    path.Translate(lastX - startX, lastY - startY);
                }
            }

            public void MoveRelative(float dx, float dy)
            {
                MoveWithBoundsCheck(lastX + dx, lastY + dy);
            }

            public void Move(float x01, float y01)
            {
                // Moves without clamping, by the difference from the last anchor position, which
                // then becomes the new last position.
                var dx = x01 - lastX;
                var dy = y01 - lastY;
                foreach (var path in paths)
                {
                    path.Translate(dx, dy);
                }
                lastX = x01;
                lastY = y01;
            }

            public void MoveWithBoundsCheck(float x01, float y01)
            {
                x01 = Math.Clamp(x01, 0, 1);
                y01 = Math.Clamp(y01, 0, 1);
                var dx = x01 - lastX;
                var dy = y01 - lastY;
                // The anchor advances by how far the combined bounds' left and top edges actually
                // moved, not by the requested offset. If the mouse goes from 0.5 to 0.6 but the
                // bounds move only 0.04, lastX becomes 0.54 and undo translates back by 0.04.
                var before = SketchPath.GetBounds(paths);
                foreach (var path in paths)
                {
                    path.TranslateWithBoundsCheck(dx, dy);
                }
                var after = SketchPath.GetBounds(paths);
                lastX += after.Left - before.Left;
                lastY += after.Top - before.Top;
            }
        }

        private class MovePointInfo : IMoveInfo
        {
            /// <summary>
            /// startX and startY hold the vertex's original position, so undo writes that position
            /// back rather than applying an offset.
            /// </summary>
            private readonly SketchPath.PointInfo pointInfo;
            private readonly float startX;
            private readonly float startY;
            private float lastX;
            private float lastY;

            public MovePointInfo(SketchPath.PointInfo pointInfo, float startX = 0.5f, float startY = 0.5f)
            {
                this.pointInfo = pointInfo;
                this.startX = lastX = startX;
                this.startY = lastY = startY;
            }

            public void UndoMove()
            {
                pointInfo.SketchPath.UpdatePoint(pointInfo.ArrayIndex, pointInfo.PointIndex, new SKPoint(startX, startY));
            }
            public void RedoMove()
            {
                pointInfo.SketchPath.UpdatePoint(pointInfo.ArrayIndex, pointInfo.PointIndex, new SKPoint(lastX, lastY));
            }

            public void MoveWithBoundsCheck(float x01, float y01)
            {
                // The vertex is set to the clamped mouse position itself, so it follows the
                // pointer and cannot leave the 0..1 canvas.
                x01 = Math.Clamp(x01, 0, 1);
                y01 = Math.Clamp(y01, 0, 1);
                pointInfo.SketchPath.UpdatePoint(pointInfo.ArrayIndex, pointInfo.PointIndex, new SKPoint(x01, y01));
                lastX = x01;
                lastY = y01;
            }
        }

        private interface IMoveInfo
        {
            void UndoMove();
            void RedoMove();

            void MoveWithBoundsCheck(float x01, float y01);
        }

        private class NodeAndParent
        {
            public NodeAndParent(ModelNode parent, ModelNode child)
            {
                Parent = parent;
                Child = child;
                // The index is read when this is built, so it must be created while the child is
                // still in its parent for a later reinsert to land in the same place.
                Index = child.Index;
            }

            public ModelNode Parent { get; }
            public ModelNode Child { get; }
            public int Index { get; }
        }
    }
}
