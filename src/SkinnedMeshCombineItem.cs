/*
 * Holds the parts of a skinned mesh combine: each sub item collects a mesh, bones, extra bone
 * roots, combine instances, materials, textures and UV sets, and the item owns the sub items and
 * attachments. Dispose destroys every extra bone root's GameObject, disposes each attachment and
 * clears the lists, only once; the finalizer path only sets the flag.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SkinnedMeshCombineSubItem
{
    public Mesh mesh;
    public List<Transform> extraBoneRootList = new List<Transform>();
    public List<Transform> boneList = new List<Transform>();
    public List<CombineInstance> combineInstanceList = new List<CombineInstance>();
    public List<Material> materialList = new List<Material>();
    public List<Texture2D> textureList = new List<Texture2D>();
    public List<Vector2[]> uvsList = new List<Vector2[]>();
}

public class SkinnedMeshCombineItem : IDisposable
{
    public GameObject prefab;
    public List<SkinnedMeshCombineSubItem> subItemList = new List<SkinnedMeshCombineSubItem>();
    public List<SkinnedMeshAttachment> extraItemList = new List<SkinnedMeshAttachment>();
    public int meshMask;
    private bool _disposed;

    private void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                foreach (var subItem in subItemList)
                {
                    foreach (var boneRoot in subItem.extraBoneRootList)
                    {
                        // Bone roots are destroyed immediately; the meshes, materials and textures
                        // in the sub items are not destroyed here.
                        UnityEngine.Object.DestroyImmediate(boneRoot.gameObject);
                    }
                }
                foreach (var attachment in extraItemList)
                {
                    // Each attachment's own Dispose destroys its instance.
                    attachment.Dispose();
                }
                // The lists are cleared after destroying, so the item holds nothing afterwards.
                prefab = null;
                subItemList.Clear();
                extraItemList.Clear();
            }
            _disposed = true;
        }
    }

    ~SkinnedMeshCombineItem()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
