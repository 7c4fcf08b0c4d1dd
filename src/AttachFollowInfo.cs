/*
 * Defines bit flags that pick which position and rotation axes an attached object follows, and a
 * data holder for one camera attachment: the transforms to move, a mask of those flags, position
 * and rotation offsets with their space, and an optional look-at target. Each preset is DEFAULT
 * with one or more bits cleared.
 */
using UnityEngine;

/// <summary>
/// 跟随类型，每位代表一个功能，如果生效就|上类型值，如果不生效就不赋值相应的类型。
/// </summary>
public class AttachFollowType
{
    public const int X_POSITION = 1 << 0;            //x轴position
    public const int Y_POSITION = 1 << 1;            //y轴position
    public const int Z_POSITION = 1 << 2;            //z轴position
    public const int X_ROTATION = 1 << 3;            //x轴rotation
    public const int Y_ROTATION = 1 << 4;            //y轴rotation
    public const int Z_ROTATION = 1 << 5;            //z轴rotation
    public const int DEFAULT = X_POSITION | Y_POSITION | Z_POSITION | X_ROTATION | Y_ROTATION | Z_ROTATION;     //默认都跟随
    /// <summary>
    /// DEFAULT is 63 (six bits set); clearing Y_POSITION (2) leaves 61.
    /// </summary>
    public const int FROZEN_Y_POSITION = X_POSITION | Z_POSITION | X_ROTATION | Y_ROTATION | Z_ROTATION;       //冻结上下移动
    public const int FROZEN_Y_ROTATION = X_POSITION | Y_POSITION | Z_POSITION | X_ROTATION | Z_ROTATION;       //冻结左右旋转
    public const int FROZEN_XZ_ROTATION = X_POSITION | Y_POSITION | Z_POSITION | Y_ROTATION;                    //冻结上下与左右的旋转
    public const int FROZEN_ROTATION_ALL = X_POSITION | Y_POSITION | Z_POSITION;                                //冻结所有旋转
}

/// <summary>
/// 相机附着对象的信息
/// </summary>
public class AttachFollowInfo
{
    public Transform[] followItems;     //附着的、将要跟随的物体组
    /// <summary>
    /// Holds OR-ed AttachFollowType bits; an axis is on when, for example, (followType &amp;
    /// AttachFollowType.Y_ROTATION) != 0.
    /// </summary>
    public int followType = AttachFollowType.DEFAULT;
    public Vector3 positionOffset = Vector3.zero;      //跟随相机的位置偏移值
    public Vector3 rotationOffset = Vector3.zero;      //跟随相机的旋转偏移值
    public OffsetSpaceType offsetType = OffsetSpaceType.WORLD;
    public Transform lookAtTarget;      //跟随相机的lookAt 变换组件
}
