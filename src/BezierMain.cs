/*
 * Keeps an editable chain of cubic Bezier segments inside a screen rectangle, with control points
 * stored as ControlPointInfo records sorted by center x. Each record has a center and two handle
 * points set controlLineLength away along a left and a right slope, plus three instantiated
 * GameObjects; dragging them feeds refreshPosition and releasing them feeds
 * moveControlPointFinish. Point edits end in refreshBezierLine, which draws one BezierDraw per
 * adjacent pair of points and caches their sampled screen points for the double-click hit test in
 * _onMouseDown. setRange supplies the rectangle used for slopes, clamping and the 0–1 ratio
 * coordinates that getControlPointPosition and addCurveLinesByData exchange, and the position
 * property shifts everything by an offset.
 */
using System.Collections.Generic;

using UnityEngine;

public class BezierMain : MonoBehaviour
{
    /// <summary>
    /// Single-slot callbacks set by the add…CallBack methods; a later registration replaces the
    /// earlier one, and each is null-checked before it is called.
    /// </summary>
    private AddControlPointFinish _addControlPointFinish;
    private MoveControlPointFinish _moveControlPointFinish;
    private ShowControlPointCurveValue _showControlPointCurveValue;
    /// <summary>
    /// Double-click state for _onMouseDown: the time of the first press and the number of presses
    /// since the last reset.
    /// </summary>
    private float time;
    private int count;

    /// <summary>
    /// Side names passed to updateSlope; only LEFT is compared there, so any other string is
    /// handled as the right handle.
    /// </summary>
    private const string LEFT = "left";
    private const string CENTER = "center";
    private const string RIGHT = "right";

    /**控制器范围*/
    private Rect _range;
    /// <summary>
    /// Input hit area. Unlike _range, this is also shifted by the position the setter moves the
    /// widget to.
    /// </summary>
    private Rect _realRange;

    /**贝塞尔曲线点信息*/
    private List<ControlPointInfo> _controlPointInfoList;
    /**贝塞尔曲线默认斜率*/
    private float _defaultSlope = 0f;
    /**控制点预制*/
    public GameObject _controlGameObject;
    /**控制点计数*/
    private int _controlPointIndex;
    /**贝塞尔子曲线列表*/
    private List<BezierDraw> _bezierDrawList;
    /**当前需要绘制改变的曲线数量*/
    private int currentNeedDrawBezierIndex;
    /**当前需要新增曲线数量*/
    private int currentNeedAddBezierIndex;

    /**贝塞尔曲线的屏幕坐标点*/
    private List<Vector3> _lineScreenPosition;
    /**控制线长度*/
    private float controlLineLength = 100f;
    /**鼠标拖动偏移量*/
    public int dragOffset;

    /**贝塞尔曲线默认位置*/
    private Vector2 _positon = Vector2.zero;
    /**像素比适配*/
    private float _pixelRatio = 1f;
    /**位置偏移量*/
    private Vector2 positionOffset = Vector2.zero;

    /**当前选取的gameObject对象*/
    private GameObject currentSelectGameObject;
    /**当前选取的gameObject位置*/
    private Vector2 currentSelectGameObjectPosition = Vector2.zero;

    private float _angle;

    /// <summary>
    /// Creates the lists before any other member runs; setRange, addControlPoint and the rest
    /// dereference them.
    /// </summary>
    private void Awake()
    {
        initData();
    }

    /**
     * 初始化数据信息
     */
    private void initData()
    {
        // The screen aspect gives the slope used until setRange replaces it with the range's
        // aspect; a 1920×1080 screen gives 0.5625.
        Rect screenSpaceRealRange = new Rect(0, 0, Screen.width, Screen.height);
        _controlPointInfoList = new List<ControlPointInfo>();
        _bezierDrawList = new List<BezierDraw>();
        _defaultSlope = screenSpaceRealRange.height / screenSpaceRealRange.width;
        _lineScreenPosition = new List<Vector3>();
    }

    private void Update()
    {
        // Input is polled once per frame, and only a left-button press starts the click handling.
        _checkInput();
    }

    /**
     * 检测鼠标输入
     */
    private void _checkInput()
    {
        // Presses count only inside _realRange, which includes the position shift once position
        // has been changed.
        if (Input.mousePresent && _realRange.Contains(Input.mousePosition))
        {
            if (Input.GetMouseButtonDown(0))
            {
                _onMouseDown(Input.mousePosition);
            }
        }
    }

