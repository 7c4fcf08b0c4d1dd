using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using Xunit;

public class FairyGUIHelperTests
{
    /// <summary>
    /// The counter gives each EffectItem a new resource name, so registrations never collide.
    /// </summary>
    static int seq;

    /// <summary>A package item with a transition of two tweened items and a "graph" slot.</summary>
    static string EffectItem()
    {
        string res = "effect" + seq++;
        UIObjectFactory.SetPackageItemExtension("ui://pkg/" + res, () =>
        {
            GComponent c = new GComponent();
            c.AddChild(new GGraph { name = "graph" });
            Transition t = c.GetTransition("show");
            // The two items span 0..1 and 1..2, a transition 2 seconds long.
            t._items.Add(new Transition.TransitionItem { time = 0, duration = 1 });
            t._items.Add(new Transition.TransitionItem { time = 1, duration = 1 });
            return c;
        });
        return res;
    }

    [Fact]
    public void EffectPlaysItsTransitionAndPrefabOverTheDuration()
    {
        LuaInterface.LuaState lua = LuaStart.Run("function Main() end");
        GameObject prefab = new GameObject("sparks");
        prefab.AddComponent<ParticleSystem>();
        prefab.AddComponent<Animation>().AddClip(new AnimationClip { name = "burst", length = 10 }, "burst");
        // The effect is built with a duration of 4.
        lua.DoString("function make(res, prefab) fx = FairyGUI.FairyGUIEffect.New('pkg', res, 'show', prefab, 4) end");
        lua.GetFunction("make").Call(EffectItem(), prefab);
        GComponent component = (GComponent)GRoot.inst.GetChildAt(GRoot.inst.numChildren - 1);
        Transition t = component.GetTransition("show");
        // Stretching 2 seconds to 4 doubles every time and duration: (0,1),(1,1) become
        // (0,2),(2,2).
        Assert.Equal(new[] { (0f, 2f), (2f, 2f) }, t._items.ConvertAll(i => (i.time, i.duration)));
        GGraph graph = (GGraph)component.GetChild("graph");
        // The prefab shows up under the graph's GoWrapper as a separate object; the prefab's own
        // clip time stays 0 below.
        GameObject effect = ((GoWrapper)graph.nativeObject).wrapTarget;
        ParticleSystem sparks = effect.GetComponent<ParticleSystem>();
        Assert.NotNull(effect.GetComponent<AnimationAndParticle>());

        lua.DoString("fx:Play()");
        Assert.True(t.playing && sparks.isPlaying);
        lua.DoString("fx:Pause()");
        Assert.True(sparks.isPaused);
        // Seeking to 10, past the 4-second duration, sets every item's value to 1. It puts the
        // particles and the 10-second "burst" clip at 4, the duration.
        lua.DoString("fx:Seek(10)");
        Assert.All(t._items, i => Assert.Equal(1f, i.value));
        Assert.Equal(4f, sparks.time);
        Assert.Equal(4f, effect.GetComponent<Animation>()["burst"].time);
        Assert.Equal(0f, prefab.GetComponent<Animation>()["burst"].time);
        // Stop halts both, and Dispose detaches the component from its parent.
        lua.DoString("fx:Stop() fx:Dispose()");
        Assert.False(t.playing || sparks.isPlaying);
        Assert.Null(component.parent);
    }

