// Stand-in for the maker's ZenriVel.HtmlEdit library (not available): a plain multi-line editor of the HTML text.
namespace ZenriVel.HtmlEdit;

/// <summary>Edits HTML as plain text; raises TextChanged when the user edits it.</summary>
public class HtmlEditControl : UserControl
{
    private readonly TextBox textBox;
    private bool settingHtml;

    public HtmlEditControl()
    {
        textBox = new TextBox
        {
            Multiline = true,
            AcceptsReturn = true,
            AcceptsTab = true,
            ScrollBars = ScrollBars.Vertical,
            Dock = DockStyle.Fill,
        };
        textBox.TextChanged += TextBox_TextChanged;
        Controls.Add(textBox);
    }

    public string HTML
    {
        get => textBox.Text;
        set
        {
            settingHtml = true;
            textBox.Text = value;
            settingHtml = false;
        }
    }

    private void TextBox_TextChanged(object? sender, EventArgs e)
    {
        if (!settingHtml) OnTextChanged(EventArgs.Empty);
    }
}
