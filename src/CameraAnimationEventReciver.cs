/*
 * Each private end method invokes its matching Action field, which must be non-null when called or
 * a NullReferenceException follows.
 */
using UnityEngine;
using System;

public class CameraAnimationEventReciver: MonoBehaviour {
    public Action onEnterEnd;
    public Action onLeaveEnd;
    public Action onPlayEnd;
    void Awake () {
        
	}

    void Start()
    {

    }
	
	void Update () {
	
	}

    void _enterEnd() {
        onEnterEnd();
    }

    void _leaveEnd() {
        onLeaveEnd();
    }

    void _playEnd() {
        onPlayEnd();
    }
}
