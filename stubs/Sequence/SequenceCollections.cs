// Stand-in for the maker's ZenriVel.Sequence library (not available): the user's saved colours and colour transitions.
using System.Collections.ObjectModel;
using System.IO;
using SkiaSharp;

namespace ZenriVel.Sequence;

public static class SequenceCollections
{
    private static ColorTransitionCollection? colorTransitions;

    /// <summary>The saved colours and transitions, read from the user's application data on first use.</summary>
    public static ColorTransitionCollection ColorTransitions => colorTransitions ??= ColorTransitionCollection.Load(
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenriVel", "ColorFavorites.txt"));
}

/// <summary>
/// Favourite colours and start/end colour transitions, kept in a text file that is rewritten on every change:
/// one line per entry, "T #aarrggbb #aarrggbb" for a transition and "C #aarrggbb" for a colour.
/// </summary>
public sealed class ColorTransitionCollection
{
    private readonly string filePath;
    private readonly List<ColorTransition> transitions = [];
    private readonly List<SKColor> colors = [];

    private ColorTransitionCollection(string filePath)
    {
        this.filePath = filePath;
    }

    public ReadOnlyCollection<ColorTransition> TransitionList => transitions.AsReadOnly();

    public ReadOnlyCollection<SKColor> ColorList => colors.AsReadOnly();

    public void AddTransition(SKColor startColor, SKColor endColor)
    {
        transitions.Add(new ColorTransition(startColor, endColor));
        Save();
    }

    public void AddColor(SKColor color)
    {
        colors.Add(color);
        Save();
    }

    public void DeleteTransition(int index)
    {
        transitions.RemoveAt(index);
        Save();
    }

    public void DeleteColor(int index)
    {
        colors.RemoveAt(index);
        Save();
    }

    internal static ColorTransitionCollection Load(string filePath)
    {
        ColorTransitionCollection collection = new(filePath);
        if (!File.Exists(filePath)) return collection;

        foreach (string line in File.ReadAllLines(filePath))
        {
            string[] fields = line.Split([' '], StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length == 3 && fields[0] == "T" && SKColor.TryParse(fields[1], out SKColor start) && SKColor.TryParse(fields[2], out SKColor end))
            {
                collection.transitions.Add(new ColorTransition(start, end));
            }
            else if (fields.Length == 2 && fields[0] == "C" && SKColor.TryParse(fields[1], out SKColor color))
            {
                collection.colors.Add(color);
            }
        }

        return collection;
    }

    private void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(filePath)!);
        File.WriteAllLines(filePath, transitions.Select(t => $"T {t.StartColor} {t.EndColor}").Concat(colors.Select(c => $"C {c}")));
    }

    public sealed class ColorTransition
    {
        public ColorTransition(SKColor startColor, SKColor endColor)
        {
            StartColor = startColor;
            EndColor = endColor;
        }

        public SKColor StartColor { get; }

        public SKColor EndColor { get; }

        /// <summary>Whether both ends are fully opaque.</summary>
        public bool IsOpaque => StartColor.Alpha == 255 && EndColor.Alpha == 255;
    }
}
