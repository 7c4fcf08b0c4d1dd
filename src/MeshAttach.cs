/*
 * Each frame, in edit mode as well, this moves the object under bone on X and Z. Y is pinned to
 * the world height of the parent of the transform given to SetParentTrans, or to 0 when that
 * transform has no parent. Nothing moves until both bone and that transform are set.
 */
using UnityEngine;

[ExecuteInEditMode] 
public class MeshAttach : MonoBehaviour
{
    public Transform bone;
    Transform _cachedTrans;
    Transform _mainSpace;

    void Awake()
    {
        _cachedTrans = transform;
    }

    void Update()
    {
        if (bone != null && _mainSpace != null)
        {
            var pos = _cachedTrans.position;
            pos.x = bone.position.x;
            pos.y = _mainSpace.parent == null ? 0 : _mainSpace.parent.position.y;
            pos.z = bone.position.z;
            _cachedTrans.position = pos;
        }
    }

    public void SetParentTrans(Transform trans)
    {
        _mainSpace = trans;
    }
}
