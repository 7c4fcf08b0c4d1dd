/*
 * Builds bone hierarchies and skinned meshes with three small helpers and combines them in four
 * ways. MeshCombiner is driven from Lua, and SkinnedMeshCombiner runs on an avatar, with and
 * without a shared material atlas. BlendShapeCombiner is also tested alone. The tests check
 * submesh counts, bone remapping by name, materials, cloned spring bones, attachments, blend
 * shapes and atlas UVs.
 */
using System.Linq;
using SpringDynamic;
using UnityEngine;
using Xunit;

public class MeshTests
{
    static GameObject Node(string name, Transform parent, params System.Type[] components)
    {
        // A null parent leaves the node at scene root.
        GameObject go = new GameObject(name, components);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    static Mesh Quad(int vertices, int submeshes, string shape = null, Vector3 delta = default)
    {
        // Despite its name, Quad builds `vertices` zero vertices, each with UV (1,1).
        Mesh mesh = new Mesh { vertices = new Vector3[vertices], uv = Enumerable.Repeat(new Vector2(1, 1), vertices).ToArray() };
        // Each submesh is one degenerate triangle on vertex 0, so vertices must be at least 1.
        for (int i = 0; i < submeshes; i++) mesh.SetTriangles(new[] { 0, 0, 0 }, i);
        // The optional blend shape moves every vertex by the same delta at frame weight 100.
        if (shape != null) mesh.AddBlendShapeFrame(shape, 100, Enumerable.Repeat(delta, vertices).ToArray(), new Vector3[vertices], new Vector3[vertices]);
        return mesh;
    }

    static SkinnedMeshRenderer Skin(string name, Transform parent, Mesh mesh, Transform[] bones, params Material[] materials)
    {
        SkinnedMeshRenderer r = Node(name, parent, typeof(SkinnedMeshRenderer)).GetComponent<SkinnedMeshRenderer>();
        r.sharedMesh = mesh;
        r.bones = bones;
        r.sharedMaterials = materials;
        return r;
    }

    [Fact]
    public void LuaCombinesSkinnedMeshesOntoTheAvatarBones()
    {
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function combine(root, a, b, target) local c = MeshCombiner.New(root) c:Add(a) c:Add(b) c:CombineTo(target) end");
        // The avatar and the part each have their own hip/spine chain with the same names.
        // Combining has to map part bones onto the avatar's chain.
        Transform hip = Node("hip", null).transform, spine = Node("spine", hip).transform;
        GameObject part = Node("part", null);
        Transform partHip = Node("hip", part.transform).transform, partSpine = Node("spine", partHip).transform;
        // a has 3 vertices, 2 submeshes and bones partHip, partSpine. b has 4 vertices, 1 submesh
        // and bone partSpine.
        SkinnedMeshRenderer a = Skin("a", part.transform, Quad(3, 2), new[] { partHip, partSpine }, new Material(Shader.Find("S")) { name = "m1" }, new Material(Shader.Find("S")) { name = "m2" });
        SkinnedMeshRenderer b = Skin("b", part.transform, Quad(4, 1), new[] { partSpine }, new Material(Shader.Find("S")) { name = "m3" });
        a.sharedMesh.bindposes = new Matrix4x4[2];
        // All of a's vertices use its bone 1, partSpine. b's default weights use its bone 0, which
        // is also partSpine.
        a.sharedMesh.boneWeights = Enumerable.Repeat(new BoneWeight { boneIndex0 = 1, weight0 = 1 }, 3).ToArray();
        b.sharedMesh.bindposes = new Matrix4x4[1];
        b.sharedMesh.boneWeights = new BoneWeight[4];
        SkinnedMeshRenderer target = Skin("body", null, null, new Transform[0]);
        lua.GetFunction("combine").Call(hip, a, b, target);
        // 2 submeshes from a plus 1 from b gives 3.
        Assert.Equal(3, target.sharedMesh.subMeshCount);
        // All five entries are avatar transforms, none of the part's copies. There is one bindpose
        // per entry.
        Assert.Equal(new[] { hip, spine, hip, spine, spine }, target.bones);
        Assert.Equal(5, target.sharedMesh.bindposes.Length);
        // Because both parts' weighted bones are partSpine, every remapped index must land on the
        // avatar's spine.
        Assert.All(target.sharedMesh.boneWeights, w => Assert.Same(spine, target.bones[w.boneIndex0]));
        Assert.Equal(new[] { "m1", "m2", "m3" }, target.sharedMaterials.Select(m => m.name).ToArray());
    }

    [Fact]
    public void OutfitsCombineIntoOneMeshWithTheirBonesAndAttachments()
    {
        LuaStart.Run("");
        GameObject avatar = Node("avatar", null);
        // Unity delays a component's Awake on an inactive object until activation, so rootBone is
        // set before the combiner starts.
        avatar.SetActive(false);
        GameObject root = Node("root", avatar.transform, typeof(SpringDynamicRoot));
        root.GetComponent<SpringDynamicRoot>().flutterInMovement = true;
        Transform bip = Node("Bip001", root.transform).transform;
        Transform spine = Node("Spine", bip, typeof(SpringDynamicCollider)).transform;
        Transform head = Node("Head", spine).transform;
        // The heights 1 and 4 are used by the attachment position check further down.
        spine.position = new Vector3(0, 1, 0);
        head.position = new Vector3(0, 4, 0);
        SkinnedMeshCombiner combiner = avatar.AddComponent<SkinnedMeshCombiner>();
        combiner.rootBone = bip;
        avatar.SetActive(true);
        Engine.Step();

        GameObject coat = Node("coat", null);
        Transform coatBip = Node("Bip001", coat.transform).transform;
        Transform coatSpine = Node("Spine", coatBip, typeof(SpringDynamicCollider)).transform;
        Transform tail = Node("Tail", coatSpine, typeof(SpringDynamicBone)).transform;
        // The coat's tail collides with the coat's own spine collider. After combining, that
        // reference must point at the avatar's collider.
        tail.GetComponent<SpringDynamicBone>().colliders = new[] { coatSpine.GetComponent<SpringDynamicCollider>() };
        Material cloth = new Material(Shader.Find("S")) { name = "cloth" };
        Skin("coat_1", coat.transform, Quad(3, 1, "puff", Vector3.up), new[] { coatSpine, tail }, cloth);
        Skin("coat_2", coat.transform, Quad(5, 1), new[] { coatSpine }, new Material(Shader.Find("S")) { name = "lining" });
        // For the coat, the test expects only coat_1's 3 vertices and its "cloth" material in the
        // result. coat_2's 5 vertices and "lining" must not appear.
        combiner.Add(coat, 1);
        GameObject hat = Node("hat", null);
        Node("Head", hat.transform);
        combiner.Add(hat);
        GameObject glow = Node("glow", null);
        // The glow is placed relative to Head and Spine with a +1 y offset.
        combiner.AddExtraAttachment(glow, new[] { "Head", "Spine" }, new Vector3(0, 1, 0), Vector3.zero);

        SkinnedMeshRenderer body = Skin("body", avatar.transform, null, new Transform[0]);
        combiner.CombineTo(body, "outfit");
        Assert.Equal("outfit", body.sharedMesh.name);
        Assert.Equal(3, body.sharedMesh.vertexCount);
        // The result holds a material instance, not the source material.
        Assert.Equal(new[] { "cloth (Instance)" }, body.sharedMaterials.Select(m => m.name).ToArray());
        combiner.CombineTo(body, "outfit");
        Engine.Step();
        // The source cloth material must survive a second combine and an engine step.
        Assert.True(cloth);
        Assert.Same(spine, body.bones[0]);
        Transform clonedTail = body.bones[1];
        // The tail bone is cloned under the avatar's spine, not left under the coat.
        Assert.Same(spine, clonedTail.parent);
        Assert.Same(spine.GetComponent<SpringDynamicCollider>(), clonedTail.GetComponent<SpringDynamicBone>().colliders[0]);
        Assert.Same(root.transform, clonedTail.GetComponent<SpringDynamicBone>().root);
        // The coat's "puff" shape survives as the mesh's first blend shape.
        Assert.Equal(0, body.sharedMesh.GetBlendShapeIndex("puff"));
        // The hat's Head node is attached under the avatar's Head.
        Transform hatOnHead = head.Find("Head");
        Assert.NotNull(hatOnHead);

        Transform glowCopy = avatar.transform.Find("extra").Find("glow");
        Engine.Step();
        // 3.5 equals the midpoint of Head (y 4) and Spine (y 1), which is 2.5, plus the offset's
        // 1.
        Assert.Equal(new Vector3(0, 3.5f, 0), glowCopy.position);

        // Removing the coat removes its cloned tail. Clear removes the hat node and destroys the
        // glow copy, which Unity then reports as false.
        combiner.Remove(coat);
        Assert.Null(spine.Find("Tail"));
        combiner.Clear();
        Assert.Null(head.Find("Head"));
        Assert.False(glowCopy);
    }

    [Fact]
    public void CombinedMaterialsShareOneAtlas()
    {
        LuaStart.Run("");
        GameObject avatar = Node("avatar", null);
        avatar.SetActive(false);
        Transform bip = Node("Bip001", Node("root", avatar.transform).transform).transform;
        SkinnedMeshCombiner combiner = avatar.AddComponent<SkinnedMeshCombiner>();
        combiner.rootBone = bip;
        // With combineMaterial, every part's texture goes into one atlas and one submesh.
        combiner.combineMaterial = true;
        avatar.SetActive(true);
        foreach (string part in new[] { "shirt", "shoes" })
        {
            GameObject item = Node(part, null);
            Node("Bip001", item.transform);
            // Each part has 2 vertices at UV (1,1) and a 16×8 texture.
            Skin(part, item.transform, Quad(2, 1), new Transform[0], new Material(Shader.Find("S")) { mainTexture = new Texture2D(16, 8) });
            combiner.Add(item, 1);
        }
        SkinnedMeshRenderer body = Skin("body", avatar.transform, null, new Transform[0]);
        combiner.CombineTo(body);
        Assert.Equal(1, body.sharedMesh.subMeshCount);
        Texture atlas = body.sharedMaterial.mainTexture;
        // Two 16-wide textures side by side make 32. Shirt's u of 1 scales to 16/32 = 0.5. Shoes'
        // is shifted by 0.5, so 0.5 + 0.5 = 1.
        Assert.Equal(32, atlas.width);
        Assert.Equal(new[] { new Vector2(0.5f, 1), new Vector2(0.5f, 1), new Vector2(1, 1), new Vector2(1, 1) }, body.sharedMesh.uv);
    }

    [Fact]
    public void BlendShapesMergeByNameAtEachPartsOffset()
    {
        BlendShapeCombiner shapes = new BlendShapeCombiner();
        Mesh a = Quad(2, 1, "smile", Vector3.right);
        Mesh b = Quad(3, 2, "smile", Vector3.up);
        b.AddBlendShapeFrame("blink", 50, Enumerable.Repeat(Vector3.forward, 3).ToArray(), new Vector3[3], new Vector3[3]);
        shapes.Combine(new[] { a, b });
        // Entries 0–1 of the combined deltas come from a, and 2–7 from b.
        Assert.Equal(8, shapes.vertexCount);
        Mesh combined = new Mesh { vertices = new Vector3[8] };
        shapes.CombineTo(combined);
        Vector3[] d = new Vector3[8];
        combined.GetBlendShapeFrameVertices(combined.GetBlendShapeIndex("smile"), 0, d, new Vector3[8], new Vector3[8]);
        Assert.Equal(new[] { Vector3.right, Vector3.right, Vector3.up, Vector3.up, Vector3.up, Vector3.up, Vector3.up, Vector3.up }, d);
        combined.GetBlendShapeFrameVertices(combined.GetBlendShapeIndex("blink"), 0, d, new Vector3[8], new Vector3[8]);
        // "blink" exists only in b, so a's entries get zero deltas, and b's frame weight of 50 is
        // kept.
        Assert.Equal(new[] { Vector3.zero, Vector3.zero, Vector3.forward, Vector3.forward, Vector3.forward, Vector3.forward, Vector3.forward, Vector3.forward }, d);
        Assert.Equal(50f, combined.GetBlendShapeFrameWeight(combined.GetBlendShapeIndex("blink"), 0));
    }
}
