using System.Reflection;
using ZenriVel.MotionEffectUI;
using ZenriVel.Sequence.MotionEffects;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MotionEffectUI.Tests;

/// <summary>An effect that shows the parameters it is given.</summary>
public class TestEffect(params object[] parms) : EffectBase
{
    public override object[] GetParmsUI() => parms;
}

/// <summary>Does the host's part for a test: a shown form holding the panel that Utils.CreateUI builds.</summary>
public sealed class Host : IDisposable
{
    public Form Form { get; } = new() { Width = 900, Height = 900 };
    public TableLayoutPanel Panel { get; }

    public Host(params object[] parms)
    {
        (Panel, _) = Utils.CreateUI(new TestEffect(parms), new Padding(3), new Padding(3));
        Panel.Dock = DockStyle.Top;
        Form.Controls.Add(Panel);
        Panel.ResumeLayout();
        Form.Show();
        Application.DoEvents();
    }

    public T Find<T>(Func<T, bool>? match = null) where T : Control => UI.All<T>(Form).First(c => match == null || match(c));

    public void Dispose()
    {
        if (Panel.Tag != null) Utils.DisposePanel(Panel);
        Form.Dispose();
    }
}

public static class UI
{
    public static IEnumerable<T> All<T>(Control root) where T : Control =>
        root.Controls.Cast<Control>().SelectMany(c => (c is T t ? [t] : Enumerable.Empty<T>()).Concat(All<T>(c)));

    /// <summary>Calls a protected member, as the framework does for user input.</summary>
    public static object? Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null)!
            .Invoke(target, args);

    /// <summary>Presses a key with its modifiers, the way the form's message loop hands it to the control.</summary>
    public static bool Key(Control target, Keys keyData)
    {
        Message msg = Message.Create(target.Handle, 0x100, (IntPtr)(keyData & Keys.KeyCode), IntPtr.Zero);
        object[] args = [msg, keyData];
        return (bool)target.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(target, args)!;
    }

    /// <summary>Holds down Shift, Control and Alt as given in Mono's keyboard state, which Control.ModifierKeys reads.</summary>
    public static void Modifiers(Keys keys)
    {
        object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11")!.GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic)!.GetValue(null)!;
        byte[] table = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(keyboard)!;
        table[16] = (byte)(keys.HasFlag(Keys.Shift) ? 0x80 : 0);
        table[17] = (byte)(keys.HasFlag(Keys.Control) ? 0x80 : 0);
        table[18] = (byte)(keys.HasFlag(Keys.Alt) ? 0x80 : 0);
    }

    /// <summary>Raises a mouse event ("OnMouseDown", "OnMouseMove", "OnMouseUp") at a point given as fractions of the control's size.</summary>
    public static void Mouse(Control target, string onEvent, float x, float y, MouseButtons button = MouseButtons.Left) =>
        Call(target, onEvent, new MouseEventArgs(button, 1, (int)(x * target.Width), (int)(y * target.Height), 0));

    /// <summary>Reads a private field, declared on the object's type or one of its bases.</summary>
    public static T Field<T>(object target, string name)
    {
        for (Type? type = target.GetType(); type != null; type = type.BaseType)
            if (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) is FieldInfo field)
                return (T)field.GetValue(target)!;
        throw new MissingFieldException(target.GetType().Name, name);
    }

    /// <summary>Runs <paramref name="act"/> on the next modal form of type T while <paramref name="open"/> shows it.</summary>
    public static void Modal<T>(Action open, Action<T> act) where T : Form => Modal(f => f is T, open, f => act((T)f));

    /// <summary>Runs <paramref name="act"/> on the next shown form that matches while <paramref name="open"/> shows it modally.</summary>
    public static void Modal(Func<Form, bool> match, Action open, Action<Form> act)
    {
        Exception? error = null;
        bool seen = false;
        using System.Windows.Forms.Timer timer = new() { Interval = 50 };
        timer.Tick += (_, _) =>
        {
            Form? form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
            if (form == null) return;
            timer.Stop();
            seen = true;
            try { act(form); } catch (Exception e) { error = e; form.Close(); }
        };
        timer.Start();
        open();
        Assert.True(seen, "the dialog was not shown");
        if (error != null) throw error;
    }

    /// <summary>Answers the message box that <paramref name="open"/> shows with OK, and returns its text.</summary>
    public static string MessageBox(Action open)
    {
        string text = "";
        Modal(f => f.GetType().Name == "MessageBoxForm", open, f =>
        {
            text = Field<string>(f, "msgbox_text");
            f.Close();
        });
        return text;
    }

    /// <summary>Picks <paramref name="path"/> in the file dialog that <paramref name="open"/> shows (Mono's own dialog form).</summary>
    public static void PickFile(Action open, string path) =>
        Modal(f => f.GetType().Name == "DialogForm", open, f =>
        {
            object dialog = Field<object>(f, "owner");
            Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Field<Button>(dialog, "openSaveButton").PerformClick();
        });
}
