/*
 * Wraps a FairyGUI label on a parent panel. labelType picks the package component that createUI
 * builds. Text and font size go through that component's title text field.
 */
using FairyGUI;
using UnityEngine;

public class FairyGUILabel : FairyGUIObject
{
	private UIPanel _parentUIPanel;
	private LabelType _labelType;

	private GTextField _textField;

	public FairyGUILabel(UIPanel parentUIPanel)
	{
		this._parentUIPanel = parentUIPanel;
	}

	public LabelType labelType
	{
		get { return _labelType; }
		set
		{
			if (_labelType != value)
			{
				_labelType = value;
			}
		}
	}

	public GLabel label
	{
		get { return gObject as GLabel; }
	}

	public GTextField textField
	{
		get
		{
			// The title child is looked up on first access and cached; the cache is not refreshed
			// if gObject is replaced later.
			if (_textField == null)
			{
				_textField = label.GetChild("title") as GTextField;
			}

			return _textField;
		}
	}

	public int fontSize
	{
		get { return textField.textFormat.size; }
		set
		{
			if (textField.textFormat.size != value)
			{
				textField.textFormat.size = value;
				this._refresh();
			}
		}
	}

	private void _refresh()
	{
		// Changing size only edits the TextFormat object; assigning it back through the setter is
		// what makes the field apply it.
		textField.textFormat = textField.textFormat;
	}

	public  override void createUI()
	{
		switch (labelType)
		{
			case LabelType.LABEL:
				gObject = UIPackage.CreateObject(_parentUIPanel.packageName, "Label");
				_parentUIPanel.ui.AddChild(gObject);
				break;
			case LabelType.NUMBER_LABEL:
				gObject = UIPackage.CreateObject(_parentUIPanel.packageName, "numberLabel");
				_parentUIPanel.ui.AddChild(gObject);
				break;
			case LabelType.CONTEXT_LABEL:
				gObject = UIPackage.CreateObject(_parentUIPanel.packageName, "ContextLabel");
				_parentUIPanel.ui.AddChild(gObject);
				break;
		}

	}

	public override void destory()
	{
		base.destory();
		_parentUIPanel.ui.RemoveChild(gObject,true);
	}


	public override void setText(string text)
	{
		gObject.text = text;
	}
}
