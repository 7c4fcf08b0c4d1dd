/*
 * Like SkinnedMeshAttachment, but attaches to several named bones or a named node. Dispose
 * destroys itemObject immediately, only once, and only when isInstantiation is false and the
 * object is not null.
 */
using System;
using UnityEngine;

public class SkinnedMeshExtraAttachment:IDisposable
{
    public GameObject itemPrefab;

    public GameObject itemObject;

    public Transform[] bones;

    public bool isInstantiation;

    public bool isAttachOnBone;

    public string[] attachBoneNames;

    public string attachNodeName;

	public AttachFollowInfo followInfo = new AttachFollowInfo();
    
    private bool _disposed;

    private void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            // An instance flagged isInstantiation is left alive here.
            if (disposing && !isInstantiation && itemObject != null)
            {
                UnityEngine.Object.DestroyImmediate(itemObject);
            }
            _disposed = true;
        }
    }

    ~SkinnedMeshExtraAttachment()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
