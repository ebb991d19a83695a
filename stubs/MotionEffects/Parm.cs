// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): the parts every effect parameter shares.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// Label, enabled state and change notice common to every effect parameter.
/// </summary>
public abstract class Parm
{
    private bool isEnabled = true;

    protected Parm(string label)
    {
        Label = label;
    }

    /// <summary>Raised when <see cref="IsEnabled" /> changes.</summary>
    public event EventHandler? IsEnabledChanged;

    /// <summary>Raised when the parameter's value really changes.</summary>
    public event EventHandler? ValueChanged;

    public string Label { get; }

    public bool IsEnabled
    {
        get => isEnabled;
        set
        {
            if (isEnabled == value)
            {
                return;
            }

            isEnabled = value;
            IsEnabledChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    protected void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
}

/// <summary>
/// A parameter holding one value of type <typeparamref name="T" />.
/// </summary>
public class Parm<T> : Parm
{
    private T value;

    public Parm(string label, T value)
        : base(label)
    {
        this.value = value;
    }

    /// <summary>The value; setting a different one raises ValueChanged, setting the same one does nothing.</summary>
    public T Value
    {
        get => value;
        set
        {
            if (EqualityComparer<T>.Default.Equals(this.value, value))
            {
                return;
            }

            this.value = value;
            OnValueChanged();
        }
    }
}
