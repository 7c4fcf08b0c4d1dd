/*
 * Manages numbered camera effects on a base camera and an optional clip camera, and initialize
 * must run before any create call. Each create method stores an Effect under a new id, or returns
 * -1 when the camera it needs is missing. Post-processing effects point at one model of the
 * manager's own copy of the profile, which getComponentPostProcessingBehaviour installs on the
 * base camera. Every overlay effect drives the camera's single ScreenOverlay, and a cross-fade
 * enables the clip camera and destroys itself when its DOTween timer completes. Components the
 * manager adds are recorded, so dispose removes only those and puts the camera's original profile
 * back.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The settings handed to and read from a camera effect.
/// </summary>
public class eSkyPlayerCameraEffectParamBase
{
}

public class eSkyPlayerCameraEffectBloomParam : eSkyPlayerCameraEffectParamBase
{
    public float intensity;
    public float threshold;
    public float softKnee;
    public float radius;
    public bool antiFlicker;
    public float lenDirtIntensity;
    public Texture lenDirtTexture;
}

public class eSkyPlayerCameraEffectChromaticAberrationParam : eSkyPlayerCameraEffectParamBase
{
    public Texture2D spectralTexture;
    public float intensity;
}

public class eSkyPlayerCameraEffectDepthOfFieldParam : eSkyPlayerCameraEffectParamBase
{
    public float focusDistance;
    public float aperture;
    public float focalLength;
    public bool useCameraFov;
    public int kernelSize;
}

public class eSkyPlayerCameraEffectScreenOverlayParam : eSkyPlayerCameraEffectParamBase
{
    public int blendMode;
    public float intensity;
    public Texture2D texture;
}

/// <summary>
/// Camera effects for the player, by id. An effect is a post-processing model (bloom, chromatic
/// aberration, depth of field, vignette) of the base camera's PostProcessingBehaviour, the base
/// camera's ScreenOverlay, or a cross-fade to the clip camera that ends after its seconds. start
/// and pause turn an effect on and off; setParam copies a param into its settings and getParam
/// reads them back.
/// </summary>
public class eSkyPlayerCameraEffectManager
{
    /// <summary>
    /// Picks which recorded component releaseAdditionalComponent looks for.
    /// </summary>
    public enum ADDITIONAL_COMPONENT_TYPE
    {
        POST_PROCESSING,
        SCREEN_OVERLAY
    }

    /// <summary>
    /// An effect has one of three shapes, tested in this order by start, pause, setParam and
    /// getParam: a model, an overlay flag, or neither, which means a cross-fade.
    /// </summary>
    private class Effect
    {
        public PostProcessingModel model;
        public bool overlay;
        /// <summary>
        /// Only createCrossFadeEffect sets this; it is the tween's duration in seconds.
        /// </summary>
        public float crossFadeSeconds = -1f;
        /// <summary>
        /// Stays null until the first start, which is how start tells a first play from a resume.
        /// </summary>
        public Tweener crossFade;
    }

    private Camera _baseCamera;
    private Camera _clipCamera;
    private GameObject _gameObject;
    private Dictionary<int, Effect> _effects = new Dictionary<int, Effect>();
    // The components this manager added to the base camera, its own profile and the camera's own.
    private List<Component> _added = new List<Component>();
    /// <summary>
    /// _profile is the copy shown on the camera; _cameraProfile is the camera's own profile,
    /// possibly null, kept so dispose can put it back.
    /// </summary>
    private PostProcessingProfile _profile;
    private PostProcessingProfile _cameraProfile;
    /// <summary>
    /// The last id handed out; it is pre-incremented, so the first id is 1 and an id is not reused
    /// by this manager after destroy.
    /// </summary>
    private int _nextId;

    public eSkyPlayerCameraEffectManager()
    {
    }

    /// <summary>
    /// A null clip camera is accepted; only cross-fades then fail, returning -1.
    /// </summary>
    public bool initialize(Camera baseCamera, Camera clipCamera)
    {
        if (baseCamera == null)
        {
            return false;
        }
        _baseCamera = baseCamera;
        _clipCamera = clipCamera;
        return true;
    }

    public Camera getMainCamera()
    {
        return _baseCamera;
    }

    public Camera getSecondCamera()
    {
        return _clipCamera;
    }

    private int add(Effect effect)
    {
        if (_baseCamera == null)
        {
            return -1;
        }
        // With _nextId at 0 the effect is stored under 1 and 1 is returned; the next call uses 2.
        _effects[++_nextId] = effect;
        return _nextId;
    }

    public int createBloomEffect()
    {
        // The stored model is the same instance the behaviour renders from the copied profile, so
        // setParam edits take effect directly; creating does not enable the model.
        return _baseCamera == null ? -1 : add(new Effect { model = getComponentPostProcessingBehaviour().profile.bloom });
    }

    public int createChromaticAberrationEffect()
    {
        return _baseCamera == null ? -1 : add(new Effect { model = getComponentPostProcessingBehaviour().profile.chromaticAberration });
    }

    public int createDepthOfFieldEffect()
    {
        return _baseCamera == null ? -1 : add(new Effect { model = getComponentPostProcessingBehaviour().profile.depthOfField });
    }

    public int createVignetteEffect()
    {
        return _baseCamera == null ? -1 : add(new Effect { model = getComponentPostProcessingBehaviour().profile.vignette });
    }

    public int createScreenOverlayEffect()
    {
        if (_baseCamera == null)
        {
            return -1;
        }
        // The overlay stays hidden until start, and this also turns off a ScreenOverlay the camera
        // already had.
        getComponentScreenOverlayBehaviour().enabled = false;
        return add(new Effect { overlay = true });
    }

    public int createCrossFadeEffect(float destroyTime)
    {
        // Unlike the others this needs the clip camera, not the base camera.
        return _clipCamera == null ? -1 : add(new Effect { crossFadeSeconds = destroyTime });
    }

    public bool start(int id)
    {
        Effect effect;
        if (!_effects.TryGetValue(id, out effect))
        {
            return false;
        }
        // start enables both the model and the behaviour, while pause disables only the model, so
        // other models stay rendered.
        if (effect.model != null)
        {
            effect.model.enabled = true;
            getComponentPostProcessingBehaviour().enabled = true;
        }
        else if (effect.overlay)
        {
            getComponentScreenOverlayBehaviour().enabled = true;
        }
        else if (effect.crossFade == null)
        {
            // The clip camera shows over the base camera until the fade's time is up.
            _clipCamera.enabled = true;
            // progress is only a value tweened from 0 to 1; the tween is used for its timing, and
            // completion runs destroy, which turns the clip camera off again.
            float progress = 0f;
            effect.crossFade = DOTween.To(() => progress, p => progress = p, 1f, effect.crossFadeSeconds)
                .OnComplete(() => destroy(id));
        }
        else
        {
            // A paused fade resumes from where it stopped instead of restarting.
            effect.crossFade.Play();
        }
        return true;
    }

    public bool pause(int id)
    {
        Effect effect;
        if (!_effects.TryGetValue(id, out effect))
        {
            return false;
        }
        if (effect.model != null)
        {
            effect.model.enabled = false;
        }
        else if (effect.overlay)
        {
            getComponentScreenOverlayBehaviour().enabled = false;
        }
        else if (effect.crossFade != null)
        {
            effect.crossFade.Pause();
        }
        return true;
    }

    public bool destroy(int id)
    {
        Effect effect;
        if (!_effects.TryGetValue(id, out effect))
        {
            return false;
        }
        // Pausing first turns off the model or overlay; a destroyed model effect therefore stays
        // disabled in the profile.
        pause(id);
        if (effect.crossFade != null)
        {
            effect.crossFade.Kill();
            // Runs only if the fade was started; an unstarted cross-fade never enabled the clip
            // camera.
            _clipCamera.enabled = false;
        }
        _effects.Remove(id);
        return true;
    }

    /// <summary>
    /// Returns false for an unknown id, a null param, or a param of the wrong kind; for example a
    /// bloom param sent to a depth-of-field id changes nothing and returns false.
    /// </summary>
    public bool setParam(int id, eSkyPlayerCameraEffectParamBase param)
    {
        Effect effect;
        if (!_effects.TryGetValue(id, out effect) || param == null)
        {
            return false;
        }
        if (effect.model is BloomModel && param is eSkyPlayerCameraEffectBloomParam)
        {
            BloomModel model = (BloomModel)effect.model;
            eSkyPlayerCameraEffectBloomParam p = (eSkyPlayerCameraEffectBloomParam)param;
            // Settings is a struct, so it is read, edited and assigned back; changing
            // model.settings.bloom in place would only change a copy.
            BloomModel.Settings settings = model.settings;
            settings.bloom.intensity = p.intensity;
            settings.bloom.threshold = p.threshold;
            settings.bloom.softKnee = p.softKnee;
            settings.bloom.radius = p.radius;
            settings.bloom.antiFlicker = p.antiFlicker;
            settings.lensDirt.intensity = p.lenDirtIntensity;
            settings.lensDirt.texture = p.lenDirtTexture;
            model.settings = settings;
            return true;
        }
        if (effect.model is ChromaticAberrationModel && param is eSkyPlayerCameraEffectChromaticAberrationParam)
        {
            ChromaticAberrationModel model = (ChromaticAberrationModel)effect.model;
            eSkyPlayerCameraEffectChromaticAberrationParam p = (eSkyPlayerCameraEffectChromaticAberrationParam)param;
            ChromaticAberrationModel.Settings settings = model.settings;
            settings.spectralTexture = p.spectralTexture;
            settings.intensity = p.intensity;
            model.settings = settings;
            return true;
        }
        if (effect.model is DepthOfFieldModel && param is eSkyPlayerCameraEffectDepthOfFieldParam)
        {
            DepthOfFieldModel model = (DepthOfFieldModel)effect.model;
            eSkyPlayerCameraEffectDepthOfFieldParam p = (eSkyPlayerCameraEffectDepthOfFieldParam)param;
            DepthOfFieldModel.Settings settings = model.settings;
            settings.focusDistance = p.focusDistance;
            settings.aperture = p.aperture;
            settings.focalLength = p.focalLength;
            settings.useCameraFov = p.useCameraFov;
            // The int is cast straight to the enum with no range check, so callers must pass a
            // defined kernel size value.
            settings.kernelSize = (DepthOfFieldModel.KernelSize)p.kernelSize;
            model.settings = settings;
            return true;
        }
        if (effect.overlay && param is eSkyPlayerCameraEffectScreenOverlayParam)
        {
            // Writes into the shared ScreenOverlay, so every overlay effect sees these values.
            ScreenOverlay overlay = getComponentScreenOverlayBehaviour();
            eSkyPlayerCameraEffectScreenOverlayParam p = (eSkyPlayerCameraEffectScreenOverlayParam)param;
            overlay.blendMode = (ScreenOverlay.OverlayBlendMode)p.blendMode;
            overlay.intensity = p.intensity;
            overlay.texture = p.texture;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns a new snapshot each call, and editing it changes nothing until it is passed to
    /// setParam. Unknown ids, vignette effects and cross-fades give null.
    /// </summary>
    public eSkyPlayerCameraEffectParamBase getParam(int id)
    {
        Effect effect;
        if (!_effects.TryGetValue(id, out effect))
        {
            return null;
        }
        if (effect.model is BloomModel)
        {
            BloomModel.Settings s = ((BloomModel)effect.model).settings;
            return new eSkyPlayerCameraEffectBloomParam
            {
                intensity = s.bloom.intensity, threshold = s.bloom.threshold, softKnee = s.bloom.softKnee, radius = s.bloom.radius,
                antiFlicker = s.bloom.antiFlicker, lenDirtIntensity = s.lensDirt.intensity, lenDirtTexture = s.lensDirt.texture,
            };
        }
        if (effect.model is ChromaticAberrationModel)
        {
            ChromaticAberrationModel.Settings s = ((ChromaticAberrationModel)effect.model).settings;
            return new eSkyPlayerCameraEffectChromaticAberrationParam { spectralTexture = s.spectralTexture, intensity = s.intensity };
        }
        if (effect.model is DepthOfFieldModel)
        {
            DepthOfFieldModel.Settings s = ((DepthOfFieldModel)effect.model).settings;
            return new eSkyPlayerCameraEffectDepthOfFieldParam
            {
                focusDistance = s.focusDistance, aperture = s.aperture, focalLength = s.focalLength,
                useCameraFov = s.useCameraFov, kernelSize = (int)s.kernelSize,
            };
        }
        if (effect.overlay)
        {
            ScreenOverlay overlay = getComponentScreenOverlayBehaviour();
            return new eSkyPlayerCameraEffectScreenOverlayParam { blendMode = (int)overlay.blendMode, intensity = overlay.intensity, texture = overlay.texture };
        }
        return null;
    }

    /// <summary>
    /// The base camera's PostProcessingBehaviour (added when missing), showing the manager's own
    /// profile: a copy of the camera's profile, so that a preset's profile is left as it was.
    /// </summary>
    public PostProcessingBehaviour getComponentPostProcessingBehaviour()
    {
        PostProcessingBehaviour behaviour = getOrAddComponent<PostProcessingBehaviour>();
        // The copy is made once per manager; later calls only install it again.
        if (_profile == null)
        {
            _cameraProfile = behaviour.profile;
            // Instantiate copies the profile asset, so edits go to the copy. With no camera
            // profile, an empty new profile is used.
            _profile = _cameraProfile != null ? UnityEngine.Object.Instantiate(_cameraProfile) : ScriptableObject.CreateInstance<PostProcessingProfile>();
        }
        // This is reassigned on every call, so a profile set on the behaviour elsewhere is
        // replaced by the manager's copy.
        behaviour.profile = _profile;
        return behaviour;
    }

    public ScreenOverlay getComponentScreenOverlayBehaviour()
    {
        return getOrAddComponent<ScreenOverlay>();
    }

    /// <summary>
    /// The base camera's component of that type; one the manager adds is recorded for release.
    /// </summary>
    private T getOrAddComponent<T>() where T : Component
    {
        T component = _baseCamera.GetComponent<T>();
        if (component == null)
        {
            component = _baseCamera.gameObject.AddComponent<T>();
            // Only components added here are recorded; components the camera already had are never
            // removed by releaseAdditionalComponent.
            _added.Add(component);
        }
        return component;
    }

    /// <summary>
    /// addComponent and removeComponent bypass _added. removeComponent destroys whatever component
    /// of that type exists, even one the camera had before.
    /// </summary>
    public Component addComponent(Type componentType)
    {
        return _baseCamera.gameObject.AddComponent(componentType);
    }

    public void removeComponent(Type componentType)
    {
        Component component = _baseCamera.GetComponent(componentType);
        if (component != null)
        {
            UnityEngine.Object.Destroy(component);
        }
    }

    /// <summary>
    /// Removes the component of that type only where this manager added it.
    /// </summary>
    public void releaseAdditionalComponent(ADDITIONAL_COMPONENT_TYPE type)
    {
        Type componentType = type == ADDITIONAL_COMPONENT_TYPE.POST_PROCESSING ? typeof(PostProcessingBehaviour) : typeof(ScreenOverlay);
        // Matches the exact type, so a subclass does not match. Null entries, which include
        // destroyed components, are skipped.
        Component component = _added.Find(c => c != null && c.GetType() == componentType);
        if (component != null)
        {
            _added.Remove(component);
            UnityEngine.Object.Destroy(component);
        }
    }

    /// <summary>
    /// The object the manager's own parts live under.
    /// </summary>
    public void creatGameObject()
    {
        // Creates the object at most once per manager; dispose destroys it.
        if (_gameObject == null)
        {
            _gameObject = new GameObject("eSkyPlayerCameraEffectManager");
        }
    }

    public void dispose()
    {
        // Copies the keys first, because destroy removes entries and changing the dictionary while
        // enumerating it would throw.
        foreach (int id in new List<int>(_effects.Keys))
        {
            destroy(id);
        }
        if (_baseCamera != null)
        {
            releaseAdditionalComponent(ADDITIONAL_COMPONENT_TYPE.POST_PROCESSING);
            releaseAdditionalComponent(ADDITIONAL_COMPONENT_TYPE.SCREEN_OVERLAY);
            PostProcessingBehaviour behaviour = _baseCamera.GetComponent<PostProcessingBehaviour>();
            // The camera's profile is restored only while the behaviour still shows the manager's
            // copy; a profile set by someone else is left alone.
            if (behaviour != null && behaviour.profile == _profile)
            {
                behaviour.profile = _cameraProfile;
            }
        }
        if (_gameObject != null)
        {
            UnityEngine.Object.Destroy(_gameObject);
        }
        // After this, every create method returns -1 until initialize is called again.
        _baseCamera = null;
        _clipCamera = null;
    }
}
