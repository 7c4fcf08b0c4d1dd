/*
 * Base timeline item that owns a UIObject; most ItemBase overrides here do nothing and
 * getBoundingBox returns an empty Rect, leaving subclasses to override what they need. Height is
 * set and read through the UI object, so it must be assigned first.
 */
using UnityEngine;

/// <summary>
/// TimeLineUIObject对象
/// </summary>
public class TimeLineUIObject : ItemBase
{
    private UIObject _uIObject;
    
    public UIObject uIObject
    {
        get
        {
            return _uIObject;
        }
        set
        {
            if(this._uIObject != value)
            {
                this._uIObject = value;
            }
        }
    }   

    public override void destory()
    {
    }

    public override Rect getBoundingBox()
    {
        return new Rect();
    }

    public override void moveTo(Vector2 itemPositon)
    {
    }

    public override void scale(float startTime, float endTime)
    {
    }

    public override void scaleEnd(float endTime)
    {
    }

    public override void scaleStart(float startTime)
    {
    }

    public override void setHeight(float height)
    {
        this._uIObject.setHeight(height);
    }

    public override float getHeight()
    {
        // Height is the y component of the UI object's size.
        return this._uIObject.getSize().y;
    }


    public override void setLineColor(Color lineColor)
    {
    }

    public override void setLineMaterial(Material lineMaterial)
    {
    }

    public override void update()
    {
    }

    public override void setBorderColor(Color lineColor)
    {
    }

    public override void setName(string lineName)
    {
    }

    public override void setLineDepth(int DepthNumber)
    {
    }

    /// <summary>
    /// No-op here; TimeLineFairyGUIObject overrides it to store the position until its next update.
    /// </summary>
    public virtual void setUIPosition(Vector2 itemPositon)
    {
    }
}
