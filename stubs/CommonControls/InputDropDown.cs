// Stand-in for the maker's ZenriVel.CommonControls library (not available): a dialog choosing one item from a drop-down list.
namespace ZenriVel.CommonControls;

public static class InputDropDown
{
    /// <summary>Shows the items with the one at selected chosen; on OK, index is the chosen item's index, otherwise -1.</summary>
    public static DialogResult ShowDialog(string caption, string prompt, object[] items, int selected, out int index)
    {
        using var form = new FormFixedDialog { Text = caption };
        var comboBox = new ComboBox { Name = "comboBoxInput", DropDownStyle = ComboBoxStyle.DropDownList, Anchor = AnchorStyles.Left | AnchorStyles.Right };
        comboBox.Items.AddRange(items);
        if (selected >= 0 && selected < items.Length)
        {
            comboBox.SelectedIndex = selected;
        }

        Button buttonOK = InputDialogLayout.Build(form, prompt, comboBox);
        buttonOK.Enabled = comboBox.SelectedIndex >= 0;
        comboBox.SelectedIndexChanged += (_, _) => buttonOK.Enabled = comboBox.SelectedIndex >= 0;

        DialogResult result = form.ShowDialog();
        index = result == DialogResult.OK ? comboBox.SelectedIndex : -1;
        return result;
    }
}
