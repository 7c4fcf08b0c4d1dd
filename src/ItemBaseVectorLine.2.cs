/*
 * Draws one timeline item as a straight Vectrosity line from a start point to an end point, along
 * x in landscape mode and along y otherwise, with optional border, default-border and tick-mark
 * lines sized to match. moveTo and scale turn pixel or time input into _startPostion and
 * _endPosition. setLinePosition then copies these into the line, derives startTime and endTime
 * back from the pixels and rebuilds the border rectangles. Mutators set _isNeedDraw, and update
 * redraws only while it is set, yet updates the children on every call. Child items follow their
 * parent through offsets kept in time units.
 */
using UnityEngine;
using Vectrosity;
using System.Collections.Generic;

public class ItemBaseVectorLine : ItemBase {
	
	private VectorLine _borderVectorLine;	//实际轨道边界线段
	private VectorLine _defaultBorderVectorLine;	//默认边界线段，在未初始化边界线段时显示，初始化后隐藏
	private VectorLine _vectorLine;			//实际时间轴线段
	private VectorLine _timeMarkVectorLine;	//时间轴刻度线段
	
	/// <summary>
	/// Root item found by _getParent; it is read only by getVectorLineCount.
	/// </summary>
	private ItemBase _ItemBaseParent;
	/// <summary>
	/// Running sum filled by _getChildVectorLineCount and reset to 0 at the start of each
	/// getVectorLineCount call.
	/// </summary>
	private int _vectorLineCount;
	
	private Vector2 _startPostion;			//线段起始位置
	private Vector2 _endPosition;			//线段结束位置
	/// <summary>
	/// Dirty flag; it starts true so the first update draws, and update clears it after drawing.
	/// </summary>
	private bool _isNeedDraw=true;
	
	public VectorLine vectorLine
	{
		get{return this._vectorLine;}
		set{if(this._vectorLine != value){
				this._vectorLine = value;			
			}
		}
	}
	
	public VectorLine borderVectorLine
	{
		get{return this._borderVectorLine;}
		set{if(this._borderVectorLine != value){
				this._borderVectorLine = value;	
				// Assigning a different line deactivates it at once; _setBorderVectorLineVisible
				// reactivates it and controls its visibility through alpha instead.
				this._borderVectorLine.active = false;
			}
		}
	}
	
	public VectorLine defaultBorderVectorLine
	{
		get{return this._defaultBorderVectorLine;}
		set{if(this._defaultBorderVectorLine != value){
				this._defaultBorderVectorLine = value;	
				// A newly assigned default border starts active.
				this._defaultBorderVectorLine.active = true;
			}
		}
	}
	
	public VectorLine timeMarkVectorLine
	{
		get{return this._timeMarkVectorLine;}
		set{if(this._timeMarkVectorLine != value){
				this._timeMarkVectorLine = value;			
			}
		}
	}
	
	public Vector2 startPostion
	{
		get{return this._startPostion;}
		set{if(this._startPostion != value){
				this._startPostion = value;
			}
		}
	}
	
	public Vector2 endPosition
	{
		get{return this._endPosition;}
		set{if(this._endPosition != value){
				this._endPosition = value;
			}
		}
	}
	
	//设置边界线是否显示，比如缺省效果的显示
	public override bool borderVisible {
		get {
			return base.borderVisible;
		}
		set {
			if (base.borderVisible != value) {
				base.borderVisible = value;
				// The rebuild and redraw run only on an actual change, so assigning the same value
				// again does nothing.
				this._setBorderVectorLineVisible();
			}
		}
	}
	
	public override void setLineDepth (int DepthNumber)
	{
		
	}
	
