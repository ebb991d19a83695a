using ZenriVel.CommonControls.TreeViewAdv;
using ZenriVel.MotionEffectUI.Properties;
using ZenriVel.OpenGL;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenriVel.MotionEffectUI
{
	public partial class SketchControl : UserControl
	{
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SketchControl));
            tableLayoutPanelTree = new TableLayoutPanel();
            toolStrip1 = new ToolStrip();
            toolStripDropDownButtonPaths = new ToolStripDropDownButton();
            addShapeToolStripMenuItem = new ToolStripMenuItem();
            addCharacterOrSymbolFromFontToolStripMenuItem = new ToolStripMenuItem();
            addSVGToolStripMenuItem = new ToolStripMenuItem();
            addGroupToolStripMenuItem = new ToolStripMenuItem();
            duplicateToolStripMenuItem = new ToolStripMenuItem();
            renameToolStripMenuItem = new ToolStripMenuItem();
            deleteSelectedToolStripMenuItem = new ToolStripMenuItem();
            formatToolStripMenuItem = new ToolStripMenuItem();
            alignToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItemAlignLefts = new ToolStripMenuItem();
            toolStripMenuItemAlignCenters = new ToolStripMenuItem();
            toolStripMenuItemAlignRights = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            toolStripMenuItemAlignTops = new ToolStripMenuItem();
            toolStripMenuItemAlignMiddles = new ToolStripMenuItem();
            toolStripMenuItemAlignBottoms = new ToolStripMenuItem();
            horizontalSpacingToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItemHSpacingEqual = new ToolStripMenuItem();
            toolStripMenuItemHSpacingRemove = new ToolStripMenuItem();
            verticalSpacingToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItemVSpacingEqual = new ToolStripMenuItem();
            toolStripMenuItemVSpacingRemove = new ToolStripMenuItem();
            rotationToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItemRotateRight = new ToolStripMenuItem();
            toolStripMenuItemRotateLeft = new ToolStripMenuItem();
            flipToolStripMenuItem = new ToolStripMenuItem();
            flipHorizontalToolStripMenuItem = new ToolStripMenuItem();
            flipVerticalToolStripMenuItem = new ToolStripMenuItem();
            reverseToolStripMenuItem1 = new ToolStripMenuItem();
            moveToCenterToolStripMenuItem = new ToolStripMenuItem();
            scaleRotateToolStripMenuItem = new ToolStripMenuItem();
            staggerGroupsToolStripMenuItem = new ToolStripMenuItem();
            convertToToolStripMenuItem = new ToolStripMenuItem();
            ConvertToSmoothToolStripMenuItem = new ToolStripMenuItem();
            ConvertToStraightLinesToolStripMenuItem1 = new ToolStripMenuItem();
            tempBackgroundToolStripMenuItem = new ToolStripMenuItem();
            setToolStripMenuItem1 = new ToolStripMenuItem();
            clearToolStripMenuItem1 = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripMenuItemBackgroundPct100 = new ToolStripMenuItem();
            toolStripMenuItemBackgroundPct80 = new ToolStripMenuItem();
            toolStripMenuItemBackgroundPct60 = new ToolStripMenuItem();
            toolStripMenuItemBackgroundPct40 = new ToolStripMenuItem();
            toolStripMenuItemBackgroundPct20 = new ToolStripMenuItem();
            toolStripMenuItemBackgroundPct0 = new ToolStripMenuItem();
            clearAllToolStripMenuItem = new ToolStripMenuItem();
            toolStripSplitButtonStart = new ToolStripSplitButton();
            smoothCurveToolStripMenuItem = new ToolStripMenuItem();
            straightLinesToolStripMenuItem = new ToolStripMenuItem();
            mixedLinesAndCurvesToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            extendToolStripMenuItem = new ToolStripMenuItem();
            toolStripButtonEnd = new ToolStripButton();
            toolStripButtonClose = new ToolStripButton();
            toolStripButtonUndo = new ToolStripButton();
            toolStripButtonRedo = new ToolStripButton();
            treeViewPaths = new TreeViewAdv();
            contextMenuStripTree = new ContextMenuStrip(components);
            duplicateToolStripMenuItem1 = new ToolStripMenuItem();
            renameToolStripMenuItem1 = new ToolStripMenuItem();
            deleteToolStripMenuItem1 = new ToolStripMenuItem();
            skglControlDraw = new SKHybridControl();
            contextMenuStripVertex = new ContextMenuStrip(components);
            insertVertexBeforeToolStripMenuItem = new ToolStripMenuItem();
            insertVertexAfterToolStripMenuItem = new ToolStripMenuItem();
            deleteVertexToolStripMenuItem = new ToolStripMenuItem();
            label1 = new Label();
            tableLayoutPanelGroupSettings = new TableLayoutPanel();
            checkBoxMultiGroup = new CheckBox();
            tableLayoutPanelTree.SuspendLayout();
            toolStrip1.SuspendLayout();
            contextMenuStripTree.SuspendLayout();
            contextMenuStripVertex.SuspendLayout();
            tableLayoutPanelGroupSettings.SuspendLayout();
            SuspendLayout();
            //
            // tableLayoutPanelTree
            //
            tableLayoutPanelTree.ColumnCount = 1;
            tableLayoutPanelTree.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTree.Controls.Add(toolStrip1, 0, 0);
            tableLayoutPanelTree.Controls.Add(treeViewPaths, 0, 1);
            tableLayoutPanelTree.Location = new Point(0, 156);
            tableLayoutPanelTree.Margin = new Padding(0);
            tableLayoutPanelTree.MinimumSize = new Size(180, 100);
            tableLayoutPanelTree.Name = "tableLayoutPanelTree";
            tableLayoutPanelTree.RowCount = 2;
            tableLayoutPanelTree.RowStyles.Add(new RowStyle());
            tableLayoutPanelTree.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelTree.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelTree.Size = new Size(242, 145);
            tableLayoutPanelTree.TabIndex = 0;
            //
            // toolStrip1
            //
            toolStrip1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            toolStrip1.Dock = DockStyle.None;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripDropDownButtonPaths, toolStripSplitButtonStart, toolStripButtonEnd, toolStripButtonClose, toolStripButtonUndo, toolStripButtonRedo });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(242, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            //
            // toolStripDropDownButtonPaths
            //
            toolStripDropDownButtonPaths.AutoToolTip = false;
            toolStripDropDownButtonPaths.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripDropDownButtonPaths.DropDownItems.AddRange(new ToolStripItem[] { addShapeToolStripMenuItem, addCharacterOrSymbolFromFontToolStripMenuItem, addSVGToolStripMenuItem, addGroupToolStripMenuItem, duplicateToolStripMenuItem, renameToolStripMenuItem, deleteSelectedToolStripMenuItem, formatToolStripMenuItem, scaleRotateToolStripMenuItem, staggerGroupsToolStripMenuItem, convertToToolStripMenuItem, tempBackgroundToolStripMenuItem, clearAllToolStripMenuItem });
            toolStripDropDownButtonPaths.Image = Resources.menu;
            toolStripDropDownButtonPaths.ImageTransparentColor = Color.Magenta;
            toolStripDropDownButtonPaths.Name = "toolStripDropDownButtonPaths";
            toolStripDropDownButtonPaths.ShowDropDownArrow = false;
            toolStripDropDownButtonPaths.Size = new Size(20, 22);
            toolStripDropDownButtonPaths.Text = "Paths";
            toolStripDropDownButtonPaths.DropDownOpening += ToolStripDropDownButtonPaths_DropDownOpening;
            //
            // addShapeToolStripMenuItem
            //
            addShapeToolStripMenuItem.Image = Resources.plus_16;
            addShapeToolStripMenuItem.Name = "addShapeToolStripMenuItem";
            addShapeToolStripMenuItem.Size = new Size(258, 22);
            addShapeToolStripMenuItem.Text = "Add shape";
            addShapeToolStripMenuItem.Click += AddShapeToolStripMenuItem_Click;
            //
            // addCharacterOrSymbolFromFontToolStripMenuItem
            //
            addCharacterOrSymbolFromFontToolStripMenuItem.Name = "addCharacterOrSymbolFromFontToolStripMenuItem";
            addCharacterOrSymbolFromFontToolStripMenuItem.Size = new Size(258, 22);
            addCharacterOrSymbolFromFontToolStripMenuItem.Text = "Add character or symbol from font";
            addCharacterOrSymbolFromFontToolStripMenuItem.Click += AddCharacterOrSymbolFromFontToolStripMenuItem_Click;
            //
            // addSVGToolStripMenuItem
            //
            addSVGToolStripMenuItem.Name = "addSVGToolStripMenuItem";
            addSVGToolStripMenuItem.Size = new Size(258, 22);
            addSVGToolStripMenuItem.Text = "Add SVG";
            addSVGToolStripMenuItem.Click += AddSVGToolStripMenuItem_Click;
            //
            // addGroupToolStripMenuItem
            //
            addGroupToolStripMenuItem.Name = "addGroupToolStripMenuItem";
            addGroupToolStripMenuItem.Size = new Size(258, 22);
            addGroupToolStripMenuItem.Text = "Add group";
            addGroupToolStripMenuItem.Click += AddGroupToolStripMenuItem_Click;
            //
            // duplicateToolStripMenuItem
            //
            duplicateToolStripMenuItem.Image = Resources.copy3;
            duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
            duplicateToolStripMenuItem.Size = new Size(258, 22);
            duplicateToolStripMenuItem.Text = "Duplicate";
            duplicateToolStripMenuItem.Click += DuplicateToolStripMenuItem_Click;
            //
            // renameToolStripMenuItem
            //
            renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            renameToolStripMenuItem.Size = new Size(258, 22);
            renameToolStripMenuItem.Text = "Rename";
            renameToolStripMenuItem.Click += RenameToolStripMenuItem_Click;
            //
            // deleteSelectedToolStripMenuItem
            //
            deleteSelectedToolStripMenuItem.Image = Resources.delete16;
            deleteSelectedToolStripMenuItem.Name = "deleteSelectedToolStripMenuItem";
            deleteSelectedToolStripMenuItem.Size = new Size(258, 22);
            deleteSelectedToolStripMenuItem.Text = "Delete";
            deleteSelectedToolStripMenuItem.Click += DeleteSelectedToolStripMenuItem_Click;
            //
            // formatToolStripMenuItem
            //
            formatToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { alignToolStripMenuItem, horizontalSpacingToolStripMenuItem, verticalSpacingToolStripMenuItem, rotationToolStripMenuItem, flipToolStripMenuItem, reverseToolStripMenuItem1, moveToCenterToolStripMenuItem });
            formatToolStripMenuItem.Name = "formatToolStripMenuItem";
            formatToolStripMenuItem.Size = new Size(258, 22);
            formatToolStripMenuItem.Text = "Format";
            //
            // alignToolStripMenuItem
            //
            alignToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItemAlignLefts, toolStripMenuItemAlignCenters, toolStripMenuItemAlignRights, toolStripSeparator3, toolStripMenuItemAlignTops, toolStripMenuItemAlignMiddles, toolStripMenuItemAlignBottoms });
            alignToolStripMenuItem.Name = "alignToolStripMenuItem";
            alignToolStripMenuItem.Size = new Size(174, 22);
            alignToolStripMenuItem.Text = "Align";
            //
            // toolStripMenuItemAlignLefts
            //
            toolStripMenuItemAlignLefts.Image = Resources.AlignObjectsLeftHS;
            toolStripMenuItemAlignLefts.Name = "toolStripMenuItemAlignLefts";
            toolStripMenuItemAlignLefts.Size = new Size(119, 22);
            toolStripMenuItemAlignLefts.Text = "Lefts";
            toolStripMenuItemAlignLefts.Click += ToolStripMenuItemAlignLefts_Click;
            //
            // toolStripMenuItemAlignCenters
            //
            toolStripMenuItemAlignCenters.Image = Resources.AlignObjectsCenteredHorizontalHS;
            toolStripMenuItemAlignCenters.Name = "toolStripMenuItemAlignCenters";
            toolStripMenuItemAlignCenters.Size = new Size(119, 22);
            toolStripMenuItemAlignCenters.Text = "Centers";
            toolStripMenuItemAlignCenters.Click += ToolStripMenuItemAlignCenters_Click;
            //
            // toolStripMenuItemAlignRights
            //
            toolStripMenuItemAlignRights.Image = Resources.AlignObjectsRightHS;
            toolStripMenuItemAlignRights.Name = "toolStripMenuItemAlignRights";
            toolStripMenuItemAlignRights.Size = new Size(119, 22);
            toolStripMenuItemAlignRights.Text = "Rights";
            toolStripMenuItemAlignRights.Click += ToolStripMenuItemAlignRights_Click;
            //
            // toolStripSeparator3
            //
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(116, 6);
            //
            // toolStripMenuItemAlignTops
            //
            toolStripMenuItemAlignTops.Image = Resources.AlignObjectsTopHS;
            toolStripMenuItemAlignTops.Name = "toolStripMenuItemAlignTops";
            toolStripMenuItemAlignTops.Size = new Size(119, 22);
            toolStripMenuItemAlignTops.Text = "Tops";
            toolStripMenuItemAlignTops.Click += ToolStripMenuItemAlignTops_Click;
            //
            // toolStripMenuItemAlignMiddles
            //
            toolStripMenuItemAlignMiddles.Image = Resources.AlignObjectsCenteredVerticalHS;
            toolStripMenuItemAlignMiddles.Name = "toolStripMenuItemAlignMiddles";
            toolStripMenuItemAlignMiddles.Size = new Size(119, 22);
            toolStripMenuItemAlignMiddles.Text = "Middles";
            toolStripMenuItemAlignMiddles.Click += ToolStripMenuItemAlignMiddles_Click;
            //
            // toolStripMenuItemAlignBottoms
            //
            toolStripMenuItemAlignBottoms.Image = Resources.AlignObjectsBottomHS;
            toolStripMenuItemAlignBottoms.Name = "toolStripMenuItemAlignBottoms";
            toolStripMenuItemAlignBottoms.Size = new Size(119, 22);
            toolStripMenuItemAlignBottoms.Text = "Bottoms";
            toolStripMenuItemAlignBottoms.Click += ToolStripMenuItemAlignBottoms_Click;
            //
            // horizontalSpacingToolStripMenuItem
            //
            horizontalSpacingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItemHSpacingEqual, toolStripMenuItemHSpacingRemove });
            horizontalSpacingToolStripMenuItem.Name = "horizontalSpacingToolStripMenuItem";
            horizontalSpacingToolStripMenuItem.Size = new Size(174, 22);
            horizontalSpacingToolStripMenuItem.Text = "Horizontal Spacing";
            //
            // toolStripMenuItemHSpacingEqual
            //
            toolStripMenuItemHSpacingEqual.Name = "toolStripMenuItemHSpacingEqual";
            toolStripMenuItemHSpacingEqual.Size = new Size(135, 22);
            toolStripMenuItemHSpacingEqual.Text = "Make Equal";
            toolStripMenuItemHSpacingEqual.Click += ToolStripMenuItemHSpacingEqual_Click;
            //
            // toolStripMenuItemHSpacingRemove
            //
            toolStripMenuItemHSpacingRemove.Name = "toolStripMenuItemHSpacingRemove";
            toolStripMenuItemHSpacingRemove.Size = new Size(135, 22);
            toolStripMenuItemHSpacingRemove.Text = "Remove";
            toolStripMenuItemHSpacingRemove.Click += ToolStripMenuItemHSpacingRemove_Click;
            //
            // verticalSpacingToolStripMenuItem
            //
            verticalSpacingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItemVSpacingEqual, toolStripMenuItemVSpacingRemove });
            verticalSpacingToolStripMenuItem.Name = "verticalSpacingToolStripMenuItem";
            verticalSpacingToolStripMenuItem.Size = new Size(174, 22);
            verticalSpacingToolStripMenuItem.Text = "Vertical Spacing";
            //
            // toolStripMenuItemVSpacingEqual
            //
            toolStripMenuItemVSpacingEqual.Name = "toolStripMenuItemVSpacingEqual";
            toolStripMenuItemVSpacingEqual.Size = new Size(135, 22);
            toolStripMenuItemVSpacingEqual.Text = "Make Equal";
            toolStripMenuItemVSpacingEqual.Click += ToolStripMenuItemVSpacingEqual_Click;
            //
            // toolStripMenuItemVSpacingRemove
            //
            toolStripMenuItemVSpacingRemove.Name = "toolStripMenuItemVSpacingRemove";
            toolStripMenuItemVSpacingRemove.Size = new Size(135, 22);
            toolStripMenuItemVSpacingRemove.Text = "Remove";
            toolStripMenuItemVSpacingRemove.Click += ToolStripMenuItemVSpacingRemove_Click;
            //
            // rotationToolStripMenuItem
            //
            rotationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { toolStripMenuItemRotateRight, toolStripMenuItemRotateLeft });
            rotationToolStripMenuItem.Name = "rotationToolStripMenuItem";
            rotationToolStripMenuItem.Size = new Size(174, 22);
            rotationToolStripMenuItem.Text = "Rotation";
            //
            // toolStripMenuItemRotateRight
            //
            toolStripMenuItemRotateRight.Image = Resources.arrow_circle_right;
            toolStripMenuItemRotateRight.Name = "toolStripMenuItemRotateRight";
            toolStripMenuItemRotateRight.Size = new Size(117, 22);
            toolStripMenuItemRotateRight.Text = "90 Right";
            toolStripMenuItemRotateRight.Click += ToolStripMenuItemRotateRight_Click;
            //
            // toolStripMenuItemRotateLeft
            //
            toolStripMenuItemRotateLeft.Image = Resources.arrow_circle_left;
            toolStripMenuItemRotateLeft.Name = "toolStripMenuItemRotateLeft";
            toolStripMenuItemRotateLeft.Size = new Size(117, 22);
            toolStripMenuItemRotateLeft.Text = "90 Left";
            toolStripMenuItemRotateLeft.Click += ToolStripMenuItemRotateLeft_Click;
            //
            // flipToolStripMenuItem
            //
            flipToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { flipHorizontalToolStripMenuItem, flipVerticalToolStripMenuItem });
            flipToolStripMenuItem.Name = "flipToolStripMenuItem";
            flipToolStripMenuItem.Size = new Size(174, 22);
            flipToolStripMenuItem.Text = "Flip";
            //
            // flipHorizontalToolStripMenuItem
            //
            flipHorizontalToolStripMenuItem.Image = Resources.flip_horizontal;
            flipHorizontalToolStripMenuItem.Name = "flipHorizontalToolStripMenuItem";
            flipHorizontalToolStripMenuItem.Size = new Size(149, 22);
            flipHorizontalToolStripMenuItem.Text = "Flip horizontal";
            flipHorizontalToolStripMenuItem.Click += FlipHorizontalToolStripMenuItem_Click;
            //
            // flipVerticalToolStripMenuItem
            //
            flipVerticalToolStripMenuItem.Image = Resources.flip_vertical;
            flipVerticalToolStripMenuItem.Name = "flipVerticalToolStripMenuItem";
            flipVerticalToolStripMenuItem.Size = new Size(149, 22);
            flipVerticalToolStripMenuItem.Text = "Flip vertical";
            flipVerticalToolStripMenuItem.Click += FlipVerticalToolStripMenuItem_Click;
            //
            // reverseToolStripMenuItem1
            //
            reverseToolStripMenuItem1.Name = "reverseToolStripMenuItem1";
            reverseToolStripMenuItem1.Size = new Size(174, 22);
            reverseToolStripMenuItem1.Text = "Reverse";
            reverseToolStripMenuItem1.Click += ReverseToolStripMenuItem_Click;
            //
            // moveToCenterToolStripMenuItem
            //
            moveToCenterToolStripMenuItem.Name = "moveToCenterToolStripMenuItem";
            moveToCenterToolStripMenuItem.Size = new Size(174, 22);
            moveToCenterToolStripMenuItem.Text = "Move to center";
            moveToCenterToolStripMenuItem.Click += MoveToCenterToolStripMenuItem_Click;
            //
            // scaleRotateToolStripMenuItem
            //
            scaleRotateToolStripMenuItem.Name = "scaleRotateToolStripMenuItem";
            scaleRotateToolStripMenuItem.Size = new Size(258, 22);
            scaleRotateToolStripMenuItem.Text = "Scale && Rotate";
            scaleRotateToolStripMenuItem.Click += ScaleRotateToolStripMenuItem_Click;
            //
            // staggerGroupsToolStripMenuItem
            //
            staggerGroupsToolStripMenuItem.Name = "staggerGroupsToolStripMenuItem";
            staggerGroupsToolStripMenuItem.Size = new Size(258, 22);
            staggerGroupsToolStripMenuItem.Text = "Stagger Groups";
            staggerGroupsToolStripMenuItem.Click += StaggerGroupsToolStripMenuItem_Click;
            //
            // convertToToolStripMenuItem
            //
            convertToToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { ConvertToSmoothToolStripMenuItem, ConvertToStraightLinesToolStripMenuItem1 });
            convertToToolStripMenuItem.Name = "convertToToolStripMenuItem";
            convertToToolStripMenuItem.Size = new Size(258, 22);
            convertToToolStripMenuItem.Text = "Convert to";
            //
            // ConvertToSmoothToolStripMenuItem
            //
            ConvertToSmoothToolStripMenuItem.Name = "ConvertToSmoothToolStripMenuItem";
            ConvertToSmoothToolStripMenuItem.Size = new Size(148, 22);
            ConvertToSmoothToolStripMenuItem.Text = "Smooth curve";
            ConvertToSmoothToolStripMenuItem.Click += ConvertToSmoothToolStripMenuItem_Click;
            //
            // ConvertToStraightLinesToolStripMenuItem1
            //
            ConvertToStraightLinesToolStripMenuItem1.Name = "ConvertToStraightLinesToolStripMenuItem1";
            ConvertToStraightLinesToolStripMenuItem1.Size = new Size(148, 22);
            ConvertToStraightLinesToolStripMenuItem1.Text = "Straight lines";
            ConvertToStraightLinesToolStripMenuItem1.Click += ConvertToStraightLinesToolStripMenuItem1_Click;
            //
            // tempBackgroundToolStripMenuItem
            //
            tempBackgroundToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { setToolStripMenuItem1, clearToolStripMenuItem1, toolStripSeparator2, toolStripMenuItemBackgroundPct100, toolStripMenuItemBackgroundPct80, toolStripMenuItemBackgroundPct60, toolStripMenuItemBackgroundPct40, toolStripMenuItemBackgroundPct20, toolStripMenuItemBackgroundPct0 });
            tempBackgroundToolStripMenuItem.Name = "tempBackgroundToolStripMenuItem";
            tempBackgroundToolStripMenuItem.Size = new Size(258, 22);
            tempBackgroundToolStripMenuItem.Text = "Temp Background";
            tempBackgroundToolStripMenuItem.DropDownOpening += TempBackgroundToolStripMenuItem_DropDownOpening;
            //
            // setToolStripMenuItem1
            //
            setToolStripMenuItem1.Name = "setToolStripMenuItem1";
            setToolStripMenuItem1.Size = new Size(102, 22);
            setToolStripMenuItem1.Text = "Set";
            setToolStripMenuItem1.Click += SetToolStripMenuItem_Click;
            //
            // clearToolStripMenuItem1
            //
            clearToolStripMenuItem1.Name = "clearToolStripMenuItem1";
            clearToolStripMenuItem1.Size = new Size(102, 22);
            clearToolStripMenuItem1.Text = "Clear";
            clearToolStripMenuItem1.Click += ClearToolStripMenuItem_Click;
            //
            // toolStripSeparator2
            //
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(99, 6);
            //
            // toolStripMenuItemBackgroundPct100
            //
            toolStripMenuItemBackgroundPct100.Name = "toolStripMenuItemBackgroundPct100";
            toolStripMenuItemBackgroundPct100.Size = new Size(102, 22);
            toolStripMenuItemBackgroundPct100.Tag = "255";
            toolStripMenuItemBackgroundPct100.Text = "100%";
            toolStripMenuItemBackgroundPct100.Click += ToolStripMenuItemBackgroundPct_Click;
            //
            // toolStripMenuItemBackgroundPct80
            //
            toolStripMenuItemBackgroundPct80.Name = "toolStripMenuItemBackgroundPct80";
            toolStripMenuItemBackgroundPct80.Size = new Size(102, 22);
            toolStripMenuItemBackgroundPct80.Tag = "204";
            toolStripMenuItemBackgroundPct80.Text = "80%";
            toolStripMenuItemBackgroundPct80.Click += ToolStripMenuItemBackgroundPct_Click;
            //
            // toolStripMenuItemBackgroundPct60
            //
            toolStripMenuItemBackgroundPct60.Name = "toolStripMenuItemBackgroundPct60";
            toolStripMenuItemBackgroundPct60.Size = new Size(102, 22);
            toolStripMenuItemBackgroundPct60.Tag = "153";
            toolStripMenuItemBackgroundPct60.Text = "60%";
            toolStripMenuItemBackgroundPct60.Click += ToolStripMenuItemBackgroundPct_Click;
            //
            // toolStripMenuItemBackgroundPct40
            //
            toolStripMenuItemBackgroundPct40.Name = "toolStripMenuItemBackgroundPct40";
            toolStripMenuItemBackgroundPct40.Size = new Size(102, 22);
            toolStripMenuItemBackgroundPct40.Tag = "102";
            toolStripMenuItemBackgroundPct40.Text = "40%";
            toolStripMenuItemBackgroundPct40.Click += ToolStripMenuItemBackgroundPct_Click;
            //
            // toolStripMenuItemBackgroundPct20
            //
            toolStripMenuItemBackgroundPct20.Name = "toolStripMenuItemBackgroundPct20";
            toolStripMenuItemBackgroundPct20.Size = new Size(102, 22);
            toolStripMenuItemBackgroundPct20.Tag = "51";
            toolStripMenuItemBackgroundPct20.Text = "20%";
            toolStripMenuItemBackgroundPct20.Click += ToolStripMenuItemBackgroundPct_Click;
            //
            // toolStripMenuItemBackgroundPct0
            //
            toolStripMenuItemBackgroundPct0.Name = "toolStripMenuItemBackgroundPct0";
            toolStripMenuItemBackgroundPct0.Size = new Size(102, 22);
            toolStripMenuItemBackgroundPct0.Tag = "0";
            toolStripMenuItemBackgroundPct0.Text = "0%";
            toolStripMenuItemBackgroundPct0.Click += ToolStripMenuItemBackgroundPct_Click;
            //
            // clearAllToolStripMenuItem
            //
            clearAllToolStripMenuItem.Name = "clearAllToolStripMenuItem";
            clearAllToolStripMenuItem.Size = new Size(258, 22);
            clearAllToolStripMenuItem.Text = "Clear all";
            clearAllToolStripMenuItem.Click += ClearAllToolStripMenuItem_Click;
            //
            // toolStripSplitButtonStart
            //
            toolStripSplitButtonStart.AutoToolTip = false;
            toolStripSplitButtonStart.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripSplitButtonStart.DropDownItems.AddRange(new ToolStripItem[] { smoothCurveToolStripMenuItem, straightLinesToolStripMenuItem, mixedLinesAndCurvesToolStripMenuItem, toolStripSeparator1, extendToolStripMenuItem });
            toolStripSplitButtonStart.Image = Resources.draw_line;
            toolStripSplitButtonStart.ImageTransparentColor = Color.Magenta;
            toolStripSplitButtonStart.Name = "toolStripSplitButtonStart";
            toolStripSplitButtonStart.Size = new Size(32, 22);
            toolStripSplitButtonStart.Text = "Start";
            toolStripSplitButtonStart.ToolTipText = "Draw line";
            toolStripSplitButtonStart.ButtonClick += ToolStripSplitButtonStart_ButtonClick;
            toolStripSplitButtonStart.DropDownOpening += ToolStripSplitButtonStart_DropDownOpening;
            //
            // smoothCurveToolStripMenuItem
            //
            smoothCurveToolStripMenuItem.Name = "smoothCurveToolStripMenuItem";
            smoothCurveToolStripMenuItem.Size = new Size(194, 22);
            smoothCurveToolStripMenuItem.Text = "Smooth curve";
            smoothCurveToolStripMenuItem.Click += SmoothCurveToolStripMenuItem_Click;
            //
            // straightLinesToolStripMenuItem
            //
            straightLinesToolStripMenuItem.Name = "straightLinesToolStripMenuItem";
            straightLinesToolStripMenuItem.Size = new Size(194, 22);
            straightLinesToolStripMenuItem.Text = "Straight lines";
            straightLinesToolStripMenuItem.Click += StraightLinesToolStripMenuItem_Click;
            //
            // mixedLinesAndCurvesToolStripMenuItem
            //
            mixedLinesAndCurvesToolStripMenuItem.Name = "mixedLinesAndCurvesToolStripMenuItem";
            mixedLinesAndCurvesToolStripMenuItem.Size = new Size(194, 22);
            mixedLinesAndCurvesToolStripMenuItem.Text = "Mixed lines and curves";
            mixedLinesAndCurvesToolStripMenuItem.Click += MixedLinesAndCurvesToolStripMenuItem_Click;
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(191, 6);
            //
            // extendToolStripMenuItem
            //
            extendToolStripMenuItem.Name = "extendToolStripMenuItem";
            extendToolStripMenuItem.Size = new Size(194, 22);
            extendToolStripMenuItem.Text = "Extend";
            extendToolStripMenuItem.Click += ToolStripButtonExtend_Click;
            //
            // toolStripButtonEnd
            //
            toolStripButtonEnd.AutoToolTip = false;
            toolStripButtonEnd.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonEnd.Image = (Image)resources.GetObject("toolStripButtonEnd.Image");
            toolStripButtonEnd.ImageTransparentColor = Color.Magenta;
            toolStripButtonEnd.Name = "toolStripButtonEnd";
            toolStripButtonEnd.Size = new Size(31, 22);
            toolStripButtonEnd.Text = "End";
            toolStripButtonEnd.ToolTipText = "End drawing mode (ESC key)";
            toolStripButtonEnd.Click += ToolStripButtonEnd_Click;
            //
            // toolStripButtonClose
            //
            toolStripButtonClose.AutoToolTip = false;
            toolStripButtonClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripButtonClose.Image = (Image)resources.GetObject("toolStripButtonClose.Image");
            toolStripButtonClose.ImageTransparentColor = Color.Magenta;
            toolStripButtonClose.Name = "toolStripButtonClose";
            toolStripButtonClose.Size = new Size(40, 22);
            toolStripButtonClose.Text = "Close";
            toolStripButtonClose.ToolTipText = "End drawing and close path (Enter key)";
            toolStripButtonClose.Click += ToolStripButtonClose_Click;
            //
            // toolStripButtonUndo
            //
            toolStripButtonUndo.AutoToolTip = false;
            toolStripButtonUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonUndo.Image = Resources._16_undo;
            toolStripButtonUndo.ImageTransparentColor = Color.Magenta;
            toolStripButtonUndo.Name = "toolStripButtonUndo";
            toolStripButtonUndo.Size = new Size(23, 22);
            toolStripButtonUndo.ToolTipText = "Undo (ctrl-Z)";
            toolStripButtonUndo.Click += ToolStripButtonUndo_Click;
            //
            // toolStripButtonRedo
            //
            toolStripButtonRedo.AutoToolTip = false;
            toolStripButtonRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButtonRedo.Image = Resources._16_redo;
            toolStripButtonRedo.ImageTransparentColor = Color.Magenta;
            toolStripButtonRedo.Name = "toolStripButtonRedo";
            toolStripButtonRedo.Size = new Size(23, 22);
            toolStripButtonRedo.ToolTipText = "Redo (ctrl-Y)";
            toolStripButtonRedo.Click += ToolStripButtonRedo_Click;
            //
            // treeViewPaths
            //
            treeViewPaths.AllowDrop = true;
            treeViewPaths.BackColor = SystemColors.ControlLight;
            treeViewPaths.BorderStyle = BorderStyle.None;
            treeViewPaths.ContextMenuStrip = contextMenuStripTree;
            treeViewPaths.DefaultToolTipProvider = null;
            treeViewPaths.DisplayDraggingNodes = true;
            treeViewPaths.Dock = DockStyle.Fill;
            treeViewPaths.DragDropMarkColor = Color.Black;
            treeViewPaths.LineColor = SystemColors.ControlDark;
            treeViewPaths.Location = new Point(3, 28);
            treeViewPaths.Model = null;
            treeViewPaths.Name = "treeViewPaths";
            treeViewPaths.SelectedIndex = -1;
            treeViewPaths.SelectedNode = null;
            treeViewPaths.SelectionMode = TreeSelectionMode.MultiSameParent;
            treeViewPaths.SeparatorColor = SystemColors.InactiveBorder;
            treeViewPaths.Size = new Size(236, 114);
            treeViewPaths.TabIndex = 6;
            treeViewPaths.ItemDrag += TreeViewPaths_ItemDrag;
            treeViewPaths.SelectionChanged += TreeViewPaths_SelectionChanged;
            treeViewPaths.DragDrop += TreeViewPaths_DragDrop;
            treeViewPaths.DragOver += TreeViewPaths_DragOver;
            //
            // contextMenuStripTree
            //
            contextMenuStripTree.Items.AddRange(new ToolStripItem[] { duplicateToolStripMenuItem1, renameToolStripMenuItem1, deleteToolStripMenuItem1 });
            contextMenuStripTree.Name = "contextMenuStripTree";
            contextMenuStripTree.Size = new Size(125, 70);
            //
            // duplicateToolStripMenuItem1
            //
            duplicateToolStripMenuItem1.Name = "duplicateToolStripMenuItem1";
            duplicateToolStripMenuItem1.Size = new Size(124, 22);
            duplicateToolStripMenuItem1.Text = "Duplicate";
            duplicateToolStripMenuItem1.Click += DuplicateToolStripMenuItem_Click;
            //
            // renameToolStripMenuItem1
            //
            renameToolStripMenuItem1.Name = "renameToolStripMenuItem1";
            renameToolStripMenuItem1.Size = new Size(124, 22);
            renameToolStripMenuItem1.Text = "Rename";
            renameToolStripMenuItem1.Click += RenameToolStripMenuItem_Click;
            //
            // deleteToolStripMenuItem1
            //
            deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            deleteToolStripMenuItem1.Size = new Size(124, 22);
            deleteToolStripMenuItem1.Text = "Delete";
            deleteToolStripMenuItem1.Click += DeleteSelectedToolStripMenuItem_Click;
            //
            // skglControlDraw
            //
            skglControlDraw.BackColor = Color.White;
            skglControlDraw.ContextMenuStrip = contextMenuStripVertex;
            skglControlDraw.Location = new Point(0, 0);
            skglControlDraw.Margin = new Padding(0);
            skglControlDraw.MinimumSize = new Size(100, 100);
            skglControlDraw.Name = "skglControlDraw";
            skglControlDraw.Size = new Size(150, 150);
            skglControlDraw.TabIndex = 5;
            skglControlDraw.PaintSurface += SkglControlDraw_PaintSurface;
            skglControlDraw.MouseDown += SkglControlDraw_MouseDown;
            skglControlDraw.MouseLeave += SkglControlDraw_MouseLeave;
            skglControlDraw.MouseMove += SkglControlDraw_MouseMove;
            skglControlDraw.MouseUp += SkglControlDraw_MouseUp;
            //
            // contextMenuStripVertex
            //
            contextMenuStripVertex.Items.AddRange(new ToolStripItem[] { insertVertexBeforeToolStripMenuItem, insertVertexAfterToolStripMenuItem, deleteVertexToolStripMenuItem });
            contextMenuStripVertex.Name = "contextMenuStripVertex";
            contextMenuStripVertex.Size = new Size(176, 70);
            contextMenuStripVertex.Opening += ContextMenuStripVertex_Opening;
            //
            // insertVertexBeforeToolStripMenuItem
            //
            insertVertexBeforeToolStripMenuItem.Name = "insertVertexBeforeToolStripMenuItem";
            insertVertexBeforeToolStripMenuItem.Size = new Size(175, 22);
            insertVertexBeforeToolStripMenuItem.Text = "Insert vertex before";
            insertVertexBeforeToolStripMenuItem.Click += InsertVertexBeforeToolStripMenuItem_Click;
            //
            // insertVertexAfterToolStripMenuItem
            //
            insertVertexAfterToolStripMenuItem.Name = "insertVertexAfterToolStripMenuItem";
            insertVertexAfterToolStripMenuItem.Size = new Size(175, 22);
            insertVertexAfterToolStripMenuItem.Text = "Insert vertex after";
            insertVertexAfterToolStripMenuItem.Click += InsertVertexAfterToolStripMenuItem_Click;
            //
            // deleteVertexToolStripMenuItem
            //
            deleteVertexToolStripMenuItem.Name = "deleteVertexToolStripMenuItem";
            deleteVertexToolStripMenuItem.Size = new Size(175, 22);
            deleteVertexToolStripMenuItem.Text = "Delete vertex";
            deleteVertexToolStripMenuItem.Click += DeleteVertexToolStripMenuItem_Click;
            //
            // label1
            //
            label1.AutoSize = true;
            tableLayoutPanelGroupSettings.SetColumnSpan(label1, 2);
            label1.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            label1.Location = new Point(3, 30);
            label1.Margin = new Padding(3, 5, 3, 0);
            label1.MinimumSize = new Size(150, 0);
            label1.Name = "label1";
            label1.Size = new Size(150, 15);
            label1.TabIndex = 7;
            label1.Text = "Group Settings";
            //
            // tableLayoutPanelGroupSettings
            //
            tableLayoutPanelGroupSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanelGroupSettings.ColumnCount = 2;
            tableLayoutPanelGroupSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanelGroupSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66.66667F));
            tableLayoutPanelGroupSettings.Controls.Add(checkBoxMultiGroup, 0, 0);
            tableLayoutPanelGroupSettings.Controls.Add(label1, 0, 1);
            tableLayoutPanelGroupSettings.Location = new Point(42, 323);
            tableLayoutPanelGroupSettings.Margin = new Padding(0);
            tableLayoutPanelGroupSettings.MinimumSize = new Size(150, 10);
            tableLayoutPanelGroupSettings.Name = "tableLayoutPanelGroupSettings";
            tableLayoutPanelGroupSettings.RowCount = 2;
            tableLayoutPanelGroupSettings.RowStyles.Add(new RowStyle());
            tableLayoutPanelGroupSettings.RowStyles.Add(new RowStyle());
            tableLayoutPanelGroupSettings.Size = new Size(200, 53);
            tableLayoutPanelGroupSettings.TabIndex = 8;
            //
            // checkBoxMultiGroup
            //
            checkBoxMultiGroup.AutoSize = true;
            tableLayoutPanelGroupSettings.SetColumnSpan(checkBoxMultiGroup, 2);
            checkBoxMultiGroup.Location = new Point(3, 3);
            checkBoxMultiGroup.Name = "checkBoxMultiGroup";
            checkBoxMultiGroup.Size = new Size(154, 19);
            checkBoxMultiGroup.TabIndex = 8;
            checkBoxMultiGroup.Text = "Change multiple groups";
            checkBoxMultiGroup.UseVisualStyleBackColor = true;
            //
            // SketchControl
            //
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(tableLayoutPanelGroupSettings);
            Controls.Add(tableLayoutPanelTree);
            Controls.Add(skglControlDraw);
            MinimumSize = new Size(0, 350);
            Name = "SketchControl";
            Size = new Size(252, 393);
            tableLayoutPanelTree.ResumeLayout(false);
            tableLayoutPanelTree.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            contextMenuStripTree.ResumeLayout(false);
            contextMenuStripVertex.ResumeLayout(false);
            tableLayoutPanelGroupSettings.ResumeLayout(false);
            tableLayoutPanelGroupSettings.PerformLayout();
            ResumeLayout(false);
        }
    }
}
