// Stand-in for the maker's ZenriVel.DotNetShared library (not available): the chooser of the pictures built into the library.
namespace ZenriVel.DotNetShared;

/// <summary>Lists by name the pictures embedded in this library; OK returns the chosen one in <see cref="SelectedFileName"/>.</summary>
public class FormSelectEmbeddedPicture : Form
{
    private const string ResourcePrefix = "ZenriVel.DotNetShared.EmbeddedPictures.";

    private readonly ListBox listBoxPictures;

    public FormSelectEmbeddedPicture()
    {
        Text = "Select Picture";
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        ClientSize = new Size(260, 220);

        listBoxPictures = new ListBox { Location = new Point(12, 12), Size = new Size(236, 160), IntegralHeight = false };
        listBoxPictures.Items.AddRange([.. typeof(FormSelectEmbeddedPicture).Assembly.GetManifestResourceNames()
            .Where(n => n.StartsWith(ResourcePrefix, StringComparison.Ordinal))
            .Select(n => n.Substring(ResourcePrefix.Length))
            .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)]);
        if (listBoxPictures.Items.Count > 0) listBoxPictures.SelectedIndex = 0;
        listBoxPictures.DoubleClick += ListBoxPictures_DoubleClick;

        Button buttonOk = new() { Text = "OK", Location = new Point(92, 184), Size = new Size(75, 25), DialogResult = DialogResult.OK };
        buttonOk.Click += ButtonOk_Click;
        Button buttonCancel = new() { Text = "Cancel", Location = new Point(173, 184), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };

        Controls.Add(listBoxPictures);
        Controls.Add(buttonOk);
        Controls.Add(buttonCancel);
        AcceptButton = buttonOk;
        CancelButton = buttonCancel;
    }

    /// <summary>The name of the chosen picture, set when the user presses OK.</summary>
    public string SelectedFileName { get; private set; } = string.Empty;

    private void ButtonOk_Click(object? sender, EventArgs e)
    {
        SelectedFileName = listBoxPictures.SelectedItem as string ?? string.Empty;
    }

    private void ListBoxPictures_DoubleClick(object? sender, EventArgs e)
    {
        if (listBoxPictures.SelectedItem is not string name) return;

        SelectedFileName = name;
        DialogResult = DialogResult.OK;
    }
}
