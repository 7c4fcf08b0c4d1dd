/*
 * Timeline text label holding a label type and forwarding text and font size to its UI object. The
 * label property casts uIObject with as, so fontSize needs uIObject to be a FairyGUILabel; for any
 * other object the cast yields null.
 */
using UnityEngine;
/// <summary>
/// 时间线的label对象
/// </summary>
public class TimeLineFairyGUILabel : TimeLineFairyGUIObject
{
    private LabelType _labelType;

    /// <summary>
    /// label类型（时间文本或者trackText文本）
    /// </summary>
    public LabelType labelType
    {
        get
        {
            return this._labelType;
        }
        set
        {
            if(this._labelType != value)
            {
                this._labelType = value;
            }
        }
    }

    public FairyGUILabel label
    {
        get
        {
            return this.uIObject as FairyGUILabel;
        }
    }

    public int fontSize
    {
        get
        {
            return this.label.fontSize;
        }
        set
        {
            if(this.label.fontSize != value)
            {
                this.label.fontSize = value;
            }
        }
    }

    public void setText(string text)
    {
        this.uIObject.setText(text);
    }
}
