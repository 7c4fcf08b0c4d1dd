/*
 * Builds FairyGUI button, label and image objects on the panel passed to the constructor and runs
 * createUI on each. Labels and images take the factory's current labelType or iconType before
 * createUI, so callers set that type on the factory first.
 */
using UnityEngine;

public class TimeLineFairyGUIObjectFactory : TimeLineUIObjectFactory
{
    private FairyGUI.UIPanel _parentUIPanel;

    public TimeLineFairyGUIObjectFactory(FairyGUI.UIPanel parentUIPanel)
    {
        this._parentUIPanel = parentUIPanel;
    }

    public override UIObject createButton()
    {
        FairyGUIButton fairyGUIButton = new FairyGUIButton(this._parentUIPanel);
        fairyGUIButton.createUI();

        return fairyGUIButton;
    }
        
    public override UIObject createLabel() 
    {
        FairyGUILabel fairyGUIButtonLabel = new FairyGUILabel(this._parentUIPanel);
        fairyGUIButtonLabel.labelType = this.labelType;
        fairyGUIButtonLabel.createUI();

        return fairyGUIButtonLabel;
    }
    
    public override UIObject createImage()
    {
        FairyGUIImage fairyGUIImage = new FairyGUIImage(this._parentUIPanel);
        fairyGUIImage.iconType = this.iconType;
        fairyGUIImage.createUI();

        return fairyGUIImage;
    }
}
