/*
 * Drives the colour controls through their real WinForms controls, reaching private fields and
 * protected handlers by name through the UI helpers and reflection. The first test hosts a
 * ParmColors with three pairs and checks that each DualColorButton mirrors an entry, and that a
 * tick or the gradient dialog's OK writes back while Cancel does not. Both theories run once per
 * picker type: one presses the colour buttons in sequence, the other saves favourites. Favourites
 * is created before the picker so that SequenceCollections reloads from a temporary folder.
 */
using System.Reflection;
using SkiaSharp;
using ZenriVel.DotNetShared;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence;
using ZenriVel.Sequence.MotionEffects;

namespace MotionEffectUI.Tests;

public class ColorTests
{
    [Fact]
    public void DualColorGroupShowsTheParmsPairsAndSendsChangesBack()
    {
        ParmColors parm = new("Colors");
        // The three pairs give three tooltip forms: an active two-colour pair, an inactive pair
        // with equal ends, and a pair starting at transparent.
        parm.Load([new(SKColors.Red, SKColors.Blue, true), new(SKColors.Lime, SKColors.Lime, false), new(SKColors.Transparent, SKColors.White, false)]);
        using Host host = new(parm);
        DualColorButton[] buttons = UI.All<DualColorButton>(host.Form).ToArray();
        Assert.Equal(parm.GetAllEntries(), buttons.Select(b => b.State));
        Assert.Equal("R=255, G=0, B=0 to R=0, G=0, B=255", buttons[0].GetToolTipText(false));
        Assert.Equal("R=0%, G=100%, B=0%", buttons[1].GetToolTipText(true));
        Assert.Equal("Transparent to R=255, G=255, B=255", buttons[2].GetToolTipText(false));

        // The second entry starts inactive, so ticking its box must flip IsActive to true.
        UI.All<CheckBox>(buttons[1]).Single().Checked = true;
        Assert.True(parm.GetAllEntries().ElementAt(1).IsActive);

        // UI.Modal starts the dialog through the protected OnClick and runs the callback while the
        // dialog is shown.
        UI.Modal<FormGradientSelectDialog>(() => UI.Call(buttons[0], "OnClick", EventArgs.Empty), f =>
        {
            // Layout check: every button and list box must fit inside the dialog's client area.
            Assert.All(UI.All<Control>(f).Where(c => c is Button or ListBox), c => Assert.True(f.ClientRectangle.Contains(f.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))), c.Name));
            UI.All<Button>(f).Single(b => b.Name == "buttonSwap").PerformClick();
            UI.All<Button>(f).Single(b => b.Name == "buttonOK").PerformClick();
        });
        // Swap then OK turns Red to Blue into Blue to Red and keeps the pair active.
        Assert.Equal(new ColorPairChecked(SKColors.Blue, SKColors.Red, true), parm.GetAllEntries().First());
        UI.Modal<FormGradientSelectDialog>(() => UI.Call(buttons[0], "OnClick", EventArgs.Empty), f =>
        {
            UI.All<Button>(f).Single(b => b.Name == "buttonSwap").PerformClick();
            UI.All<Button>(f).Single(b => b.Name == "buttonCancel").PerformClick();
        });
        // Cancel discards the second swap, so the pair is still Blue to Red.
        Assert.Equal(new ColorPairChecked(SKColors.Blue, SKColors.Red, true), parm.GetAllEntries().First());

        parm.IsEnabled = false;
        Assert.False(host.Find<DualColorGroup>().Enabled);
    }

    [Theory]
    [InlineData(typeof(GradientPicker))]
    [InlineData(typeof(GradientPickerCompact))]
    public void PickerButtonsChooseCopySwapRandomAndTransparent(Type type)
    {
        using Picker picker = new(type);
        // These equal Color.Orange (255,165,0) and Color.Teal (0,128,128), the colours chosen in
        // the dialog below.
        SKColor orange = new(255, 165, 0), teal = new(0, 128, 128);
        picker.Set(SKColors.Red, SKColors.Blue);
        picker.Click("buttonSwap");
        Assert.Equal((SKColors.Blue, SKColors.Red), picker.Colors);
        picker.Click("buttonTransparentRight");
        // Each transparent button sets only its own side to SKColor.Empty.
        Assert.Equal((SKColors.Blue, SKColor.Empty), picker.Colors);
        picker.Click("buttonTransparentLeft");
        Assert.Equal((SKColor.Empty, SKColor.Empty), picker.Colors);

        picker.Click("buttonRandomCenter");
        (SKColor start, SKColor end) = picker.Colors;
        // Random centre must give two opaque colours whose RGB differ.
        Assert.True(start.Alpha == 255 && end.Alpha == 255 && !start.RgbMatch(end));
        // Clearing the left side first shows that random left fills only the start and keeps the
        // end.
        picker.Click("buttonTransparentLeft");
        picker.Click("buttonRandomLeft");
        Assert.True(picker.Colors.Start.Alpha == 255 && picker.Colors.End == end);
        start = picker.Colors.Start;
        picker.Click("buttonTransparentRight");
        picker.Click("buttonRandomRight");
        Assert.True(picker.Colors.Start == start && picker.Colors.End.Alpha == 255);

        picker.Choose("buttonChooseRight", Color.Orange);
        Assert.Equal((start, orange), picker.Colors);
        // Copy left copies the right colour onto the left, and the picker is then expected to be
        // in static mode with right choosing disabled.
        picker.Click("buttonCopyLeft");
        Assert.Equal((orange, orange), picker.Colors);
        Assert.True(picker.Get<RadioButton>("radioButtonStatic").Checked);
        Assert.False(picker.Get<Button>("buttonChooseRight").Enabled);

        picker.Choose("buttonChooseLeft", Color.Teal);
        Assert.Equal((teal, teal), picker.Colors);
        picker.Get<RadioButton>("radioButtonTransition").Checked = true;
        // Back in transition mode, the end returns to orange, the end held before static mode.
        Assert.Equal((teal, orange), picker.Colors);
        picker.Click("buttonCopyRight");
        Assert.Equal((teal, teal), picker.Colors);
    }

    [Theory]
    [InlineData(typeof(GradientPicker))]
    [InlineData(typeof(GradientPickerCompact))]
    public void PickerFavouritesAreAddedSelectedAndDeleted(Type type)
    {
        using Favourites favourites = new();
        using Picker picker = new(type);
        ListBox list = picker.Get<ListBox>("listBoxFavs");
        // Delete with nothing selected must show this message instead of deleting.
        Assert.Equal("Please select an item from the list first", UI.MessageBox(() => picker.Click("buttonDelete")));

        picker.Set(SKColors.Red, SKColors.Blue);
        picker.Click("buttonAddFav");
        picker.Set(SKColors.Lime, SKColors.Yellow);
        picker.Click("buttonAddFav");
        // After two adds, both are listed and the last one added is selected.
        Assert.Equal((2, 1), (list.Items.Count, list.SelectedIndex));
        // A second picker lists the same two, so favourites are shared through
        // SequenceCollections.
        using (Picker another = new(type))
            Assert.Equal(2, another.Get<ListBox>("listBoxFavs").Items.Count);
        // Setting colours equal to a saved pair selects that pair in the list.
        picker.Set(SKColors.Red, SKColors.Blue);
        Assert.Equal(0, list.SelectedIndex);

        list.SelectedIndex = 1;
        Rectangle first = list.GetItemRectangle(0), second = list.GetItemRectangle(1);
        // A press on the second item and a move over the first must leave the second favourite's
        // colours applied. Delete then removes that pair, so only Red to Blue stays saved.
        UI.Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, second.X + 2, second.Y + 2, 0));
        UI.Call(list, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, first.X + 2, first.Y + 2, 0));
        Assert.Equal((SKColors.Lime, SKColors.Yellow), picker.Colors);
        picker.Click("buttonDelete");
        Assert.Equal((SKColors.Red, SKColors.Blue), SequenceCollections.ColorTransitions.TransitionList.Select(t => (t.StartColor, t.EndColor)).Single());
        Assert.Single(list.Items);

        // Static mode lists single colours, and none are saved yet.
        picker.Get<RadioButton>("radioButtonStatic").Checked = true;
        Assert.Empty(list.Items);
        picker.Click("buttonAddFav");
        picker.Set(SKColors.Gray, SKColors.Gray);
        // Gray matches no saved colour, so the selection is cleared.
        Assert.Equal(-1, list.SelectedIndex);
        list.SelectedIndex = 0;
        Assert.Equal((SKColors.Lime, SKColors.Lime), picker.Colors);
        Assert.Equal([SKColors.Lime], SequenceCollections.ColorTransitions.ColorList);
        picker.Click("buttonDelete");
        Assert.Empty(SequenceCollections.ColorTransitions.ColorList);
    }

    /// <summary>A colour picker alone in a shown form.</summary>
    private sealed class Picker : IDisposable
    {
        /// <summary>
        /// The form is shown so that the control's handles and layout exist before buttons are
        /// pressed.
        /// </summary>
        private readonly Form form = new() { Width = 800, Height = 300 };
        private readonly Control control;

        public Picker(Type type)
        {
            control = (Control)Activator.CreateInstance(type)!;
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
        }

        /// <summary>
        /// Read by reflection because the picker type is only known at run time.
        /// </summary>
        public (SKColor Start, SKColor End) Colors => ((SKColor)Property("StartColor"), (SKColor)Property("EndColor"));

        public void Set(SKColor start, SKColor end) => control.GetType().GetMethod("SetColors")!.Invoke(control, [start, end]);

        public T Get<T>(string name) => UI.Field<T>(control, name);

        public void Click(string button) => Get<Button>(button).PerformClick();

        /// <summary>Picks the colour in the colour dialog that the button opens, and presses OK.</summary>
        public void Choose(string button, Color color) =>
            UI.Modal(f => f.GetType().Name == "DialogForm", () => Click(button), f =>
            {
                // The dialog form keeps its ColorDialog in a field named owner, and OK is pressed
                // through that dialog's okButton field.
                ColorDialog dialog = UI.Field<ColorDialog>(f, "owner");
                dialog.Color = color;
                UI.Field<Button>(dialog, "okButton").PerformClick();
            });

        public void Dispose() => form.Dispose();

        private object Property(string name) => control.GetType().GetProperty(name)!.GetValue(control);
    }

    /// <summary>Keeps the saved favourites in a temporary application data folder while it lives.</summary>
    private sealed class Favourites : IDisposable
    {
        /// <summary>
        /// The private lazy cache behind ColorTransitions: setting it to null makes the next read
        /// load the file again.
        /// </summary>
        private static readonly FieldInfo Loaded = typeof(SequenceCollections).GetField("colorTransitions", BindingFlags.Static | BindingFlags.NonPublic)!;
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string? oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public Favourites()
        {
            // On Unix, SpecialFolder.ApplicationData follows XDG_CONFIG_HOME, and the assert
            // checks that the redirect took effect.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            Loaded.SetValue(null, null);
            Assert.StartsWith(folder, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
        }

        public void Dispose()
        {
            // Clearing the cache again keeps later tests from reusing the temporary collection.
            // The folder exists only if something was saved.
            Loaded.SetValue(null, null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }
}
