/*
 * Abstract node for timeline items. It stores a start and end time, x and y offsets from a parent,
 * an id, a draw-layer count and border flags. It also keeps a list of child items, each holding a
 * back reference to its parent. Subclasses supply movement, scaling, redraw, sizing and bounding
 * boxes through the abstract methods. Each property setter stores the value only when it differs
 * and runs no other code. Assignments therefore have no side effects unless a subclass adds them,
 * as the virtual borderVisible allows.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ItemBase
{
    private TimeLineCtrl _timeLineCtrl;

    private float _startTime;

    private float _endTime;

    private ItemBase _parent;

    /// <summary>
    /// In the shown subclasses, setHeight sets offsetYRelativeParent to 0.125 of the row height.
    /// </summary>
    private float _offsetXRelativeParent;
    private float _offsetYRelativeParent;
    private int _itemId;

    private int _vectorLineCount;
    private bool _isNeedBorder;
    private bool _borderVisible;
    

    /// <summary>
    /// Created with the instance and never reassigned here, so getChildren never returns null;
    /// entries keep insertion order.
    /// </summary>
    private List<ItemBase> children = new List<ItemBase>();

    public TimeLineCtrl timeLineCtrl
    {
        get { return _timeLineCtrl; }
        set
        {
            if (_timeLineCtrl != value)
            {
                _timeLineCtrl = value;
            }
        }
    }

    /// <summary>
    /// 事件开始时间
    /// </summary>
    public float startTime
    {
        get { return _startTime; }
        set
        {
            if (_startTime != value)
            {
                _startTime = value;
            }
        }
    }

    /// <summary>
    /// 事件结束时间
    /// </summary>
    public float endTime
    {
        get { return _endTime; }
        set
        {
            if (_endTime != value)
            {
                _endTime = value;
            }
        }
    }

    public ItemBase parent
    {
        get { return _parent; }
        set
        {
            if (_parent != value)
            {
                _parent = value;
            }
        }
    }

    /// <summary>
    /// x轴坐标相对于父节点的偏移值
    /// </summary>
    public float offsetXRelativeParent
    {
        get { return _offsetXRelativeParent; }
        set
        {
            if (_offsetXRelativeParent != value)
            {
                _offsetXRelativeParent = value;
            }
        }
    }

    /// <summary>
    /// y轴坐标相对于父节点的偏移值
    /// </summary>
    public float offsetYRelativeParent
    {
        get { return _offsetYRelativeParent; }
        set
        {
            if (_offsetYRelativeParent != value)
            {
                _offsetYRelativeParent = value;
            }
        }
    }

    public int itemId
    {
        get { return _itemId; }
        set
        {
            if (_itemId != value)
            {
                _itemId = value;
            }
        }
    }
    
    

    public bool isNeedBorder
    {
        get { return _isNeedBorder; }
        set
        {
            if (_isNeedBorder != value)
            {
                _isNeedBorder = value;
            }
        }
    }


    /// <summary>
    /// Appends with no duplicate check, so adding the same child twice lists it twice. It also
    /// points the child's parent at this node.
    /// </summary>
    public void addChild(ItemBase child)
    {
        children.Add(child);
        child.parent = this;
    }

    /// <summary>
    /// Removes only the first matching entry and leaves child.parent set. Removing a child that is
    /// not in the list does nothing.
    /// </summary>
    public void removeChild(ItemBase child)
    {
        children.Remove(child);
    }


    /// <summary>
    /// Returns the live list, not a copy. Calling removeChild while a foreach walks this list
    /// throws, which is why Event.deleteContext breaks right after removing.
    /// </summary>
    public List<ItemBase> getChildren()
    {
        return children;
    }


    /// <summary>
    /// 绘制线图层
    /// </summary>
    public int vectorLineCount
    {
        // Subclasses set this to the number of lines they draw: 1 for EventOverlapArea, and 2 for
        // Event (bar plus border). Event.setDepth adds it to depth values.
        get
        {
            return _vectorLineCount;
        }

        set
        {
            if (_vectorLineCount != value)
            {
                _vectorLineCount = value;
            }
        }
    }

    /// <summary>
    /// 移动到当前坐标
    /// </summary>
    /// <param name="itemPositon"></param>
    public abstract void moveTo(Vector2 itemPositon);

    /// <summary>
    /// 缩放
    /// </summary>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    public abstract void scale(float startTime, float endTime);

    /// <summary>
    /// 缩放起始位置
    /// </summary>
    /// <param name="startTime"></param>
    public abstract void scaleStart(float startTime);

    /// <summary>
    /// 缩放结束位置
    /// </summary>
    /// <param name="endTime"></param>
    public abstract void scaleEnd(float endTime);

    /// <summary>
    /// Vectorline更新
    /// </summary>
    public abstract void update();

    /// <summary>
    /// 销毁
    /// </summary>
    public abstract void destory();


    /// <summary>
    /// 获取包围盒
    /// </summary>
    /// <returns></returns>
    public abstract Rect getBoundingBox();



    /// <summary>
    /// In the shown subclasses, lineHeight is the row height: the drawn line takes 75% of it and
    /// 12.5% becomes offsetYRelativeParent.
    /// </summary>
    public abstract void setHeight(float lineHeight);

    public abstract float getHeight();

    public abstract void setName(string lineName);

    public abstract void setLineMaterial(Material lineMaterial);

    public abstract void setLineColor(Color lineColor);

    public abstract void setBorderColor(Color lineColor);

    /// <summary>
    /// Event.setDepth calls this on its parent with its own drawDepth plus its vectorLineCount.
    /// </summary>
    public abstract void setLineDepth(int DepthNumber);

    /// <summary>
    /// Virtual, so a subclass can react when the flag changes; the base only stores the value.
    /// </summary>
    public virtual bool borderVisible
    {
        get { return _borderVisible; }
        set
        {
            if (_borderVisible != value)
            {
                _borderVisible = value;
            }
        }
    }
}
