/*
 * Keeps this object's position equal to a target's position plus an offset, moving it at once when
 * either is assigned and in Update whenever the target has moved since the last adjustment.
 */
using UnityEngine;

public class TargetFollow : MonoBehaviour {

    #region Properties
    /// <summary>
    /// Holds the followed target.
    /// </summary>
    [SerializeField] private Transform _cachedTransform;
    public Transform target {
        get { return _cachedTransform; }
        set {
            _cachedTransform = value;
            adjustPosition();
        }
    }

    [SerializeField] private Vector3 _offset = Vector3.zero;
    public Vector3 offset {
        get { return _offset; }
        set {
            _offset = value;
            adjustPosition();
        }
    }
    #endregion

    #region Member
    /// <summary>
    /// Last target position applied, so Update can skip work while the target is still.
    /// </summary>
    private Vector3 _cachedPosition = Vector3.zero;
    #endregion
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        // Unity's Vector3 inequality ignores very small differences, so tiny target moves do not
        // trigger a reposition.
        if(_cachedTransform != null &&  _cachedPosition != _cachedTransform.position) {
            adjustPosition();
        }
    }

    void adjustPosition() {
        // With no target the object's position is left unchanged.
        if(_cachedTransform == null) {
            return;
        }
        _cachedPosition = _cachedTransform.position;
        
        transform.position = _cachedPosition + _offset;
    }
}