	public override void destory ()
	{
		// Each pass takes index 0 because the previous pass removed that entry from the list;
		// count is read once beforehand, so the loop runs once per original child. Children are
		// destroyed before this item leaves its parent.
		List<ItemBase> itemBaseChildrenList = this.getChildren();
		int count = itemBaseChildrenList.Count;
		for(int i=0;i<count;i++)
		{
			ItemBase tempItemBase = itemBaseChildrenList[0];
			itemBaseChildrenList.Remove(tempItemBase);
			tempItemBase.parent.removeChild(tempItemBase);
			tempItemBase.destory();
		}
		// Requires a parent. The main line is destroyed with no null check, the other three only
		// when present.
		this.parent.removeChild(this);
			
		VectorLine.Destroy(ref this._vectorLine);
		if (this.borderVectorLine != null) {
			VectorLine.Destroy(ref this._borderVectorLine);
		}
		if (this.defaultBorderVectorLine != null) {
			VectorLine.Destroy(ref this._defaultBorderVectorLine);
		}
		if (this.timeMarkVectorLine != null) {
			VectorLine.Destroy(ref this._timeMarkVectorLine);
		}
	}
	
	public override Rect getBoundingBox ()
	{
			// The origin is the start point itself; one axis spans start to end and the other is
			// the line width. With no line an all-zero Rect is returned.
			if(this.vectorLine != null)
			{
				if(this.timeLineCtrl.landscapeMode){
					return new Rect(this._startPostion.x,
								this._startPostion.y,
								this._endPosition.x - this._startPostion.x,
								this.vectorLine.lineWidth);
				}
				else{
					return new Rect(this._startPostion.x,
								this._startPostion.y,
								this.vectorLine.lineWidth,
								this._endPosition.y - this._startPostion.y);
				}
			}
		return new Rect();
	}
	
	
	public override void moveTo(Vector2 itemPositon)
	{
		if(this.vectorLine == null)
		{
			return;
		}
		
		Vector2 startPos = this.vectorLine.points2[0];
		Vector2 endPos = this.vectorLine.points2[1];
		// Keeps the item's duration while moving: startTime 2, endTime 5 and timeFactor 10 give a
		// 30-pixel span from the new start.
		float lengthBetweenStartAndEndPos = (this.endTime - this.startTime)*this.timeLineCtrl.timeFactor;
		if(this.timeLineCtrl.landscapeMode){
			if(itemPositon.y == 0){//假如传进来的position的y轴为0，表示y轴不进行移动
				itemPositon.y = startPos.y;
			}
			this.startPostion = new Vector2(itemPositon.x,itemPositon.y);
			this.endPosition = new Vector2(itemPositon.x+lengthBetweenStartAndEndPos,itemPositon.y);
			if(this.parent != null && this.parent.timeLineCtrl != null){
				// Stores the offset from the parent's box in time units: x 150, parent x 100 and
				// timeFactor 10 give 5, so the parent's _moveItemChildren can turn it back into
				// pixels after a zoom.
				offsetXRelativeParent = (itemPositon.x - this.parent.getBoundingBox().x)/ this.timeLineCtrl.timeFactor;
			}
		}
		else{
			if(itemPositon.x == 0){ //if x position to move is 0, x is not moved
				itemPositon.x = startPos.x;
			}
			this.startPostion = new Vector2(itemPositon.x,itemPositon.y);
			this.endPosition = new Vector2(itemPositon.x,itemPositon.y+lengthBetweenStartAndEndPos);
			//更新左右边界值
			if(this.parent != null && this.parent.timeLineCtrl != null){
				// In portrait mode the time axis is y, yet the result still goes into
				// offsetXRelativeParent, which _moveItemChildren reads back as the y offset.
				offsetXRelativeParent = (itemPositon.y - this.parent.getBoundingBox().y)/ this.timeLineCtrl.timeFactor;
			}
		}
		// Order matters: setLinePosition writes the points and border rects, drawTimeLine places
		// ticks from the new start, then children are moved against the new bounding box.
		this._isNeedDraw = true;
		this.setLinePosition();
		this.drawTimeLine();
		this._moveItemChildren();
	}
	
