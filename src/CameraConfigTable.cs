/*
 * Holds a serialized list of camera presets and applies one of them to a camera. Awake indexes the
 * list by id, so getConfig(int) works only after Awake, while getConfig(string) searches the list
 * by name. Each CameraConfig sets the camera's transform, culling mask and field of view and
 * switches a post-processing component on or off. It also widens or narrows the x range of its
 * movement bounds when the screen's aspect ratio differs from 2:1.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.PostProcessing;

public class CameraConfigTable : MonoBehaviour {

    [Serializable]
    public class CameraConfig
    {
        private const float defaultAspectRatio = 2f;

        public int id;
        public string name;
        public Vector3 position;
        public Vector3 rotation;
        public float fov = 40;
        public int cullingMask = 1536;
        public bool isUseExtendFov;
        public float fovExtend = 40;
        public float fovExtendRate = 1.5f;
        public string enterClipName;
        public string leaveClipName;
        public bool moveOpen;

        public bool horizontalMovable = true;
        public bool verticalMovable = true;
        public bool zoomMovable = true;

        public float touchSpeedX = 1;
        public float touchSpeedY = 1;
        public float touchSpeedZoom = 1;

        public Vector3 startBond = new Vector3(-27f, 5f, 50f);
        public Vector3 endBond = new Vector3(23f, 20f, 85f);
        public float zoomDValue = 30f;

        private float _aspectRatio = defaultAspectRatio;
        private Vector3 _formatStartBond;
        private Vector3 _formatEndBond;

        public bool imageEffect;
        public PostProcessingProfile imageEffectProfile;

        /// <summary>
        /// New configs start with post-processing switched off.
        /// </summary>
        public CameraConfig()
        {
            resetImageEffect();
        }

        public Vector3 formatStartBond
        {
            get
            {
                float currentAspect = Screen.width * 1.0f / Screen.height;
                if (currentAspect == defaultAspectRatio)
                {
                    return startBond;
                }

                // _aspectRatio starts at the default, so the first non-default aspect triggers a
                // computation; after that the bounds are recomputed only when the screen aspect
                // changes.
                if (_aspectRatio != currentAspect)
                {
                    calculateBoundXRange(currentAspect);
                    _aspectRatio = currentAspect;
                }
                return _formatStartBond;
            }
        }

        public Vector3 formatEndBond
        {
            get
            {
                float currentAspect = Screen.width * 1.0f / Screen.height;
                if (currentAspect == defaultAspectRatio)
                {
                    return endBond;
                }

                if (_aspectRatio != currentAspect)
                {
                    calculateBoundXRange(currentAspect);
                    _aspectRatio = currentAspect;
                }
                return _formatEndBond;
            }
        }

        /// <summary>
        /// Scales the x half-width around the centre by 1 + (2 - aspect) / 2; e.g. x bounds -27..23
        /// at 16:9 (1.778) give a ratio of 1.111 and -29.78..25.78, while at 2.5 they give 0.75 and
        /// -20.75..16.75. y and z are kept.
        /// </summary>
        private void calculateBoundXRange(float aspectRatio)
        {
            float x = (startBond.x + endBond.x) * 0.5f;
            float dx = (endBond.x - startBond.x) * 0.5f;
            float ratio = 1 + (defaultAspectRatio - aspectRatio) * 0.5f;
            _formatStartBond = startBond;
            _formatEndBond = endBond;
            _formatStartBond.x = x - dx * ratio;
            _formatEndBond.x = x + dx * ratio;

        }

        public void copyDataToCamera(Camera camera)
        {
            copyDataToCamera(camera, null);
        }

        /// <summary>
        /// The optional hook receives the same position and rotation as the camera.
        /// </summary>
        public void copyDataToCamera(Camera camera, Transform hook)
        {
            if (hook != null)
            {
                hook.position = position;
                hook.eulerAngles = rotation;
            }
            camera.transform.position = position;
            camera.transform.eulerAngles = rotation;
            camera.cullingMask = cullingMask;

            float screenAspect = Screen.width * 1.0f / Screen.height;

            // fovExtend is used only when isUseExtendFov is set and the screen aspect is at most
            // fovExtendRate; e.g. with rate 1.5 a 4:3 screen (1.33) gets fovExtend, while a 16:9
            // screen (1.78) gets fov.
            camera.fieldOfView = isUseExtendFov && fovExtendRate >= screenAspect ? fovExtend : fov;

            // With imageEffect on, a PostProcessingBehaviour is added if missing, enabled and
            // given imageEffectProfile; with it off, an existing component is only disabled and
            // none is added.
            if (imageEffect)
            {
                PostProcessingBehaviour postProcessing = camera.GetComponent<PostProcessingBehaviour>();

                if (postProcessing == null)
                {
                    postProcessing = camera.gameObject.AddComponent<PostProcessingBehaviour>();
                }

                postProcessing.enabled = true;

                _setImageEffect(postProcessing);
            }
            else
            {
                PostProcessingBehaviour postProcessing = camera.GetComponent<PostProcessingBehaviour>();
                if (postProcessing != null)
                {
                    postProcessing.enabled = false;
                }
            }
        }

        public void resetImageEffect()
        {
            imageEffect = false;
        }

        void _setImageEffect(PostProcessingBehaviour postProcessing)
        {
            postProcessing.profile = imageEffectProfile;
        }
    }

	[SerializeField]
    public List<CameraConfig> configlist = new List<CameraConfig>();
	private const string animationClipPath = "";
	
    public Action onEnterEnd;

    public Action onLeaveEnd;

    public Action onPlayEnd;

    private Dictionary<int,CameraConfig> configMapping = new Dictionary<int, CameraConfig>();
	void Awake() {
        _generateConfigMapping();
	}

    /// <summary>
    /// Throws KeyNotFoundException for an id with no config, while the name lookup returns null
    /// instead.
    /// </summary>
    public CameraConfig getConfig(int id)
    {
        return configMapping[id];
    }

    public CameraConfig getConfig(string name)
    {
        return configlist.Find(config => config.name == name);
    }

    /// <summary>
    /// Each end method invokes its Action field, which must be set beforehand.
    /// </summary>
    void _enterEnd() {
        onEnterEnd();
    }

    void _leaveEnd() {
        onLeaveEnd();
    }

    void _playEnd()
    {
        onPlayEnd();
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated key, so every id in configlist must be unique.
    /// </summary>
    void _generateConfigMapping()
    {
        foreach (CameraConfig config in configlist)
        {
            configMapping.Add(config.id, config);
        }
    }

}
