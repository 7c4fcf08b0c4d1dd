/*
 * Drives the curve editors with simulated mouse input in a fixed world. World builds a 1280x720
 * screen, a main camera at z = -10 and a handle prefab with a collider, and Click and Drag feed
 * mouse positions and button states one engine frame at a time. The Bezier and spline tests read
 * private point lists and hit ranges by reflection to aim their clicks and check results. The
 * easing and morph tests check curve evaluation directly and frame-by-frame playback, using a
 * fixed deltaTime that is put back afterwards.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CurveTests
{
    /// <summary>A 1280x720 screen, a main camera 10 units before the z = 0 plane, and a handle prefab with a collider.</summary>
    static GameObject World(bool reset = true)
    {
        // World(false) builds on top of the current engine state instead of resetting it, as the
        // spline test does after starting Lua.
        if (reset) Engine.Reset();
        UnityEngine.Screen.width = 1280; UnityEngine.Screen.height = 720;
        GameObject cam = new GameObject("camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        GameObject handle = new GameObject("handle");
        handle.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        // The prefab sits at (100, 100, 0), far outside the view of a camera 10 units away.
        handle.transform.position = new Vector3(100, 100, 0);
        return handle;
    }

    static Vector3 ScreenOf(GameObject go) { return Camera.main.WorldToScreenPoint(go.transform.position); }
    /// <summary>
    /// A click is a press frame followed by a release frame, so the editor sees both edges.
    /// </summary>
    static void Click(Vector3 at) { Input.mousePosition = at; Input.SetMouseButton(0, true); Engine.Step(); Input.SetMouseButton(0, false); Engine.Step(); }
    static void Drag(Vector3 from, Vector3 to)
    {
        Input.mousePosition = from; Input.SetMouseButton(0, true); Engine.Step();
        // The drag moves through four intermediate positions at i/4 of the way, one frame each. A
        // 50 px drag therefore moves in steps of 12.5 px.
        for (int i = 1; i <= 4; i++) { Input.mousePosition = Vector3.Lerp(from, to, i / 4f); Engine.Step(); }
        Input.SetMouseButton(0, false); Engine.Step();
    }
    static GameObject Find(string name) { return GameObject.Find(name); }
    /// <summary>
    /// The slope is in pixels: normalized dy and dx are scaled by the 720 height and the 1280
    /// width. For example, going from (0, 0) to (1, 1) gives 720/1280 = 0.5625.
    /// </summary>
    static float Slope(Vector2 a, Vector2 b) { return (b.y - a.y) * 720 / ((b.x - a.x) * 1280); }

    [Fact]
    public void BezierEditorAddsAndDragsPointsThroughTheMouse()
    {
        GameObject prefab = World();
        BezierMain bezier = new GameObject("bezier").AddComponent<BezierMain>();
        bezier._controlGameObject = prefab;
        // The range covers the whole screen, so normalized control coordinates map straight onto
        // pixels.
        bezier.setRange(new Rect(0, 0, 1280, 720));
        bezier.drawDefauleControlPoint();
        List<string> seen = new List<string>();
        bezier.addControlPointFinishCallBack(() => seen.Add("added"));
        bezier.addMoveControlPointFinishCallBack(() => seen.Add("moved"));
        bezier.addShowControlPointCurveValueCallBack(v => seen.Add("value " + Mathf.Round(v)));
        // Each point contributes three entries with its centre first, so p[3] is the second
        // point's centre and the default curve runs from (0, 0) to (1, 1).
        Vector2[] p = bezier.getControlPointPosition();
        Assert.Equal(new Vector2(0, 0), p[0]);
        Assert.Equal(new Vector2(1, 1), p[3]);

        // Flatten the first point's right handle, then add a point a quarter along: its handles
        // blend the neighbours' slopes (0 and 0.5625 px/px) by where it lies.
        GameObject right = Find("0_right");
        // Dropping the handle at screen y 0, the height of point 0 itself, levels it, so the slope
        // is 0.
        Drag(ScreenOf(right), new Vector3(ScreenOf(right).x + 50, 0, 0));
        Assert.Contains("moved", seen);
        Assert.Equal(0f, Slope(bezier.getControlPointPosition()[0], bezier.getControlPointPosition()[2]), 3);

        // The private list of sampled screen points gives a spot exactly on the curve. The first
        // sample with x >= 320 lies a quarter of the way across.
        List<Vector3> curve = (List<Vector3>)typeof(BezierMain).GetField("_lineScreenPosition", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bezier);
        Vector3 onCurve = curve.Find(v => v.x >= 320);
        // Two clicks on the curve add a point. With three points of three entries each, the array
        // grows to 9.
        Click(onCurve);
        Click(onCurve);
        Assert.Contains("added", seen);
        p = bezier.getControlPointPosition();
        Assert.Equal(9, p.Length);
        // Worked case: with onCurve.x = 320 the expected slope is lerp(0, 0.5625, 0.25) =
        // 0.140625.
        float expected = Mathf.Lerp(0f, 0.5625f, onCurve.x / 1280f);
        Assert.Equal(expected, Slope(p[3], p[5]), 2);

        // Dragging the new centre to screen y 360, half of 720, reports 50 through the value
        // callback, a 0..100 scale. setCurrentControlPointValue instead takes 0..1, so 0.25 sets y
        // to 0.25.
        Drag(ScreenOf(Find("2_center")), new Vector3(onCurve.x, 360, 0));
        Assert.Contains("value 50", seen);
        bezier.setCurrentControlPointValue(0.25f);
        Assert.Equal(0.25f, bezier.getControlPointPosition()[3].y, 3);

        // Moved twice, the hit area is the range moved by the last position.
        bezier.position = new Vector2(10, 0);
        bezier.position = new Vector2(20, 0);
        Assert.Equal(20f, ((Rect)typeof(BezierMain).GetField("_realRange", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bezier)).x);

        bezier.clearBezier();
        Assert.Empty(bezier.getControlPointPosition());
        // After clearBezier empties the curve, upsetBezier is expected to rebuild six entries, two
        // points' worth.
        bezier.upsetBezier();
        Assert.Equal(6, bezier.getControlPointPosition().Length);
        bezier.destroy();
        // destroy removes the handle objects, which are found by names such as 0_center.
        Assert.Null(Find("0_center"));
    }

    [Fact]
    public void SplineEditorDrawsAndDragsItsCurve()
    {
        GameObject prefab = World();
        GameObject host = new GameObject("curve");
        // The host is inactive while ctrlSource is assigned, so the prefab is already set when
        // activation starts the component and the next frame runs.
        host.SetActive(false);
        CurveCtrl curve = host.AddComponent<CurveCtrl>();
        curve.ctrlSource = prefab;
        host.SetActive(true);
        Engine.Step();
        Vector2[] ctrl = curve.GetCtrlPoints();
        // The first default control point is (1/3, 1/3).
        Assert.Equal(new Vector2(1f / 3, 1f / 3), ctrl[0]);
        int ends = 0;
        curve.onDragEnd(() => ends++);

        CurveCtrlTarget target = UnityEngine.Object.FindObjectsOfType<CurveCtrlTarget>()[0];
        // Dropping a target at screen y 600 moves the control point at index - 1 to 600/720 ≈
        // 0.833 and fires drag-end exactly once.
        Drag(ScreenOf(target.gameObject), new Vector3(640, 600, 0));
        Assert.Equal(1, ends);
        ctrl = curve.GetCtrlPoints();
        Assert.Equal(600f / 720, ctrl[target.index - 1].y, 2);

        LuaInterface.LuaState lua = LuaStart.Run("function Main() end");
        prefab = World(false);
        host = new GameObject("curve");
        host.SetActive(false);
        curve = host.AddComponent<CurveCtrl>();
        curve.ctrlSource = prefab;
        host.SetActive(true);
        Engine.Step();
        // The Lua table holds lines, each a pair of Vector2 control points. The values are rounded
        // to three places because they pass from Lua doubles into floats.
        curve.CreateCurveLinesByTable((LuaInterface.LuaTable)lua.Eval("return { { Vector2.New(0.1, 0.9), Vector2.New(0.6, 0.4) } }"));
        ctrl = curve.GetCtrlPoints();
        Assert.Equal(new[] { 0.1f, 0.9f, 0.6f, 0.4f }, new[] { ctrl[0].x, ctrl[0].y, ctrl[1].x, ctrl[1].y }.Select(f => (float)System.Math.Round(f, 3)));
        // Two pairs produce two lines.
        curve.CreateCurveLinesByTable((LuaInterface.LuaTable)lua.Eval("return { { Vector2.New(0.1, 0.2), Vector2.New(0.3, 0.9) }, { Vector2.New(0.5, 0.5), Vector2.New(0.5, 0.5) } }"));
        Assert.Equal(2, curve.GetLineCount());
    }

    [Fact]
    public void EasingRemapsTimeThroughTheCurve()
    {
        // Control points on the diagonal give linear timing, so 5 of 10 stays 5. A slow-start pair
        // pushes it past 5.5, -1 clamps to 0, and the end maps to 10.
        Assert.Equal(5f, CurveCtrl.GetTime(5, 10, new Vector2(1f / 3, 1f / 3), new Vector2(2f / 3, 2f / 3)), 2);
        Assert.True(CurveCtrl.GetTime(5, 10, new Vector2(0.6f, 0f), new Vector2(1f, 0.4f)) > 5.5f);
        Assert.Equal(0f, CurveCtrl.GetTime(-1, 10, Vector2.zero, Vector2.one));
        Assert.Equal(10f, CurveCtrl.GetTime(10, 10, Vector2.zero, Vector2.one));
    }

    [Fact]
    public void MorphPlaysAClipOnBlendShapesFrameByFrame()
    {
        Engine.Reset();
        MorphCurve curve = new MorphCurve();
        // Keys (0, 0) and (1, 100) have level handles half a unit to each side. The midpoint
        // evaluates to 50, a quarter of the way in is below 25, and time 3, past the last key,
        // holds at 100.
        curve.addKey(0, 0, new Vector2(-0.5f, 0), new Vector2(0.5f, 0));
        curve.addKey(1, 100, new Vector2(0.5f, 100), new Vector2(1.5f, 100));
        Assert.Equal(50f, curve.evaluate(0.5f), 0);
        Assert.True(curve.evaluate(0.25f) < 25f);
        Assert.Equal(100f, curve.evaluate(3f));

        // make returns the clip and its time. With this curve on pass 2, clip.time is expected to
        // be 1.0, the time of the last key.
        LuaInterface.LuaState lua = LuaStart.Run("function Main() end function make(c) local clip = MorphClip.New() clip:setCurve(2, c) return clip, clip.time end");
        object[] r = lua.GetFunction("make").Call(curve);
        MorphClip clip = (MorphClip)r[0];
        Assert.Equal(1.0, r[1]);
        Assert.Same(curve, clip.passes[2]);

        GameObject face = new GameObject("face", typeof(SkinnedMeshRenderer));
        Morph morph = face.AddComponent<Morph>();
        morph.clip = clip;
        morph.addClip(clip, "smile");
        Assert.True(morph.play());
        // Fixed 0.25 s frames make the positions exact. Two steps reach 0.5 (weight 50 on blend
        // shape 2), a paused step stays there, and six more steps pass the end at 1, which stops
        // playback at weight 100.
        Engine.deltaTime = 0.25f;
        try
        {
            Engine.Step(); Engine.Step();
            SkinnedMeshRenderer smr = face.GetComponent<SkinnedMeshRenderer>();
            Assert.Equal(50f, smr.GetBlendShapeWeight(2), 0);
            morph.pause();
            Engine.Step();
            Assert.Equal(50f, smr.GetBlendShapeWeight(2), 0);
            morph.resume();
            for (int i = 0; i < 6; i++) Engine.Step();
            Assert.False(morph.isPlaying);
            Assert.Equal(100f, smr.GetBlendShapeWeight(2));
            // insertToTargetFrame jumps the named clip to 0.5 and applies the weight without a
            // frame step. reset sets the weight back to 0, and playing an unknown name returns
            // false.
            morph.insertToTargetFrame("smile", 0.5f);
            Assert.Equal(50f, smr.GetBlendShapeWeight(2), 0);
            morph.reset();
            Assert.Equal(0f, smr.GetBlendShapeWeight(2));
            Assert.False(morph.play("none"));
        }
        finally { Engine.deltaTime = 1f / 60f; }
    }
}
