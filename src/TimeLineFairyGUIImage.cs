/*
 * Timeline icon that wraps a UIObject and turns a timeline position into a UI position according
 * to its icon type and the control's orientation. Visibility, size and position reads all go
 * straight to the wrapped object, which must be assigned before use.
 */
using UnityEngine;

/// <summary>
/// 时间线的icon对象
/// </summary>
public class TimeLineFairyGUIImage : TimeLineFairyGUIObject
{
    private IconType _iconType;


    /// <summary>
    /// icon类型
    /// </summary>
    public IconType iconType
    {
        get
        {
            return this._iconType;
        }
        set
        {
            if(this._iconType != value)
            {
                this._iconType = value;
            }
        }
    }

    public bool visible
    {
        get
        {
            return 	this.uIObject.getVisible	();
        }
        set
        {
            if(this.uIObject.getVisible() != value)
            {
                this.uIObject.setVisible(value);
            }
        }
    }
    
    public void setPosition(Vector2 iconPosition)
    {
        Vector2 size = this.getSize();

        if (this.timeLineCtrl.landscapeMode)//横屏
        {
            switch(this._iconType)
            {
                // Example: timeLineSize.y 200, icon width 20 and input (100, 50) give (90, 150),
                // centred on x and flipped from line coordinates into UI coordinates.
                case IconType.ABOVE:
                    iconPosition.x -= size.x * 0.5f;
                    iconPosition.y = this.timeLineCtrl.timeLineSize.y - iconPosition.y;
                    break;
                case IconType.SCALE:
                case IconType.CUT:
                    iconPosition.x -= size.x * 0.5f;
                    // SCALE and CUT also drop by half the parent's bounding-box height, so with a
                    // parent height of 40 the example above lands at (90, 130).
                    iconPosition.y = (this.timeLineCtrl.timeLineSize.y - iconPosition.y - this.parent.getBoundingBox().height * 0.5f);
                    break;
                case IconType.WARNING:
                    iconPosition.y = this.timeLineCtrl.timeLineSize.y - iconPosition.y;
                    break;
            }

        }
        else //竖屏
        {
            switch(this._iconType)
            {
                case IconType.ABOVE:
                    iconPosition.x -= size.x * 0.5f;
                    iconPosition.y = this.timeLineCtrl.timeLineSize.y - iconPosition.y;
                    break;
                case IconType.SCALE:
                case IconType.CUT:
                    iconPosition.x -= size.x * 0.5f;
                    iconPosition.y = (this.timeLineCtrl.timeLineSize.y - iconPosition.y - this.parent.getBoundingBox().height * 0.5f);
                    break;
                case IconType.WARNING:
                    // In portrait a WARNING icon mirrors x against the timeline's y extent and
                    // keeps y as given; any icon type not listed keeps the position unchanged.
                    iconPosition.x =  this.timeLineCtrl.timeLineSize.y - iconPosition.x;
                    break;
            }
        }

        // WARNING icons go through the inherited deferred setUIPosition, which also updates
        // startTime and takes effect on the next update; other types are placed on the UI object
        // at once.
        if(this._iconType == IconType.WARNING)
        {
            this.setUIPosition(iconPosition);
        }
        else
        {        
            this.uIObject.setUIPosition(iconPosition);
        }
    }
    
    public Vector2 getPosition()
    {
        return this.uIObject.getUIPosition();
    }

    public override void destory()
    {
        base.destory();
        this.uIObject.destory();
    }
}
