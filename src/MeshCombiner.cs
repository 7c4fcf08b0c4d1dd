/*
 * Merges the meshes of several SkinnedMeshRenderers into one renderer on a shared skeleton. Each
 * Add call appends one CombineInstance per submesh, the source materials, and a bone list remapped
 * by name onto the Transforms under the root bone. CombineTo then builds a single mesh with
 * submeshes kept separate, so each material still lines up with its own submesh in the order of
 * the Add calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MeshCombiner
{
    private List<CombineInstance> combineInstanceList = new List<CombineInstance>();
    private List<Material> materialList = new List<Material>();
    private List<Transform> boneList = new List<Transform>();

    /// <summary>
    /// 骨骼的根节点
    /// </summary>
    private Transform rootBone;
    /// <summary>
    /// 骨骼列表
    /// </summary>
    private Transform[] avatarBones;

    /// <summary>
    /// 实例化这个类的时候传入骨骼的根节点
    /// </summary>
    /// <param name="rootBone"></param>
    public MeshCombiner(Transform rootBone)
    {
        this.rootBone = rootBone;
        // Includes the root itself and every descendant; bones are matched against this set by
        // name only.
        avatarBones = rootBone.GetComponentsInChildren<Transform>();
    }

    /// <summary>
    /// 添加需要合并的SkinnedMeshRender
    /// </summary>
    /// <param name="renderer"></param>
    public void Add(SkinnedMeshRenderer renderer)
    {
        int subMeshCount = renderer.sharedMesh.subMeshCount;
        int _boneWeightsLength = renderer.bones.Length;
        CombineInstance[] combine = new CombineInstance[subMeshCount];
        Transform[] selectBones = new Transform[_boneWeightsLength * subMeshCount];

        for (int flag = 0; flag != _boneWeightsLength; flag++)
        {
            Transform bone = renderer.bones[flag];
            Transform tempAvatarBone = Array.Find(avatarBones, arg => arg.name == bone.name);
            for (int subMeshLoop = 0; subMeshLoop != subMeshCount; subMeshLoop++)
            {
                // Bones are repeated once per submesh: with 3 bones and 2 submeshes the array has
                // 6 entries, and bone 1 sits at indices 1 and 4. A bone with no name match in the
                // avatar is stored as null.
                selectBones[flag + _boneWeightsLength * subMeshLoop] = tempAvatarBone;
            }
        }
        for (int subMeshLoop = 0; subMeshLoop != subMeshCount; subMeshLoop++)
        {
            combine[subMeshLoop].mesh = renderer.sharedMesh;
            combine[subMeshLoop].subMeshIndex = subMeshLoop;
        }
        materialList.AddRange(renderer.sharedMaterials);
        combineInstanceList.AddRange(combine);
        boneList.AddRange(selectBones);
    }

    /// <summary>
    /// 将合并的MeshRender赋给指定的SkinnedMeshRender
    /// </summary>
    /// <param name="renderer"></param>
    public void CombineTo(SkinnedMeshRenderer renderer)
    {
        renderer.sharedMesh = new Mesh();
        // mergeSubMeshes false keeps one submesh per instance, and useMatrices false ignores the
        // transforms of the CombineInstances.
        renderer.sharedMesh.CombineMeshes(combineInstanceList.ToArray(), false, false);
        renderer.bones = boneList.ToArray();
        renderer.materials = materialList.ToArray();
    }
}
