/*
 * Parameters for creating a timeline line: owning control, name, material, colour, width
 * (lineHeight) and end points.
 */
using UnityEngine;
/// <summary>
/// 线属性设置（轨道title 创建时间线 下载UI等）
/// </summary>
public class VectorLineOption
{
    public TimeLineCtrl timeLineCtrl;
    public string lineName;
    public Material lineMaterial;
    public Color lineColor;
    public float lineHeight;
    public Vector2 lineStartPostion;
    public Vector2 lineEndPosition;
}
