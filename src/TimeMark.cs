/*
 * Draws the time ruler of the timeline and keeps its number labels. The ruler is one VectorLine of
 * point pairs: the first pair is the axis, then one pair per bar, long every barValue bars and
 * short otherwise, with a label at each long tick. The constructor sizes it from a point count,
 * changeBarLineCount resizes it and adds labels when the control's bar count grows,
 * judguTimeMarkLinePosition picks the axis placement and calls _drawTimeLine to fill the points,
 * and update draws when something changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;

/// <summary>
/// 创建时间
/// </summary>
class TimeMark : ItemBaseVectorLine
{
    /// <summary>
    /// Number of bars on the ruler; ticks run from 0 to this value inclusive, so there is one more
    /// tick than bars.
    /// </summary>
    private int _barLineCount;
    /// <summary>
    /// Every barValue-th tick is long and carries a label.
    /// </summary>
    private int _barValue = 5;
    /// <summary>
    /// Bar count the label list was last grown for; only updated when the count grows.
    /// </summary>
    private int _oldBarLineCount;
    private VectorLine _timeMarkVectorLine;
    private int pointCount;
    bool isChangeCount = false;

   
    /// <summary>
    /// 添加计数的label控件
    /// </summary>
    private List<TimeLineFairyGUILabel> labelList;
    private int labelIndex;
    
    private int otherLabelIndex;
    private int barLabelText;
    /// <summary>
    /// In non-uniform mode these small labels are cycled through between the big bar numbers.
    /// </summary>
    private int[] otherLabelText = { 2, 3, 4 };
    private int otherLabelTextCount = 3;

    private bool _isNeedDraw = true;
    private bool _isCreateTimeMark = true;
    private int fontSizeBig = 16;
    private int fontSizeSmall = 12;   

    public TimeMark(VectorLineOption vectorLineOption, int barCount, Material timeMarkMaterial, Color timeMarkBgColor, ItemBaseVectorLine _itemBaseVectorLine)
    {
        this.timeLineCtrl = vectorLineOption.timeLineCtrl;

        this.vectorLine = new VectorLine(vectorLineOption.lineName, new Vector2[2], vectorLineOption.lineMaterial, vectorLineOption.lineHeight);

        // Both colour blocks test timeMarkMaterial: colours are only set when no tick material is
        // passed, falling back to dark grey here and white below.
        if(null == timeMarkMaterial)
        {
            if(Color.clear != vectorLineOption.lineColor)
            {
                this.vectorLine.color = vectorLineOption.lineColor;
            }
            else
            {
                this.vectorLine.color = new Color(34.0f / 255.0f, 34f / 255.0f, 34f / 255.0f);//轨道的颜色
            }

        }
        // barCount is the tick line's point count: 2 for the axis plus 2 for each of barLineCount
        // + 1 ticks, so barLineCount = (barCount - 4) / 2 and 44 points give 20 bars. An odd
        // barCount produces text such as 20.5, which int.Parse rejects.
        this._barLineCount = int.Parse((((barCount - 4) * 0.5)) + String.Empty);
        this._oldBarLineCount = this._barLineCount;
        
        this._timeMarkVectorLine = new VectorLine("timeMark", new Vector2[barCount], timeMarkMaterial, 1);
        if(null == timeMarkMaterial)
        {
            if(Color.clear != timeMarkBgColor)
            {
                this._timeMarkVectorLine.color = timeMarkBgColor;
            }
            else
            {
                this._timeMarkVectorLine.color = Color.white; 
            }
        }
        this.vectorLineCount = 2;
        
        this.labelList = new List<TimeLineFairyGUILabel>();
        // One label per long tick: with 20 bars and barValue 5, ticks 0, 5, 10, 15 and 20 need 5
        // labels, hence the inclusive loop.
        int labelCount = (int)(this._barLineCount / this.barValue);
        for(int i =0 ; i <= labelCount; i++)
        {
            this.labelList.Add(this._createLabel());
        }
    }

    public int barValue
    {
        get
        {
            return this._barValue;
        }
        set
        {
            if(this._barValue != value)
            {
                this._barValue = value;                
            }
        }
    }

    public override void scale(float startTime, float endTime) { }

    public override void scaleStart(float startTime) { }

    public override void scaleEnd(float endTime) { }

    public override void update()
    {
        base.update();

        if(this._isNeedDraw)
        {
            this._isNeedDraw = false;
            this._timeMarkVectorLine.Draw();
        }

        // Depths are reapplied on every update, with the tick line one above the main line so
        // ticks draw over it.
        this.vectorLine.drawDepth = this.getVectorLineCount();
        this._timeMarkVectorLine.drawDepth = this.vectorLine.drawDepth + 1;
    }

    /// <summary>
    /// 改变时间线内的barline的数量
    /// </summary>
    /// <returns>是否改变时间线内的barline的数量,超出vl的长度boolean为false</returns>
    public bool changeBarLineCount()
    {
        // The bar count comes from the control; the tick line then needs pointCount * 2 = 2 * bars
        // + 4 points, the same rule as the constructor.
        this._barLineCount = this.timeLineCtrl.barLineCount;

        this.pointCount = this._barLineCount + 2;

        // Past vectorLineMaxPoints the line is not resized and false is returned; the new
        // _barLineCount is kept either way.
        if(this.pointCount > this.timeLineCtrl.vectorLineMaxPoints)
        {
            this.isChangeCount = false;
        }
        else
        {
            this.isChangeCount = true;
            this._timeMarkVectorLine.Resize(this.pointCount * 2);
        }
        
        if(this.isChangeCount && this._barLineCount > this._oldBarLineCount)
        {

            int addBarLineCount = this._barLineCount - this._oldBarLineCount;
            
            //已添加的barline中不足barValue条的余数也计算在内
            addBarLineCount += (this._oldBarLineCount % this.barValue);
            
            // Example: growing from 22 to 30 bars with barValue 5 gives 8 + 2 = 10, so 2 labels
            // are added and the list goes from 5 to the 7 that ticks 0 to 30 need.
            int labelCount = (int)(addBarLineCount / this.barValue);
            for(int i = 0; i < labelCount; i++)
            {
                this.labelList.Add(this._createLabel());
            }

            // Labels are only ever added, so the list keeps its size when the bar count shrinks.
            this._oldBarLineCount = this._barLineCount;
        }

        return this.isChangeCount;
    }

    /// <summary>
    /// 设置时间线上的刻度（位置、文本等信息）
    /// </summary>
    public void judguTimeMarkLinePosition()
    {
        // Label and bar-number counters restart at zero on every call, after any missing labels
        // are added.
        this._changeTimeLineTypeAddLabel();
        this.labelIndex = 0;
        this.barLabelText = 0;
        Vector2 timeMarkVectorLineStartPosition;
        Vector2 timeMarkVectorLineEndPosition;
        float halfTimeMarkHeight = (this.timeLineCtrl.timeMarkHeight * 0.5f);
        // The ruler starts after the track title and the time offset and spans trackLength along
        // the time axis.
        float lineOffset = this.timeLineCtrl.trackTitleLength + this.timeLineCtrl.timeOffsetLength;

        switch(this.timeLineCtrl.timeMarkPosition)
        {
            case TimeMarkPosition.LEFT:
                timeMarkVectorLineStartPosition = new Vector2(0, lineOffset);
                timeMarkVectorLineEndPosition = new Vector2(0, lineOffset + this.timeLineCtrl.trackLength);

                // startPostion is the start of the tick axis. _drawTimeLine uses its x (landscape)
                // or y (portrait) as the offset along the time axis.
                this.startPostion = new Vector2(halfTimeMarkHeight, timeMarkVectorLineStartPosition.y);
                this.endPosition = new Vector2(halfTimeMarkHeight, timeMarkVectorLineEndPosition.y);                
                
                this._drawTimeLine(timeMarkVectorLineStartPosition, timeMarkVectorLineEndPosition, 10, 5, 0);

                break;
            case TimeMarkPosition.TOP:
                // At TOP the axis lies on the timeline's top edge (y = timeLineSize.y) and ticks
                // end 10 or 5 units below it; RIGHT mirrors this on x, while LEFT and BOTTOM rise
                // from 0.
                timeMarkVectorLineStartPosition = new Vector2(lineOffset, this.timeLineCtrl.timeLineSize.y);
                timeMarkVectorLineEndPosition = new Vector2(lineOffset + this.timeLineCtrl.trackLength, this.timeLineCtrl.timeLineSize.y);

                this.startPostion = new Vector2(timeMarkVectorLineStartPosition.x, timeMarkVectorLineStartPosition.y - halfTimeMarkHeight);
                this.endPosition = new Vector2(timeMarkVectorLineEndPosition.x , timeMarkVectorLineStartPosition.y - halfTimeMarkHeight);  

                this._drawTimeLine(timeMarkVectorLineStartPosition, timeMarkVectorLineEndPosition, this.timeLineCtrl.timeLineSize.y - 10, this.timeLineCtrl.timeLineSize.y - (5), this.timeLineCtrl.timeLineSize.y);
                break;
            case TimeMarkPosition.RIGHT:
                timeMarkVectorLineStartPosition = new Vector2(this.timeLineCtrl.timeLineSize.x, lineOffset);
                timeMarkVectorLineEndPosition = new Vector2(this.timeLineCtrl.timeLineSize.x, lineOffset + this.timeLineCtrl.trackLength);

                this.startPostion = new Vector2(timeMarkVectorLineStartPosition.x - halfTimeMarkHeight, timeMarkVectorLineStartPosition.y );
                this.endPosition = new Vector2(timeMarkVectorLineEndPosition.x - halfTimeMarkHeight, timeMarkVectorLineEndPosition.y );

                this._drawTimeLine(timeMarkVectorLineStartPosition, timeMarkVectorLineEndPosition, this.timeLineCtrl.timeLineSize.x - 10, this.timeLineCtrl.timeLineSize.x - (5), this.timeLineCtrl.timeLineSize.x);

                break;
            case TimeMarkPosition.BOTTOM:
                timeMarkVectorLineStartPosition = new Vector2(lineOffset, 0);
                timeMarkVectorLineEndPosition = new Vector2(lineOffset + this.timeLineCtrl.trackLength, 0);

                this.startPostion = new Vector2(timeMarkVectorLineStartPosition.x, timeMarkVectorLineStartPosition.y + halfTimeMarkHeight);
                this.endPosition = new Vector2(timeMarkVectorLineEndPosition.x , timeMarkVectorLineStartPosition.y + halfTimeMarkHeight);

                this._drawTimeLine(timeMarkVectorLineStartPosition, timeMarkVectorLineEndPosition, 10, 5, 0);
                break;
        }
    }

    /// <summary>
    /// 绘制时间线
    /// </summary>
    private void _drawTimeLine(Vector2 timeMarkVectorLineStartPosition, Vector2 timeMarkVectorLineEndPosition, float longLineLength, float shortLineLength, float timeVectorLineY)
    {
        // Points are written in pairs, tick base then tick end; with 20 bars the loop writes 2 +
        // 21 * 2 = 44 points, exactly the capacity set earlier.
        this.otherLabelIndex = 0;

        int pointIndex = 0;
        this._timeMarkVectorLine.points2[pointIndex++] = timeMarkVectorLineStartPosition;
        this._timeMarkVectorLine.points2[pointIndex++] = timeMarkVectorLineEndPosition;

        for(int i = 0; i <= this._barLineCount; i++)
        {
            //设置时间线的位置
            if (this.timeLineCtrl.landscapeMode)//横屏
            {
                // Tick i sits at i * timeFactor past the ruler start, so timeFactor 20 puts tick 5
                // at start + 100.
                this._timeMarkVectorLine.points2[pointIndex++] = new Vector2(i * this.timeLineCtrl.timeFactor + this.startPostion.x, timeVectorLineY);
            }
            else //竖屏
            {
                this._timeMarkVectorLine.points2[pointIndex++] = new Vector2(timeVectorLineY, i * this.timeLineCtrl.timeFactor + this.startPostion.y);
            }
                
            if(i % this.barValue == 0)
            {
                if (this.timeLineCtrl.landscapeMode)//横屏
                {
                    this._timeMarkVectorLine.points2[pointIndex++] = new Vector2(i * this.timeLineCtrl.timeFactor + this.startPostion.x, longLineLength);
                }
                else //竖屏
                {
                    this._timeMarkVectorLine.points2[pointIndex++] = new Vector2(longLineLength, i * this.timeLineCtrl.timeFactor + this.startPostion.y);                    
                }

                //添加label
                TimeLineFairyGUILabel timeLineLabel = this.labelList[this.labelIndex];
                Vector2 v = this._timeMarkVectorLine.points2[pointIndex-1];                
                // The label sits at the long tick's end with y flipped against timeLineSize.y into
                // UI coordinates; labelList must hold one entry per long tick.
                timeLineLabel.setUIPosition(new Vector2(v.x, this.timeLineCtrl.timeLineSize.y - v.y));
                
                //时间线数字刻度
                if(this.timeLineCtrl.timeLineType == TimeLineType.UNIFORM)
                {
                    timeLineLabel.setText(i + String.Empty);
                    timeLineLabel.fontSize = this.fontSizeBig;
                }
                else
                {
                    // Example with barValue 4: ticks 0, 4, 8, 12 and 16 read 0, 2, 3, 4 and 1,
                    // since every 16th bar takes the next big bar number and the rest cycle
                    // through otherLabelText in small type. A tick is only labelled at all when it
                    // is a multiple of barValue, so 16 must be a multiple of barValue for big
                    // numbers after 0 to appear.
                    if(((int) i % 16) == 0)
                    {
                        timeLineLabel.setText(this.barLabelText + String.Empty);
                        timeLineLabel.fontSize = this.fontSizeBig;
                        this.barLabelText++;
                    }
                    else
                    {
                        timeLineLabel.setText(this.otherLabelText[this.otherLabelIndex] + String.Empty);
                        timeLineLabel.fontSize = this.fontSizeSmall;
                        this.otherLabelIndex += 1;

                        if(this.otherLabelTextCount == this.otherLabelIndex)
                        {
                            this.otherLabelIndex = 0;
                        }
                    }
                }


                this.labelIndex++;

            }
            else
            {
                if (this.timeLineCtrl.landscapeMode)//横屏
                {
                    this._timeMarkVectorLine.points2[pointIndex++] = new Vector2(i * this.timeLineCtrl.timeFactor + this.startPostion.x, shortLineLength);
                }
                else //竖屏
                {
                    this._timeMarkVectorLine.points2[pointIndex++] = new Vector2(shortLineLength, i * this.timeLineCtrl.timeFactor + this.startPostion.y);                    
                }
            }
        }

        // After the points are filled the line is marked for redraw, and the control's trackOffset
        // and isChangeTimeFactor are cleared here once the ruler is rebuilt.
        this.setLinePosition();
        this._isNeedDraw = true;
        this.timeLineCtrl.trackOffset = 0;

        this.timeLineCtrl.isChangeTimeFactor = false;
    }

    /// <summary>
    /// 改变刻度线材料
    /// </summary>
    public void setTimeMarkMaterial(Material vectorLineMaterial)
    {
        this._timeMarkVectorLine.material = vectorLineMaterial;
        // The change takes effect on the next update, which redraws the tick line.
        this._isNeedDraw = true;
    }

    /// <summary>
    /// 设置刻度线背景颜色
    /// </summary>
    /// <param name="lineColor"></param>
    public void setTimeMarkColor(Color lineColor)
    {
        this._timeMarkVectorLine.color = lineColor;
        this._isNeedDraw = true;
    }

    /// <summary>
    /// 创建label
    /// </summary>
    private TimeLineFairyGUILabel _createLabel()
    {
        // The factory's labelType is shared state, so it is set right before createLabel.
        this.timeLineCtrl.timeLineFairyGUIObjectFactory.labelType = LabelType.NUMBER_LABEL;
        UIObject uIObject = this.timeLineCtrl.timeLineFairyGUIObjectFactory.createLabel();

        TimeLineFairyGUILabel fairyGUILabel = new TimeLineFairyGUILabel();
        fairyGUILabel.labelType = LabelType.NUMBER_LABEL;
        fairyGUILabel.timeLineCtrl = this.timeLineCtrl;
        fairyGUILabel.uIObject = uIObject;

        this.addChild(fairyGUILabel);
        // parent must be set because the label's portrait positioning reads its parent's bounding
        // box.
        fairyGUILabel.parent = this;

        return fairyGUILabel;
    }

    /// <summary>
    /// 24小时制时需添加label
    /// </summary>
    private void _changeTimeLineTypeAddLabel()
    {
        int labelCount = this.labelList.Count;
        // When the ruler needs more labels than exist, the list is doubled once; for example 5
        // labels with 7 needed become 10.
        if((int)((int) this._barLineCount / this.barValue) + 1 > labelCount)
        {
            for(int i = 0; i < labelCount; i++)
            {
                this.labelList.Add(this._createLabel());
            }
        }
    }
}
