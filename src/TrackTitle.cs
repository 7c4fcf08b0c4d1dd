/*
 * A track's title: a grey two-point line plus one text label child. It reuses Track's fields but
 * is built with createTitle instead of addTrack, and overrides setLineDepth to set its own line
 * depth rather than forwarding to a child. moveTo shifts the line across the track axis and
 * repositions the child labels; update redraws only when a move has flagged it.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using Vectrosity;

/// <summary>
/// 轨道标题的数据结构操作
/// </summary>
    public class TrackTitle : Track
    {
        private string _trackName;
        private bool _isNeedDraw = true;

        public TrackTitle() { }

        public void createTitle(VectorLineOption vectorLineOption )
        {
            this._trackName = vectorLineOption.lineName;
            this.timeLineCtrl = vectorLineOption.timeLineCtrl;

            // No material is passed, so the fixed grey colour below always applies; the name gets
            // a Title suffix.
            this.vectorLine = new VectorLine(vectorLineOption.lineName + "Title", new Vector2[2], null, vectorLineOption.lineHeight);
            //title线的颜色
            this.vectorLine.color = new Color(104.0f/255f , 104.0f / 255f , 104f / 255f);
            
            this.startPostion = vectorLineOption.lineStartPostion;
            this.endPosition = vectorLineOption.lineEndPosition;

                this.setLinePosition();

            this.vectorLineCount = 1;            

            this._addTitleLabel();
        }

        //@private 添加标题名称
        private void _addTitleLabel()
        {
                // The factory's labelType is shared state and must be set before createLabel.
                this.timeLineCtrl.timeLineFairyGUIObjectFactory.labelType = LabelType.LABEL;
                UIObject uIObject = this.timeLineCtrl.timeLineFairyGUIObjectFactory.createLabel();

                //track title
                TimeLineFairyGUILabel trackTitleLabel = new TimeLineFairyGUILabel();
                trackTitleLabel.labelType = LabelType.LABEL;
                trackTitleLabel.timeLineCtrl = this.timeLineCtrl;
                trackTitleLabel.uIObject = uIObject;

                this.addChild(trackTitleLabel);
                trackTitleLabel.setText(_trackName);
                // The label is added as a child first, then placed at the title's bounding-box
                // position.
                Rect r = this.getBoundingBox();
                trackTitleLabel.setUIPosition(r.position);        

        }

        //移动
        public override void moveTo(Vector2 itemPositon)
        {
            this._isNeedDraw = true;

            // Landscape keeps both line x ends and takes y from the target; portrait keeps the y
            // ends and takes x.
            if (this.timeLineCtrl.landscapeMode)//横屏
            {
                this.vectorLine.points2[0] = new Vector2(startPostion.x, itemPositon.y);
                this.vectorLine.points2[1] = new Vector2(endPosition.x, itemPositon.y);                                
            }
            else //竖屏
            {
                this.vectorLine.points2[0] = new Vector2(itemPositon.x, startPostion.y );
                this.vectorLine.points2[1] = new Vector2(itemPositon.x, endPosition.y );
            }

            //移动轨道title中的元件
            this._moveItemChildren(itemPositon);
        }

        public override void update()
        {
            // base.update runs on every call; the title line itself redraws only after a move,
            // then its depth is refreshed.
            base.update();
            if(this._isNeedDraw)
            {
                this.vectorLine.Draw();
                this.vectorLine.drawDepth = this.getVectorLineCount();
                this._isNeedDraw = false;

            }
        }

        //移动轨道title中的元件
        private void _moveItemChildren(Vector2 itemPositon)
        {          
            // Only y of the shifted position is used below. Example: timeLineSize.y 200, target y
            // 60 and label height 20 put the label's y at 200 - 60 - 10 = 130.
            itemPositon = new Vector2(itemPositon.x - endPosition.x, itemPositon.y);
            List<ItemBase> itemList = this.getChildren();
            int itemLen = itemList.Count;
            for(int i = 0; i < itemLen; i++ )
            {
                // Every child must be a TimeLineUIObject; the as cast gives null otherwise.
                TimeLineUIObject itemBase = itemList[i] as TimeLineUIObject;

                    // The item keeps its x; the y is flipped into UI coordinates and centred on the item's height.
                    itemBase.setUIPosition(new Vector2(itemBase.uIObject.getUIPosition().x, this.timeLineCtrl.timeLineSize.y - itemPositon.y - itemBase.getHeight()* 0.5f));
            }
        }

    public override void setLineDepth(int DepthNumber)
    {
        this.vectorLine.drawDepth = DepthNumber;
    }

    public override void scale(float startTime, float endTime) { }
    public override void scaleStart(float startTime) { }
    public override void scaleEnd(float endTime) { }

}
