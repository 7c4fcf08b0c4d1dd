/// <summary>
/// The space a follower's offsets are given in: the world's, or the followed bones' own frame.
/// </summary>
public enum OffsetSpaceType
{
    WORLD,
    Local
}
