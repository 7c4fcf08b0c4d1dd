/*
 * Wraps a FairyGUI button that is built from the parent panel's package and added to its ui.
 * destory removes it with dispose set to true.
 */
using FairyGUI;
using UnityEngine;

using Object = UnityEngine.Object;

public class FairyGUIButton : FairyGUIObject
{
	private UIPanel _parentUIPanel;

	public FairyGUIButton(UIPanel parentUIPanel)
	{
		this._parentUIPanel = parentUIPanel;
	}

	public  override void createUI()
	{
		gObject = UIPackage.CreateObject(_parentUIPanel.packageName, "Button").asButton;
		_parentUIPanel.ui.AddChild(gObject);

	}

	public override void destory()
	{
		base.destory();
		_parentUIPanel.ui.RemoveChild(gObject,true);
	}


}
