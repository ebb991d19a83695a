// Stand-in for the maker's ZenriVel.CommonControls library (not available): a list box whose items the user drags into another order.
namespace ZenriVel.CommonControls;

/// <summary>Pressing the left button on an item and moving over another item moves the first item there; it stays selected.</summary>
public class ListBoxReorderable : ListBox
{
    private int dragIndex = -1;

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        dragIndex = e.Button == MouseButtons.Left ? IndexFromPoint(e.Location) : -1;
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (dragIndex < 0 || e.Button != MouseButtons.Left)
        {
            return;
        }

        int targetIndex = IndexFromPoint(e.Location);
        if (targetIndex < 0 || targetIndex == dragIndex || dragIndex >= Items.Count)
        {
            return;
        }

        object item = Items[dragIndex];
        BeginUpdate();
        Items.RemoveAt(dragIndex);
        Items.Insert(targetIndex, item);
        EndUpdate();
        dragIndex = targetIndex;
        SelectedIndex = targetIndex;
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        dragIndex = -1;
    }
}
