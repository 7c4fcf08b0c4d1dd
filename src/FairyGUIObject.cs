/*
 * Base wrapper that forwards UIObject position, size and visibility calls to a FairyGUI GObject.
 * Subclasses create that object in createUI, and each forwarding method needs it to be set first.
 */
using FairyGUI;
using UnityEngine;
using Object = UnityEngine.Object;

public class FairyGUIObject : UIObject
{
	private GObject _gObject;

	public GObject gObject
	{
		get { return _gObject; }
		set
		{
			if (_gObject != value)
			{
				this._gObject = value;
			}
		}
	}

	public override void createUI()
	{
	}

	public override void setUIPosition(Vector2 uiPosition)
	{
		_gObject.xy = uiPosition;
	}

	public override Vector2 getUIPosition()
	{
		return _gObject.xy;
	}

	public override void setWidth(float width)
	{
		_gObject.width = width;
	}
	public override void setHeight(float height)
	{
		_gObject.height = height;
	}

	public override void scale(float startTime, float endTime)
	{
		// Only x moves: startTime is used directly as the x coordinate, and endTime is ignored.
		_gObject.x = startTime;
	}

	public override Vector2 getSize()
	{
		return new  Vector2(_gObject.width, _gObject.height);
	}

	public override void setVisible(bool visible)
	{
		gObject.visible = visible;
	}

	public override bool getVisible()
	{
		return gObject.visible;
	}

	public override void setText(string text)
	{

	}

	public override void destory()
	{

	}
}
