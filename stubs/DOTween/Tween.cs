// Stand-in for DOTween (DG.Tweening, a tweening library): tweens advance with the engine's frame
// time (Engine.OnFrame), apply eased values through their setters, and call back on update, step
// and completion. Kill on a null tween does nothing, as in DOTween.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, OutQuad }

    public abstract class Tween
    {
        internal float duration, position;
        internal bool playing = true, started, backwards, autoKill = true;
        internal Ease ease = Ease.OutQuad;
        public TweenCallback onUpdate, onComplete, onStepComplete;
        internal Action onStart;
        public bool active { get; internal set; } = true;

        internal abstract void Start();
        internal abstract void Apply(float t);

        internal void Step(float dt)
        {
            if (!active || !playing) return;
            if (!started) { started = true; onStart?.Invoke(); Start(); }
            position += backwards ? -dt : dt;
            bool loopEnd = backwards ? position <= 0f : position >= duration;
            Render();
            if (!loopEnd) return;
            onStepComplete?.Invoke();
            playing = false;
            // A backwards play that reaches the start is a rewind, not a completion.
            if (!backwards) onComplete?.Invoke();
            if (autoKill) Remove();
        }

        internal void Render()
        {
            position = Mathf.Clamp(position, 0f, duration);
            Apply(Eval(duration <= 0f ? 1f : position / duration));
            onUpdate?.Invoke();
        }

        internal void Remove()
        {
            if (!active) return;
            active = false;
            DOTween.tweens.Remove(this);
        }

        float Eval(float t)
        {
            return ease == Ease.Linear ? t : 1f - (1f - t) * (1f - t);
        }
    }

    public class Tweener : Tween
    {
        readonly Action start;
        readonly Action<float> apply;
        internal Tweener(float duration, Action start, Action<float> apply)
        {
            this.duration = duration; this.start = start; this.apply = apply;
        }
        internal override void Start() { start(); }
        internal override void Apply(float t) { apply(t); }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        static Tweener Add(Tweener t)
        {
            if (!hooked) { hooked = true; Engine.OnFrame += Update; Engine.OnReset += tweens.Clear; }
            tweens.Add(t);
            return t;
        }

        /// <summary>Advances every tween by the frame time (the engine's frame loop calls it).</summary>
        public static void Update()
        {
            foreach (Tween t in tweens.ToArray()) t.Step(Time.deltaTime);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0f;
            return Add(new Tweener(duration, () => from = getter(), t => setter(from + (endValue - from) * t)));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return Add(new Tweener(duration, () => from = getter(), t => setter(Vector3.LerpUnclamped(from, endValue, t))));
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored in this stub, so positions are never rounded; in DOTween, passing
        /// true snaps the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration);
        }
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = Quaternion.identity, to = Quaternion.Euler(endValue);
            return DOTween.To(() => 0f, t => target.rotation = Quaternion.SlerpUnclamped(from, to, t), 1f, duration).OnStart(() => from = target.rotation);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        internal static T OnStart<T>(this T t, Action action) where T : Tween { t.onStart = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKill = true) where T : Tween { if (t != null) t.autoKill = autoKill; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) { t.position = t.duration; t.Render(); t.onComplete?.Invoke(); }
            t.Remove();
        }
        public static T Play<T>(this T t) where T : Tween { if (t != null) { t.playing = true; t.backwards = false; } return t; }
        /// <summary>Plays the tween back toward its start.</summary>
        public static void PlayBackwards(this Tween t) { if (t != null && t.active) { t.playing = true; t.backwards = true; } }
        public static T Pause<T>(this T t) where T : Tween { if (t != null) t.playing = false; return t; }
        public static void Goto(this Tween t, float to, bool andPlay = false)
        {
            if (t == null || !t.active) return;
            if (!t.started) { t.started = true; t.Start(); }
            t.position = to;
            t.Render();
            t.playing = andPlay;
        }
    }
}
