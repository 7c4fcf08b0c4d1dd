using UnityEngine;
using Xunit;

public class AvatarTests
{
    [Fact]
    public void ParticleManagerFromLuaPlaysAndStopsEverything()
    {
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function play(go) pm = ParticleManager.New() pm.prefab = go pm:Play() end
            function stop() pm:Stop(true) end");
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
        animator.runtimeAnimatorController = new RuntimeAnimatorController { name = "Glow" };
        lua.GetFunction("play").Call(effect);
        Assert.True(particles.isPlaying && particles.emission.enabled && particles.particleCount > 0);
        Assert.True(animator.enabled);
        Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Glow"));
        Assert.True(effect.GetComponent<AudioSource>().isPlaying);
        lua.GetFunction("stop").Call();
        Assert.False(particles.isPlaying || particles.emission.enabled || animator.enabled || effect.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, particles.particleCount);
    }

    [Fact]
    public void PrefabLightmapsAreSavedRestoredAndPutBack()
    {
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function shaders(s) PrefabLightmapData.onShaderFind = function(name) found = name return s end end");
        Shader stage = Shader.Find("Stage/Lit");
        lua.GetFunction("shaders").Call(stage);
        Texture2D color = new Texture2D(4, 4), dir = new Texture2D(4, 4);
        LightmapSettings.lightmaps = new[] { new LightmapData { lightmapColor = color, lightmapDir = dir } };
        LightmapSettings.lightmapsMode = LightmapsMode.CombinedDirectional;
        GameObject prefab = new GameObject("room");
        GameObject floor = new GameObject("floor", typeof(MeshRenderer));
        floor.transform.parent = prefab.transform;
        MeshRenderer renderer = floor.GetComponent<MeshRenderer>();
        renderer.sharedMaterials = new[] { new Material(Shader.Find("Legacy/Lightmapped")) };
        renderer.lightmapIndex = 0;
        renderer.lightmapScaleOffset = new Vector4(0.5f, 0.5f, 0.25f, 0);
        new GameObject("unlit", typeof(MeshRenderer)).transform.parent = prefab.transform;
        PrefabLightmapData data = prefab.AddComponent<PrefabLightmapData>();
        data.SaveLightmap();
        Assert.Single(data.m_RendererInfo);

        LightmapData[] other = new LightmapData[0];
        LightmapSettings.lightmaps = other;
        LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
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
        ReferenceCountBase counted = new ReferenceCountBase();
        Assert.Equal(1, counted.addReference());
        Assert.Equal(2, counted.addReference());
        Assert.Equal(1, counted.decreaseReference());
        Assert.Equal(1, counted.getReferenceCount());
    }
}
