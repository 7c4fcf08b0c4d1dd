/*
 * Edits a cubic Bézier curve drawn on screen and maps time along such a curve. Awake sizes the
 * buffers, publishes the instance in the static use field and sets the range to the full screen.
 * Start creates two draggable handles, two straight guide lines from the ends to them, and a
 * default curve along the range's diagonal. Only a lone curve is the main line whose handles show.
 * UpdateLines clamps a dragged point, moves its handle and rewrites the curve and the guide lines.
 * The static GetTime bisects a unit curve to turn a time ratio on the y axis into the matching x.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;
using System;
/// <summary>
/// 贝赛尔编辑器、样条编辑
/// </summary>
public class CurveCtrl : MonoBehaviour
{
    public GameObject ctrlSource;
    public int dragOffset = 5;//拖动偏移量
    /// <summary>
    /// use holds whichever instance ran Awake most recently.
    /// </summary>
    public static CurveCtrl use;
    private Vector2 _position = Vector2.zero;
    private float _rotation;//y放左边的角度
    private float _angle;
    private float _whRatio;
    private int _posCount = 4;//点的个数
    private float _lineSize = 0.1f;
    private float _pixelRatio;
    private Vector2[] _curvePoints2D; //2D线段
    private CurveCtrlTarget _ctrlTarget1;
    private CurveCtrlTarget _ctrlTarget2;
    private List<CurveDraw> _curveLineList;
    private CurveDraw _ctrlLine1;
    private CurveDraw _ctrlLine2;
    private Rect _range;
    private bool _openCtrl = true;
    public Action DragEndCallBack;
    /// <summary>
    /// 默认控制点值
    /// </summary>
    private Vector2[] _defaultRatio;

    void Awake()
    {
        _curvePoints2D = new Vector2[_posCount];
        _defaultRatio = new Vector2[2];
        use = this;
        // Scales handles and line width to the screen height; at 1080 pixels it is 150/1080 ≈
        // 0.139, so lines are about 0.0139 wide.
        _pixelRatio = 150f / Screen.height;
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        _curveLineList = new List<CurveDraw>();
        SetRange(rect);
    }

    // Use this for initialization
    void Start()
    {
        // createCtrlLine must run before createDefaultCurveLine, whose updateCtrlLine calls
        // UpdateLines and rewrites both guide lines.
        createCtrlPoint();
        createCtrlLine(getCurvePoint2Ds());
        createDefaultCurveLine();
    }

    /// <summary>
    /// 创建控制点
    /// </summary>
    void createCtrlPoint()
    {
        _ctrlTarget1 = Instantiate(ctrlSource).AddComponent<CurveCtrlTarget>();
        _ctrlTarget1.index = 1;
        _ctrlTarget1.curveCtrl = this;
        _ctrlTarget1.transform.localScale = new Vector3(_pixelRatio, _pixelRatio, _pixelRatio);

        _ctrlTarget2 = Instantiate(ctrlSource).AddComponent<CurveCtrlTarget>();
        _ctrlTarget2.index = 2;
        _ctrlTarget2.curveCtrl = this;
        _ctrlTarget2.transform.localScale = new Vector3(_pixelRatio, _pixelRatio, _pixelRatio);
    }

    /// <summary>
    /// 创建样条线
    /// </summary>
    /// <param name="points"></param>
    void createCurveLine(Vector2[] points, bool isMainLine)
    {
        CurveDraw item = new CurveDraw(points, "_curveLine", LineDrawType.Curver);
        item.lineSize = _lineSize * _pixelRatio;
        item.isMainLine = isMainLine;
        item.position = _position;
        _curveLineList.Add(item);
    }

    void createCtrlLine(Vector2[] points)
    {
        // One guide line joins point 0 to control point 1, the other joins control point 2 to end
        // point 3.
        _ctrlLine1 = new CurveDraw(new Vector2[] { points[0], points[1] }, "_curveLine1", LineDrawType.Straight);
        _ctrlLine2 = new CurveDraw(new Vector2[] { points[2], points[3] }, "_curveLine2", LineDrawType.Straight);
        _ctrlLine1.lineSize = _lineSize * _pixelRatio;
        _ctrlLine2.lineSize = _lineSize * _pixelRatio;
        _ctrlLine1.position = _position;
        _ctrlLine2.position = _position;
    }

    /// <summary>
    /// 创建初始的
    /// </summary>
    public void createDefaultCurveLine()
    {
        removeLines();
        createCurveLine(getCurvePoint2Ds(), true);
        updateCtrlLine();
        openCtrl=true;
    }

   /// <summary>
   /// table:x,y,controlPoint1X,controlPoint1Y,controlPoint2X,controlPoint2Y
   /// </summary>
   /// <param name="point2DList"></param>
    public void CreateCurveLinesByTable(LuaTable point2DList)
    {
        // Each inner Lua table is unboxed element by element into Vector2 through convertType.
        Array table = point2DList.ToArray();
        List<Vector2[]> closeList = new List<Vector2[]>();
        for (int i = 0; i < table.Length; i++)
        {
            LuaTable item = table.GetValue(i) as LuaTable;
            Vector2[] array = Array.ConvertAll<object, Vector2>(item.ToArray(), convertType);
            closeList.Add(array);
        }
        CreateCurveLinesByList(closeList);
    }

    /// <summary>
    /// table:x,y,controlPoint1X,controlPoint1Y,controlPoint2X,controlPoint2Y
    /// </summary>
    /// <param name="point2DList"></param>
    public void CreateCurveLinesByList(List<Vector2[]> point2DList)
    {
        removeLines();
        // A single curve becomes the main line with visible handles; with several curves none is
        // main, so updateCtrlLine does nothing and the handles are hidden.
        bool isMain=point2DList.Count>1?false:true;
        for (int i = 0; i < point2DList.Count; i++)
        {
            // Only the first two vectors of each entry are read, as control-point ratios scaled by
            // the range's width and height; getPoints hands back its shared static array each
            // time.
            Vector2[] points = getPoints(point2DList[i][0], point2DList[i][1], _range);
            createCurveLine(points, isMain);
        }
        updateCtrlLine();
        openCtrl = isMain;
    }

    public int GetLineCount()
    {
        return _curveLineList.Count;
    }

    public void onDragEnd(Action fun)
    {
        DragEndCallBack = fun;
    }

    void updateCtrlLine()
    {
        CurveDraw draw = getMainLine();
        if (draw != null)
        {
            Vector2[] points = draw.GetCurvePoint2Ds();
            // Re-places each handle at the main line's current control point, and UpdateLines
            // clamps it back into range.
            UpdateLines(_ctrlTarget1.index, points[1], _ctrlTarget1.transform);
            UpdateLines(_ctrlTarget2.index, points[2], _ctrlTarget2.transform);
        }
    }

    void removeLines()
    {
        while (_curveLineList.Count > 0)
        {
            CurveDraw draw = _curveLineList[_curveLineList.Count - 1];
            _curveLineList.Remove(draw);
            draw.dispose();
        }
    }

    public void clearLines()
    {
        removeLines();
        openCtrl = false;
    }

    public bool visible
    {
        set
        {
            openCtrl = value;
            for (int i = 0; i < _curveLineList.Count; i++)
            {
                _curveLineList[i].visible = value;
            }
        }
    }

    Vector2 convertType(object item)
    {
        // Unboxing throws InvalidCastException when a Lua element is not a boxed Vector2.
        Vector2 resut = (Vector2)item;
        return resut;
    }

    Vector2[] getCurvePoint2Ds()
    {
        // Spaces the four points evenly in y and puts x on the range diagonal, since tan(_angle)
        // is width over height; e.g. a 1920x1080 range gives len 360 and points (0,0), (640,360),
        // (1280,720), (1920,1080). The shared _curvePoints2D array is overwritten and returned.
        int len = Convert.ToInt16(_range.height / (_posCount - 1));
        int yLength = 0;
        for (int i = 0; i < _curvePoints2D.Length; i++)
        {
            _curvePoints2D[i].Set(Mathf.Tan(_angle) * yLength, yLength);
            yLength += len;
        }
        return _curvePoints2D;
    }

    bool openCtrl
    {
        get
        {
            return _openCtrl;
        }
        set
        {
            _openCtrl = value;
            // Guide lines and handles exist only after Start, so before then only the flag is
            // stored.
            if (_ctrlLine2 != null)
            {
                _ctrlLine2.visible = value;
                _ctrlLine1.visible = value;
                _ctrlTarget1.gameObject.SetActive(value);
                _ctrlTarget2.gameObject.SetActive(value);
            }
        }
    }

    /// <summary>
    /// 设置范围
    /// </summary>
    /// <param name="value"></param>
    public void SetRange(Rect value)
    {
        _range = value;
        // _angle is the diagonal's angle from the y axis, so its tangent is width over height.
        _angle = Convert.ToSingle(Math.Atan(value.width / value.height));
        _rotation = Convert.ToSingle(_angle * 180 / Math.PI);
        _whRatio = Mathf.Atan(_angle);
    }

    /// <summary>
    /// 更新样条线
    /// </summary>
    /// <param name="gb"></param>
    public void UpdateLines(int index, Vector2 pos, Transform gb)
    {
        // Needs a main line; pos is clamped before both the handle's world position and the curve
        // point are taken from it.
        CurveDraw draw = getMainLine();
        pos = fixedRange(pos);
        Vector3 pos3 = CurveDraw.Get3DPos(draw.camera, pos, gb);
        gb.position = pos3;
        Vector2[] points2D = draw.GetCurvePoint2Ds();
        points2D[index] = pos;
        draw.SetPoints(points2D);
        _ctrlLine1.SetPoints(new Vector2[] { points2D[0], points2D[1] });
        _ctrlLine2.SetPoints(new Vector2[] { points2D[2], points2D[3] });
    }

    /// <summary>
    /// 获取控制点
    /// </summary>
    /// <returns></returns>
    public Vector2[] GetCtrlPoints()
    {
        CurveDraw draw = getMainLine();
        if (draw == null)
        {
            return null;
        }
        // Each control point is given as a fraction of the end point's local coordinates; e.g.
        // (640,360) against an end of (1920,1080) gives (0.333,0.333). Returns null when there is
        // no main line.
        Vector2[] points = draw.GetLocalPoint2Ds();
        //控制点值
        Vector2[] ratios = new Vector2[2];
        ratios[0] = new Vector2(points[1].x / points[3].x, points[1].y / points[3].y);
        ratios[1] = new Vector2(points[2].x / points[3].x, points[2].y / points[3].y);
        return ratios;
    }

	public Vector2 position {
		get { return _position; }
		set {
            _position = value;
            if (_curveLineList.Count > 0)
            {
                for (int i = 0; i < _curveLineList.Count; i++)
                {
                    _curveLineList[i].position = value;
                }
            }
            // Handles are re-placed after the lines move, so they stay on the main line's control
            // points.
            updateCtrlLine();
		}
	}

    /// <summary>
    /// 根据时间比例与曲线拖拽点得到曲线时间
    /// </summary>
    /// <param name="time">特效当前时间</param>
    /// <param name="totalTime">特效持续时间</param>
    /// <param name="ctrlPoint1">曲线拖拽点1</param>
    /// <param name="ctrlPoint2">曲线拖拽点2</param>
    /// <returns></returns>
    public static float GetTime(float time, float totalTime, Vector2 ctrlPoint1, Vector2 ctrlPoint2)
    {
        //防止时间越界
        time = Math.Max(time, 0);
        totalTime = Math.Max(totalTime, 0);
        //根据时间比例取得曲线y轴上的坐标值
        float posY = totalTime > 0 ? Mathf.Clamp(time / totalTime, 0, 1) : 1;
        //前后脚坐标值存储
        if (posY == 0 || posY == 1)
        {
            // Ratios 0 and 1 are the curve's fixed ends, where x equals y, so the clamped time is
            // returned without searching; a zero total time reaches this point through ratio 1.
            return time;
        }
        CurveResutData resut=new CurveResutData();
        resut.minTime = 0;
        resut.maxTime = 1f;
        // Bisects t on [0,1] until the curve's y sits at or just above the target, within 0.0001;
        // e.g. time 2 of 4 with control ratios (1/3,1/3) and (2/3,2/3) is a straight diagonal, so
        // t settles near 0.5 and the result is about 0.5 × 4 = 2.
        while (true)
        {
            resut = GetNearPoint(posY, resut.minTime, resut.maxTime, ctrlPoint1, ctrlPoint2);
            float dy = resut.pos.y - posY;
            if (Math.Abs(dy) < 0.0001f && dy >= 0) break;
        }

        //根据取得的近似曲线坐标值计算拖动时间
        return resut.pos.x * totalTime;
    }

    protected class CurveResutData
    {
        public Vector2 pos;
        public float minTime;
        public float maxTime;
    }

    static CurveResutData GetNearPoint(float posY, float minTimeRatio, float maxTimeRatio, Vector2 ctrlPoint1, Vector2 ctrlPoint2)
    {
        CurveResutData resutData=new CurveResutData();
        float middleTime = GetMiddleTimeRatio(minTimeRatio, maxTimeRatio);
        resutData.pos = getPosByTime(middleTime,getPoints(ctrlPoint1,ctrlPoint2,new Rect(0,0,1,1)));
        resutData.minTime = middleTime;
        resutData.maxTime = maxTimeRatio;
        // When the target lies below the curve's y at the midpoint, the lower half [min, mid] is
        // kept, else the upper half; this narrows toward the target while y rises with t.
        if (posY < resutData.pos.y)
        {
            resutData.minTime = minTimeRatio;
            resutData.maxTime = middleTime;
        }
        return resutData;
    }

    static float GetMiddleTimeRatio(float minTimeRatio, float maxTimeRatio)
    {
        float middleTime = (maxTimeRatio - minTimeRatio) * 0.5f + minTimeRatio;
        return middleTime;
    }

    /// <summary>
    /// Shared by every getPoints call, so each call overwrites the points that the previous caller
    /// received.
    /// </summary>
    static Vector2[] _points=new Vector2[4];
    static Vector2[] getPoints(Vector2 ctrlPoint1, Vector2 ctrlPoint2, Rect rect)
    {
        Vector2[] points = _points;
        points[0].Set(rect.x, rect.y);
        // The end point is the rect's width and height rather than its far corner, and the control
        // points are ratios of those; the unit rect gives (0,0), ctrl1, ctrl2 and (1,1).
        points[3].Set(rect.width, rect.height);
        points[1].Set(rect.width * ctrlPoint1.x, rect.height * ctrlPoint1.y);
        points[2].Set(rect.width * ctrlPoint2.x, rect.height * ctrlPoint2.y);
        return points;
    }

    /// <summary>
    /// Returns the first line flagged isMainLine, or null when none is.
    /// </summary>
    CurveDraw getMainLine()
    {
        for (int i = 0; i < _curveLineList.Count; i++)
        {
            if (_curveLineList[i].isMainLine)
            {
                return _curveLineList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取默认控制点
    /// </summary>
    /// <returns></returns>
    public Vector2[] GetDefaultCtrlPointRatio()
    {
        // Built from the default diagonal, so the ratios come out at about 1/3 and 2/3 of the end
        // point; the shared _defaultRatio array is rewritten on each call.
        Vector2[] points = getCurvePoint2Ds();
        //控制点值
        Vector2[] ratios = _defaultRatio;
        ratios[0].Set(points[1].x / points[3].x, points[1].y / points[3].y);
        ratios[1].Set(points[2].x / points[3].x, points[2].y / points[3].y);
        return ratios;
    }

    /// <summary>
    /// 规范化控制点范围
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    Vector2 fixedRange(Vector2 pos)
    {
        // Keeps pos, relative to position, inside the range inset by dragOffset; e.g. a 1920x1080
        // range at position (0,0) with offset 5 clamps x to 5..1915 and y to 5..1075. The lower
        // bounds run last, so they win when the range is narrower than twice the offset.
        if ((pos.x - position.x) > _range.width - dragOffset)
        {
            pos.x = _range.width - dragOffset+position.x;
        }

        if ((pos.y-position.y) > _range.height - dragOffset)
        {
            pos.y = _range.height - dragOffset + position.y;
        }
        if ((pos.x - position.x) < _range.x + dragOffset)
        {
            pos.x = _range.x + dragOffset + position.x;
        }
        if ((pos.y - position.y)  < _range.y + dragOffset)
        {
            pos.y = _range.y + dragOffset + position.y;
        }

        return pos;
    }

    public static Vector3 getPosByTime(float t, Vector3[] points)
    {
        // Cubic Bézier in Bernstein form; at t = 0.5 the weights for points 0 to 3 are 0.125,
        // 0.375, 0.375 and 0.125.
        return points[0] * Mathf.Pow(1f - t, 3f) + 3f * points[1] * t * Mathf.Pow(1f - t, 2f) + 3f * points[2] * Mathf.Pow(t, 2) * (1 - t) + points[3] * Mathf.Pow(t, 3);
    }

    public static Vector2 getPosByTime(float t, Vector2[] points)
    {
        return points[0] * Mathf.Pow(1f - t, 3f) + 3f * points[1] * t * Mathf.Pow(1f - t, 2f) + 3f * points[2] * Mathf.Pow(t, 2) * (1 - t) + points[3] * Mathf.Pow(t, 3);
    }

}
