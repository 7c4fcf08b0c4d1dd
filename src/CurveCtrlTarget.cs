/*
 * Drag handle for one curve control point: dragging sends the mouse position to its CurveCtrl, and
 * releasing after a drag fires the drag-end callback once.
 */
using UnityEngine;

/// <summary>
/// 曲线控制点
/// </summary>
public class CurveCtrlTarget : MonoBehaviour 
{
    public int index;
    private bool _isDrag;
    public CurveCtrl curveCtrl;

    void OnMouseDrag()
    {
        curveCtrl.UpdateLines(index,Input.mousePosition, transform);
        _isDrag = true;
    }

    void OnMouseUp()
    {
        if (_isDrag)
        {
            if (CurveCtrl.use.DragEndCallBack != null)
            {
                curveCtrl.DragEndCallBack();
            }
            _isDrag = false;
        }
    }
}
