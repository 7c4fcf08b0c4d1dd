/*
 * Test screen that cycles through five post-processing effects on its own object with an on-screen
 * button. It shows the current effect's name and a frame rate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MainUI : MonoBehaviour
{
    private int _index;

    private List<Type> _list;

    private Effects.EffectBase _currentEffect;

    private float _frameTime;

    private float _currentTime;

    private float _timeInterval = 0.5f;

    private float _frameCount;

    private bool _autoPlay = false;

    void Awake()
    {
        if (this.enabled)
        {
            _list = new List<Type>();
            _list.Add(typeof(Effects.Bloom));
            _list.Add(typeof(Effects.ChromaticAberration));
            _list.Add(typeof(Effects.DepthFiled));
            _list.Add(typeof(Effects.UserLut));
            _list.Add(typeof(Effects.Vignette));
            // With _autoPlay on, loop would call next after 4 seconds and then every 8 seconds.
            if (_autoPlay)
            {
                InvokeRepeating("loop", 4, 8);
            }
        }

        useGUILayout = false;
    }

    void loop()
    {
        next();
    }

    void Update()
    {
        _currentTime += Time.deltaTime;
        _frameCount++;
        if (_currentTime >= _timeInterval)
        {
            // Average frame rate over each window of at least 0.5 s. For example, 30 frames in 0.5
            // s gives 1 / (0.5 / 30) = 60.
            _frameTime = 1 / (_currentTime / _frameCount);
            _currentTime = 0;
            _frameCount = 0;
        }
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(130, 0, 100, 100), "next"))
        {
            next();
        }

        if (_currentEffect != null)
        {
            GUI.Label(new Rect(30, 0, 100, 100), _currentEffect.effectName);
        }

        GUI.Label(new Rect(230, 0, 100, 100), _frameTime.ToString());

    }

    void next()
    {
        if (_currentEffect != null)
        {
            _currentEffect.enabled = false;
        }

        // _index is one past the entry in use. It wraps to 0 once it passes the last entry and is
        // then incremented, so the list is walked 0, 1, 2, 3, 4, 0 and so on.
        if (_index > _list.Count - 1)
        {
            _index = 0;
        }

        _index++;

        // Reuses an effect component already on this object, otherwise adds one. Enabling it runs
        // the effect's OnEnable.
        _currentEffect = this.gameObject.GetComponent(_list[_index - 1]) as Effects.EffectBase;

        if (_currentEffect == null)
        {
            _currentEffect = this.gameObject.AddComponent(_list[_index - 1]) as Effects.EffectBase;
        }
        _currentEffect.enabled = true;
    }
}
