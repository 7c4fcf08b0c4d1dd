/*
 * Tests the camera manager, its gesture and joystick navigation, EasyTouch events and the camera
 * rig, all through a Lua state started by LuaStart.Run and a simulated engine advanced by
 * Engine.Step and Engine.Run. Each camera test calls Start. Start loads the Lua script, gives the
 * main camera's Animation three clips whose final events call named callbacks, and builds one
 * preset. Lua's setup then registers that preset, along with enter, leave and play end listeners
 * that append to the Lua table ends. Tests call manager methods from C# or through Lua, then check
 * the camera's transform, field of view, culling mask, post-processing state and the order of
 * entries in ends. Input is faked by setting Input.mousePosition and the mouse button between
 * frames.
 */
using System.Collections.Generic;
using FairyGUI;
using LuaFramework;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

public class CameraTests
{
    /// <summary>
    /// setup keeps the leave listener in the global onLeave so a test can later remove that same
    /// function. navigate installs touch callbacks: onTouchObjectStart accepts only an object named
    /// 'cube', onTouchObject records the name and counts touches, and onBackMove sets back.
    /// </summary>
    const string Lua = @"
        ends = {}
        function Main() end
        function setup(prefab)
            local cm = LuaFramework.LuaHelperEx.GetCameraManager()
            cm:initCameraConfig(prefab)
            cm:addEnterEndEvent(function(id) ends[#ends + 1] = 'enter' .. id end)
            onLeave = function(id) ends[#ends + 1] = 'leave' .. id end
            cm:addLeaveEndEvent(onLeave)
            cm:addPlayEndEvent(function() ends[#ends + 1] = 'play' end)
        end
        function navigate(cm)
            cm.onTouchObjectStart = function(name) return name == 'cube' end
            cm.onTouchObject = function(name) touched = name touches = (touches or 0) + 1 end
            cm.onBackMove = function() back = true end
            cm:activeMovable()
        end";

    /// <summary>
    /// The clip gets the given length. When evt is non-null, an event calling evt is placed at time
    /// == length, so it fires only once the clip has fully played; a null evt gives a clip with no
    /// event.
    /// </summary>
    static AnimationClip Clip(string name, float length, string evt)
    {
        AnimationClip clip = new AnimationClip { name = name, length = length };
        if (evt != null) clip.AddEvent(new AnimationEvent { functionName = evt, time = length });
        return clip;
    }

    /// <summary>
    /// Returns the Lua state, the manager obtained from LuaHelperEx and the main camera. The clips
    /// "in" and "out" are on the Animation before setup runs, and the preset names them as its
    /// enter and leave clips.
    /// </summary>
    static (LuaInterface.LuaState, CameraManager, Camera) Start()
    {
        LuaInterface.LuaState lua = LuaStart.Run(Lua);
        Camera camera = Camera.main;
        Animation animation = camera.GetComponent<Animation>();
        // "in" and "out" last 0.5 s each and "wave" lasts 0.2 s; their events call _enterEnd,
        // _leaveEnd and _playEnd.
        animation.AddClip(Clip("in", 0.5f, "_enterEnd"), "in");
        animation.AddClip(Clip("out", 0.5f, "_leaveEnd"), "out");
        animation.AddClip(Clip("wave", 0.2f, "_playEnd"), "wave");
        GameObject prefab = new GameObject("presets");
        CameraConfigTable table = prefab.AddComponent<CameraConfigTable>();
        // The later asserts check this preset, id 1 named "stage": position (0, 10, 60), fov 50
        // and culling mask 7. imageEffect with a fresh profile is expected to enable
        // PostProcessingBehaviour, and moveOpen is what the navigation test relies on.
        table.configlist.Add(new CameraConfigTable.CameraConfig { id = 1, name = "stage", position = new Vector3(0, 10, 60), rotation = new Vector3(0, 180, 0), fov = 50, cullingMask = 7, enterClipName = "in", leaveClipName = "out", imageEffect = true, imageEffectProfile = ScriptableObject.CreateInstance<PostProcessingProfile>(), moveOpen = true });
        lua.GetFunction("setup").Call(prefab);
        return (lua, LuaHelperEx.GetCameraManager(), camera);
    }

    [Fact]
    public void PresetsFromLuaEnterLeaveAndPlayTheirClips()
    {
        var (lua, cm, camera) = Start();
        float fov = camera.fieldOfView;
        // run calls cm[f](cm, ...) from Lua, so the methods are reached through the Lua binding
        // with Lua-typed arguments: a string name, numbers and booleans.
        LuaInterface.LuaFunction run = lua.DoString("return function(cm, f, ...) cm[f](cm, ...) end")[0] as LuaInterface.LuaFunction;

        // Leaving before any enter still fires the leave end event, with id -1, which is why ends
        // starts with "leave-1".
        run.Call(cm, "leave");
        Assert.Equal("leave-1", lua.Eval("return table.concat(ends, ',')"));

        // Entering by the name "stage" applies preset 1 at once; the asserts run before any frame,
        // so position, fov and mask are set before the "in" clip ends.
        run.Call(cm, "enter", "stage");
        Assert.Equal(new Vector3(0, 10, 60), camera.transform.position);
        Assert.Equal(50f, camera.fieldOfView);
        Assert.Equal(7, camera.cullingMask);
        PostProcessingBehaviour post = camera.GetComponent<PostProcessingBehaviour>();
        Assert.True(post.enabled);
        // Runs past the 0.5 s "in" clip so its end event appends "enter1"; the 20 frames after
        // playClip cover "wave" and append "play".
        Engine.Run(40);
        run.Call(cm, "playClip", "wave");
        Engine.Run(20);
        run.Call(cm, "leave");
        Engine.Run(40);
        Assert.False(post.enabled);
        // Leaving restores the field of view read before entering and turns the image effect off
        // again.
        Assert.Equal(fov, camera.fieldOfView);
        Assert.Equal("leave-1,enter1,play,leave1", lua.Eval("return table.concat(ends, ',')"));

        // The same function object stored in onLeave during setup is removed, so the later leave
        // appends nothing.
        run.Call(cm, "removeLeaveEndEvent", lua.GetFunction("onLeave"));
        // No frame runs before the final check, yet "enter1" is appended, so entering with false
        // fires the enter end event without waiting for a clip.
        run.Call(cm, "enter", 1, false);
        Assert.True(post.enabled);
        run.Call(cm, "leave", true);
        Assert.Equal("leave-1,enter1,play,leave1,enter1", lua.Eval("return table.concat(ends, ',')"));
    }

    /// <summary>
    /// Simulates a one-finger drag: press at from, five frames moving 20, 40, 60, 80 and 100
    /// percent of the way to to, release, then 90 frames to settle. Passing from == to gives a tap.
    /// </summary>
    static void Touch(Vector3 from, Vector3 to)
    {
        Input.mousePosition = from; Input.SetMouseButton(0, true); Engine.Step();
        for (int i = 1; i <= 5; i++) { Input.mousePosition = Vector3.Lerp(from, to, i / 5f); Engine.Step(); }
        Input.SetMouseButton(0, false); Engine.Step();
        Engine.Run(90);
    }

    [Fact]
    public void TouchesPanTheCameraFocusAnObjectAndGoBack()
    {
        var (lua, cm, camera) = Start();
        cm.enter(1, false);
        lua.GetFunction("navigate").Call(cm);
        // Navigation works only when the entered preset allows it; preset 1 sets moveOpen.
        Assert.True(cm.moveable);
        Vector3 center = new Vector3(Screen.width / 2, Screen.height / 2);
        // A 200-pixel drag right must pan the camera along x only: x changes but stays within
        // -33.75..28.75, and y keeps the preset's 10.
        Touch(center, center + new Vector3(200, 0));
        Assert.NotEqual(0f, camera.transform.position.x);
        Assert.InRange(camera.transform.position.x, -27f * 1.25f, 23f * 1.25f);
        Assert.Equal(10f, camera.transform.position.y, 3);

        // A 2x2x1 collider named "cube" is placed straight ahead of the camera at z 50, so a tap
        // at screen centre hits it and onTouchObjectStart accepts it.
        GameObject cube = new GameObject("cube", typeof(BoxCollider));
        cube.GetComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        cube.transform.position = new Vector3(camera.transform.position.x, 10, 50);
        // The camera at z 60 and the cube at z 50 are 10 apart, so moving 30 percent of that back
        // from the cube gives z 53.
        Touch(center, center);
        Assert.Equal("cube", lua.Eval("return touched"));
        // The preset's zoomDValue, 30, is the percent of the way back from the object to the camera.
        Assert.Equal(53f, camera.transform.position.z, 3);
        // A tap at (5, 5) misses the cube and triggers onBackMove; touches stays 1, so this tap is
        // not reported as an object touch.
        Touch(new Vector3(5, 5), new Vector3(5, 5));
        Assert.Equal(true, lua.Eval("return back"));
        Assert.Equal(1.0, lua.Eval("return touches"));
        float x = camera.transform.position.x;
        // After going back, a drag pans the camera again.
        Touch(center, center + new Vector3(200, 0));
        Assert.NotEqual(x, camera.transform.position.x);
    }

    [Fact]
    public void TheJoystickMovesTheCameraWhileDragged()
    {
        var (lua, cm, camera) = Start();
        cm.enter(1, false);
        // The 100x100 pad is the joystick's touch area.
        GComponent pad = new GComponent();
        pad.SetSize(100, 100);
        JoystickModule joystick = new JoystickModule(pad);
        cm.activeMovable();
        cm.activeJoystick();
        cm.setJoystick(joystick, 10f);
        Vector3 at = camera.transform.position;
        // Mouse y counts from the bottom, so this press is 50 pixels from the top and 50 from the
        // left: the pad's centre in FairyGUI's top-down coordinates.
        Input.mousePosition = new Vector3(50, Screen.height - 50);
        Input.SetMouseButton(0, true);
        Engine.Step();
        // Moving 50 pixels right from the centre is full horizontal deflection, so the Horizontal
        // axis reads 1.
        Input.mousePosition = new Vector3(100, Screen.height - 50);
        Engine.Run(10);
        Assert.Equal(1f, InputManager.GetAxis("Horizontal"));
        Vector3 moved = camera.transform.position;
        Assert.NotEqual(at.x, moved.x);
        // Horizontal input moves x only; y holds to three decimals.
        Assert.Equal(at.y, moved.y, 3);
        Input.SetMouseButton(0, false);
        Engine.Step();
        // Releasing returns the axis to 0 on the next frame.
        Assert.Equal(0f, InputManager.GetAxis("Horizontal"));
        Engine.Run(40);
        moved = camera.transform.position;
        Engine.Run(10);
        // After 40 frames the camera must have stopped; 10 more frames leave it exactly where it
        // was.
        Assert.Equal(moved, camera.transform.position);

        // Switching from gestures to the joystick dropped the gesture listeners, so a touch after closing moves nothing.
        cm.closeMovable();
        // The touch must leave log.Message null, and the camera where the joystick left it.
        using (ExceptionLog log = new ExceptionLog())
        {
            Touch(new Vector3(Screen.width / 2, Screen.height / 2), new Vector3(Screen.width / 2 + 200, Screen.height / 2));
            Assert.Null(log.Message);
        }
        Assert.Equal(moved, camera.transform.position);
    }
}

public class EasyTouchTests
{
    [Fact]
    public void LuaSetsEasyTouchAndSubscribesToItsEvents()
    {
        // Lua stores the tolerance it reads back, 20, as a Lua number, which arrives as the double
        // 20.0. Two handlers are added with + on the event; off removes mine by the same reference
        // with -.
        LuaInterface.LuaState lua = LuaStart.Run(@"
            local EasyTouch = HedgehogTeam.EasyTouch.EasyTouch
            taps = ''
            function Main()
                EasyTouch.SetStationaryTolerance(20)
                tolerance = EasyTouch.GetStationaryTolerance()
                mine = function(g) taps = taps .. 'a' end
                EasyTouch.On_SimpleTap = EasyTouch.On_SimpleTap + mine
                EasyTouch.On_SimpleTap = EasyTouch.On_SimpleTap + function(g) taps = taps .. 'b' end
            end
            function off() EasyTouch.On_SimpleTap = EasyTouch.On_SimpleTap - mine end");
        Assert.Equal(20.0, lua.Eval("return tolerance"));
        // One tap: press and release at (10, 10) in consecutive frames, then 30 frames so the tap
        // is reported.
        void Tap()
        {
            Input.mousePosition = new Vector3(10, 10);
            Input.SetMouseButton(0, true); Engine.Step();
            Input.SetMouseButton(0, false); Engine.Step();
            Engine.Run(30);
        }
        Tap();
        // The handlers run in the order they were added, giving "ab"; after off only the second
        // one runs, appending "b".
        Assert.Equal("ab", lua.Eval("return taps"));
        lua.GetFunction("off").Call();
        Tap();
        Assert.Equal("abb", lua.Eval("return taps"));
    }
}

public class CameraRigTests
{
    /// <summary>
    /// Adds a child of rig with the given name, and under it one camera per mask with that culling
    /// mask. With no masks the child is empty, as the fade-mesh roots use it.
    /// </summary>
    internal static GameObject Root(GameObject rig, string name, params int[] masks)
    {
        GameObject root = new GameObject(name);
        root.transform.parent = rig.transform;
        foreach (int mask in masks)
        {
            GameObject c = new GameObject("cam", typeof(Camera));
            c.transform.parent = root.transform;
            c.GetComponent<Camera>().cullingMask = mask;
        }
        return root;
    }

    [Fact]
    public void TheRigCrossFadesBetweenItsCameraSets()
    {
        LuaStart.Run("");
        // Layers 8 and 9 are "stage" and "player", so the mask 256 = 1 << 8 and 512 = 1 << 9 in
        // camerasDefault select exactly those layers.
        LayerMask.SetLayerName(8, "stage");
        LayerMask.SetLayerName(9, "player");
        LayerMask.SetLayerName(10, "crossFade");
        GameObject rig = new GameObject("rig");
        Root(rig, "cameras", 0, 0);
        Root(rig, "camerasTo", 0, 0);
        Root(rig, "camerasDefault", 256, 512);
        Root(rig, "fadeMeshTo").AddComponent<MeshRenderer>().material = new Material(Shader.Find("Unlit/Texture"));
        Root(rig, "fadeMeshFrom").AddComponent<MeshRenderer>().material = new Material(Shader.Find("Unlit/Texture"));
        CameraMotion motion = rig.AddComponent<CameraMotion>();
        System.Array changed = null;
        motion.AddCameraChangeCallback(a => changed = a);
        // After one frame the "from" camera renders into a 576-wide texture; SetRatio(2) doubles
        // the width to 1152 and keeps the height at 576.
        Engine.Step();
        Camera from = motion.GetCamerasRootFrom().GetComponentInChildren<Camera>(true);
        Assert.Equal(576, from.targetTexture.width);
        motion.SetRatio(2f);
        Assert.Equal(1152, from.targetTexture.width);
        Assert.Equal(576, from.targetTexture.height);

        // The default root is moved before CrossFade is added; after the next frame the "from"
        // root stands at the same (3, 0, 0), and the change callback has received a four-element
        // array.
        motion.GetCamerasRootDefault().position = new Vector3(3, 0, 0);
        rig.AddComponent<CrossFade>();
        Engine.Step();
        Assert.Equal(4, changed.Length);
        Assert.Equal(new Vector3(3, 0, 0), motion.GetCamerasRootFrom().position);
        // There are two Player and two Stage targets, and the Player ones start inactive.
        Assert.Equal(2, motion.GetTargets(CameraMotion.TargetType.Player).Length);
        Assert.Equal(2, motion.GetTargets(CameraMotion.TargetType.Stage).Length);
        Assert.False(motion.GetTargets(CameraMotion.TargetType.Player)[0].gameObject.activeSelf);
        Assert.Equal(0f, motion.fadeMeshTo.GetComponent<Renderer>().material.GetColor("_TintColor").a);
        // Setting alphaFrom to 0.6 at once gives fadeMeshFrom a tint alpha of 0.3, half of it,
        // while fadeMeshTo starts at 0.
        rig.GetComponent<CrossFade>().alphaFrom = 0.6f;
        Assert.Equal(0.3f, motion.fadeMeshFrom.GetComponent<Renderer>().material.GetColor("_TintColor").a, 3);

        // Showing the player camera activates the first Player target; the first Stage target
        // keeps the mask 256 of the "stage" layer.
        motion.ShowPlayerCamera(true);
        Assert.True(motion.GetTargets(CameraMotion.TargetType.Player)[0].gameObject.activeSelf);
        Assert.Equal(256, motion.GetTargets(CameraMotion.TargetType.Stage)[0].GetComponent<Camera>().cullingMask);
    }
}
