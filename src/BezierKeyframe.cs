/*
 * Holds one key of a Bezier curve: a time, a value, and two control points in the same time/value
 * plane. MorphCurve.evaluate reads these control points as the inner points of the cubic segment
 * between two neighbouring keys. The setters only store their input, and their equality checks
 * change nothing a plain assignment would not.
 */
using UnityEngine;

public class BezierKeyframe
{
    private float _time;
    public float time
    {
        get
        {
            return _time;
        }
        set
        {
            if (_time != value)
                _time = value;
        }
    }

    private float _value;
    public float value
    {
        get
        {
            return _value;
        }
        set
        {
            if (_value != value)
                _value = value;
        }
    }
    /// <summary>
    /// the left control point of the key, in the space of time and value
    /// </summary>
    private Vector2 _leftPosition;
    public Vector2 leftPosition
    {
        get
        {
            return _leftPosition;
        }
        set
        {
            if (_leftPosition != value)
                _leftPosition = value;
        }
    }

    private Vector2 _rightPosition;
    /// <summary>
    /// MorphCurve.evaluate uses rightPosition as the first inner point when this key starts a
    /// segment, and leftPosition as the second inner point when this key ends one.
    /// </summary>
    public Vector2 rightPosition
    {
        get
        {
            return _rightPosition;
        }
        set
        {
            if (_rightPosition != value)
                _rightPosition = value;
        }
    }
    public BezierKeyframe(float time, float value, Vector2 leftPosition, Vector2 rightPosition)
    {
        this.time = time;
        this.value = value;
        this.leftPosition = leftPosition;
        this.rightPosition = rightPosition;
    }
}
