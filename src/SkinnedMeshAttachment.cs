/*
 * Holds an item attached to a skinned mesh by bone name, with its prefab, instance and bones.
 * Dispose destroys itemObject immediately and only once; the finalizer path marks the object
 * disposed without touching any Unity object.
 */
using System;
using UnityEngine;

public class SkinnedMeshAttachment : IDisposable
{
    public string attachBoneName;
    public GameObject itemPrefab;
    public GameObject itemObject;
    public Transform[] bones;
    public bool isAttachOnBone;
    public AttachFollowInfo followInfo = new AttachFollowInfo();

    private bool _disposed;

    private void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                UnityEngine.Object.DestroyImmediate(itemObject);
            }
            _disposed = true;
        }
    }

    ~SkinnedMeshAttachment()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
