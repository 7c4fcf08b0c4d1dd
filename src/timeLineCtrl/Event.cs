/*
 * Draws a timeline event as a two-point bar line plus an eight-point yellow border line. It
 * manages one text label child for its title. setDepth orders the bar, the border and the parent's
 * draw depth. setContext and deleteContext find the label among the children by exact type.
 */
using System.Collections.Generic;
using UnityEngine;

namespace timeLineCtrl
{
	public class Event : ItemBaseVectorLine
	{
		public Event(VectorLineOption vectorLineOption)
		{
			this.timeLineCtrl = vectorLineOption.timeLineCtrl;
			this.vectorLine = new Vectrosity.VectorLine(vectorLineOption.lineName, new Vector2[2], vectorLineOption.lineMaterial, vectorLineOption.lineHeight);
			// The border uses no material and width 1, and its color is set directly below.
			this.borderVectorLine = new Vectrosity.VectorLine(vectorLineOption.lineName + "Border", new Vector2[8], (Material)null, 1f);
			if (null == vectorLineOption.lineMaterial)
			{
				if (Color.clear != vectorLineOption.lineColor)
				{
					this.vectorLine.color = vectorLineOption.lineColor;
				}
				else
				{
					this.vectorLine.color = new Color(63/255f, 175/255f, 131/255f, 1f);
				}
			}
			startPostion = vectorLineOption.lineStartPostion;
			endPosition = vectorLineOption.lineEndPosition;
			this.borderVectorLine.color = Color.yellow;
			setLinePosition();
			// Counts both the bar and its border line.
			this.vectorLineCount = 2;
		}

		public override void setHeight(float lineHeight)
		{
			this.vectorLine.lineWidth = lineHeight * 0.75f;
			offsetYRelativeParent = lineHeight * 0.125f;
		}

		public void setDepth()
		{
			this.update();
			if (null != vectorLine)
			{
				// If getVectorLineCount() returns 5, the bar and the border get depth 7 and the
				// parent gets 9.
				vectorLine.drawDepth = getVectorLineCount() + vectorLineCount;
			}
			if (null != borderVectorLine)
			{
				borderVectorLine.drawDepth = vectorLine.drawDepth;
			}
			if (parent != null && parent.timeLineCtrl != null)
			{
				parent.setLineDepth(vectorLine.drawDepth + vectorLineCount);
			}
		}

		/// <summary>
		/// 设置事件文字
		/// </summary>
		/// <param name="context"></param>
		public void setContext(string context)
		{
			List<ItemBase> children = getChildren();
			TimeLineFairyGUILabel titleLabel = null;
			foreach (ItemBase child in children)
			{
				// An exact type match, so an instance of a subclass of TimeLineFairyGUILabel is
				// not found here.
				if (child.GetType() == typeof(TimeLineFairyGUILabel))
				{
					titleLabel = child as TimeLineFairyGUILabel;
					break;
				}
			}

			if (titleLabel != null)
			{
				Rect boundingBox = getBoundingBox();
				titleLabel.setWidth(boundingBox.width);
				titleLabel.setHeight(boundingBox.height);
				titleLabel.setText(context);
			}
			else
			{
				_addTitleLabel(context);
			}
		}

		private void _addTitleLabel(string context)
		{
			// labelType is set on the shared factory before createLabel and stays CONTEXT_LABEL
			// afterwards for later factory calls.
			this.timeLineCtrl.timeLineFairyGUIObjectFactory.labelType = LabelType.CONTEXT_LABEL;
			UIObject uiObject = this.timeLineCtrl.timeLineFairyGUIObjectFactory.createLabel();
			TimeLineFairyGUILabel titleLabel = new TimeLineFairyGUILabel();
			titleLabel.labelType = LabelType.CONTEXT_LABEL;
			titleLabel.timeLineCtrl = this.timeLineCtrl;
			titleLabel.uIObject = uiObject;
			addChild(titleLabel);
			titleLabel.setText(context);
			Rect boundingBox = getBoundingBox();
			titleLabel.setWidth(boundingBox.width);
			titleLabel.setHeight(boundingBox.height);
			// The label is placed at the box's x and at 0.75 of its y.
			titleLabel.setUIPosition(new Vector2(boundingBox.position.x, boundingBox.position.y * 0.75f));
		}

		/// <summary>
		/// 删除事件文字
		/// </summary>
		/// <returns></returns>
		public bool deleteContext()
		{
			bool isDeleted = false;
			List<ItemBase> children = getChildren();
			foreach (ItemBase child in children)
			{
				if (child.GetType() == typeof(TimeLineFairyGUILabel))
				{
					removeChild(child);
					child.destory();
					isDeleted = true;
					// Breaking right after removeChild is needed: the foreach walks the live list
					// from getChildren, and continuing after a removal would throw.
					break;
				}
			}

			return isDeleted;
		}
	}
}
