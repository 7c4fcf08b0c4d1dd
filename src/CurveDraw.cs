/*
 * Draws either a polyline or a sampled curve through screen-space points with one LineRenderer,
 * chosen by the LineDrawType given at construction. Points are kept twice: _initPoint2Ds as
 * offsets from _position and _curvePoint2Ds as absolute screen points, and SetPoints or the
 * position setter rebuilds one from the other before redrawing. Each redraw converts the screen
 * points to world space at the depth of the GameObject, fills _pathPoint3Ds and pushes it to the
 * renderer; GetPathPoint2Ds projects that path back to screen space.
 */
using UnityEngine;

public class CurveDraw
{        
    private Material _material;
    private Vector2[] _curvePoint2Ds;
    /// <summary>
    /// Offsets from _position; both point arrays start as copies of the constructor input, which is
    /// consistent because _position starts at zero.
    /// </summary>
    private Vector2[] _initPoint2Ds;
    private Vector3[] _curvePoint3Ds;
    private Vector2 _position;
    private GameObject _gameObject;
    private LineRenderer _lineRender;
    private Vector3[] _pathPoint3Ds;
    private Vector2[] _pathPoint2Ds;
    /// <summary>
    /// Number of samples drawn for a curve; a straight line uses one vertex per input point
    /// instead.
    /// </summary>
    private int _count = 300;
    private LineDrawType _lineType;

    private float _lineH = 0.03f;

    public bool isMainLine;

    public CurveDraw(Vector2[] initPoint2Ds, string name, LineDrawType lineType, Transform parent = null)
    {
        _gameObject = new GameObject(name);
        camera = Camera.main;
        _lineType = lineType;
        _lineRender = _gameObject.AddComponent<LineRenderer>();
        _lineRender.SetWidth(_lineH, _lineH);
        _pathPoint3Ds = new Vector3[_count];                 
        // Cloned so that edits made through SetPoints or position do not change the caller's
        // initial array.
        _initPoint2Ds = initPoint2Ds.Clone() as Vector2[];
        _curvePoint2Ds = initPoint2Ds.Clone() as Vector2[];
        _lineRender.material = _material;        
        if(parent!=null)
        {
            _gameObject.transform.parent = parent;
        }
    }

    public Camera camera
    {
        set;
        get;
    }

    /// <summary>
    /// Stores the caller's array itself, so later position changes write into it. Offsets are taken
    /// against the current position: with position (10, 5), a point at (30, 20) is stored as offset
    /// (20, 15). points must be at least as long as the initial array.
    /// </summary>
    public void SetPoints(Vector2[] points)
    {
        _curvePoint2Ds = points;
        for(int i=0;i<_initPoint2Ds.Length;i++)
        {
            _initPoint2Ds[i].x = _curvePoint2Ds[i].x - _position.x;
            _initPoint2Ds[i].y = _curvePoint2Ds[i].y - _position.y;
        }
        Update();
    }

    public Vector2[] GetLocalPoint2Ds()
    {
        return _initPoint2Ds;
    }

    public bool visible
    {
        set
        {
            _gameObject.SetActive(value);
        }
    }

    public void dispose()
    {
        GameObject.Destroy(_gameObject);
    }

    public void SetMaterial(Material value)
    {
        _material = value;
        _lineRender.material = _material;
        Update();
    }
    public float lineSize
    {
        set
        {
            _lineH = value;
            _lineRender.SetWidth(_lineH, _lineH);
        }
    }
    public Vector2 position
    {
        set
        {
            _position = value;
            // Inverse of SetPoints: each absolute point is its offset plus the position, so moving
            // the position shifts the whole line without changing its shape.
            for (int i = 0; i < _initPoint2Ds.Length; i++)
            {
                _curvePoint2Ds[i].x = _initPoint2Ds[i].x + _position.x;
                _curvePoint2Ds[i].y = _initPoint2Ds[i].y + _position.y;
            }
            Update();
        }
        get
        {
            return _position;
        }        
    }
    /// <summary>
    /// Runs the draw method that matches the line type; any other type draws nothing.
    /// </summary>
    public void Update()
    {
        if (_lineType == LineDrawType.Curver)
        {
            DrawCurveLine();
        }
        if (_lineType == LineDrawType.Straight)
        {
            DrawStraightLine();
        }

    }

