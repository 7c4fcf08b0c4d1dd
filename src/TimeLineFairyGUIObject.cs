/*
 * Timeline item backed by a UIObject that defers its changes: setUIPosition and scale only store
 * pixel values and raise a flag, and update applies them to the UI object on its next call.
 * startTime and endTime are kept in time units by dividing pixel positions by the control's
 * timeFactor.
 */
using UnityEngine;

/// <summary>
/// 时间线的对象
/// </summary>
public class TimeLineFairyGUIObject : TimeLineUIObject
{
    private bool _isSacle=false;
    private Vector2 _newPosition;
    private float _startPosition;
    private float _endPosition;    
    private bool _isNeedDraw = true;

    public override void moveTo(Vector2 itemPositon)
    {
        this.setUIPosition(itemPositon);
    }

    public override void setUIPosition(Vector2 itemPositon)
    {

        if (this.timeLineCtrl.landscapeMode)//横屏
        {
            startTime = itemPositon.x / this.timeLineCtrl.timeFactor;
        }
        else //竖屏
        {
            startTime = itemPositon.y / this.timeLineCtrl.timeFactor;                        
            // In portrait the item is centred on its parent's width and its y is pinned to
            // timeLineSize.y minus trackTitleLength whatever y was passed, so parent must be set.
            itemPositon.x -= (parent.getBoundingBox().width * 0.5f);
            itemPositon.y =this.timeLineCtrl.timeLineSize.y - this.timeLineCtrl.trackTitleLength;  
        }
        this._newPosition = itemPositon;
        this._isNeedDraw = true;
    }

    public override void setHeight(float height)
    {
        this.uIObject.setHeight(height);
    }

    public void setWidth(float width)
    {
        this.uIObject.setWidth(width);
        // Example: width 60 with timeFactor 20 sets endTime to startTime + 3.
        this.endTime =  width / this.timeLineCtrl.timeFactor + startTime;
    }

    public override void update()
    {
        if(this._isNeedDraw)
        {
            // A pending position of exactly (0, 0) hides the object instead of showing it there.
            if(this._newPosition == Vector2.zero)
            {
                this.uIObject.setVisible(false);
            }
            else
            {
                this.uIObject.setVisible(true);
            }
            this._isNeedDraw = false;
            this.uIObject.setUIPosition(this._newPosition);
        }

        if(this._isSacle)
        {
            this._isSacle = false;
            this.uIObject.scale(this._startPosition,this._endPosition);
            this.startTime = this._startPosition / this.timeLineCtrl.timeFactor;
            this.endTime =  this._endPosition / this.timeLineCtrl.timeFactor;
        }
    }

    public override void scale(float startTime, float endTime)
    {
        // Example: timeFactor 20 and scale(2, 5) store 40 and 100 pixels; the next update scales
        // the UI object and sets startTime back to 2 and endTime to 5.
        this._startPosition = startTime * this.timeLineCtrl.timeFactor ;
        this._endPosition = endTime * this.timeLineCtrl.timeFactor;
        this._isSacle = true;
    }
          
    public override void destory()
    {
        this.uIObject.destory();
    }

    public Vector2 getSize()
    {
        return this.uIObject.getSize();
    }
}
