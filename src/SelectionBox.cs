/*
 * Draws a rubber-band selection rectangle between two mouse positions and reports it as a
 * normalized Rect. It inherits the ItemBaseVectorLine hierarchy and uses it for the draw depth and
 * bounding-box queries. Its own closed line is redrawn on every update, and the editing overrides
 * below do nothing.
 */
using UnityEngine;
using Vectrosity;

public class SelectionBox : ItemBaseVectorLine {
	
	private VectorLine _selectionLine;
	
	private Vector2 _prePosition;
	private Vector2 _currentPosition;
	private float _textureScale = 1;
	private bool _visible = true;
	
	public SelectionBox()
	{
		// Five points give the continuous rectangle its four corners plus a closing point.
		this._selectionLine = new VectorLine("SelectionLine", new Vector2[5], null, this._textureScale, LineType.Continuous, Joins.Fill);//Joins.Weld 会出现斑点
		this._selectionLine.textureScale = this._textureScale;
	}
	
	
	public bool visible{
		get{return this._visible;}
		set{
			if(this._visible != value){
				this._visible = value;
				this._selectionLine.active = this._visible;
				// Hiding also zeroes both stored corners, so getBoundingBox then returns an empty
				// Rect.
				this._resetPosition();
			}
		}
	}
	
	public override void update ()
	{
		// Draws on every call, with no dirty flag and no child updates; getVectorLineCount
		// requires the box to have a parent.
		this._selectionLine.drawDepth = this.getVectorLineCount();
		this._selectionLine.Draw();
	}
	
	public void drawSelectionBox(Rect cameraRect,Vector2 preMousePosition,Vector2 currentMousePosition)
	{
		this._prePosition = preMousePosition;
		this._currentPosition = currentMousePosition;
		// The corners are stored so getBoundingBox reports the same area. The texture offset stays
		// within (-1, 0] because of % 1.
		this._selectionLine.MakeRect((Vector3)preMousePosition, (Vector3)currentMousePosition);
		this._selectionLine.textureOffset = -Time.deltaTime*2 % 1;
	}
	
	private void _resetPosition()
	{
		if(!this.visible)
		{
			this._prePosition = Vector2.zero;
			this._currentPosition = Vector2.zero;
		}
	}
	
	
	public override Rect getBoundingBox ()
	{
		// The branch is picked by quadrant so width and height are never negative: pre (100,100)
		// and current (40,160) give x 40, y 100, width 60, height 60. Equal coordinates fall into
		// an earlier branch with zero size on that axis.
		Rect box = new Rect();
		//rect的属性为 x,y,width,height;其中width,height并非是右下角的点坐标
		if(this._currentPosition.x >= this._prePosition.x && this._currentPosition.y >= this._prePosition.y)
		{
			box = new Rect(this._prePosition,new Vector2(this._currentPosition.x - this._prePosition.x , this._currentPosition.y - this._prePosition.y));
		}
		else if(this._currentPosition.x >= this._prePosition.x && this._currentPosition.y <= this._prePosition.y)
		{
			box = new Rect(new Vector2(this._prePosition.x, this._currentPosition.y) ,new Vector2(this._currentPosition.x - this._prePosition.x , this._prePosition.y - this._currentPosition.y));
		
		}
		else if(this._currentPosition.x <= this._prePosition.x && this._currentPosition.y <= this._prePosition.y)
		{
			box = new Rect(this._currentPosition ,new Vector2(this._prePosition.x - this._currentPosition.x, this._prePosition.y - this._currentPosition.y));
		}
		else if(this._currentPosition.x <= this._prePosition.x && this._currentPosition.y >= this._prePosition.y)
		{
			box = new Rect(new Vector2(this._currentPosition.x, this._prePosition.y) ,new Vector2(this._prePosition.x - this._currentPosition.x, this._currentPosition.y - this._prePosition.y));
		}

		return box; 
	}
	
	//override block,all method call to this class will be dropped
	public override void destory ()
	{
		
	}
	
	/// <summary>
	/// With moveTo and the scale methods empty, the inherited start and end positions and times are
	/// never changed through these calls.
	/// </summary>
	public override void moveTo (Vector2 itemPositon)
	{
		
	}
	
	public override void scale (float startTime, float endTime)
	{
		
	}
	
	public override void scaleEnd (float endTime)
	{
		
	}
	
	public override void scaleStart (float startTime)
	{
		
	}
	
	public override void setHeight (float height)
	{
		
	}
	
	public override void setLineColor (Color lineColor)
	{
		
	}
	
	public override void setName (string lineName)
	{
		
	}
	
	public override void setLineMaterial (Material lineMaterial)
	{
		
	}
	
	public override void setBorderColor (Color lineColor)
	{
		
	}
	
	public override void setLineDepth (int DepthNumber)
	{
		
	}

}
