using System.Collections.Generic;

/// <summary>
/// Maps blend-shape indices to curves; the clip's length is the latest last-key time across all of
/// them.
/// </summary>
public class MorphClip
{
    // set pass to link morphCurve
    private Dictionary<int, MorphCurve> _passes = new Dictionary<int, MorphCurve>();
    public Dictionary<int, MorphCurve> passes
    {
        get
        {
            return this._passes;
        }
    }
    public float time
    {
        get
        {
            return this.getTime();
        }
    }

    private float getTime()
    {
        //retrieve all the keylist in strore them in a list
        List<float> timelist = new List<float>();
        foreach (var item in _passes)
        {
            // Assumes each curve's keys are sorted and non-empty; an empty curve throws here.
            timelist.Add(item.Value.keys[item.Value.length - 1].time);
        }
        // retrieve the max keytime in the timelist
        float max = 0;
        foreach (var item in timelist)
        {
            if(item > max)
            {
                max = item;
            }
        }
        return max;
    }

    public void setCurve(int indexPass,MorphCurve curve)
    {
        //check if the pass exist
        if(_passes.ContainsKey(indexPass))
        {
            // Both branches assign, so an existing pass is simply replaced.
            _passes[indexPass] = curve;
        }else
        {
            _passes[indexPass] = curve;
        }
    }
}
