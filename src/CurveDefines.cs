/// <summary>
/// How a CurveDraw joins its points: along a Bezier curve or as straight segments.
/// </summary>
public enum LineDrawType
{
    Curver,
    Straight
}