	public override void scale (float startTime, float endTime)
	{
		if(vectorLine == null){
			return;
		}
		
		Vector2 startPos = this.vectorLine.points2[0];
		Vector2 endPos = this.vectorLine.points2[1];
		//endTime ==-1 时只设置首坐标
		if(startTime == -1){
			if(this.timeLineCtrl.landscapeMode){
				endPos = new Vector2(this.timeLineCtrl.timeFactor * endTime + this.timeLineCtrl.trackTitleLength,endPos.y);
			}
			else{
				endPos = new Vector2(endPos.x,this.timeLineCtrl.timeFactor * endTime + this.timeLineCtrl.trackTitleLength);
			}
		} //startTime ==-1时只设置尾坐标
		else if(endTime == -1){
			if(this.timeLineCtrl.landscapeMode){
				startPos = new Vector2(this.timeLineCtrl.timeFactor * startTime + this.timeLineCtrl.trackTitleLength,startPos.y);
			}
			else{
				startPos = new Vector2(startPos.x,this.timeLineCtrl.timeFactor * startTime + this.timeLineCtrl.trackTitleLength);
			}
			
		}//同时设置首尾
		else{
			if(this.timeLineCtrl.landscapeMode)
			{
				startPos = new Vector2(this.timeLineCtrl.timeFactor * startTime + this.timeLineCtrl.trackTitleLength,startPos.y);
				endPos = new Vector2(this.timeLineCtrl.timeFactor * endTime + this.timeLineCtrl.trackTitleLength,endPos.y);
			}
			else
			{
				startPos = new Vector2(startPos.x,this.timeLineCtrl.timeFactor * startTime + this.timeLineCtrl.trackTitleLength);
				endPos = new Vector2(startPos.x,this.timeLineCtrl.timeFactor * endTime + this.timeLineCtrl.trackTitleLength);
			}
		}
		
		//判断大小，防止出现起始坐标大于结束坐标
		if(this.timeLineCtrl.landscapeMode){
			// The new span is accepted only if it is longer than 1 pixel and ends within
			// trackLength; otherwise the old positions stay, but setLinePosition and the child
			// rescale still run.
			if(endPos.x-startPos.x > 1 && endPos.x <= this.timeLineCtrl.trackLength){
				this.startPostion = new Vector2(startPos.x,startPos.y);
				this.endPosition = new Vector2(endPos.x,endPos.y);
				//update offsetXRelativeParent
				if(this.parent != null && this.parent.timeLineCtrl != null){
					offsetXRelativeParent = (startPos.x - this.parent.getBoundingBox().x)/ this.timeLineCtrl.timeFactor;
				}
			}
		}else{
			if(endPos.y-startPos.y > 1 && endPos.y <= this.timeLineCtrl.trackLength){
				this.startPostion = new Vector2(startPos.x,startPos.y);
				this.endPosition = new Vector2(endPos.x,endPos.y);
				//update offsetXRelativeParent
				if(this.parent != null && this.parent.timeLineCtrl != null){
					offsetXRelativeParent = (startPos.y - this.parent.getBoundingBox().y)/ this.timeLineCtrl.timeFactor;
				}
			}
		}
		this._isNeedDraw = true;
		this.setLinePosition();
		// Children rescale from their own start and end times, so their pixels follow the current
		// timeFactor; drawTimeLine is not called here.
		this._scaleItemBaseChild();
	}
	
	public override void scaleStart (float startTime)
	{
		//end time set to -1
		this.scale(startTime,-1);
	}
	
	public override void scaleEnd (float endTime)
	{
		//start time set to -1
		this.scale(-1,endTime);
	}
	
	private void _scaleItemBaseChild()
	{
		List<ItemBase> itemBaseChildrenList = this.getChildren();
		int count = itemBaseChildrenList.Count;
		for(int i=0;i<count;i++)
		{
			ItemBase tempItemBase = itemBaseChildrenList[i];
			tempItemBase.scale(tempItemBase.startTime,tempItemBase.endTime);
		}
	}
	
