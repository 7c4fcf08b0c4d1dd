/// <summary>
/// Where a click falls on an event bar: its start edge, its middle or its end edge.
/// </summary>
public enum ClickPointRelativeLinePosition
{
    LINE_LEFT,
    LINE_CENTER,
    LINE_RIGHT
}

/// <summary>
/// The mouse button's state sent with the play marker.
/// </summary>
public enum MouseState
{
    UP,
    DOWN
}

/// <summary>
/// The side of the timeline that the time ruler is on.
/// </summary>
public enum TimeMarkPosition
{
    LEFT,
    TOP,
    RIGHT,
    BOTTOM
}

/// <summary>
/// The timeline's icons: above an event, scale and cut cursors, and the overlap warning.
/// </summary>
public enum IconType
{
    ABOVE,
    SCALE,
    CUT,
    WARNING
}

/// <summary>
/// The timeline's labels: track names, ruler numbers and event contexts.
/// </summary>
public enum LabelType
{
    LABEL,
    NUMBER_LABEL,
    CONTEXT_LABEL
}

/// <summary>
/// TimeLineCtrl.timeLineType values; UNIFORM numbers the ruler every 5 ticks, any other value
/// labels bars and beats.
/// </summary>
public class TimeLineType
{
    public const int UNIFORM = 0;
}
