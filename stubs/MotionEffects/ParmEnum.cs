// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a parameter choosing one value of an enum.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// An enum parameter seen without its type: the choices as strings and the chosen one as their index.
/// </summary>
public interface IParmEnum
{
    event EventHandler? IsEnabledChanged;

    event EventHandler? ValueChanged;

    string Label { get; }

    /// <summary>The names of the choices, in the order of <see cref="ToInt" />'s indexes.</summary>
    string[] EnumStrings { get; }

    bool IsEnabled { get; }

    /// <summary>The index in <see cref="EnumStrings" /> of the current value.</summary>
    int ToInt();

    /// <summary>Sets the value to the choice at that index of <see cref="EnumStrings" />; an index outside them (a list with no selection gives -1) is ignored.</summary>
    void FromInt(int index);
}

public class ParmEnum<T> : Parm<T>, IParmEnum
    where T : struct, Enum
{
    private static readonly T[] Values = (T[])Enum.GetValues(typeof(T));

    public ParmEnum(string label, T value)
        : base(label, value)
    {
    }

    public string[] EnumStrings { get; } = Enum.GetNames(typeof(T));

    public int ToInt() => Array.IndexOf(Values, Value);

    public void FromInt(int index)
    {
        if (index >= 0 && index < Values.Length)
        {
            Value = Values[index];
        }
    }
}