	//设置时间轴的起始坐标点
	public void setLinePosition()
	{
		// Assumes vectorLine is set. Times come back from pixels as (coordinate +
		// |timeOffsetLength| - trackTitleLength) / timeFactor, e.g. x 150, offset 0, title 100 and
		// factor 10 give 5.
		if (this.timeLineCtrl.landscapeMode) {
			this.vectorLine.points2[0] = this._startPostion;
			this.vectorLine.points2[1] = this._endPosition;
			
			this.startTime = (this.vectorLine.points2[0].x + Mathf.Abs(this.timeLineCtrl.timeOffsetLength) - this.timeLineCtrl.trackTitleLength)/ this.timeLineCtrl.timeFactor;
			this.endTime = (this.vectorLine.points2[1].x + Mathf.Abs(this.timeLineCtrl.timeOffsetLength) - this.timeLineCtrl.trackTitleLength)/ this.timeLineCtrl.timeFactor;
			
			if(this.borderVectorLine != null){
				// Border rectangles are centred on the line: they start half a line width above it
				// and are one line width tall; in portrait mode they start half a width to its
				// left.
				this._borderVectorLine.MakeRect(new Rect(this._startPostion.x,							
						this._startPostion.y - this.vectorLine.lineWidth*0.5f,
						this._endPosition.x - this._startPostion.x,
						this._vectorLine.lineWidth));
			}
			//defaultBorderVectorLine
			if(this.defaultBorderVectorLine != null){
				this.defaultBorderVectorLine.MakeRect(new Rect(this._startPostion.x,							
						this._startPostion.y - this.vectorLine.lineWidth*0.5f,
						this._endPosition.x - this._startPostion.x,
						this._vectorLine.lineWidth));
			}
		
		}
		else {
			this.vectorLine.points2[0] = this._startPostion;
			this.vectorLine.points2[1] = this._endPosition;
			
			this.startTime = (this.vectorLine.points2[0].y + Mathf.Abs(this.timeLineCtrl.timeOffsetLength)  - this.timeLineCtrl.trackTitleLength)/ this.timeLineCtrl.timeFactor;
			this.endTime = (this.vectorLine.points2[1].y + Mathf.Abs(this.timeLineCtrl.timeOffsetLength) - this.timeLineCtrl.trackTitleLength)/ this.timeLineCtrl.timeFactor;
			
			if(this.borderVectorLine != null){
				this._borderVectorLine.MakeRect(new Rect(this._startPostion.x - this.vectorLine.lineWidth*0.5f,							
						this._startPostion.y,
						this.vectorLine.lineWidth,				
						this._endPosition.y - this._startPostion.y));
			}
			//defaultBorderVectorLine
			if(this.defaultBorderVectorLine != null){
				this.defaultBorderVectorLine.MakeRect(new Rect(this._startPostion.x - this.vectorLine.lineWidth*0.5f,							
					this._startPostion.y,
					this.vectorLine.lineWidth,				
					this._endPosition.y - this._startPostion.y));
			}
		}
		this._isNeedDraw = true;
	}
	
	
	public override void update ()
	{
		if(this.vectorLine == null){
			return;
		}
		if(this._isNeedDraw){
			// The depth is the line total of the whole tree from getVectorLineCount; each
			// decoration gets the main line's depth plus one.
			this.vectorLine.Draw();		
			this.vectorLine.drawDepth = this.getVectorLineCount();
			if (this.borderVectorLine != null) {
				this._borderVectorLine.drawDepth = this.vectorLine.drawDepth + 1;
				this._borderVectorLine.Draw();
			}
			if (this.defaultBorderVectorLine != null) {
				this.defaultBorderVectorLine.drawDepth = this.vectorLine.drawDepth + 1;
				this.defaultBorderVectorLine.Draw();
			}
			if (this.timeMarkVectorLine != null) {
				this.timeMarkVectorLine.drawDepth = this.vectorLine.drawDepth + 1;
				this.timeMarkVectorLine.Draw();
			}
			
			if(this.parent != null && this.parent.timeLineCtrl != null){
				// Hands the parent a depth past this item's main line plus its vectorLineCount.
				this.parent.setLineDepth(this.vectorLine.drawDepth + this.vectorLineCount);
			}
			this._isNeedDraw = false;
		}
		// Children are updated on every call, whether or not this item redrew.
		this._drawChildren();
	}

