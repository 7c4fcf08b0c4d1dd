/*
 * Pairs a FairyGUI transition with an optional instantiated prefab so both can be played, paused,
 * stopped and scrubbed together. The constructor creates the component from the package, adds it
 * to the root, rescales the named transition to the requested duration, and wraps the prefab
 * inside the component's "graph" child, attaching an AnimationAndParticle if it has none.
 * TransitionExtensions supplies pause, resume, seek and duration scaling by working directly on
 * the transition's items and their tweeners.
 */
using UnityEngine;
using DG.Tweening;
using FairyGUI;

namespace FairyGUI
{
    public class FairyGUIEffect
    {
        string pkgName;
        string resName;
        string effectName;

        GameObject asset;
        float duration;

        string resUrl;

        GComponent component;
        Transition transition;
        AnimationAndParticle ap;

        public FairyGUIEffect(string pkgName, string resName, string effectName, GameObject asset, float duration)
        {
            this.pkgName = pkgName;
            this.resName = resName;
            this.effectName = effectName;
            this.asset = asset;
            this.duration = duration;

            Init();
        }

        /// <summary>
        /// Starts the transition if it is not playing, otherwise resumes its tweeners; the prefab
        /// part is skipped when no asset was given.
        /// </summary>
        public void Play()
        {
            transition.Resume();
            if (ap)
                ap.Play();
        }

        public void Pause()
        {
            transition.Pause();
            if(ap)
                ap.Pause();
        }

        public void Stop()
        {
            transition.Stop();
            if (ap)
                ap.Stop();
        }

        public void Seek(float time)
        {
            // Keeps the time inside the effect, e.g. duration 2 and time 3 seek to 2.
            time = Mathf.Clamp(time, 0, duration);

            transition.Seek(time);
            if (ap)
                ap.Seek(time);
        }

        public void SeekRatio(float timeRatio)
        {
            // Example: ratio 0.5 with duration 2 seeks to 1.
            Seek(duration * timeRatio);
        }

        void Init()
        {
            component = UIPackage.CreateObject(pkgName, resName) as GComponent;
            GRoot.inst.AddChild(component);

            transition = component.GetTransition(effectName);
            // Stretches the transition so its last item ends at the requested duration.
            transition.SetDuration(duration);

            GGraph graph = component.GetChild("graph") as GGraph;
            // Without an asset, ap stays null and every ap call above is skipped.
            if (asset != null) {
                GameObject go = GameObject.Instantiate(asset);
                var wrapper = new GoWrapper(go);
                graph.SetNativeObject(wrapper);

                ap = go.GetComponent<AnimationAndParticle>();
                if (!ap)
                    ap = go.AddComponent(typeof(AnimationAndParticle)) as AnimationAndParticle;
            }
        }

        /// <summary>
        /// Stops first, then removes and disposes the component together with the wrapped prefab
        /// instance under it.
        /// </summary>
        public void Dispose()
        {
            Stop();
            GRoot.inst.RemoveChild(component, true);
        }
    }

    public static class TransitionExtensions
    {
        //暂停
        public static void Pause(this Transition t)
        {
            // Items with no tweener yet are skipped.
            foreach (var item in t._items)
            {
                if (item.tweener != null)
                    item.tweener.Pause();
            }
        }

        //恢复
        public static void Resume(this Transition t)
        {
            // A transition that is not playing is started from the beginning instead of resumed.
            if (!t.playing)
            {
                t.Play();
                return;
            }
            foreach (var item in t._items)
            {
                item.tweener.Play();
            }

        }

        //跳转到停顿的地方
        public static void Seek(this Transition t, float position)
        {
            // Starts playback if needed so the tweeners exist, then jumps each to the position and
            // pauses it there to hold that frame.
            if (!t.playing)
                t.Play();
            foreach (var item in t._items)
            {
                item.tweener.Goto(position);
                item.tweener.Pause();
            }
        }

        public static void SetDuration(this Transition t, float duration)
        {
            float curDuration = t.GetMaxPlayTime();
            if (curDuration == 0)
                return;
            // Example: items ending at 1.0 and requested 2.0 give rate 2, so an item at time 0.25
            // lasting 0.5 becomes time 0.5 lasting 1.0; a zero-length transition is left
            // unchanged, avoiding division by zero.
            float rate = duration / curDuration;

            foreach (var item in t._items)
            {
                item.time = item.time * rate;
                item.duration = item.duration * rate;
            }
        }

        /// <summary>
        /// Returns the end time of the latest-ending item, or 0 with no items.
        /// </summary>
        public static float GetMaxPlayTime(this Transition t)
        {
            float time = 0;
            foreach (var item in t._items)
            {
                if (item.time + item.duration > time)
                    time = item.time + item.duration;
            }
            return time;
        }
    }
}
