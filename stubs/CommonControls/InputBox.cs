// Stand-in for the maker's ZenriVel.CommonControls library (not available): a dialog asking for one line of text.
namespace ZenriVel.CommonControls;

public enum InputBoxResultType
{
    /// <summary>A blank answer is refused: OK stays disabled while the text is empty or white space.</summary>
    NonEmptyString,
}

public static class InputBox
{
    /// <summary>Shows the dialog; on OK, value is the text entered, otherwise null.</summary>
    public static DialogResult ShowDialog(string caption, string prompt, string defaultValue, out string? value, InputBoxResultType resultType)
    {
        using var form = new FormFixedDialog { Text = caption };
        var textBox = new TextBox { Name = "textBoxInput", Text = defaultValue, Anchor = AnchorStyles.Left | AnchorStyles.Right };
        Button buttonOK = InputDialogLayout.Build(form, prompt, textBox);
        if (resultType == InputBoxResultType.NonEmptyString)
        {
            buttonOK.Enabled = !string.IsNullOrWhiteSpace(textBox.Text);
            textBox.TextChanged += (_, _) => buttonOK.Enabled = !string.IsNullOrWhiteSpace(textBox.Text);
        }

        textBox.SelectAll();
        DialogResult result = form.ShowDialog();
        value = result == DialogResult.OK ? textBox.Text : null;
        return result;
    }
}

/// <summary>Lays out a prompt, an input control and OK/Cancel buttons (named buttonOK, buttonCancel) on a dialog.</summary>
internal static class InputDialogLayout
{
    public static Button Build(Form form, string prompt, Control input)
    {
        var table = new TableLayoutPanel
        {
            Name = "tableLayoutPanel",
            ColumnCount = 1,
            RowCount = 3,
            Dock = DockStyle.Fill,
            Padding = new Padding(8),
        };
        table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

        var label = new Label { Name = "labelPrompt", Text = prompt, AutoSize = true, MaximumSize = new Size(340, 0), Margin = new Padding(3, 3, 3, 6) };
        var buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
        var buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
        var buttons = new FlowLayoutPanel
        {
            Name = "flowLayoutPanelButtons",
            FlowDirection = FlowDirection.RightToLeft,
            Dock = DockStyle.Bottom,
            AutoSize = true,
        };
        buttons.Controls.Add(buttonCancel);
        buttons.Controls.Add(buttonOK);

        table.Controls.Add(label, 0, 0);
        table.Controls.Add(input, 0, 1);
        table.Controls.Add(buttons, 0, 2);

        form.ClientSize = new Size(380, 130);
        form.Controls.Add(table);
        form.AcceptButton = buttonOK;
        form.CancelButton = buttonCancel;
        form.ActiveControl = input;
        return buttonOK;
    }
}
