/*
 * Plays audio clips at world positions through a static pool of hidden AudioSource objects shared
 * by all callers. PlayClipAtPoint gets a source from GetAudioSource, which reuses the first pooled
 * source that is not playing or else makes a new hidden GameObject with an AudioSource and adds it
 * to the pool. Entries leave the pool only when Cleanup finds their objects destroyed, and Cleanup
 * runs before each search and before StopAll.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RalriVel.USpeak.Core
{
    public class USpeakAudioManager
    {

        static List<AudioSource> audioPool = new List<AudioSource>();

        static AudioSource GetAudioSource()
        {
            AudioSource source = FindInactiveAudioFromPool();
            if (source == null)
            {             
                GameObject obj = new GameObject();
                obj.hideFlags = HideFlags.HideInHierarchy;
                source = obj.AddComponent<AudioSource>();
                audioPool.Add(source);
            }
            return source;
        }

        static AudioSource FindInactiveAudioFromPool()
        {
            Cleanup();
            for (int i = 0; i < audioPool.Count; i++)
            {
                if (!(audioPool[i].isPlaying))
                    return audioPool[i];
            }
            return null;
        }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, ulong delay, bool calcPan = false)
        {
            AudioSource audioSource = GetAudioSource();
            audioSource.transform.position = position;
            audioSource.clip = clip;
            if (calcPan) { 
            // Needs Camera.main; Cross(forward, up) points to the camera's left, so the negated
            // dot gives -1..1 with positive meaning right, e.g. a sound straight to the right
            // yields 1.
            audioSource.panStereo = -Vector3.Dot(Vector3.Cross(Camera.main.transform.forward, Vector3.up).normalized, (position - Camera.main.transform.position).normalized);
            }
            audioSource.Play(delay);
        }
        public static void StopAll()
        {
            Cleanup();
            foreach (AudioSource source in audioPool) {
                source.Stop();
            }
        }
        private static void Cleanup()
        {
            for (int i = 0; i < audioPool.Count; i++)
            {
                // Unity's null check also catches destroyed sources, and i-- keeps the index on
                // the element shifted down by RemoveAt.
                if (audioPool[i] == null)
                {
                    audioPool.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
