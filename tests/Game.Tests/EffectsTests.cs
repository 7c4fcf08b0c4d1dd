/*
 * Tests the post-processing wrappers against a rig built like CameraRigTests'. In it each root
 * holds one camera and CameraMotion carries the profile, and RigCamera returns the camera under
 * camerasDefault. Effects components switch their profile model and the camera's
 * PostProcessingBehaviour on and off, and Bloom copies its fields into the profile on Validate.
 * MainUI cycles through the effects on each click. MaterialFactory caches materials by shader
 * name, and mobile bloom adds blits only once enabled. The last test has Lua drive
 * eSkyPlayerCameraEffectManager through initialize, effects, parameters, pause, destroy and
 * dispose, and checks that the camera's own preset profile comes back untouched.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class EffectsTests
{
    /// <summary>A rig with its profile and a default camera under it, as EffectBase finds it.</summary>
    static GameObject RigCamera(PostProcessingProfile profile)
    {
        // An empty script still starts the Lua runtime the components need.
        LuaStart.Run("");
        GameObject rig = new GameObject("rig");
        CameraRigTests.Root(rig, "cameras", 1);
        CameraRigTests.Root(rig, "camerasTo", 1);
        GameObject defaults = CameraRigTests.Root(rig, "camerasDefault", 1);
        CameraRigTests.Root(rig, "fadeMeshTo");
        CameraRigTests.Root(rig, "fadeMeshFrom");
        rig.AddComponent<CameraMotion>().profile = profile;
        // Returns the first child of camerasDefault, its only camera.
        return defaults.transform.GetChild(0).gameObject;
    }

    [Fact]
    public void EffectComponentsToggleTheirModelAndCopyTheirFields()
    {
        PostProcessingProfile profile = ScriptableObject.CreateInstance<PostProcessingProfile>();
        GameObject camera = RigCamera(profile);
        // Each Effects component type is paired with the profile model it is expected to drive.
        var effects = new (Type type, PostProcessingModel model)[] {
            (typeof(Effects.Bloom), profile.bloom), (typeof(Effects.ChromaticAberration), profile.chromaticAberration),
            (typeof(Effects.DepthFiled), profile.depthOfField), (typeof(Effects.UserLut), profile.userLut), (typeof(Effects.Vignette), profile.vignette) };
        foreach (var (type, model) in effects)
        {
            // Adding the component must give the camera a PostProcessingBehaviour using the rig's
            // profile and enable both it and the model. Disabling the component turns both off;
            // type.Name labels the failure.
            Effects.EffectBase effect = (Effects.EffectBase)camera.AddComponent(type);
            PostProcessingBehaviour post = camera.GetComponent<PostProcessingBehaviour>();
            Assert.Same(profile, post.profile);
            Assert.True(model.enabled && post.enabled, type.Name);
            effect.enabled = false;
            Assert.False(model.enabled || post.enabled, type.Name);
        }
        Effects.Bloom bloom = camera.GetComponent<Effects.Bloom>();
        // The component's names differ from the profile's: antiFlicker 2 reads as true, and
        // intensityBloom lands in lensDirt.intensity, not in bloom.
        bloom.intensity = 3; bloom.radius = 5; bloom.antiFlicker = 2; bloom.intensityBloom = 7;
        bloom.Validate();
        Assert.Equal(3f, profile.bloom.settings.bloom.intensity);
        Assert.Equal(5f, profile.bloom.settings.bloom.radius);
        Assert.True(profile.bloom.settings.bloom.antiFlicker);
        Assert.Equal(7f, profile.bloom.settings.lensDirt.intensity);
    }

    [Fact]
    public void TheTestScreenCyclesThroughTheEffects()
    {
        PostProcessingProfile profile = ScriptableObject.CreateInstance<PostProcessingProfile>();
        GameObject camera = RigCamera(profile);
        camera.AddComponent<MainUI>();
        Rect name = new Rect(30, 0, 100, 100), fps = new Rect(230, 0, 100, 100);
        string shown = "";
        // Each click at (180, 50 from the top) advances to the next effect, and the label at (30,
        // 0) shows its name. Five effects make the sixth click wrap back to Bloom, leaving only
        // bloom enabled.
        for (int i = 0; i < 6; i++)
        {
            Input.mousePosition = new Vector3(180, Screen.height - 50);
            Input.SetMouseButton(0, true); Engine.Step();
            Input.SetMouseButton(0, false); Engine.Step();
            shown += GUI.labels[name] + " ";
        }
        Assert.Equal("Bloom ChromaticAberration DepthFiled UserLut Vignette Bloom ", shown);
        Assert.True(profile.bloom.enabled);
        Assert.False(profile.vignette.enabled);
        Engine.Run(30);
        // After 30 frames the label at (230, 0) reads 60 when rounded to whole numbers.
        Assert.Equal(60f, float.Parse(GUI.labels[fps]), 0);
    }

    [Fact]
    public void MobileBloomRunsItsPassesThroughCachedMaterials()
    {
        MaterialFactory factory = new MaterialFactory();
        // A repeated shader name returns the same material. A shader listed in Shader.notIncluded
        // makes Get throw ArgumentException.
        Assert.Same(factory.Get("Hidden/Post FX/Bloom"), factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Bloom", factory.Get("Hidden/Post FX/Bloom").name);
        Shader.notIncluded.Add("Hidden/Missing");
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Missing"));

        PostProcessingProfile profile = ScriptableObject.CreateInstance<PostProcessingProfile>();
        GameObject camera = RigCamera(profile);
        camera.AddComponent<PostProcessingBehaviour>().profile = profile;
        Engine.Step();
        // The baseline is read after one frame; with mobile bloom still off, the next frame adds
        // no blits.
        int before = Graphics.blitCount;
        Engine.Step();
        Assert.Equal(before, Graphics.blitCount);
        profile.mobileBloom.enabled = true;
        // The settings are read, changed and written back as a whole before the model uses them.
        MobileBloomModel.Settings settings = profile.mobileBloom.settings;
        settings.intensity = 0.8f;
        profile.mobileBloom.settings = settings;
        Engine.Run(2);
        // Two frames with mobile bloom on add 8 blits, 4 per frame.
        Assert.Equal(before + 8, Graphics.blitCount);
    }

    [Fact]
    public void LuaDrivesTheCameraEffectManager()
    {
        // createBloomEffect before initialize returns -1; after it, ids start at 1. The script
        // records each call's result in a global that the asserts read back.
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main() end
            function effects(cam, cam2)
                local mgr = eSkyPlayerCameraEffectManager.New()
                before = mgr:createBloomEffect()
                ok = mgr:initialize(cam, cam2)
                id = mgr:createBloomEffect()
                started = mgr:start(id)
                local p = eSkyPlayerCameraEffectBloomParam.New()
                p.intensity = 2
                set = mgr:setParam(id, p)
                got = mgr:getParam(id).intensity
                postOn = mgr:getComponentPostProcessingBehaviour().profile ~= nil
                ov = mgr:createScreenOverlayEffect()
                mgr:start(ov)
                local o = eSkyPlayerCameraEffectScreenOverlayParam.New()
                o.intensity = 0.5
                o.blendMode = 2
                mgr:setParam(ov, o)
                overlayOn = mgr:getComponentScreenOverlayBehaviour().intensity == 0.5
                overlay = mgr:getParam(ov).intensity
                UnityEngine.PostProcessing.GraphicsUtils.compressRate = 2
                rate = UnityEngine.PostProcessing.GraphicsUtils.compressRate
                fade = mgr:createCrossFadeEffect(0.5)
                mgr:start(fade)
                return mgr
            end
            function finish(m)
                mgr = m
                paused = mgr:pause(id)
                destroyed = mgr:destroy(id)
                again = mgr:start(id)
            end");
        Camera cam = new GameObject("base", typeof(Camera)).GetComponent<Camera>();
        Camera cam2 = new GameObject("clip", typeof(Camera)).GetComponent<Camera>();
        // cam2 starts disabled; the crossfade of 0.5 enables it, and it is off again 40 frames
        // later.
        cam2.enabled = false;
        // The base camera shows a preset's profile, as CameraManager leaves it.
        PostProcessingProfile preset = ScriptableObject.CreateInstance<PostProcessingProfile>();
        preset.bloom.enabled = true;
        cam.gameObject.AddComponent<PostProcessingBehaviour>().profile = preset;
        object mgr = lua.GetFunction("effects").Call(cam, cam2)[0];
        // The ten expected values follow the global order: -1 before initialize, initialize true,
        // id 1, start true, setParam true, intensity 2 read back, a profile present, the overlay
        // at 0.5 read twice, and compressRate 2.
        Assert.Equal(new object[] { -1.0, true, 1.0, true, true, 2.0, true, true, 0.5, 2.0 },
            lua.Eval("return {before, ok, id, started, set, got, postOn, overlayOn, overlay, rate}") is LuaInterface.LuaTable t ? t.ToArray() : null);
        // The behaviour now holds a profile with bloom on at intensity 2, which the asserts keep
        // apart from preset; blendMode 2 maps to Multiply.
        PostProcessingProfile profile = cam.GetComponent<PostProcessingBehaviour>().profile;
        Assert.True(profile.bloom.enabled && cam.GetComponent<PostProcessingBehaviour>().enabled);
        Assert.Equal(2f, profile.bloom.settings.bloom.intensity);
        Assert.Equal(UnityStandardAssets.ImageEffects.ScreenOverlay.OverlayBlendMode.Multiply, cam.GetComponent<UnityStandardAssets.ImageEffects.ScreenOverlay>().blendMode);
        Assert.True(cam2.enabled);
        Engine.Run(40);
        Assert.False(cam2.enabled);
        // Pause and destroy return true, but start on the destroyed id returns false. Destroying
        // turns bloom off in the manager's profile, while preset stays enabled and its intensity
        // was never set to 2.
        lua.GetFunction("finish").Call(mgr);
        Assert.Equal(new object[] { true, true, false }, lua.Eval("return {paused, destroyed, again}") is LuaInterface.LuaTable f ? f.ToArray() : null);
        Assert.False(profile.bloom.enabled);
        Assert.True(preset.bloom.enabled);
        Assert.Equal(0f, preset.bloom.settings.bloom.intensity);
        // After dispose and one frame, the camera shows preset again and the ScreenOverlay
        // component is gone.
        lua.Eval("mgr:dispose()");
        Engine.Step();
        Assert.Same(preset, cam.GetComponent<PostProcessingBehaviour>().profile);
        Assert.Null(cam.GetComponent<UnityStandardAssets.ImageEffects.ScreenOverlay>());
    }
}
