/*
 * Positions and rotates a transform from the averaged position and Euler angles of a set of follow
 * bones. With a Local offset type, the offsets are applied in the bones' averaged frame. Otherwise
 * a base pose comes from the main space, the followType bits replace chosen axes of it with the
 * bone average, and the position offset is added in world space.
 */
using UnityEngine;

public class AttachFollowDriver
{
	private Transform _mainSpace;

	public AttachFollowDriver ()
	{

	}

	public AttachFollowDriver (Transform mainSpace)
	{
		_mainSpace = mainSpace;
	}

	public void SetMainSpace (Transform mainSpace)
	{
		_mainSpace = mainSpace;
	}

	public void follow (Transform item, AttachFollowInfo followInfo)
	{
		Transform[] followBones = followInfo.followItems;

		// With no bones the item is left untouched, which also keeps both averages from dividing
		// by zero.
		if (followBones.Length < 1)
			return;

		// The base pose comes from the main space's parent when it has one, else from the main
		// space itself, else from the origin with zero rotation.
		Vector3 mainPosition = _mainSpace != null ? (_mainSpace.parent != null ? _mainSpace.parent.position : _mainSpace.position) : Vector3.zero;
		Vector3 mainRoatation = _mainSpace != null ? (_mainSpace.parent != null ? _mainSpace.parent.eulerAngles : _mainSpace.eulerAngles) : Vector3.zero;

		Vector3 midPosition = _getMidPosition (followBones);
		Vector3 midRotation = _getMidRotation (followBones);

		int type = followInfo.followType;

		// Bits 0x01 to 0x04 take the x, y and z position from the bones, and 0x08 to 0x20 take the
		// rotation axes; e.g. 0x12 takes y position and y rotation and keeps the rest from the
		// base pose.
		mainPosition.x = ((type & 0x01) != 0) ? midPosition.x : mainPosition.x;
		mainPosition.y = ((type & 0x02) != 0) ? midPosition.y : mainPosition.y;
		mainPosition.z = ((type & 0x04) != 0) ? midPosition.z : mainPosition.z;

		mainRoatation.x = ((type & 0x08) != 0) ? midRotation.x : mainRoatation.x;
		mainRoatation.y = ((type & 0x10) != 0) ? midRotation.y : mainRoatation.y;
		mainRoatation.z = ((type & 0x20) != 0) ? midRotation.z : mainRoatation.z;

		if (followInfo.offsetType == OffsetSpaceType.Local) {
			Matrix4x4 matrix = new Matrix4x4 ();
			matrix.SetTRS (midPosition, Quaternion.Euler (midRotation), Vector3.one);

			item.position = matrix.MultiplyPoint3x4 (followInfo.positionOffset);
			if (followInfo.lookAtTarget != null) {
				// lookAtTarget's forward is rotated by the bones' average rotation, and
				// rotationOffset is then not used.
				item.forward = matrix.MultiplyVector (followInfo.lookAtTarget.forward);
			} else {
				item.rotation = Quaternion.Euler (midRotation) * Quaternion.Euler (followInfo.rotationOffset);
			}
		} else {
			item.position = mainPosition + followInfo.positionOffset;
			if (followInfo.lookAtTarget != null) {
				Matrix4x4 matrix = new Matrix4x4 ();
				matrix.SetTRS (Vector3.zero, Quaternion.Euler (followInfo.rotationOffset), Vector3.one);
				item.forward = matrix.MultiplyVector (followInfo.lookAtTarget.forward);
			} else {
				item.rotation = Quaternion.Euler (mainRoatation) * Quaternion.Euler (followInfo.rotationOffset);
			}
		}
	}

	private static Vector3 _getMidPosition (Transform[] bones)
	{
		Vector3 ret = Vector3.zero;

		for (int i = 0; i < bones.Length; i++) {
			ret += bones [i].transform.position;
		}

		return ret / bones.Length;
	}

	/// <summary>
	/// Sums eulerAngles per component and divides by the count; e.g. y angles 350 and 10 average to
	/// 180.
	/// </summary>
	private static Vector3 _getMidRotation (Transform[] bones)
	{
		Vector3 ret = Vector3.zero;

		for (int i = 0; i < bones.Length; i++) {
			ret += bones [i].transform.eulerAngles;
		}

		return ret / bones.Length;
	}
}
