using FairyGUI;
using UnityEngine;

/// <summary>
/// A virtual joystick on a FairyGUI component. A press inside the component starts a drag; while
/// dragged, the offset from the press point over the joystick's radius (clamped to 1) is written to
/// InputManager's "Horizontal" and "Vertical" axes and onMove is called; on release the axes go
/// back to 0 and onEnd is called.
/// </summary>
public class JoystickModule
{
    private GComponent _view;
    private bool _dragging;
    private Vector2 _startPosition;

    public EventListener onMove { get; private set; }
    public EventListener onEnd { get; private set; }
    public float radius { get; set; }

    public JoystickModule(GComponent view)
    {
        _view = view;
        radius = Mathf.Max(view.width, view.height) / 2f;
        onMove = new EventListener(this, "onMove");
        onEnd = new EventListener(this, "onEnd");
        Timers.inst.AddUpdate(Update);
    }

    private void Update(object param)
    {
        // Unity's screen y grows upward and FairyGUI's downward.
        Vector2 point = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        if (Input.GetMouseButtonDown(0) && Contains(point))
        {
            _dragging = true;
            _startPosition = point;
        }
        if (!_dragging)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            Vector2 offset = (point - _startPosition) / Mathf.Max(radius, 1f);
            if (offset.magnitude > 1f)
            {
                offset = offset.normalized;
            }
            InputManager.SetAxis("Horizontal", offset.x);
            InputManager.SetAxis("Vertical", -offset.y);
            onMove.Call();
        }
        else
        {
            _dragging = false;
            InputManager.SetAxis("Horizontal", 0);
            InputManager.SetAxis("Vertical", 0);
            onEnd.Call();
        }
    }

    private bool Contains(Vector2 point)
    {
        Vector2 origin = Vector2.zero;
        for (GObject o = _view; o != null; o = o.parent)
        {
            origin += o.xy;
        }
        return new Rect(origin.x, origin.y, _view.width, _view.height).Contains(point);
    }

    public void Dispose()
    {
        Timers.inst.Remove(Update);
    }
}
