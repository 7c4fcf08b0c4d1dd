/*
 * Drives every Animator, legacy Animation and ParticleSystem under the object as one unit,
 * inactive ones included. Seek is the shared step. Stop calls it to rewind to zero, and it leaves
 * Animators and Animation states at speed 0, which is why Play sets each speed back to 1 before
 * playing.
 */
using UnityEngine;

/// <summary>
/// Plays, pauses, stops and seeks together the animators, animations and particle systems under
/// its object, so that an effect prefab keeps step with the transition or stage that drives it.
/// </summary>
public class AnimationAndParticle : MonoBehaviour
{
    public void Play()
    {
        foreach (Animator animator in GetComponentsInChildren<Animator>(true))
        {
            animator.enabled = true;
            animator.speed = 1f;
        }
        foreach (Animation animation in GetComponentsInChildren<Animation>(true))
        {
            foreach (AnimationState state in animation)
            {
                state.speed = 1f;
            }
            // A clip that is already running is not restarted; the speed reset above is what
            // resumes a paused one.
            if (!animation.isPlaying)
            {
                animation.Play();
            }
        }
        foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
        {
            // false limits the call to this one system; the loop already visits each nested
            // system.
            particle.Play(false);
        }
    }

    public void Pause()
    {
        foreach (Animator animator in GetComponentsInChildren<Animator>(true))
        {
            animator.speed = 0f;
        }
        foreach (Animation animation in GetComponentsInChildren<Animation>(true))
        {
            foreach (AnimationState state in animation)
            {
                state.speed = 0f;
            }
        }
        foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
        {
            particle.Pause(false);
        }
    }

    public void Stop()
    {
        Seek(0f);
        foreach (Animation animation in GetComponentsInChildren<Animation>(true))
        {
            animation.Stop();
        }
        foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
        {
            particle.Stop(false);
            particle.Clear(false);
        }
    }

    /// <summary>
    /// Puts everything at the given second and holds it there.
    /// </summary>
    public void Seek(float time)
    {
        foreach (Animator animator in GetComponentsInChildren<Animator>(true))
        {
            // Restarts the current layer-0 state at normalized time 0, then one Update of time
            // seconds at speed 1 moves it forward, e.g. Seek(0.5f) lands half a second in; speed 0
            // afterwards holds it there.
            animator.Play(animator.GetCurrentAnimatorStateInfo(0).fullPathHash, 0, 0f);
            animator.speed = 1f;
            animator.Update(time);
            animator.speed = 0f;
        }
        foreach (Animation animation in GetComponentsInChildren<Animation>(true))
        {
            foreach (AnimationState state in animation)
            {
                state.enabled = true;
                state.time = time;
                state.speed = 0f;
            }
            animation.Sample();
        }
        foreach (ParticleSystem particle in GetComponentsInChildren<ParticleSystem>(true))
        {
            // Restarts the system and simulates time seconds from scratch, so repeated seeks do
            // not add up.
            particle.Simulate(time, false, true);
        }
    }
}