    public void DrawStraightLine()
    {
        // Guards direct calls from outside Update: a mismatched type logs an error and leaves the
        // renderer unchanged.
        if (_lineType != LineDrawType.Straight)
        {
            Debug.LogError("当前划线的类型为:" + _lineType.ToString());
            return;
        }
        _curvePoint3Ds = new Vector3[_curvePoint2Ds.Length];
        for (int i = 0; i < _curvePoint2Ds.Length; i++)
        {
            _curvePoint3Ds[i] = Get3DPos(Camera.main, _curvePoint2Ds[i], _gameObject.transform);
        }
        refreshStraightLine();
    }
    public void DrawCurveLine()
    {
        if (_lineType != LineDrawType.Curver)
        {
            Debug.LogError("当前划线的类型为:" + _lineType.ToString());
            return;
        }
        _curvePoint3Ds = new Vector3[_curvePoint2Ds.Length];
        for (int i = 0; i < _curvePoint2Ds.Length; i++)
        {
            _curvePoint3Ds[i] = Get3DPos(Camera.main, _curvePoint2Ds[i], _gameObject.transform);
        }
        refreshCurveLine();
    }

    private void refreshCurveLine()
    {
        Vector3[] path = new Vector3[_count];
        // Samples t from 1/_count to 1 through CurveCtrl.getPosByTime over the converted points; t
        // = 0 is never sampled.
        for (int i = 1; i <= _count; i++)
        {
            float t = i * 1f / _count;
            path[i - 1] = GetPointByTime(t);
        }
        _pathPoint3Ds = path;
        _lineRender.SetVertexCount(_pathPoint3Ds.Length);
        _lineRender.SetPositions(path);
    }

    private void refreshStraightLine()
    {
        // The path is the converted points themselves, so the vertex count equals the input point
        // count and both fields share one array.
        _pathPoint3Ds = _curvePoint3Ds;
        _lineRender.SetVertexCount(_pathPoint3Ds.Length);
        _lineRender.SetPositions(_curvePoint3Ds);
    }

    /// <summary>
    /// The buffer is reallocated whenever the path length changes (straight versus curve), and
    /// reused otherwise.
    /// </summary>
    public Vector2[] GetPathPoint2Ds()
    {
        if (_pathPoint2Ds == null || _pathPoint2Ds.Length != _pathPoint3Ds.Length)
            _pathPoint2Ds = new Vector2[_pathPoint3Ds.Length];
        for(int i=0;i< _pathPoint3Ds.Length;i++)
        {
            // Uses the camera property, whereas the draw methods use Camera.main; the depth of the
            // Vector3 result is dropped on assignment to Vector2.
            _pathPoint2Ds[i] = Get2DPos(camera, _pathPoint3Ds[i]);
        }
        return _pathPoint2Ds;
    }

    public Vector3[] GetPathPoint3Ds()
    {
        return _pathPoint3Ds;
    }
    public Vector3[] GetCurvePoint3Ds()
    {
        return _curvePoint3Ds;
    }
    public Vector2[] GetCurvePoint2Ds()
    {
        return _curvePoint2Ds;
    }
    public Vector3 GetPointByTime(float t)
    {
        return CurveCtrl.getPosByTime(t, _curvePoint3Ds);
    }
    public static Vector3 Get2DPos(Camera cam, Vector3 pos)
    {
        // Flattens the world point onto z = 0 before projecting, so the screen position is that of
        // the point on that plane.
        pos.z = 0;
        return cam.WorldToScreenPoint(pos);
    }
    public static Vector3 Get3DPos(Camera cam, Vector2 pos, Transform target)
    {
        // Keeps the target's screen depth and replaces x and y with the given pixels, so the
        // result sits at the target's camera distance.
        Vector3 pos_move_init = cam.WorldToScreenPoint(target.transform.position);
        pos_move_init.x = pos.x;
        pos_move_init.y = pos.y;
        return cam.ScreenToWorldPoint(pos_move_init);
    }
}
