using ZenriVel.Sequence.MotionEffects;

namespace MotionEffectUI.Tests;

public class SmokeTests
{
    [Fact]
    public void BoolEditorFollowsParm()
    {
        ParmBool parm = new("Mirror", false);
        using Host host = new(parm);
        CheckBox box = host.Find<CheckBox>();
        box.Checked = true;
        Assert.True(parm.Value);
        parm.IsEnabled = false;
        Assert.False(box.Enabled);
    }

    [Fact]
    public void PresetDialogCancels()
    {
        ParmStartStop parm = new("B", 0, 100, "S", "E", null, true);
        using Host host = new(parm);
        PictureBox picture = host.Find<PictureBox>();
        UI.Modal<ZenriVel.MotionEffectUI.FormIntRangeModeCustomize>(() => UI.Call(picture, "OnClick", EventArgs.Empty), f =>
        {
            UI.All<Button>(f).First(b => b.Text == "Cancel").PerformClick();
        });
    }
}

public class SketchSmokeTests
{
    [Fact]
    public void DrawsAndClosesAPath()
    {
        using SketchHost host = new();
        host.Click("toolStripSplitButtonStart");
        host.ClickCanvas(0.1f, 0.1f);
        host.ClickCanvas(0.5f, 0.1f);
        host.ClickCanvas(0.5f, 0.5f);
        Assert.True(host.Key(Keys.Enter));
        SketchPath path = Assert.Single(host.Parm.Model.Root.Nodes.SelectMany(n => n.Nodes).OfType<SketchPath>());
        Assert.True(path.IsClosed);
        Assert.Equal(2, path.SegmentCount);
    }
}

public class MovieSmokeTests
{
    [Fact]
    public void RefusesANonMovie()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "not a movie");
        ParmMovieFile parm = new("Movie", "old.mp4");
        using Host host = new(parm);
        Button button = host.Find<Button>(b => b.Text == "Choose Movie File");
        string text = UI.MessageBox(() => UI.PickFile(button.PerformClick, file));
        Assert.Equal("Unable to read frames from this file", text);
        Assert.Equal("old.mp4", parm.Value);
    }
}
