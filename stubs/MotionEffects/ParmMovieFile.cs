// Stand-in for the maker's ZenriVel.Sequence.MotionEffects library (not available): a movie file parameter.
namespace ZenriVel.Sequence.MotionEffects;

/// <summary>Value: the path of a movie file.</summary>
public class ParmMovieFile : Parm<string>
{
    public ParmMovieFile(string label, string value)
        : base(label, value)
    {
    }
}