    /**
     * 曲线控件区域
     */
    public void setRange(Rect value)
    {
        _range = value;
        // The hit area restarts equal to the unshifted range; only a later change of position
        // shifts it again.
        _realRange = _range;
        refreshBezierRange(_range);
    }

    /**
     * 重新设置贝塞尔范围
     */
    private void refreshBezierRange(Rect _range)
    {
        //获取当前控制区域的斜率
        _defaultSlope = _range.height / _range.width;
        //计算控制区域和屏幕的分辨率
        _pixelRatio = _range.width / Screen.width;
        //控制线随着分辨率调整大小
        controlLineLength *= _pixelRatio;
        //对原先存储的控制点列表进行改变
        int controlPointInfoCount = _controlPointInfoList.Count;
        // Above, the parameter hides the field of the same name; _pixelRatio is range width over
        // screen width, and controlLineLength is multiplied by it without being reset, so repeated
        // calls compound it until destroy restores 100. Example: a 960-wide range on a 1920-wide
        // screen gives ratio 0.5 and handles of length 50.
        for(int i = 0 ; i < controlPointInfoCount ; i++)
        {
            ControlPointInfo controlPointInfo = _controlPointInfoList[i];
            // Handle objects are scaled relative to their current scale, so this factor also
            // compounds over calls.
            controlPointInfo.leftGameObject.transform.localScale *= _pixelRatio;
            controlPointInfo.centerGameObject.transform.localScale *= _pixelRatio;
            controlPointInfo.rightGameObject.transform.localScale *= _pixelRatio;
            // Both slopes return to the range's aspect, and the handles are rebuilt symmetrically
            // along it.
            controlPointInfo.leftSlope = _defaultSlope;
            controlPointInfo.rightlope = _defaultSlope;
            Vector2 controlLinePostion = getControlLinePositon(_defaultSlope);
            // The center is rebuilt from its x alone: x becomes x·ratio and y becomes
            // x·slope·ratio, so x 100 with slope 0.5 and ratio 0.5 gives (50, 25).
            controlPointInfo.position = new Vector2(controlPointInfo.position.x * _pixelRatio , controlPointInfo.position.x * _defaultSlope* _pixelRatio);
            controlPointInfo.leftPosition = new Vector2(controlPointInfo.position.x - controlLinePostion.x , controlPointInfo.position.y - controlLinePostion.y);
            controlPointInfo.rightPosition = new Vector2(controlPointInfo.position.x + controlLinePostion.x , controlPointInfo.position.y + controlLinePostion.y);
            updateControlPointPosition(controlPointInfo);
        }
    }

