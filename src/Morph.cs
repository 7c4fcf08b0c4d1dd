/*
 * Plays MorphClips on a SkinnedMeshRenderer by setting each blend shape weight from its curve. A
 * clip becomes current through the clip setter or play(name), which also store the clip's end
 * time. Update then advances a timer and writes weights until the timer passes that end time.
 * insertToTargetFrame and reset pose the mesh without playing.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(SkinnedMeshRenderer))]
public class Morph : MonoBehaviour
{
    SkinnedMeshRenderer _meshRenderer;
    MorphClip _currentClip;

    private float _currentClipTime;
    private Dictionary<string, MorphClip> _clips = new Dictionary<string, MorphClip>();
    private bool _isPlaying;
    private float _timer;

    /// <summary>
    /// The setter caches the clip's time, so curves added to the clip later do not move its stop
    /// time until the clip is assigned again.
    /// </summary>
    public MorphClip clip
    {
        get
        {
            return _currentClip;
        }
        set
        {
            _currentClip = value;
            _currentClipTime = _currentClip.time;
        }
    }

    public bool isPlaying
    {
        get
        {
            return _isPlaying;
        }
    }

    void Update()
    {
        // The end check runs before the timer advances, so the frame that crosses the end still
        // writes weights. With an end of 1.0, a timer of 0.98 and a delta of 0.05, evaluation at
        // 1.03 clamps to the last key, and playback stops on the next frame.
        if(_timer > _currentClipTime)
        {
            _isPlaying = false;
        }
        if(_isPlaying)
        {
            _timer += Time.deltaTime;
            setEachClipPassValue(_currentClip, _timer);
        }
    }

    private void setEachClipPassValue(MorphClip clip, float time)
    {
        foreach (var item in clip.passes)
        {
            if(this._meshRenderer != null)
            {
                _meshRenderer.SetBlendShapeWeight(item.Key, item.Value.evaluate(time));
            }
        }
    }

    /// <summary>
    /// Restarts the current clip from time 0. Without a current clip it logs an error, returns
    /// false and leaves playback state unchanged.
    /// </summary>
    public bool play()
    {
        if(_currentClip == null)
        {
            Debug.LogError("This Morph didn't appiont a deaulft MorpClip! Please add one!");
            return false;
        }
        _isPlaying = true;
        _timer = 0;
        return true;
    }

    /// <summary>
    /// Changes _currentClip and _currentClipTime, so the stop time comes from the named clip.
    /// </summary>
    public bool play(string clipName)
    {
        if (_clips.ContainsKey(clipName))
        {
            _isPlaying = true;
            _timer = 0;
            _currentClip = _clips[clipName];
            _currentClipTime = _currentClip.time;
            return true;
        }
        else
        {
            Debug.Log("None Clip named " + clipName);
            return false;
        }
    }

    public void addClip(MorphClip morphClip, string name)
    {
        _clips[name] = morphClip;
    }

    public void removeClip(string name)
    {
        _clips.Remove(name);
    }

    public void pause()
    {
        _isPlaying = false;
    }

    public void resume()
    {
        _isPlaying = true;
    }

    // move the morph action to the target frame with given clip
    public void insertToTargetFrame(string clipName,float time)
    {
        // Playback stops here, so resume continues from this time along the current clip, which
        // need not be the named one.
        _timer = time;
        _isPlaying = false;
        if(_clips.ContainsKey(clipName))
        {
            setEachClipPassValue(_clips[clipName], time);
        }
    }

    public void reset()
    {
        _timer = 0;
        _isPlaying = false;
        if(_currentClip!= null)
        {
            setEachClipPassValue(_currentClip, _timer);
        }
    }

    void Awake()
    {
        _meshRenderer = GetComponent<SkinnedMeshRenderer>();
    }
}
