/*
 * Draws a cubic Bézier curve and its two control-handle segments with LineRenderers, using four
 * screen-space points. drawLine converts the points to world space twice: first to draw the
 * handles (point 0 to 1 and point 2 to 3), then to sample the curve. refreshCurveLine then
 * replaces _vector3DPoint with the sampled curve points, so later reads of that field, such as
 * getBezierScreenPosition, see the samples rather than the input points.
 */
using System.Collections.Generic;
using UnityEngine;

public class BezierDraw {
   
    /// <summary>
    /// Number of samples along the curve, and also the number of entries getBezierScreenPosition
    /// reads back.
    /// </summary>
    private int _pointCount = 300;
    private float _lineWidth = 0.03f;

    private GameObject _gameObject;
    private GameObject _controlGameObject1;
    private GameObject _controlGameObject2;
    private LineRenderer _bezierLineRender;
    private Vector3[] _vector3DPoint;
    private List<LineRenderer> lineRendererList;
    private float lastTime;
    private float curTime;
    private int clickCount;
    /// <summary>
    /// Creates one GameObject for the curve and two for the handles; only the two handle renderers
    /// go into lineRendererList, which refreshStraightLine walks in order.
    /// </summary>
    public BezierDraw(string name)
    {
        lineRendererList = new List<LineRenderer>();
       
        _gameObject = new GameObject(name);
        _bezierLineRender= _gameObject.AddComponent<LineRenderer>();
        _bezierLineRender.SetWidth(_lineWidth, _lineWidth);

        _controlGameObject1 = new GameObject(_gameObject.name + "movePoint1");
        LineRenderer lineRenderer1 = _controlGameObject1.AddComponent<LineRenderer>();
        lineRenderer1.SetWidth(_lineWidth, _lineWidth);
        lineRendererList.Add(lineRenderer1);

        _controlGameObject2 = new GameObject(_gameObject.name + "movePoint2");
        LineRenderer lineRenderer2 = _controlGameObject2.AddComponent<LineRenderer>();
        lineRenderer2.SetWidth(_lineWidth, _lineWidth);
        lineRendererList.Add(lineRenderer2);
    }

    /// <summary>
    /// Handles must be drawn first, because drawCurveLine ends by overwriting _vector3DPoint with
    /// the sampled path and refreshStraightLine reads the converted input points from that same
    /// field. At least four points are needed.
    /// </summary>
    public void drawLine(Vector2[] vectorPoint)
    {
        drawStraightLine(vectorPoint);
        drawCurveLine(vectorPoint);
    }
    private void drawCurveLine(Vector2[] vectorPoint)
    {
        int dotNum = vectorPoint.Length;
        _vector3DPoint = new Vector3[dotNum];
        for (int i = 0; i < dotNum; i++)
        {
            _vector3DPoint[i] = get3DPos(Camera.main, vectorPoint[i],_gameObject.transform);
        }
        refreshCurveLine();
    }

    private void refreshCurveLine()
    {
        Vector3[] path = new Vector3[_pointCount];
        for (int i = 1; i <= _pointCount; i++)
        {
            // t runs from 1/_pointCount up to exactly 1, so the last sample is the end point and t
            // = 0 is never sampled; with 300 samples, i = 1 gives t ≈ 0.0033.
            float t = i * 1f / _pointCount;
            path[i - 1] = GetPointByTime(t);
        }

        _vector3DPoint = path;
        _bezierLineRender.SetVertexCount(_pointCount);
        _bezierLineRender.SetPositions(path);
    }

    private void drawStraightLine(Vector2[] vectorPoint)
    {
        int dotNum = vectorPoint.Length;
        _vector3DPoint = new Vector3[dotNum];
        for (int i = 0; i < dotNum; i++)
        {
            _vector3DPoint[i] = get3DPos(Camera.main, vectorPoint[i],_gameObject.transform);
        }
        refreshStraightLine();
    }

    private void refreshStraightLine()
    {
        int num = 0;
        // Each renderer takes two consecutive points: the first gets points 0 and 1, the second
        // gets points 2 and 3.
        for(int i=0, max=lineRendererList.Count;i<max;i++)
        {
            LineRenderer renderer = lineRendererList[i];
            renderer.SetVertexCount(2);
            Vector3[] dots = new Vector3[2];
            dots[0] = _vector3DPoint[num];
            dots[1] = _vector3DPoint[++num];            
            renderer.SetPositions(dots);
            num++;
        }
    }

    /// <summary>
    /// 显示贝塞尔曲线
    /// </summary>
    public bool visible
    {
        set {
            _gameObject.SetActive(value);
            _controlGameObject1.SetActive(value);
            _controlGameObject2.SetActive(value);    
        }
    }

    /// <summary>
    /// Keeps the screen-space depth of target's position and swaps in pos as the x and y pixel
    /// coordinates, so the returned world point lies at the same camera distance as target.
    /// </summary>
    public Vector3 get3DPos(Camera cam, Vector2 pos, Transform target)
    {
        Vector3 pos_move_init = cam.WorldToScreenPoint(target.transform.position);
        pos_move_init.x = pos.x;
        pos_move_init.y = pos.y;
        return cam.ScreenToWorldPoint(pos_move_init);
    }

    public Vector3 GetPointByTime(float t)
    {
        return getPosByTime(t, _vector3DPoint);
    }

    /// <summary>
    /// Cubic Bernstein form: at t = 0.5 the four points are weighted 0.125, 0.375, 0.375 and 0.125,
    /// and at t = 0 or 1 the result is exactly the first or last point.
    /// </summary>
    private Vector3 getPosByTime(float t, Vector3[] points)
    {
        return points[0] * Mathf.Pow(1 - t, 3) + 3 * points[1] * t * Mathf.Pow(1 - t, 2) +
            3 * points[2] * Mathf.Pow(t, 2) * (1 - t) + points[3] * Mathf.Pow(t, 3);
    }

    /// <summary>
    ///  取得贝塞尔曲线离散坐标列表
    /// </summary>
    /// <returns>离散坐标列表.</returns>
    public List<Vector3> getBezierScreenPosition()
    {
        List<Vector3> list = new List<Vector3>();

        // Needs a prior drawLine, since it reads _pointCount entries from the sampled path and
        // projects each back to screen pixels.
        for (int i = 0; i < _pointCount; i++)
        {
            Vector3 vec = Camera.main.WorldToScreenPoint(_vector3DPoint[i]);
            list.Add(vec);
        }
        return list;
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void destroy()
    {
        // DestroyImmediate with allowDestroyingAssets true removes all three objects at once; the
        // fields are then nulled, so the instance cannot be drawn with again.
        _vector3DPoint = null;
        GameObject.DestroyImmediate(_gameObject, true);
        GameObject.DestroyImmediate(_controlGameObject1, true);
        GameObject.DestroyImmediate(_controlGameObject2, true);
        _bezierLineRender = null;
        for (int i = 0, max = lineRendererList.Count; i < max; i++)
        {
            lineRendererList[i] = null;
        }
        lineRendererList = null;
    }
}