    /**
     * 添加默认的控制点
     */
    public void drawDefauleControlPoint()
    {
        // After sorting, these two are the first and last records, which refreshPosition lets move
        // only vertically.
        addControlPoint(new Vector2(0 , 0));
        addControlPoint(new Vector2(Screen.width , Screen.height));
    }
    /**
     * 添加控制点
     */
    private void addControlPoint(Vector2 position)
    {
        // A point whose center lies within 5 units on both axes of an existing center is ignored,
        // so double-clicking the same spot adds nothing.
        if(isExitPointAtThisPositioin(position))
        {
            return;
        }
        ControlPointInfo controlPointInfo = new ControlPointInfo();
        // The new point's handles take the slope the curve has at that x, interpolated from its
        // neighbours.
        float slope = getSlope(position);
        controlPointInfo.leftSlope = slope;
        controlPointInfo.rightlope = slope;
        Vector2 controlLinePostion = getControlLinePositon(slope);
        controlPointInfo.leftPosition = new Vector2(position.x - controlLinePostion.x , position.y - controlLinePostion.y);
        controlPointInfo.position = position;
        controlPointInfo.rightPosition = new Vector2(position.x + controlLinePostion.x , position.y + controlLinePostion.y);
        _controlPointInfoList.Add(controlPointInfo);
        //重新根据x轴对控制点信息进行排序
        _controlPointInfoList.Sort(new ControlPointInfoComparer());

        // The record was sorted before its objects existed, but it is the same reference, so these
        // assignments reach the sorted entry. Objects are named from _controlPointIndex, which
        // rises with every add and returns to 0 only in destroy, keeping names unique;
        // refreshPosition and moveControlPointFinish find the owning record by these names.
        GameObject leftGameObject = createControlPoint(_controlPointIndex + "_left" , controlPointInfo.leftPosition);
        controlPointInfo.leftGameObject = leftGameObject;
        GameObject centerGameObject = createControlPoint(_controlPointIndex + "_center" , controlPointInfo.position);
        controlPointInfo.centerGameObject = centerGameObject;
        GameObject rightGameObject = createControlPoint(_controlPointIndex + "_right" , controlPointInfo.rightPosition);
        controlPointInfo.rightGameObject = rightGameObject;
        _controlPointIndex++;
        refreshBezierLine();
    }
    /**
     * 创建控制点
     */
    private GameObject createControlPoint(string gameObjectName , Vector2 position)
    {
        // The copy is scaled by the current _pixelRatio and placed through get3DPos, which keeps
        // its depth from the camera.
        GameObject tempGameObject = GameObject.Instantiate(_controlGameObject) as GameObject;
        tempGameObject.name = gameObjectName;
        tempGameObject.transform.localScale *= _pixelRatio;
        tempGameObject.transform.localPosition = get3DPos(position , tempGameObject);
        // Each object gets its own handle component: dragging routes to refreshPosition and
        // releasing to moveControlPointFinish.
        ControlPointHandle controlPointHandle = tempGameObject.AddComponent<ControlPointHandle>();
        controlPointHandle.addDragingCallBack(refreshPosition);
        controlPointHandle.addDragEndCallBack(moveControlPointFinish);
        return tempGameObject;
    }
    /**
     * 根据位置信息和曲线信息查询对应的斜率
     */
    private float getSlope(Vector2 position)
    {
        float slope = 0;
        int pointCount = _controlPointInfoList.Count;
        // With fewer than two points there is no segment to read a slope from, so the range's
        // aspect is used.
        if(pointCount < 2)
        {
            slope = _defaultSlope;
        }
        else
        {
            // A point beyond the last center gives -1, and the slope stays 0.
            int keyIndex = findNearKeyIndex(position.x);
            if(keyIndex != -1)
            {
                ControlPointInfo controlPointLeftInfo = _controlPointInfoList[keyIndex];
                ControlPointInfo controlPointRightInfo = _controlPointInfoList[keyIndex + 1];
                // The slope is blended from the left neighbour's right slope to the right
                // neighbour's left slope by the x fraction: neighbours at x 0 and 200 with slopes
                // 1 and 0 give 0.75 at x 50. InverseLerp clamps, so an x at or before the first
                // center takes the first point's right slope.
                float ratio = Mathf.InverseLerp(controlPointLeftInfo.position.x,
                        controlPointRightInfo.position.x,
                        position.x);
                slope = Mathf.Lerp(controlPointLeftInfo.rightlope, controlPointRightInfo.leftSlope, ratio);

            }
        }
        return slope;
    }
    /**
     * 找出该控制点偏左方的最近一个控制点Index
     */
    private int findNearKeyIndex(float currentX)
    {
        // Walks the sorted list and, at the first center whose x is not below currentX, returns
        // the last index passed. An x at or before the first center gives 0, and an x past every
        // center gives -1. Example: centers at 0, 100 and 300 with currentX 150 return 1.
        int index = 0;
        int infoCount = _controlPointInfoList.Count;
        for(int i = 0 ; i < infoCount ; i++)
        {
            ControlPointInfo controlPointInfo = _controlPointInfoList[i];
            if(currentX > controlPointInfo.position.x)
            {
                index = i;
            }
            else
            {
                return index;
            }
        }
        return -1;
    }

    /**
     * 根据斜率获取控制线的长度
     */
    private Vector2 getControlLinePositon(float slope)
    {
        Vector2 controlLinePosition = new Vector2();
        // Splits the handle length along the slope: x = L/√(1+s²) and y = x·s, so L 100 with slope
        // 0.75 gives (80, 60). x is never negative, which keeps left handles left of their center
        // and right handles right of it.
        controlLinePosition.x = Mathf.Sqrt(controlLineLength * controlLineLength / (1 + slope * slope));
        controlLinePosition.y = controlLinePosition.x * slope;
        return controlLinePosition;
    }

