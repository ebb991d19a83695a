// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): three start/end colour pairs, each in use or not.
using SkiaSharp;
using ZenriVel.DotNetShared;

namespace ZenriVel.Sequence.MotionEffects;

/// <summary>
/// Three colour pairs (start and end colour, and whether the pair is in use). A new parameter uses
/// white to white and has two unused pairs, red to red and blue to blue.
/// </summary>
public class ParmColors : Parm
{
    private const int PairCount = 3;

    private readonly ColorPairChecked[] pairs =
    [
        new(SKColors.White, SKColors.White, true),
        new(SKColors.Red, SKColors.Red, false),
        new(SKColors.Blue, SKColors.Blue, false),
    ];

    public ParmColors(string label)
        : base(label)
    {
    }

    /// <summary>The three pairs, in order.</summary>
    public IEnumerable<ColorPairChecked> GetAllEntries() => pairs.ToArray();

    /// <summary>
    /// Takes the pairs in order into the three places: the first three given are stored, places
    /// left over keep their colours and are marked unused. Raises ValueChanged if anything differs.
    /// </summary>
    public void Load(IEnumerable<ColorPairChecked> entries)
    {
        ColorPairChecked[] given = entries.Take(PairCount).ToArray();
        bool changed = false;

        for (int i = 0; i < PairCount; i++)
        {
            ColorPairChecked pair = i < given.Length ? given[i] : new(pairs[i].StartColor, pairs[i].EndColor, false);

            if (pair.StartColor != pairs[i].StartColor || pair.EndColor != pairs[i].EndColor || pair.IsActive != pairs[i].IsActive)
            {
                pairs[i] = pair;
                changed = true;
            }
        }

        if (changed)
        {
            OnValueChanged();
        }
    }

    /// <summary>Makes the pair the only one: it goes first, the other two are marked unused.</summary>
    public void Load(ColorPairChecked entry) => Load([entry]);
}
