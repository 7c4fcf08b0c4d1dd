/*
 * Draws an overlap marker on the timeline as one two-point vector line whose color follows an
 * overlap type. Two item ids are kept alongside it. The constructor builds the line from a
 * VectorLineOption. setHeight, setDepth and the type setter then adjust its width, draw order and
 * color. The three scale calls leave it as it is.
 */
using UnityEngine;

public class EventOverlapArea : ItemBaseVectorLine
{
	private int _type;
	/// <summary>
	/// Both ids start at -1 and are only stored here.
	/// </summary>
	private int _relationItemId1=-1;
	private int _relationItemId2=-1;
	public  EventOverlapArea(VectorLineOption vectorLineOption)
	{
		this.timeLineCtrl = vectorLineOption.timeLineCtrl;
		this.vectorLine = new Vectrosity.VectorLine("OverlapTip", new Vector2[2], vectorLineOption.lineMaterial, vectorLineOption.lineHeight);
		if (null == vectorLineOption.lineMaterial)
		{
			// Color is set only when no material is given. Color.clear in the option means no
			// color was chosen, so the same red as type 0 is used.
			if (Color.clear != vectorLineOption.lineColor)
			{
				this.vectorLine.color = vectorLineOption.lineColor;
			}
			else
			{
				this.vectorLine.color = new Color(255/255f, 122/255f, 124/255f);
			}
		}
		startPostion = vectorLineOption.lineStartPostion;
		endPosition = vectorLineOption.lineEndPosition;
		setLinePosition();
		this.vectorLineCount = 1;

	}

	public int relationItemId1
	{
		get { return _relationItemId1; }
		set
		{
			if (_relationItemId1 != value)
			{
				_relationItemId1 = value;
			}
		}
	}

	public int relationItemId2
	{
		get { return _relationItemId2; }
		set
		{
			if (_relationItemId2 != value)
			{
				_relationItemId2 = value;
			}
		}
	}

	/// <summary>
	/// 交集类型
	/// </summary>
	public int type
	{
		get { return _type; }
		set
		{
			if (_type != value)
			{
				_type = value;
				// Recolors only on a change, so setting 0 on a new instance keeps the
				// constructor's color.
				setColor();
			}
		}
	}

	public  override void setHeight(float lineHeight)
	{
		// For lineHeight 40 this gives width 30 and offset 5, which is (40 - 30) / 2, so the line
		// sits centered in its row.
		this.vectorLine.lineWidth = lineHeight * 0.75f;
		offsetYRelativeParent = lineHeight * 0.125f;
	}

	public void setDepth()
	{
		if (null != vectorLine)
		{
			vectorLine.drawDepth = getVectorLineCount();
		}
		this.update();
	}


	/// <summary>
	/// 交集为0时
	/// 红色（255,122,124不透明）
	/// 交集为1时
	/// 黄色（255,120,0不透明）
	/// </summary>
	private void setColor()
	{
		if(type == 0)
		{
			this.vectorLine.color = new Color(255/255f, 122/255f, 124/255f);
		}else
		{
			this.vectorLine.color = new Color(255/255f, 120/255f, 0/255f);
		}

	}

	public override void scale(float startTime, float endTime)
	{
	}

	public override void scaleStart(float startTime)
	{
	}

	public override void scaleEnd(float endTime)
	{
	}


}
