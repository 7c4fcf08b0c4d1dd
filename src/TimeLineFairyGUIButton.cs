using UnityEngine;

/// <summary>
/// 时间线的button对象
/// </summary>
public class TimeLineFairyGUIButton : TimeLineFairyGUIObject
{
}
