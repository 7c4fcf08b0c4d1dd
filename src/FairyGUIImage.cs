/*
 * Wraps a FairyGUI icon on a parent panel. iconType picks which package component createUI builds,
 * so it must be set before createUI. destory removes and disposes the icon.
 */
using FairyGUI;
using UnityEngine;

public class FairyGUIImage : FairyGUIObject
{
	private IconType _iconType;
	private UIPanel _parentUIPanel;

	public FairyGUIImage(UIPanel parentUIPanel)
	{
		this._parentUIPanel = parentUIPanel;
	}






	public  IconType iconType
	{
		get { return _iconType; }
		set
		{
			if (_iconType != value)
			{
				_iconType = value;
			}
		}
	}

	public override void createUI()
	{
		
		// An iconType outside these four cases leaves gObject as it was, which is null on a fresh
		// instance.
		switch (iconType)
		{
			case IconType.SCALE:
				gObject = UIPackage.CreateObject(_parentUIPanel.packageName, "ZoomIcon").asCom;
				break;
			case IconType.CUT:
				gObject = UIPackage.CreateObject(_parentUIPanel.packageName, "CutIcon").asCom;
				break;
			case IconType.ABOVE:
                gObject = UIPackage.CreateObject(_parentUIPanel.packageName, "inIcom").asCom;
                break;
			case IconType.WARNING:
				gObject = UIPackage.CreateObject(_parentUIPanel.packageName, "warning").asCom;
				break;
			

		}

		_parentUIPanel.ui.AddChild(gObject);

	}

	public override void destory()
	{
		base.destory();
		_parentUIPanel.ui.RemoveChild(gObject,true);
	}


}
