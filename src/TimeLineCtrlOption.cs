/*
 * Plain settings for a timeline control: its width, height and total time, plus a material and a
 * colour each for the track, events, time marks, their background and the pointer.
 */
using UnityEngine;

/// <summary>
/// 时间线控件的配置
/// </summary>
public class TimeLineCtrlOption
{
    public float width;
    public float height;
    public int totalTime;
    public Material trackMaterial;
    public Material eventMaterial;
    public Material timeMarkMaterial;
    public Material timeMarkBgMaterial;
    public Material timeMarkPointerMaterial;
    public Color trackColor;
    public Color eventColor;
    public Color timeMarkColor;
    public Color timeMarkBgColor;
    public Color timeMarkPointerColor;
}
