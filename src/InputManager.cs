/*
 * Stores named axis values set from elsewhere, returning the last value set, or 0 for an axis that
 * was never set.
 */
using System.Collections.Generic;

public static class InputManager
{
    private static Dictionary<string, float> _axis = new Dictionary<string, float>(); 
    public static void SetAxis(string axis, float value)
    {
        _axis[axis] = value;
    }

    public static float GetAxis(string axis)
    {
        return _axis.ContainsKey(axis) ? _axis[axis] : 0;
    }
}
