/*
 * Draws a single two-point marker line across the timeline. moveTo stores new end points spanning
 * the control's cross size and flags a redraw; update copies them into the VectorLine, derives
 * startTime and endTime through timeFactor and draws. Material and colour changes also flag a
 * redraw.
 */
using UnityEngine;
using Vectrosity;

/// <summary>
/// 创建时间
/// </summary>
class TimeMarkPointer : ItemBaseVectorLine
{   
    private bool _isNeedDraw = true;
    private bool _isCreate = true;

    public TimeMarkPointer(VectorLineOption vectorLineOption)
    {
        this.timeLineCtrl = vectorLineOption.timeLineCtrl;        
        this.vectorLine = new VectorLine(vectorLineOption.lineName, new Vector2[2], vectorLineOption.lineMaterial, vectorLineOption.lineHeight);
        
        // Colour is only set when no material is given, defaulting to white when the option's
        // colour is clear.
        if(null == vectorLineOption.lineMaterial)
        {
            if(Color.clear != vectorLineOption.lineColor)
            {
                this.vectorLine.color = vectorLineOption.lineColor;
            }
            else
            {
                this.vectorLine.color = Color.white;
            }

        }

        this.startPostion = vectorLineOption.lineStartPostion;
        this.endPosition = vectorLineOption.lineEndPosition;

        this.vectorLineCount = 1;
    }

    public override void update()
    {
        if(this._isNeedDraw)
        {
            if (this.timeLineCtrl.landscapeMode)//横屏
            {
                this.vectorLine.points2[0] = this.startPostion;
                this.vectorLine.points2[1] = this.endPosition;
                startTime = this.vectorLine.points2[0].y / this.timeLineCtrl.timeFactor;
                endTime = this.vectorLine.points2[1].y / this.timeLineCtrl.timeFactor;
            }
            else  //竖屏
            {
                this.vectorLine.points2[0] = this.startPostion;
                this.vectorLine.points2[1] = this.endPosition;
                startTime = this.vectorLine.points2[0].x / this.timeLineCtrl.timeFactor;
                endTime = this.vectorLine.points2[1].x / this.timeLineCtrl.timeFactor;
            }

            this.vectorLine.Draw();
            this.vectorLine.drawDepth = 2;
            this._isNeedDraw = false;
        }

        // Depth is refreshed from getVectorLineCount on every update, so the value set just after
        // drawing does not persist.
        this.vectorLine.drawDepth = this.getVectorLineCount();

    }

    //移动
    public override void moveTo(Vector2 itemPositon)
    {        
        float trackTitleLength = 0;

        if (this.timeLineCtrl.landscapeMode)//横屏
        {
            trackTitleLength = this.timeLineCtrl.timeLineSize.y;
            // In landscape the line runs from the given point along y by timeLineSize.y, and a
            // move at x = 0 whose far end would pass trackLength is ignored. Example: trackLength
            // 500 and height 200 reject (0, 350) but turn (0, 250) into (0, 250) to (0, 450).
            if (itemPositon.x == 0 && itemPositon.y > this.timeLineCtrl.trackLength - trackTitleLength)
            {
                return;
            }

            startPostion = new Vector2(itemPositon.x, itemPositon.y);

            endPosition = new Vector2(itemPositon.x, itemPositon.y + trackTitleLength);

        }
        else //竖屏
        {
            // Portrait mirrors this: the line spans timeLineSize.x along x, and a move at y = 0
            // beyond trackLength minus that span is ignored.
            trackTitleLength = this.timeLineCtrl.timeLineSize.x;
            if (itemPositon.y == 0 && itemPositon.x > this.timeLineCtrl.trackLength - trackTitleLength)
            {
                return;
            }

            startPostion = new Vector2(itemPositon.x, itemPositon.y);
            endPosition = new Vector2(itemPositon.x + trackTitleLength, itemPositon.y);
        }

        _isNeedDraw = true;
    }

    public override void scale(float startTime, float endTime) { }
    public override void scaleStart(float startTime) { }
    public override void scaleEnd(float endTime) { }

    //修改线控件的材料
    public override void setLineMaterial(Material vectorLineMaterial)
    {
        this.vectorLine.material = vectorLineMaterial;
        this._isNeedDraw = true;
    }

    //修改线控件的颜色
    public override void setLineColor(Color lineColor)
    {
        this.vectorLine.color = lineColor;
        this._isNeedDraw = true;
    }
}