	public override void setHeight (float lineHeight)
	{
		// Line width serves as the item's height, and the same value is pushed to every direct
		// child.
		this.vectorLine.lineWidth = lineHeight;
		//更新子类
		List<ItemBase> itemBaseChildrenList = this.getChildren();
		int count = itemBaseChildrenList.Count;
		for(int i=0;i<count;i++)
		{
			ItemBase tempItemBase = itemBaseChildrenList[i];
			tempItemBase.setHeight(lineHeight);
		}
		
	}
	
	public override float getHeight ()
	{
		return this.vectorLine.lineWidth;
	}
	
	public override void setName (string lineName)
	{
		this.vectorLine.name = lineName;
	}
	
	private void _moveItemChildren()
	{
		List<ItemBase> itemBaseChildrenList = this.getChildren();
		int count = itemBaseChildrenList.Count;
		// Children are placed from the freshly moved bounding box. With no time-factor change a
		// child keeps its time offset turned back into pixels (box x 100, offset 5, timeFactor 20
		// give 200); during a change it is placed from its absolute startTime. Because moveTo
		// treats a 0 coordinate as "keep", a computed 0 on the cross axis leaves that coordinate
		// unchanged.
		Rect boundingBox = this.getBoundingBox();
		for(int i=0;i<count;i++)
		{
			ItemBase tempItemBase = itemBaseChildrenList[i];
			Rect itemBaseBoundingBox = tempItemBase.getBoundingBox();
			//根据父item的位置,更新子item的坐标偏移
			
			if(this.timeLineCtrl.landscapeMode){
				float ItemBaseBoundingBoxYOffset = boundingBox.y - itemBaseBoundingBox.y;
				
				if(!this.timeLineCtrl.isChangeTimeFactor){
					tempItemBase.moveTo(new Vector2(boundingBox.x + (tempItemBase.offsetXRelativeParent * this.timeLineCtrl.timeFactor),boundingBox.y - tempItemBase.offsetYRelativeParent));
				}else{
					tempItemBase.moveTo(new Vector2(tempItemBase.startTime*this.timeLineCtrl.timeFactor  + this.timeLineCtrl.trackTitleLength,boundingBox.y - tempItemBase.offsetYRelativeParent));
				}
			}else{
				if(!this.timeLineCtrl.isChangeTimeFactor){
					// In portrait mode offsetYRelativeParent is added to x, whereas landscape
					// subtracts it from y.
					tempItemBase.moveTo(new Vector2(boundingBox.x + tempItemBase.offsetYRelativeParent,boundingBox.y + (tempItemBase.offsetXRelativeParent * this.timeLineCtrl.timeFactor)));
				}else{
					tempItemBase.moveTo(new Vector2(boundingBox.x + tempItemBase.offsetYRelativeParent,tempItemBase.startTime*this.timeLineCtrl.timeFactor + this.timeLineCtrl.trackTitleLength));
				}
			}
		}
	}
	
	public override void setLineMaterial (Material vectorLineMaterial)
	{
		this.vectorLine.material = vectorLineMaterial;
		this._isNeedDraw = true;
	}
	
	private void _drawChildren()
	{
		List<ItemBase> itemBaseChildrenList = this.getChildren();
		int count = itemBaseChildrenList.Count;
		for(int i=0;i<count;i++)
		{
			itemBaseChildrenList[i].update();
		}
	}
	
	public override void setLineColor (Color lineColor)
	{
		this.vectorLine.color = lineColor;	
		this._isNeedDraw = true;
	}
	
