using ZenriVel.CommonControls.TreeViewAdv;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence.MotionEffects;

namespace MotionEffectUI.Tests;

/// <summary>A sketch parameter's editor as Utils.CreateUI builds it, with its canvas, tree and menus at hand.</summary>
public sealed class SketchHost : IDisposable
{
    private readonly Host host;

    public SketchHost(ParmSketch? parm = null)
    {
        Parm = parm ?? new ParmSketch();
        host = new Host(Parm);
        Sketch = host.Find<SketchControl>();
        Canvas = UI.Field<Control>(Sketch, "skglControlDraw");
        Tree = UI.Field<TreeViewAdv>(Sketch, "treeViewPaths");
    }

    public ParmSketch Parm { get; }
    public SketchControl Sketch { get; }
    public Control Canvas { get; }
    public TreeViewAdv Tree { get; }

    /// <summary>Every menu item and tool strip button of the editor, menus and context menus included.</summary>
    public IEnumerable<ToolStripItem> Items => Sketch.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
        .Select(f => f.GetValue(Sketch)).OfType<ToolStripItem>();

    /// <summary>Clicks the menu item or button of this name, or else the first one with this text.</summary>
    public void Click(string nameOrText)
    {
        ToolStripItem item = Items.FirstOrDefault(i => i.Name == nameOrText) ?? Items.First(i => i.Text == nameOrText);
        if (item is ToolStripSplitButton split)
            split.PerformButtonClick();
        else
            item.PerformClick();
    }

    /// <summary>A key pressed while the canvas has the focus.</summary>
    public bool Key(Keys keyData)
    {
        Sketch.ActiveControl = Canvas;
        return UI.Key(Sketch, keyData);
    }

    /// <summary>A left click on the canvas at (x, y), in fractions of its size, with the modifiers held.</summary>
    public void ClickCanvas(float x, float y, Keys modifiers = Keys.None)
    {
        UI.Modifiers(modifiers);
        try
        {
            UI.Mouse(Canvas, "OnMouseDown", x, y);
            UI.Mouse(Canvas, "OnMouseUp", x, y);
        }
        finally
        {
            UI.Modifiers(Keys.None);
        }
    }

    /// <summary>Drags with the left button on the canvas from one point to another.</summary>
    public void Drag(float x1, float y1, float x2, float y2)
    {
        UI.Mouse(Canvas, "OnMouseDown", x1, y1);
        UI.Mouse(Canvas, "OnMouseMove", x2, y2);
        UI.Mouse(Canvas, "OnMouseUp", x2, y2);
    }

    public void Dispose() => host.Dispose();

    /// <summary>Clicks the first node's row in the tree and Ctrl-clicks the others' rows, as a user selects several.</summary>
    public void SelectNodes(params object[] nodes)
    {
        for (int i = 0; i < nodes.Length; i++)
        {
            TreeNode row = Rows(Tree.Nodes).First(r => ((TreeNodeAdv)r.Tag).Tag == nodes[i]);
            row.EnsureVisible();
            MouseEventArgs click = new(MouseButtons.Left, 1, row.Bounds.X + (row.Bounds.Width / 2), row.Bounds.Y + (row.Bounds.Height / 2), 0);
            UI.Modifiers(i == 0 ? Keys.None : Keys.Control);
            try
            {
                UI.Call(Tree, "OnMouseDown", click);
                UI.Call(Tree, "OnMouseUp", click);
            }
            finally
            {
                UI.Modifiers(Keys.None);
            }
        }
    }

    private static IEnumerable<TreeNode> Rows(TreeNodeCollection rows) => rows.Cast<TreeNode>().SelectMany(r => new[] { r }.Concat(Rows(r.Nodes)));
}
