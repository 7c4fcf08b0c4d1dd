// Stand-in for the Unity engine (UnityEngine): animators, animations, particle systems and state
// machine behaviours. A plain stand-in: nothing is animated; state is kept so that callers and
// tests can read it back.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type type) { m_Type0 = type; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    public class RuntimeAnimatorController : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; set; }
        public float normalizedTime { get; set; }
        public bool IsName(string name) { return fullPathHash == name.GetHashCode(); }
    }

    public class Animator : Behaviour
    {
        readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
        AnimatorStateInfo state;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        /// <summary>Seconds into the current state.</summary>
        public float time { get; private set; }
        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName.GetHashCode(), layer, normalizedTime); }
        /// <summary>Enters the state: the state machine behaviours see the old state exit and the new one enter.</summary>
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            bool wasPlaying = state.fullPathHash != 0;
            AnimatorStateInfo old = state;
            state = new AnimatorStateInfo { fullPathHash = stateNameHash, normalizedTime = normalizedTime };
            time = 0f;
            foreach (StateMachineBehaviour b in behaviours.ToArray())
            {
                if (wasPlaying) b.OnStateExit(this, old, 0);
                b.OnStateEnter(this, state, 0);
            }
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }
        /// <summary>Advances the animator by deltaTime at its speed (the engine does this each frame).</summary>
        public void Update(float deltaTime) { time += deltaTime * speed; }
        /// <summary>Each frame: the animation advances, the behaviours get their state update and IK pass, and the object's scripts OnAnimatorIK.</summary>
        internal override void EngineUpdate()
        {
            Update(Time.deltaTime);
            if (state.fullPathHash == 0) return;
            foreach (StateMachineBehaviour b in behaviours.ToArray()) { b.OnStateUpdate(this, state, 0); b.OnStateIK(this, state, 0); }
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>()) if (m.isActiveAndEnabled) Engine.Message(m, "OnAnimatorIK", 0);
        }
        /// <summary>Adds a state machine behaviour (the engine takes them from the controller's states).</summary>
        public void AddBehaviour(StateMachineBehaviour b) { behaviours.Add(b); }
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            foreach (StateMachineBehaviour b in behaviours) if (b is T t) return t;
            return null;
        }
    }

    public class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
    }

    public class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public float length { get; set; }
        public void AddEvent(AnimationEvent evt) { events.Add(evt); }
    }

    public class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
        public float time { get; set; }
        public float speed { get; set; } = 1f;
        public bool enabled { get; set; }
        public float length { get { return clip.length; } }
    }

    /// <summary>Legacy animation: the playing state's time advances each frame until the clip's end.</summary>
    public class Animation : Behaviour, IEnumerable
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.enabled) return true; return false; } }
        public AnimationState this[string name] { get { states.TryGetValue(name, out AnimationState s); return s; } }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, clip = clip }; if (this.clip == null) this.clip = clip; }
        /// <summary>An instantiated copy gets its own states from the same clips.</summary>
        internal void OwnStates()
        {
            Dictionary<string, AnimationState> from = states;
            states = new Dictionary<string, AnimationState>();
            foreach (KeyValuePair<string, AnimationState> kv in from) AddClip(kv.Value.clip, kv.Key);
        }
        public AnimationClip GetClip(string name) { return this[name]?.clip; }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name)
        {
            AnimationState s = this[name];
            if (s == null) return false;
            foreach (AnimationState o in states.Values) o.enabled = false;
            s.enabled = true;
            s.time = 0f;
            return true;
        }
        public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0f; } }
        public void Sample() { }
        internal override void EngineUpdate()
        {
            foreach (AnimationState s in new List<AnimationState>(states.Values))
            {
                if (!s.enabled) continue;
                float from = s.time;
                s.time += Time.deltaTime * s.speed;
                if (s.time >= s.clip.length) { s.time = s.clip.length; s.enabled = false; }
                // Events whose time was passed this frame are sent to the object's scripts by name.
                foreach (AnimationEvent e in s.clip.events.ToArray())
                    if (e.time > from && e.time <= s.time || from == 0f && e.time == 0f) gameObject.SendMessage(e.functionName);
            }
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Experimental.Director.AnimatorControllerPlayable controller) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Experimental.Director.AnimatorControllerPlayable controller) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Experimental.Director.AnimatorControllerPlayable controller) { }
        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Experimental.Director.AnimatorControllerPlayable controller) { }
        public virtual void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, Experimental.Director.AnimatorControllerPlayable controller) { }
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash, Experimental.Director.AnimatorControllerPlayable controller) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash, Experimental.Director.AnimatorControllerPlayable controller) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    public class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
        }
        internal bool emitting = true;
        public EmissionModule emission { get { return new EmissionModule { system = this }; } }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public float time { get; set; }
        public int particleCount { get; private set; }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { isPlaying = true; isPaused = false; particleCount = Math.Max(particleCount, 1); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { isPaused = true; isPlaying = false; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { isPlaying = false; isPaused = false; }
        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { particleCount = 0; }
        public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; isPlaying = false; isPaused = true; }
    }
}

namespace UnityEngine.Experimental.Director
{
    public struct AnimatorControllerPlayable { }
}