    /**
     * 重新绘制曲线
     */
    private void refreshBezierLine()
    {
        int controlPointCount = _controlPointInfoList.Count;
        // A segment needs two points, so nothing is drawn or cached until then.
        if(controlPointCount <= 1)
        {
            return;
        }
        // The add callback fires on every redraw while more than two points exist, including each
        // drag step, not only after an add.
        if(controlPointCount > 2)
        {
            if(_addControlPointFinish != null)
            {
                _addControlPointFinish();
            }
        }
        currentNeedDrawBezierIndex = 0;
        for(int i = 1 ; i < controlPointCount ; i++)
        {
            ControlPointInfo controlPointInfoLeft = _controlPointInfoList[i - 1];
            ControlPointInfo controlPointInfoRight = _controlPointInfoList[i];
            // Each segment runs from the left center through the left point's right handle and the
            // right point's left handle to the right center.
            Vector2[] points = new Vector2[4];
            points[0] = controlPointInfoLeft.position;
            points[1] = controlPointInfoLeft.rightPosition;
            points[2] = controlPointInfoRight.leftPosition;
            points[3] = controlPointInfoRight.position;
            BezierDraw bezierDraw;
            int bezierDrawCount = _bezierDrawList.Count;
            // Existing BezierDraw objects are reused in list order; a new one, named from the
            // separate add counter, is created once the reuse index reaches the list's end.
            if(currentNeedDrawBezierIndex < bezierDrawCount)
            {
                bezierDraw = _bezierDrawList[currentNeedDrawBezierIndex];
                currentNeedDrawBezierIndex++;
            }
            else
            {
                bezierDraw = new BezierDraw("bezier" + currentNeedAddBezierIndex);
                _bezierDrawList.Add(bezierDraw);
                currentNeedAddBezierIndex++;
            }
            bezierDraw.drawLine(points);
        }
        // The sampled points are recached after every redraw so the press hit test matches the
        // drawn curve.
        getBezierScreenPosition();
    }

    /**
     * 获取曲线的屏幕点
     */
    private void getBezierScreenPosition()
    {
        int bezierDrawCount = _bezierDrawList.Count;
        // Concatenates the samples of every BezierDraw in list order.
        _lineScreenPosition.Clear();
        for(int i = 0 ; i < bezierDrawCount ; i++)
        {
            BezierDraw bezierDraw = _bezierDrawList[i];
            _lineScreenPosition.AddRange(bezierDraw.getBezierScreenPosition());
        }
    }
    /**
     * 重新调整控制点位置信息
     */
    private void refreshPosition(Vector2 position , GameObject gameObject)
    {
        // Dragged positions are clamped into the range before use.
        position = fixedRange(position);
        int controlPointInfoCount = _controlPointInfoList.Count;
        ControlPointInfo controlPointInfo = null;
        for(int i = 0 ; i < controlPointInfoCount ; i++)
        {
            controlPointInfo = _controlPointInfoList[i];
            // The dragged object is matched to its record by name, and the first match ends the
            // search.
            if(controlPointInfo.leftGameObject.name == gameObject.name)
            {
                // A moved handle sets its side's slope; updateSlope then pulls the handle back to
                // controlLineLength along that slope.
                controlPointInfo.leftPosition = position;
                updateSlope(controlPointInfo , LEFT);
                break;
            }
            else if(controlPointInfo.rightGameObject.name == gameObject.name)
            {
                controlPointInfo.rightPosition = position;
                updateSlope(controlPointInfo , RIGHT);
                break;
            }
            else if(controlPointInfo.centerGameObject.name == gameObject.name)
            {
                // The first and last points keep their x and move only vertically, so the curve
                // keeps spanning the same horizontal extent.
                if(i == 0 || i == controlPointInfoCount - 1)
                {
                    Vector2 tempPosition = new Vector2();
                    tempPosition.x = controlPointInfo.position.x;
                    tempPosition.y = position.y;
                    controlPointInfo.position = tempPosition;
                }
                else
                {
                    controlPointInfo.position = position;
                }
                if(_showControlPointCurveValue != null)
                {
                    // The reported value is the center's height in the range as a percentage:
                    // range height 200, position y 0 and center y 50 give 25.
                    float realValue = viewPositionToRatioPosition(controlPointInfo.position).y * 100;
                    _showControlPointCurveValue(realValue);
                }
                // The handles keep their slopes and move with the center.
                Vector2 controlPosition = getControlLinePositon(controlPointInfo.leftSlope);
                controlPointInfo.leftPosition = new Vector2(controlPointInfo.position.x - controlPosition.x , controlPointInfo.position.y - controlPosition.y);
                controlPosition = getControlLinePositon(controlPointInfo.rightlope);
                controlPointInfo.rightPosition = new Vector2(controlPointInfo.position.x + controlPosition.x , controlPointInfo.position.y + controlPosition.y);
                break;
            }
        }
        //重新根据x轴对控制点信息进行排序
        _controlPointInfoList.Sort(new ControlPointInfoComparer());
        // The list is re-sorted first because a moved center can pass a neighbour; then the
        // record's objects are moved and the curve is redrawn.
        updateControlPointPosition(controlPointInfo);
    }
    /**
     * 移动控制点结束
     */
    private void moveControlPointFinish(Vector2 position , GameObject gameObject)
    {
        // The finish callback fires on release of any of the three objects.
        if(_moveControlPointFinish != null)
        {
            _moveControlPointFinish();
        }
        int controlPointInfoCount = _controlPointInfoList.Count;
        ControlPointInfo controlPointInfo = null;
        for(int i = 0 ; i < controlPointInfoCount ; i++)
        {
            controlPointInfo = _controlPointInfoList[i];
            // Only a released center is remembered, together with the mouse position at release,
            // for setCurrentControlPointValue.
            if(controlPointInfo.centerGameObject.name == gameObject.name)
            {
                currentSelectGameObject = gameObject;
                currentSelectGameObjectPosition = position;
                break;
            }
        }
    }