    [Fact]
    public void LuaWindowRunsTheScriptsActionsThroughItsLifecycle()
    {
        LuaInterface.LuaState lua = LuaStart.Run(@"
            seen = {}
            function Main()
              win = LuaWindow.New()
              win.Window_OnInit_Action = function(w) seen[#seen + 1] = 'init' end
              win.Window_OnShown_Action = function(w) seen[#seen + 1] = 'shown' end
              win.Window_OnHide_Action = function(w) seen[#seen + 1] = 'hide' end
            end");
        // The first Show records init and shown, and Hide records hide. Once a show-animation
        // action is set, the second Show records only 'anim', without init again or shown.
        LuaWindow win = (LuaWindow)lua.Eval("return win");
        win.Show();
        win.Hide();
        lua.DoString("win.Window_OnShowAnimation_Action = function(w) seen[#seen + 1] = 'anim' end");
        win.Show();
        Assert.Equal("init|shown|hide|anim", lua.Eval("return table.concat(seen, '|')"));
    }

    [Fact]
    public void MarqueeScrollsALongTitleAndTypingCallsBackWhenDone()
    {
        Engine.Reset();
        UIObjectFactory.SetPackageItemExtension("ui://pkg/Marquee", () => new GLabelTween());
        GLabelTween label = (GLabelTween)UIPackage.CreateObject("pkg", "Marquee");
        label.width = 100;
        GRoot.inst.AddChild(label);
        // Fifty characters overflow the 100-wide label, so within 90 frames the title moves more
        // than 100 left.
        label.text = new string('x', 50);
        GTextField title = label.GetTextField();
        float start = title.x;
        for (int i = 0; i < 90; i++) Engine.Step();
        Assert.True(title.x < start - 100);
        // With interval 0.5, within 900 frames the title jumps more than 50 right of its lowest
        // point, so the scroll starts over.
        GLabelTween.interval = 0.5f;
        float least = title.x;
        bool cameBack = false;
        for (int i = 0; i < 900; i++) { Engine.Step(); if (title.x > least + 50) cameBack = true; least = Mathf.Min(least, title.x); }
        Assert.True(cameBack);

        GTextField text = new GTextField { text = "hello" };
        TypingEffect typing = new TypingEffect(text);
        int done = 0;
        // Five characters at 0.05 s each finish within 60 frames; the callback runs once.
        typing.PrintAll(0.05f, () => done++);
        for (int i = 0; i < 60; i++) Engine.Step();
        Assert.Equal("hello", text.text);
        Assert.Equal(1, done);
    }

    [Fact]
    public void LuaLoaderHandsExternalLoadsToTheScript()
    {
        // After registration NewLoader returns a GLuaLoader. With no handlers set, an external url
        // leaves the texture null.
        GLuaLoader.RegisterLoaderExtension();
        GLuaLoader loader = (GLuaLoader)UIObjectFactory.NewLoader();
        List<string> seen = new List<string>();
        loader.url = "http://x/none.png";
        Assert.Null(loader.texture);
        loader.LoadExternalTexture = url => seen.Add("load " + url);
        loader.FreeExternalTexture = url => seen.Add("free " + url);
        // Setting a url calls LoadExternalTexture, and LoadExternalSuccess installs the texture.
        // Changing the url frees the old one before loading the new. LoadExternalFinish(null)
        // leaves no texture.
        loader.url = "http://x/a.png";
        loader.LoadExternalSuccess(new Texture2D(2, 2));
        Assert.Equal(2, loader.texture.width);
        loader.url = "http://x/b.png";
        loader.LoadExternalFinish(null);
        Assert.Null(loader.texture);
        Assert.Equal(new[] { "load http://x/a.png", "free http://x/a.png", "load http://x/b.png" }, seen);
    }

    [Fact]
    public void FairyGUITypesFromLua()
    {
        LuaInterface.LuaState lua = LuaStart.Run(@"
            function Main()
              local h = FairyGUI.Utils.HtmlParseOptions.New()
              h.linkUnderline = false
              local img = FairyGUI.Image.New()
              img.fillAmount = 0.5
              local mc = FairyGUI.MovieClip.New()
              mc.interval = 0.25
              mc:SetPlaySettings(0, -1, 1, -1)
              result = { FairyGUI.FairyGUIHelper.getURLPrefix(), h.linkUnderline, FairyGUI.Utils.HtmlParseOptions.DefaultLinkUnderline, img.fillAmount, mc.interval, mc.frameCount, tostring(mc.playState) }
            end
            function stage(s) return s:GetEffect(1) end");
        // An unconfigured MovieClip has 0 frames, and its state reads "Playing"; linkUnderline
        // changes per instance but not the default.
        Assert.Equal(new object[] { "ui://", false, true, 0.5, 0.25, 0.0, "Playing" }, ((LuaInterface.LuaTable)lua.Eval("return result")).ToArray());

        GameObject go = new GameObject("stage");
        DanceStage stage = go.AddComponent<DanceStage>();
        AnimationAndParticle a = new GameObject("a").AddComponent<AnimationAndParticle>(), b = new GameObject("b").AddComponent<AnimationAndParticle>();
        // _effects is private, so reflection fills it. GetEffect(1) called from Lua returns b, the
        // second element, so the index counts from 0.
        typeof(DanceStage).GetField("_effects", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(stage, new[] { a, b });
        object[] r = lua.GetFunction("stage").Call(stage);
        Assert.Same(b, r[0]);
    }
}
