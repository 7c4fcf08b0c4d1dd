using UnityEngine;

/// <summary>
/// A wrapper around a single UI control. The timeline objects call it without depending on the UI
/// library.
/// </summary>
public abstract class UIObject
{
    //创建UI控件
    public abstract void createUI();
    /// <summary>
    /// 移动UI控件
    /// </summary>
    public abstract void setUIPosition(Vector2 uiPosition);
        /// <summary>
    /// 设置UI控件的宽度
    /// </summary>
    /// <param name="width"></param>
    public abstract void setWidth(float width);

    /// <summary>
    /// 设置UI控件的高度
    /// </summary>
    /// <param name="height"></param>
    public abstract void setHeight(float height);

    /// <summary>
    /// 根据时间轴缩放UI控件
    /// </summary>
    /// <param name="startTime">开始时间</param>
    /// <param name="endTime">结束时间</param>
    public abstract void scale(float startTime, float endTime);

    /// <summary>
    /// 获取UI控件的宽高
    /// </summary>
    public abstract Vector2 getSize();

    /// <summary>
    /// 销毁对象
    /// </summary>
    public abstract void destory();

    /// <summary>
    /// 设置对象是否隐藏
    /// </summary>
    public abstract void setVisible(bool visible);

    /// <summary>
    /// 获取对象是否隐藏
    /// </summary>
    public abstract bool getVisible();

    /// <summary>
    /// 获取UI对象的位置
    /// </summary>
    public abstract Vector2 getUIPosition();

    /// <summary>
    /// 给label赋值
    /// </summary>
    public abstract void setText(string text);
}
