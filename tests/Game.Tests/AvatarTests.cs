/*
 * Exercises Lua-facing scene components inside a simulated engine. Each test starts a Lua state
 * with LuaStart.Run, builds scene objects, calls Lua functions or component methods, and then
 * checks the resulting engine state. Engine.Step advances one frame, so assertions placed after it
 * see deferred work such as destruction or per-frame following. The avatar test changes the shared
 * GRoot content scale and sets it again at the end, so any test that reads that scale depends on
 * the order of these calls.
 */
using UnityEngine;
using Xunit;

public class AvatarTests
{
    [Fact]
    public void AvatarPreviewsFromLuaGetTheirOwnLayerCameraAndTexture()
    {
        // The script keeps two Lua globals, loaded and unloaded, which the C# side reads back with
        // Eval: loadAvatar counts its calls and hands the avatar over, and unloadAvatar records
        // the dispose flag it receives.
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function show(graph, avatar)
                local s = GAvatarShow.New()
                s.loadAvatar = function() loaded = (loaded or 0) + 1 s:SetAvatar(avatar) end
                s.unloadAvatar = function(dispose) unloaded = dispose end
                s:CreateGAvatarShow(graph)
                return s
            end
            function background(s, bg) s:ChangeBackground(bg, nil) end");
        // With the design height set to half the screen, the assertions below expect render
        // textures at twice the graph's size: 400x600 for a 200x300 graph.
        FairyGUI.GRoot.inst.SetContentScaleFactor(Screen.width, Screen.height / 2);
        FairyGUI.GGraph graph = new FairyGUI.GGraph();
        graph.SetSize(200, 300);
        FairyGUI.GRoot.inst.AddChild(graph);
        GameObject avatar = new GameObject("dancer");
        new GameObject("hand").transform.parent = avatar.transform;
        // Call returns the Lua results as an object array. The first result is the GAvatarShow the
        // script built, and building it is expected to run loadAvatar exactly once.
        GAvatarShow show = (GAvatarShow)lua.GetFunction("show").Call(graph, avatar)[0];
        // Lua numbers come back as double, so the count is compared with 1.0 rather than 1.
        Assert.Equal(1.0, lua.Eval("return loaded"));
        // The first preview is expected on layer 20. Its camera culls everything except that bit
        // (1 << 20 = 1048576), and the avatar's children are moved onto the layer as well, not
        // just the root.
        Assert.Equal(1 << 20, show.camera.cullingMask);
        Assert.Equal(20, avatar.transform.GetChild(0).gameObject.layer);
        Assert.Equal(400, show.camera.targetTexture.width);
        Assert.Equal(600, show.camera.targetTexture.height);
        // The camera's render texture must be the very object the graph's image shows, and the
        // image must use the FairyGUI/Image shader.
        Assert.Same(show.camera.targetTexture, ((FairyGUI.Image)graph.nativeObject).texture.nativeTexture);
        Assert.Equal("FairyGUI/Image", ((FairyGUI.Image)graph.nativeObject).shader);

        // The backdrop is expected to reuse the loader's texture on a mesh under the preview
        // camera, and to sit on the same layer 20 that the camera renders.
        FairyGUI.GLoader bg = new FairyGUI.GLoader();
        bg.SetSize(200, 300);
        bg.image.texture = new FairyGUI.NTexture(new Texture2D(8, 8));
        lua.GetFunction("background").Call(show, bg);
        MeshRenderer backdrop = show.camera.GetComponentInChildren<MeshRenderer>();
        Assert.Same(bg.image.texture.nativeTexture, backdrop.sharedMaterial.mainTexture);
        Assert.Equal(20, backdrop.gameObject.layer);

        // A second preview must take the next layer, 21, and its camera must not share the first
        // camera's position.
        FairyGUI.GGraph other = new FairyGUI.GGraph();
        other.SetSize(100, 100);
        FairyGUI.GRoot.inst.AddChild(other);
        GAvatarShow second = (GAvatarShow)lua.GetFunction("show").Call(other, new GameObject("friend"))[0];
        Assert.Equal(1 << 21, second.camera.cullingMask);
        Assert.NotEqual(show.camera.transform.position, second.camera.transform.position);

        // Removing the graph from the stage clears the image texture at once and calls
        // unloadAvatar with false. The camera is gone only after the next frame, and adding the
        // graph back rebuilds it on the same layer 20.
        FairyGUI.GRoot.inst.RemoveChild(graph);
        Assert.Equal(false, lua.Eval("return unloaded"));
        Assert.Null(((FairyGUI.Image)graph.nativeObject).texture);
        Engine.Step();
        Assert.False(show.camera);
        FairyGUI.GRoot.inst.AddChild(graph);
        Assert.Equal(1 << 20, show.camera.cullingMask);
        // Sets the design size back to the full screen height, so tests that run afterwards do not
        // see this test's scale.
        FairyGUI.GRoot.inst.SetContentScaleFactor(Screen.width, Screen.height);
    }

