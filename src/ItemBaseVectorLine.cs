/*
 * Holds the Vectrosity lines of one chart item: the plotted line, a border line, a default border
 * and a time-mark line. getBoundingBox, moveTo, scaleStart and scaleEnd rewrite vectorLine.points2
 * in place and then redraw, and they treat the last two points apart from the rest. update redraws
 * the plotted and border lines, and setHeight turns the item height into the plotted line's width.
 * Only some methods return early on a null vectorLine, so the others need it assigned first, along
 * with any border line they touch.
 */
using Vectrosity;
using UnityEngine;
/// <summary>
/// 图表item基类
/// 图表的绘制和背景的绘制
/// </summary>
public class ItemBaseVectorLine : ItemBase {

	/// <summary>
	/// 图表区域的图线
	/// </summary>
	public VectorLine vectorLine;
	/// <summary>
	/// 图表区域boder绘制
	/// </summary>
	public VectorLine borderVectorLine;
	/// <summary>
	/// 图表区域boder绘制默认
	/// </summary>
	public VectorLine defaultBorderVectorLine;
	/// <summary>
	/// 时间y线
	/// </summary>
	public VectorLine timeMarkVectorLine;

	/// <summary>
	/// 当前折线图的起始点绝对坐标
	/// </summary>
	public Vector2 startPostion;

	/// <summary>
	/// 表格结束的绝对位置
	/// </summary>
	public Vector2 endPosition;

	/// <summary>
	/// 折线图边框是否显示
	/// </summary>
	public bool borderVisible{ get; set;}

	public ItemBaseVectorLine():base()
	{
	   borderVisible = true;
	}

	public void setLineDepth(int depth)
	{
		// Draw depth sits five above the value given, so depth 3 becomes 8.
		this.vectorLine.depth = depth + 5;
	}

	public override void destory ()
	{
		// Teardown runs in this order: base cleanup, a last time-line draw, then the plotted line
		// is destroyed through a ref. setHeight(0) still passes 0 to the base even when its null
		// guard skips the width update.
		base.destory ();
		this.drawTimeLine ();
		VectorLine.Destroy(ref this.vectorLine);
		this.setHeight (0.0F);
	}

	/// <summary>
	/// 获取当前边界矩阵区域
	/// </summary>
	public  Rect getBoundingBox()
	{
		// The corners come from points2[0] and points2[Count-2], so at least two points are
		// needed. For example, (10,20) and (110,70) give Rect(10,20,100,50).
		Vector2 topLeft = new Vector2(this.vectorLine.points2 [ 0 ].x, this.vectorLine.points2 [ 0 ].y );
		Vector2 bottomRight = new Vector2( this.vectorLine.points2 [ this.vectorLine.points2.Count - 2 ].x, this.vectorLine.points2 [ this.vectorLine.points2.Count - 2 ].y );
		return new Rect( topLeft, bottomRight - topLeft );
	}

	public void moveTo(Vector2 pos){
		Rect rect = this.getBoundingBox ();
		float currentX = rect.x;
		float currentY = rect.y;
		for (int i = 0; i < vectorLine.points2.Count; i++) {
			Vector2 tmpPos = vectorLine.points2 [i];
			// Every point, the last two included, shifts by pos minus the box origin. With origin
			// (10,20) and pos (0,0), each point moves by (-10,-20).
			vectorLine.points2[i] =  new Vector2 (tmpPos.x + pos.x- currentX, tmpPos.y + pos.y-currentY);
		}
		this.vectorLine.Draw ();
	}

	public  void scale(float xScale, float yScale){
		this.scaleStart (xScale);
		this.scaleEnd (yScale);
	}

	/// <summary>
	/// 缩放x坐标
	/// </summary>
	public  void scaleStart(float xScale)
	{
		// The last two points are left out, and x is scaled about 0 rather than about the box, so
		// x 50 with xScale 2 becomes 100.
		for (int i = 0; i < this.vectorLine.points2.Count-2; i++) {
			Vector2 tmpPos = vectorLine.points2 [i];
			vectorLine.points2[i] =  new Vector2 (tmpPos.x* xScale, tmpPos.y);
		}
		this.vectorLine.Draw ();
	}

	/// <summary>
	/// 缩放Y坐标
	/// </summary>
	/// <param name="yScale">Y scale.</param>
	public  void scaleEnd(float yScale)
	{
		// Same range as scaleStart, but only y changes, so y 30 with yScale 0.5 becomes 15.
		for (int i = 0; i < this.vectorLine.points2.Count-2; i++) {
			Vector2 tmpPos = vectorLine.points2 [i];
			vectorLine.points2[i] =  new Vector2 (tmpPos.x, tmpPos.y * yScale);
		}
		this.vectorLine.Draw ();
	}

	/// <summary>
	/// 设置图片的位置
	/// </summary>
	public void setLinePosition(){
		this.vectorLine.drawTransform = this.myTransform;
		this.borderVectorLine.drawTransform = this.myTransform;
	}

	/// <summary>
	/// 更新线条
	/// </summary>
	public override void update ()
	{
		base.update ();
		if (this.vectorLine == null) {
			return;
		}
		this.vectorLine.Draw();
		this.borderVectorLine.Draw ();
	}

	/// <summary>
	/// 设置高度
	/// </summary>
	public override void setHeight (float height)
	{
		base.setHeight (height);
		if (this.vectorLine == null) {
			return;
		}
		// Width is at least 1 and otherwise truncated, so 0.5 gives 1 and 3.7 gives 3. getHeight
		// later returns that width.
		this.vectorLine.lineWidth = height <= 1?1:(int)height;
	}

	public  float getHeight(){
		if (this.vectorLine == null) {
			return 0.0F;
		}
		return this.vectorLine.lineWidth;
	}

	/// <summary>
	/// 设置名字
	/// </summary>
	/// <param name="name">Name.</param>
	public  void setName(string name){
		if (this.vectorLine == null) {
			return;
		}
		this.vectorLine.name = name;
	}

	/// <summary>
	/// 设置材质
	/// </summary>
	public void setLineMaterial(Material lineMaterial){
		this.vectorLine.material = lineMaterial;
		this.vectorLine.Draw ();
	}

	/// <summary>
	/// 设置线条颜色
	/// </summary>
	/// <param name="newColor">New color.</param>
	public void setLineColor(Color newColor){
		if (this.vectorLine == null) {
			return;
		}
		this.vectorLine.color = newColor;
	}

	/// <summary>
	/// 设置边界颜色
	/// </summary>
	/// <param name="newColor">New color.</param>
	public  void setBorderColor(Color newColor){
		this.borderVectorLine.color = newColor;
		this.defaultBorderVectorLine.color = newColor;
	}


	/// <summary>
	/// 返回线条中点的个数
	/// </summary>
	public    int getVectorLineCount(){
		if (this.vectorLine != null) {
			// The count includes the two trailing points that the scaling loops skip.
			return this.vectorLine.points2.Count;
		} else {
		    return 0;
		}
	}

	/// <summary>
	/// 绘制时间线
	/// </summary>
	public    void drawTimeLine()
	{
		if (timeMarkVectorLine != null) {
			// The draw happens before this call assigns transform and layer. Depth becomes 1 only
			// on the layer named UI and is otherwise left as it was.
			this.timeMarkVectorLine.Draw();
			this.timeMarkVectorLine.drawTransform = this.myTransform;
			this.timeMarkVectorLine.layer = this.gameObject.layer;
			if (LayerMask.LayerToName (this.gameObject.layer).Equals ("UI")) {
				this.timeMarkVectorLine.depth = 1;
			} 
		} 
		
	}
}
