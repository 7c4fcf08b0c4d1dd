/*
 * Reports mouse drags and releases on its GameObject to one registered callback each, using
 * Unity's OnMouse events, which need a collider on the object; each add… call replaces the
 * previous callback.
 */
using UnityEngine;
/**
 * brief    : 控制点处理工具类
 **/
public class ControlPointHandle : MonoBehaviour
{
    private Vector3 _preMousePosition;
    private Vector3 _MouseDelta;
    private DragingCallBack _dragingCallBack;
    private DragEndCallBack _dragEndCallBack;
    public delegate void DragingCallBack(Vector2 position, GameObject gameObject);
    public delegate void DragEndCallBack(Vector2 position, GameObject gameObject);

    public void addDragingCallBack(DragingCallBack dragingCallBack)
    {
        _dragingCallBack = dragingCallBack;
    }

    public void addDragEndCallBack(DragEndCallBack dragEndCallBack)
    {
        _dragEndCallBack = dragEndCallBack;
    }
    void OnMouseDrag()
    {
        // The callback runs only when the mouse moved since the last report; the stored position
        // starts at zero, so the first drag frame reports.
        _MouseDelta = Input.mousePosition - _preMousePosition;
        if (Mathf.Abs(_MouseDelta.x) > 0 || Mathf.Abs(_MouseDelta.y) > 0)
        {
            if (_dragingCallBack != null)
            {
                _dragingCallBack(Input.mousePosition, gameObject);
            }
            _preMousePosition = Input.mousePosition;
        }
    }

    private void OnMouseUp()
    {
        // The release reports the mouse position at the moment of release.
        if (_dragEndCallBack != null)
        {
            _dragEndCallBack(Input.mousePosition, gameObject);
        }
    }

    /**
     * 摧毁变量
     */
    public void destroy()
    {
        // Clears both callbacks so later mouse events call nothing.
        _dragingCallBack = null;
        _dragEndCallBack = null;
    }
}