    public void setCurrentControlPointValue(float value)
    {
        // A zero stored position means nothing is selected; _onMouseDown sets it on a first press
        // away from the curve.
        if(currentSelectGameObjectPosition != Vector2.zero)
        {
            // value is a fraction of the range height: height 200, value 0.25 and position y 10
            // give y 60. It is applied at the stored x through the same clamped path as a drag.
            float y = _range.height * value + position.y;
            Vector2 newPosition = new Vector2(currentSelectGameObjectPosition.x , y);
            refreshPosition(newPosition , currentSelectGameObject);
        }
    }
    /**
     * 更新控制点位置信息
     */
    private void updateControlPointPosition(ControlPointInfo controlPointInfo)
    {
        // A null record still triggers the redraw.
        if(controlPointInfo != null)
        {
            controlPointInfo.leftGameObject.transform.localPosition = get3DPos(controlPointInfo.leftPosition , controlPointInfo.leftGameObject);
            controlPointInfo.centerGameObject.transform.localPosition = get3DPos(controlPointInfo.position , controlPointInfo.centerGameObject);
            controlPointInfo.rightGameObject.transform.localPosition = get3DPos(controlPointInfo.rightPosition , controlPointInfo.rightGameObject);
        }
        refreshBezierLine();
    }
    /**
     * 刷新斜率值
     */
    private void updateSlope(ControlPointInfo controlPointInfo , string controlPointName)
    {
        Vector2 centerPostion = controlPointInfo.position;
        if(LEFT == controlPointName)
        {
            Vector2 leftPosition = controlPointInfo.leftPosition;
            // The slope runs from the dragged handle to the center. Equal x values give an
            // infinite or NaN slope, which can leave NaN handle coordinates;
            // getControlPointPosition replaces those with the center.
            float tempSlope = (centerPostion.y - leftPosition.y) / (centerPostion.x - leftPosition.x);
            controlPointInfo.leftSlope = tempSlope;
            Vector2 controlLinePosition = getControlLinePositon(controlPointInfo.leftSlope);
            // The handle is rebuilt on the left side at the fixed length, so dragging a left
            // handle past its center changes only the slope, not the side.
            controlPointInfo.leftPosition = new Vector2(controlPointInfo.position.x - controlLinePosition.x , controlPointInfo.position.y - controlLinePosition.y);
        }
        else
        {
            Vector2 rightPosition = controlPointInfo.rightPosition;
            // The right handle is handled the same way and is always rebuilt on the right side of
            // the center.
            float tempSlope = (rightPosition.y - centerPostion.y) / (rightPosition.x - centerPostion.x);
            controlPointInfo.rightlope = tempSlope;
            Vector2 controlLinePosition = getControlLinePositon(controlPointInfo.rightlope);
            controlPointInfo.rightPosition = new Vector2(controlPointInfo.position.x + controlLinePosition.x , controlPointInfo.position.y + controlLinePosition.y);
        }
    }
    /**
     * 当鼠标点按控制台
     */
    private void _onMouseDown(Vector2 position)
    {
        // Counts presses to detect a double click: the first press stores the time, and a second
        // within 0.5 s adds a point if it hits the curve. Presses at 1.0 s and 1.3 s on the curve
        // add a point; at 1.0 s and 2.0 s the second is too late and the count resets.
        count++;
        if(count == 1)
        {
            time = Time.time;
            // A first press off the curve clears the selection used by
            // setCurrentControlPointValue.
            if(!isClickOnControlPoint(position))
            {
                currentSelectGameObjectPosition = Vector2.zero;
            }
        }
        if(count == 2 && Time.time - time <= 0.5f)
        {
            if(isClickOnControlPoint(position))
            {
                //添加新点
                addControlPoint(position);
            }
            count = 0;
        }
        // Any press more than 0.5 s after the stored time resets the count, so the next press
        // starts a new pair.
        if(Time.time - time > 0.5f)
        {
            count = 0;
        }
    }
    /**
     * 检测是否点击到曲线
     */
    private bool isClickOnControlPoint(Vector2 position)
    {
        // Hit test against the cached curve samples: a press within 5 units on both axes of any
        // sample counts.
        int lineScreenPositionCount = _lineScreenPosition.Count;
        for(int i = 0 ; i < lineScreenPositionCount ; i++)
        {
            Vector3 point = _lineScreenPosition[i];
            if(Mathf.Abs(point.x - position.x) <= 5 && Mathf.Abs(point.y - position.y) <= 5)
            {
                return true;
            }
        }
        return false;
    }
    private bool isExitPointAtThisPositioin(Vector2 position)
    {
        bool isExit = false;
        // Duplicate test on centers only, using the same 5-unit box.
        int controlPointInfoCount = _controlPointInfoList.Count;
        for(int i = 0 ; i < controlPointInfoCount ; i++)
        {
            ControlPointInfo controlPointInfo = _controlPointInfoList[i];
            if(Mathf.Abs(controlPointInfo.position.x - position.x) <= 5 && Mathf.Abs(controlPointInfo.position.y - position.y) <= 5)
            {
                isExit = true;
                break;
            }
        }
        return isExit;
    }