    [Fact]
    public void ParticleManagerFromLuaPlaysAndStopsEverything()
    {
        // The manager is kept in the Lua global pm, so stop reaches the same instance that play
        // started.
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function play(go) pm = ParticleManager.New() pm.prefab = go pm:Play() end
            function stop() pm:Stop(true) end");
        // The effect is built fully stopped: particles stopped, emission and animator disabled,
        // audio idle. Every assertion after Play therefore shows something Play turned on, on both
        // the child and the root.
        GameObject effect = new GameObject("effect", typeof(AudioSource));
        effect.GetComponent<AudioSource>().clip = AudioClip.Create("fx", 44100, 1, 44100, false);
        GameObject sparks = new GameObject("sparks", typeof(ParticleSystem), typeof(Animator));
        sparks.transform.parent = effect.transform;
        ParticleSystem particles = sparks.GetComponent<ParticleSystem>();
        particles.Stop();
        ParticleSystem.EmissionModule emission = particles.emission;
        emission.enabled = false;
        Animator animator = sparks.GetComponent<Animator>();
        animator.enabled = false;
        // The controller's name is what the animator's current state is expected to match once
        // Play has enabled it.
        animator.runtimeAnimatorController = new RuntimeAnimatorController { name = "Glow" };
        lua.GetFunction("play").Call(effect);
        Assert.True(particles.isPlaying && particles.emission.enabled && particles.particleCount > 0);
        Assert.True(animator.enabled);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Glow"));
        Assert.True(effect.GetComponent<AudioSource>().isPlaying);
        // Stop(true) is expected to turn all four off again and to leave no live particles.
        lua.GetFunction("stop").Call();
        Assert.False(particles.isPlaying || particles.emission.enabled || animator.enabled || effect.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, particles.particleCount);
    }

    [Fact]
    public void PrefabLightmapsAreSavedRestoredAndPutBack()
    {
        // onShaderFind is a hook: the Lua callback records the requested shader name in the global
        // found and answers with the shader passed in.
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function shaders(s) PrefabLightmapData.onShaderFind = function(name) found = name return s end end");
        Shader stage = Shader.Find("Stage/Lit");
        lua.GetFunction("shaders").Call(stage);
        Texture2D color = new Texture2D(4, 4), dir = new Texture2D(4, 4);
        // These scene-wide settings are what SaveLightmap captures: one colour/direction pair in
        // CombinedDirectional mode.
        LightmapSettings.lightmaps = new[] { new LightmapData { lightmapColor = color, lightmapDir = dir } };
        LightmapSettings.lightmapsMode = LightmapsMode.CombinedDirectional;
        GameObject prefab = new GameObject("room");
        GameObject floor = new GameObject("floor", typeof(MeshRenderer));
        floor.transform.parent = prefab.transform;
        MeshRenderer renderer = floor.GetComponent<MeshRenderer>();
        renderer.sharedMaterials = new[] { new Material(Shader.Find("Legacy/Lightmapped")) };
        renderer.lightmapIndex = 0;
        renderer.lightmapScaleOffset = new Vector4(0.5f, 0.5f, 0.25f, 0);
        // This renderer keeps its default lightmap index and is expected to be left out, so
        // exactly one renderer info is saved.
        new GameObject("unlit", typeof(MeshRenderer)).transform.parent = prefab.transform;
        PrefabLightmapData data = prefab.AddComponent<PrefabLightmapData>();
        data.SaveLightmap();
        Assert.Single(data.m_RendererInfo);

        // The test swaps in other global settings and clears the clone's index. Activating the
        // clone must then restore the saved index, scale-offset, lightmaps and mode, and resolve
        // the material's shader through onShaderFind.
        LightmapData[] other = new LightmapData[0];
        LightmapSettings.lightmaps = other;
        LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
        // The prefab is deactivated first, so the clone starts inactive and the restore happens
        // only at SetActive(true), after the index has been cleared to -1.
        prefab.SetActive(false);
        GameObject room = Object.Instantiate(prefab);
        renderer = room.GetComponentInChildren<MeshRenderer>(true);
        renderer.lightmapIndex = -1;
        room.SetActive(true);
        Assert.Equal(0, renderer.lightmapIndex);
        Assert.Equal(new Vector4(0.5f, 0.5f, 0.25f, 0), renderer.lightmapScaleOffset);
        Assert.Same(color, LightmapSettings.lightmaps[0].lightmapColor);
        Assert.Same(dir, LightmapSettings.lightmaps[0].lightmapDir);
        Assert.Equal(LightmapsMode.CombinedDirectional, LightmapSettings.lightmapsMode);
        Assert.Equal("Legacy/Lightmapped", lua.Eval("return found"));
        Assert.Same(stage, renderer.sharedMaterials[0].shader);
        // Destroying the restored instance must hand back the exact array object and the mode that
        // were active before it.
        Object.DestroyImmediate(room);
        Assert.Same(other, LightmapSettings.lightmaps);
        Assert.Equal(LightmapsMode.NonDirectional, LightmapSettings.lightmapsMode);
    }

    [Fact]
    public void MeshAttachFollowsTheBoneOnTheGroundOfItsSpace()
    {
        LuaStart.Run("");
        GameObject bone = new GameObject("foot"), stage = new GameObject("stage"), space = new GameObject("space");
        space.transform.parent = stage.transform;
        // Worked case: the bone is at (3, 7, 4) and the space's parent is at height 2. After one
        // frame the attachment takes the bone's x and z and the ground's y, giving (3, 2, 4).
        stage.transform.position = new Vector3(0, 2, 0);
        bone.transform.position = new Vector3(3, 7, 4);
        MeshAttach shadow = new GameObject("shadow").AddComponent<MeshAttach>();
        shadow.bone = bone.transform;
        shadow.SetParentTrans(space.transform);
        Engine.Step();
        Assert.Equal(new Vector3(3, 2, 4), shadow.transform.position);
    }

    [Fact]
    public void ReferencesAreCountedUpAndDown()
    {
        // A new counter starts at zero, and each call returns the count after its change: up to 1,
        // up to 2, back down to 1.
        ReferenceCountBase counted = new ReferenceCountBase();
        Assert.Equal(1, counted.addReference());
        Assert.Equal(2, counted.addReference());
        Assert.Equal(1, counted.decreaseReference());
        Assert.Equal(1, counted.getReferenceCount());
    }
}
