/*
 * Drives every particle system and animator under a prefab, plus an AudioSource on the prefab
 * root, as one effect. Assigning a new non-null prefab collects these components once, filtered by
 * the type given at construction. Play and Stop act on the collected arrays and do nothing while
 * prefab is null.
 */
using UnityEngine;

public class ParticleManager {
    private GameObject _prefab;
    public GameObject prefab {
        get {
            return _prefab;
        }
        set {
            // Reassigning the same prefab skips the rescan, so children added since the last
            // assignment are not picked up.
            if (_prefab != value) {
                _prefab = value;
                if (_prefab != null) initComponentsList ();
            }
        }
    }

    private GetComponentsType _type;

    private ParticleSystem[] _particleList;
    private Animator[] _animatorList;
    private AudioSource _audio;

    public ParticleManager() {
        _type = GetComponentsType.ALL;
    }

    public ParticleManager(GetComponentsType type) {
        _type = type;
    }

    public void Play(){
        if (_prefab == null) {
            return;
        }

        foreach (var particle in _particleList) {
            var em = particle.emission;
            em.enabled = true;
            particle.Play ();
        }

        foreach(var animator in _animatorList){
            animator.enabled = true;
            // Restarts, on layer 0 at normalized time 0, the state whose name equals the
            // controller's name.
            animator.Play (animator.runtimeAnimatorController.name, 0, 0);
        }

        if (_audio != null) {
            _audio.Play ();
        }
    }

    public void Stop(bool clearRightnow = false){
        if (_prefab == null) {
            return;
        }

        if (_audio != null) {
            _audio.Stop ();
        }

        foreach (var particle in _particleList) {
            particle.Stop ();
            var em = particle.emission;
            em.enabled = false;
            // Clear removes particles already alive; without it they live out their lifetimes
            // after emission stops.
            if (clearRightnow) {
                particle.Clear ();
            }
        }

        foreach(var animator in _animatorList){
            animator.enabled = false;
        }
    }

    private void initComponentsList(){
        switch (_type) {
        case GetComponentsType.PARTICLE:
            _particleList = _prefab.GetComponentsInChildren<ParticleSystem> ();
            _animatorList = new Animator[0];
            break;
        case GetComponentsType.ANIMATOR:
            _particleList = new ParticleSystem[0];
            _animatorList = _prefab.GetComponentsInChildren<Animator> ();
            break;
        case GetComponentsType.ALL:
            _particleList = _prefab.GetComponentsInChildren<ParticleSystem> ();
            _animatorList = _prefab.GetComponentsInChildren<Animator> ();
            break;
        default:
            _particleList = new ParticleSystem[0];
            _animatorList = new Animator[0];
            break;
        }

        // Looks only at the prefab root, and the audio is kept for every type.
        _audio = _prefab.GetComponent<AudioSource> ();
    }
}