    /**
     * 设置控制控件位置
     */
    public Vector2 position
    {
        get
        {
            return _positon;
        }
        set
        {
            // Only a changed value has any effect.
            if(value != _positon)
            {
                _positon = value;
                // The offset is the move that brings the first, leftmost center to the new
                // position; with no points the previous offset is kept and reused by later
                // refreshBezierPosition calls. Example: first center at (0, 0) and position (50,
                // 20) give an offset of (50, 20).
                if(_controlPointInfoList.Count > 0)
                {
                    ControlPointInfo controlPointInfo = _controlPointInfoList[0];
                    positionOffset = _positon - controlPointInfo.position;
                }
                // The hit area is the range moved by the position.
                _realRange = new Rect(_range.x + _positon.x , _range.y + _positon.y , _realRange.width , _realRange.height);
                refreshBezierPosition();
            }
        }
    }

    /**
     * 重新刷新控制点位置信息
     */
    private void refreshBezierPosition()
    {
        int controlPointInfoCount = _controlPointInfoList.Count;
        for(int i = 0 ; i < controlPointInfoCount ; i++)
        {
            ControlPointInfo controlPointInfo = _controlPointInfoList[i];
            // The center and both handles move by the same offset, so the slopes are unchanged.
            controlPointInfo.leftPosition = controlPointInfo.leftPosition + positionOffset;
            controlPointInfo.position = controlPointInfo.position + positionOffset;
            controlPointInfo.rightPosition = controlPointInfo.rightPosition + positionOffset;
            updateControlPointPosition(controlPointInfo);
        }
    }

    /**
     * 2d转3d坐标
     */
    public Vector3 get3DPos(Vector2 pos, GameObject target)
    {
        // Keeps the target's current depth in screen space and replaces only x and y, so the
        // object stays at its distance from Camera.main.
        Vector3 newTempPos = Camera.main.WorldToScreenPoint(target.transform.position);
        newTempPos.x = pos.x;
        newTempPos.y = pos.y;
        return Camera.main.ScreenToWorldPoint(newTempPos);
    }

