/*
 * Abstract factory for timeline UI objects. iconType and labelType are shared state that
 * subclasses read inside createImage and createLabel, so a caller sets the type and then creates;
 * the value persists and applies to later calls until changed.
 */
using UnityEngine;

public abstract class TimeLineUIObjectFactory
{    
    private IconType _iconType;
    private LabelType _labelType;

    /// <summary>
    /// 创建label
    /// </summary>
    public abstract UIObject createLabel();

    /// <summary>
    /// 创建button
    /// </summary>
    public abstract UIObject createButton();

    /// <summary>
    /// 创建image
    /// </summary>
    public abstract UIObject createImage();
    
    /// <summary>
    /// icon类型
    /// </summary>
    public IconType iconType
    {
        get
        {
            return this._iconType;
        }
        set
        {
            if(this._iconType != value)
            {
                this._iconType = value;
            }
        }
    }

    /// <summary>
    /// label类型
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

}