	public override void setBorderColor (Color lineColor)
	{
		// Requires a border line. The alpha set here is how borderVisible shows or hides it.
		this._borderVectorLine.color = lineColor;	
		this._isNeedDraw = true;
	}
	
	public int getVectorLineCount()
	{
		// Climbs to the root, then sums vectorLineCount over every descendant of it, root
		// excluded. Items sharing that root get the same number at a given moment. Needs a parent,
		// and an ancestor whose timeLineCtrl is null, to end the climb.
		_vectorLineCount = 0;
		_getParent(this);
		_getChildVectorLineCount(_ItemBaseParent);
		
		return _vectorLineCount;
	}
	
	private void _getChildVectorLineCount(ItemBase itemBase)
	{
		List<ItemBase> ItemBaseChildrenList = itemBase.getChildren();
		int count = ItemBaseChildrenList.Count;
		for(int i=0;i<count;i++)
		{
			ItemBase tempItemBase = ItemBaseChildrenList[i];
			_vectorLineCount += tempItemBase.vectorLineCount;//直接使用子纪录的数目
			//继续从子items中搜索统计vectorLineCount
			_getChildVectorLineCount(tempItemBase);
		}
	}
	
	private void _getParent(ItemBase itemBase)
	{
		// Stores the first ancestor with no timeLineCtrl as the root.
		ItemBase tempItemBase = itemBase.parent;
		if(tempItemBase.timeLineCtrl != null)
		{
			//在最外层的timelineCtrl时，退出递归循环
			this._getParent(tempItemBase);
			
		}
		else
		{
			this._ItemBaseParent = tempItemBase;
			return;
		}
	}
	
	public void drawTimeLine()
	{
		if (this.timeMarkVectorLine != null) {
			// Writes two points per tick for i = 0 through barLineCount, so the mark line needs
			// (barLineCount + 1) * 2 points; barLineCount 3 fills indices 0 to 7. Points are only
			// written here and appear when update draws.
			if (this.timeLineCtrl.barLineCount > this.timeLineCtrl.vectorLineMaxPoints) {
				return;
			}
			// Holds half the line width, so ticks span a quarter to a half of the full width:
			// width 20 gives start.y + 5 to start.y + 10 in landscape, and start.x - 10 to start.x
			// - 5 in portrait.
			float lineWidth = this.vectorLine.lineWidth * 0.5f;
			
			Vector2 itemBaseStartPos = this.startPostion;
			float y1 = itemBaseStartPos.y + lineWidth * 0.5f;
			float y2 = itemBaseStartPos.y + lineWidth;
			float x1 = itemBaseStartPos.x - lineWidth ;
			float x2 = itemBaseStartPos.x - lineWidth * 0.5f;
			int j = 0;
			for(int i=0; i <= this.timeLineCtrl.barLineCount;i ++)
			{
				if (this.timeLineCtrl.landscapeMode) {
					// One tick per time unit, spaced timeFactor pixels apart.
					float x = itemBaseStartPos.x + this.timeLineCtrl.timeFactor * i;
					this.timeMarkVectorLine.points2[j++] = new Vector2(x, y1);
					this.timeMarkVectorLine.points2[j++] = new Vector2(x, y2);
				} else {
					float y = itemBaseStartPos.y + this.timeLineCtrl.timeFactor * i;
					this.timeMarkVectorLine.points2[j++] = new Vector2(x1, y);
					this.timeMarkVectorLine.points2[j++] = new Vector2(x2, y);
				}	
			}
		}
	}
	
	
	private void _setBorderVectorLineVisible()
	{
		Color tempColor = this.borderVectorLine.color;
		// The line stays active and is hidden through alpha 0. moveTo then rebuilds the rectangles
		// and marks the item for redraw.
		this.borderVectorLine.active = true;
		if (this.borderVisible) {
			tempColor.a = 1;
		} else {
			tempColor.a = 0; 
		}
		this.setBorderColor(tempColor);
		this.moveTo(this.startPostion);
	}
}