    /**
     * 设置控件可见性
     */
    public bool visible
    {
        set
        {
            // Hides or shows every handle object and every segment together.
            int controlPointInfoCount = _controlPointInfoList.Count;
            for(int i = 0 ; i < controlPointInfoCount ; i++)
            {
                ControlPointInfo controlPointInfo = _controlPointInfoList[i];
                controlPointInfo.leftGameObject.SetActive(value);
                controlPointInfo.centerGameObject.SetActive(value);
                controlPointInfo.rightGameObject.SetActive(value);
            }
            int bezierDrawCount = _bezierDrawList.Count;
            for(int i = 0 ; i < bezierDrawCount ; i++)
            {
                BezierDraw bezierDraw = _bezierDrawList[i];
                bezierDraw.visible = value;
            }
        }
    }

    /**
     * 获取当前控制点组的坐标
     */
    public Vector2[] getControlPointPosition()
    {
        int controlPointInfoCount = _controlPointInfoList.Count;
        // There are three entries per point, in the order center, left handle, right handle, each
        // as a 0–1 ratio of the range.
        Vector2[] positions = new Vector2[controlPointInfoCount * 3];
        int index = 0;
        for(int i = 0 ; i < controlPointInfoCount ; i++)
        {
            ControlPointInfo controlPointInfo = _controlPointInfoList[i];
            positions[index++] = viewPositionToRatioPosition(controlPointInfo.position);
            Vector2 leftPosition = viewPositionToRatioPosition(controlPointInfo.leftPosition);
            // A NaN handle, as left by a vertical handle slope, is exported as the center instead.
            if(double.IsNaN(leftPosition.x) || double.IsNaN(leftPosition.y))
            {
                positions[index++] = viewPositionToRatioPosition(controlPointInfo.position);
            }
            else
            {
                positions[index++] = leftPosition;
            }
            Vector2 rightPosition = viewPositionToRatioPosition(controlPointInfo.rightPosition);
            if(double.IsNaN(rightPosition.x) || double.IsNaN(rightPosition.y))
            {
                positions[index++] = viewPositionToRatioPosition(controlPointInfo.position);
            }
            else
            {
                positions[index++] = rightPosition;
            }
        }
        return positions;
    }

    /**
     * 将原来的坐标值转换为0-1之间的比率坐标
     */
    private Vector2 viewPositionToRatioPosition(Vector2 oldPosition)
    {
        // Example: range 400×200, position (100, 50) and point (300, 150) give (0.5, 0.5).
        float x = (oldPosition.x - position.x) / _range.width;
        float y = (oldPosition.y - position.y) / _range.height;
        return new Vector2(x , y);
    }

    /**
     * 通过对应的下标值查找曲线关联信息
     */
    public void addCurveLinesByData(int index , Vector2 centerPosition , Vector2 leftPosition , Vector2 rightPosition)
    {
        // The center is added first, which re-sorts the list, so index must be the point's place
        // in x order; adding points in ascending x with index 0, 1, 2… keeps them matched. A
        // center within 5 units of an existing one is not added, and index then reaches whichever
        // record sits there.
        addControlPoint(ratioPositionToViewPosition(centerPosition));
        ControlPointInfo controlPointInfo = _controlPointInfoList[index];
        // The handles go through refreshPosition, so they are clamped, their slopes are recomputed
        // and they are set back to controlLineLength from the center.
        refreshPosition(ratioPositionToViewPosition(leftPosition) , controlPointInfo.leftGameObject);
        refreshPosition(ratioPositionToViewPosition(rightPosition) , controlPointInfo.rightGameObject);
    }

    /**
     * 将0-1之间的比率坐标转换为对应坐标
     */
    private Vector2 ratioPositionToViewPosition(Vector2 oldPosition)
    {
        // Example: ratio (0.5, 0.5) with range 400×200 at position (100, 50) gives (300, 150).
        float x = oldPosition.x * _range.width + position.x;
        float y = oldPosition.y * _range.height + position.y;
        return new Vector2(x , y);
    }

    private Vector2 convertType(object item)
    {
        // Unboxing throws InvalidCastException unless item is a boxed Vector2, and
        // NullReferenceException on null.
        Vector2 position = (Vector2)item;
        return position;
    }

    /**
     * 重置当前数据
     */
    public void clearBezier()
    {
        // Leaves no points: after destroy and new lists, the range is reapplied with the handle
        // length reset to 100.
        destroy();
        //重新初始化数据
        initData();
        refreshBezierRange(_range);
        refreshBezierPosition();
    }

