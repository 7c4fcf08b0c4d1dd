using System.Collections.Generic;
using UnityEngine;

public class MorphCurve
{
    List<BezierKeyframe> _keys = new List<BezierKeyframe>();
    public int length
    {
        get { return _keys.Count; }
    }
    /// <summary>
    /// all keys of the curve
    /// </summary>
    public List<BezierKeyframe> keys
    {
        get
        {
            return _keys;
        }
        // The list is kept as given, not re-sorted; evaluate and the clip length assume ascending
        // time order.
        set
        {
            _keys = value;
        }
    }

    public List<float> getKeys()
    {
        List<float> list = new List<float>();
        foreach(var item in _keys)
        {
            list.Add(item.time);
        }
        return list;
    }

    /// <summary>
    /// add a key, replacing the key at the same time if it already exists
    /// </summary>
    public void addKey(float time, float value, Vector2 leftPosition, Vector2 rightPosition)
    {
        // Exact float match only; a nearly equal time adds a second key.
        int index = getTimeIndex(time);
        if (index >= 0)
        {
            _keys.RemoveAt(index);
            _keys.Add(new BezierKeyframe(time, value, leftPosition, rightPosition));
        }
        else
        {
            _keys.Add(new BezierKeyframe(time, value, leftPosition, rightPosition));
        }
         // The list is sorted after every add, so keys always stay in ascending time order.
         _keys = sortByKey(_keys);
    }

    private int getTimeIndex(float time)
    {
        for (int i = 0; i < _keys.Count; i++)
        {
            if (_keys[i].time == time)
            {
                return i;
            }
        }
        return -1;
    }

    private List<BezierKeyframe> sortByKey(List<BezierKeyframe> frameList)
    {
        // Sorting is skipped for 0 or 1 keys.
        if(frameList.Count<2)
        {
            return frameList;
        }
        frameList.Sort((x, y) => x.time.CompareTo(y.time));
        return frameList;
    }

    public void removeKey(float time)
    {
        int index = getTimeIndex(time);
        if(index < 0)
        {
            return;
        }
        else
        {
             _keys.RemoveAt(index);
        }
    }

    public void removeKey(int index)
    {
        _keys.RemoveAt(index);
    }

    /// <summary>
    /// find the index of the bezierkey's time is the biggest small but not equal to the given time
    /// it is used for positioning the frame the given time is in
    /// </summary>
    private int findNearKeyIndex(float time)
    {
        // Returns the last key strictly before time. If time equals or is below the first key it
        // returns 0; if it is past every key it returns -1.
        int index = 0;
        for (int i = 0; i < _keys.Count; i++)
        {
            if (time > _keys[i].time)
            {
                index = i;
            }
            else
            {
                return index;
            }
        }
        return -1;
    }

    /// <summary>
    /// Static scratch buffer shared by all curves; not thread-safe, and evaluate must not be called
    /// from more than one thread.
    /// </summary>
    private static Vector2[] _vector = new Vector2[4];

    public float evaluate(float time)
    {
        int index = getTimeIndex(time);
        // An exact key hit returns its value directly, skipping the Bezier math.
        if (index >= 0)
        {
            return _keys[index].value;
        }
        // With 0 or 1 keys this returns 0; with a single key, even off its time, it still returns
        // 0.
        if (_keys.Count < 2)
        {
            return 0;
        }
        // Clamping keeps findNearKeyIndex below the last key, so the nearKeyIndex + 1 read stays
        // in range.
        time = Mathf.Clamp(time, _keys[0].time, (_keys[_keys.Count - 1]).time);
        int nearKeyIndex = findNearKeyIndex(time);
        BezierKeyframe curKey = _keys[nearKeyIndex];
        BezierKeyframe nextKey = _keys[nearKeyIndex + 1];
        // P0 is the current key, P1 its right handle, P2 the next key's left handle and P3 the
        // next key.
        _vector[0].Set(curKey.time, curKey.value);
        _vector[1].Set(curKey.rightPosition.x, curKey.rightPosition.y);
        _vector[2].Set(nextKey.leftPosition.x, nextKey.leftPosition.y);
        _vector[3].Set(nextKey.time, nextKey.value);

        // rebuild [curKey.time,nextKey.time] frame to [0,1]
        //get the [time from 0 to 1] factor from given time and the frame the given time is in
        float timeInFraction = Mathf.InverseLerp(curKey.time, nextKey.time, time);
        // caculate the position which y value is the result we need
        // of the given time in the given range of frame,by the factor just using
        return getPosByTime(timeInFraction, _vector).y;
    }

    /// <summary>
    /// Deduction: we know the points position on the bezier curve respect to time:
    ///  P(t)=P0*(1-t)^3+3*P1* t *(1-t)^2+3*P2*t^2*(1-t)+P3*t^3
    /// here is a example: we have 2 key frame :keyFrame1->keyFrame2;(t is in [0,1])    
    /// blend time line:     0    ...    0.1    ...    0.6    ...   1
    /// global time line: keyFrame1.time ... t   ...  b  ..keyFrame2.time
    /// for point P on the given time , r is the rate of given time respect to global time line 
    /// ,we get r = (t - keyFrame1.time) / (keyFrame2.time - keyFrame.time). and correspond t from the 
    /// [keyFrame1.time,keyFrame2.time] to [0,1] (shows above) by r so that we get the end time of the given frame "keyFrame1.time ~ keyFrame2.time". we call it b;
    ///Finally, we got this result:
    ///position_y = KeyFrame1.position_y(1-b)^3+3*KeyFrame1_rightPostion.y * b *(1-b)^2+3*KeyFrame2_leftPostion.y*b^2*(1-b)+KeyFrame2.position_y*b^3
    /// </summary>
    private Vector2 getPosByTime(float t, Vector2[] points)
    {
        // Cubic Bernstein form. At t = 0.5 the weights are 0.125, 0.375, 0.375 and 0.125, which
        // sum to 1.
        return points[0] * Mathf.Pow(1 - t, 3) + 3 * points[1] * t * Mathf.Pow(1 - t, 2) + 3 * points[2] * Mathf.Pow(t, 2) * (1 - t) + points[3] * Mathf.Pow(t, 3);
    }
}
