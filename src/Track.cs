/*
 * Builds one timeline track: addTrack creates a main line, an eight-point border line and a tick
 * line from a VectorLineOption, places and draws them, then adds a TrackTitle as child.
 * changeBarLineCount stretches the track to the control's trackLength and resizes the tick line;
 * setLineDepth hands depth to the title.
 */
using System;
using UnityEngine;
using Vectrosity;

/// <summary>
/// 轨道
/// </summary>
public class Track : ItemBaseVectorLine
{
    public Track()
    {
    }

    //创建一条轨道
    public void addTrack(VectorLineOption vectorLineOption)
    {
        this.timeLineCtrl = vectorLineOption.timeLineCtrl;
        this.vectorLine = new VectorLine(vectorLineOption.lineName, new Vector2[2], vectorLineOption.lineMaterial, vectorLineOption.lineHeight);
        this.borderVectorLine = new VectorLine(vectorLineOption.lineName + "Border", new Vector2[8], null, 1.0f);
        // Tick line capacity follows the ruler's rule, 2 points for each of barLineCount + 1 ticks
        // plus 2, so 20 bars give 44.
        this.timeMarkVectorLine = new VectorLine(vectorLineOption.lineName + "TimeMark", new Vector2[this.timeLineCtrl.barLineCount * 2 + 4], null, 1f);
        
        if(null == vectorLineOption.lineMaterial)
        {
            if(Color.clear != vectorLineOption.lineColor)
            {
                this.vectorLine.color = vectorLineOption.lineColor;
            }
            else
            {
                this.vectorLine.color = new Color(74.0f / 255f, 72.0f / 255f, 72.0f / 255); //轨道的颜色
            }

        }
        // The border is always yellow, whatever the option's colour or material.
        this.borderVectorLine.color = Color.yellow;

        this.startPostion = vectorLineOption.lineStartPostion;
        this.endPosition = vectorLineOption.lineEndPosition;

        this.setLinePosition();

        this.drawTimeLine();
        this.vectorLineCount = 3;

        // The title is the only child added here, so it is children[0], which setLineDepth
        // forwards to.
        this._trackAddTitle();
    }

    //@private 增加轨道标题
    private void _trackAddTitle()
    {
        VectorLineOption trackTitleVectorLineOption = new VectorLineOption();
        trackTitleVectorLineOption.timeLineCtrl = this.timeLineCtrl;
        trackTitleVectorLineOption.lineName = this.vectorLine.name;
        trackTitleVectorLineOption.lineHeight = this.vectorLine.lineWidth;

        if(this.timeLineCtrl.landscapeMode)//横屏
        {
            // In landscape the title line runs from x 0 to trackTitleLength at the track's y; in
            // portrait it runs along y at the track's x. It reuses the track line's name and
            // width.
            trackTitleVectorLineOption.lineStartPostion = new Vector2(0, this.startPostion.y);
            trackTitleVectorLineOption.lineEndPosition = new Vector2(this.timeLineCtrl.trackTitleLength, this.startPostion.y);
        }
        else //竖屏
        {
            trackTitleVectorLineOption.lineStartPostion = new Vector2(this.startPostion.x, 0);
            trackTitleVectorLineOption.lineEndPosition = new Vector2(this.startPostion.x, this.timeLineCtrl.trackTitleLength);
        }

        TrackTitle trackTitle = new TrackTitle();
        trackTitle.createTitle(trackTitleVectorLineOption);
        trackTitle.parent = this;

        this.addChild(trackTitle);
    }

    public override void scale(float startTime, float endTime) { }

    public override void scaleStart(float startTime) { }

    public override void scaleEnd(float endTime) { }

    //根据时间缩放轨道
    public void changeBarLineCount()
    {
        // Only the x end moves, to start x plus trackLength, whatever the orientation.
        endPosition = new Vector2(startPostion.x + this.timeLineCtrl.trackLength, startPostion.y);
        this.timeMarkVectorLine.Resize(this.timeLineCtrl.barLineCount * 2 + 4);
        this.setLinePosition();

    }
    
    //设置深度
    public override void setLineDepth(int DepthNumber)
    {
        //深度交给轨道标题设置
        if(0 < this.getChildren().Count)
        {
            this.getChildren()[0].setLineDepth(DepthNumber); 
        }

    }


}