    /**
     * 一键抹平
     */
    public void upsetBezier()
    {
        // The two default points are added at the screen corners with ratio 1. refreshBezierRange
        // then maps them to (0, 0) and (range width, range height), since
        // Screen.width·(h/w)·(w/Screen.width) equals h. Finally the stored offset shifts them.
        destroy();
        //重新初始化数据
        initData();
        drawDefauleControlPoint();
        refreshBezierRange(_range);
        refreshBezierPosition();
    }
    /**
     * 摧毁变量
     */
    public void destroy()
    {
        // Counters, ratio and handle length return to their start values.
        _controlPointIndex = 0;
        currentNeedDrawBezierIndex = 0;
        currentNeedAddBezierIndex = 0;
        _pixelRatio = 1f;
        controlLineLength = 100f;

        int controlPointInfoCount = _controlPointInfoList.Count;
        for(int i = 0 ; i < controlPointInfoCount ; i++)
        {
            ControlPointInfo controlPointInfo = _controlPointInfoList[i];
            // Handle objects are destroyed at once rather than at the end of the frame.
            DestroyImmediate(controlPointInfo.leftGameObject);
            DestroyImmediate(controlPointInfo.centerGameObject);
            DestroyImmediate(controlPointInfo.rightGameObject);
            controlPointInfo = null;
        }
        _controlPointInfoList.Clear();
        // The lists are set to null, so until initData runs again any member that uses them
        // throws; clearBezier and upsetBezier call initData straight after.
        _controlPointInfoList = null;

        int bezierDrawCount = _bezierDrawList.Count;
        for(int i = 0 ; i < bezierDrawCount ; i++)
        {
            BezierDraw bezierDraw = _bezierDrawList[i];
            bezierDraw.destroy();
            bezierDraw = null;
        }
        _bezierDrawList.Clear();
        _bezierDrawList = null;
        
        _lineScreenPosition.Clear();
        _lineScreenPosition = null;
    }

    /**
     * 添加控制点添加完毕回调
     */
    public void addControlPointFinishCallBack(AddControlPointFinish fun)
    {
        _addControlPointFinish = fun;
    }

    /**
     * 添加控制点移动完毕回调
     */
    public void addMoveControlPointFinishCallBack(MoveControlPointFinish fun)
    {
        _moveControlPointFinish = fun;
    }

    /**
     * 添加控制点曲线比值变量改变回调
     */
    public void addShowControlPointCurveValueCallBack(ShowControlPointCurveValue fun)
    {
        _showControlPointCurveValue = fun;
    }

    /**
     * 根据点的位置 , 和范围判断是否超出
     */
    private Vector2 fixedRange(Vector2 pos)
    {
        // Clamps relative coordinates into [range.x + dragOffset, range.width − dragOffset], and
        // the same for y. The lower bounds are applied last, so they win when the range is
        // narrower than twice dragOffset. Example: width 400, dragOffset 10, position x 100 and
        // pos x 520 give 490.
        if(pos.x - position.x > _range.width - dragOffset)
        {
            pos.x = _range.width - dragOffset + position.x;
        }
        if(pos.y - position.y > _range.height - dragOffset)
        {
            pos.y = _range.height - dragOffset + position.y;
        }
        if(pos.x - position.x < _range.x + dragOffset)
        {
            pos.x = _range.x + dragOffset + position.x;
        }
        if(pos.y - position.y < _range.y + dragOffset)
        {
            pos.y = _range.y + dragOffset + position.y;
        }
        return pos;
    }

    /// <summary>
    /// Called on redraws with more than two points, on drag release, and with the selected center's
    /// percentage value, in that order of declaration.
    /// </summary>
    public delegate void AddControlPointFinish();

    public delegate void MoveControlPointFinish();

    public delegate void ShowControlPointCurveValue(float value);

    /// <summary>
    /// Per-point state in screen coordinates: the center, the handle points, their three objects
    /// and the dy/dx slope of each handle line.
    /// </summary>
    private class ControlPointInfo
    {
        public Vector2 leftPosition;
        public Vector2 position;
        public Vector2 rightPosition;
        public GameObject leftGameObject;
        public GameObject centerGameObject;
        public GameObject rightGameObject;
        public float leftSlope;
        public float rightlope;
    }

    private class ControlPointInfoComparer : IComparer<ControlPointInfo>
    {
        public int Compare(ControlPointInfo controlPointInfo1 , ControlPointInfo controlPointInfo2)
        {
            // Orders by center x only; points with equal x have no guaranteed order, since
            // List.Sort is unstable.
            return controlPointInfo1.position.x.CompareTo(controlPointInfo2.position.x);
        }
    }
}
