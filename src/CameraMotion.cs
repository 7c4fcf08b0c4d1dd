/*
 * Runs a cross-fade between two camera rigs by rendering each rig into its own texture and showing
 * both textures on quads seen by one extra camera. Awake finds three child rigs (cameras,
 * camerasTo, camerasDefault), creates the quad camera and fade meshes, turns cross-fade off and
 * copies the default cameras' settings onto the other two rigs. Start then sizes the render
 * textures. ShowCrossFade switches between drawing the default rig directly and drawing the two
 * textured quads, rebuilding the active camera list each time. ShowPlayerCamera sets whether the
 * player layer gets its own camera or is drawn with the stage, and the registered callback
 * receives the active cameras after each change.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using System.Collections.Generic;
using System;

public class CameraMotion : MonoBehaviour
{

    public PostProcessingProfile profile;
    /// <summary>
    /// Render texture size. UpdateSize sets width to the aspect ratio times height, so height stays
    /// 576 and only width changes with each SetRatio call.
    /// </summary>
    private  int width = 1024;
    private  int height = 576;
    /// <summary>
    /// Target aspect ratio (width over height). It stays 1 until SetRatio is called, and Start
    /// applies it once.
    /// </summary>
    private  float _ratio = 1;
    /// <summary>
    /// Starts true so the ShowCrossFade(false, 0) call in CreateChilds gets past the early return
    /// and really switches everything to the default rig.
    /// </summary>
    private bool _isShowCrossFade = true;

    public enum TargetType
    { 
       StageAndPlayer,
       Stage,
       Player,
       CrossFade,
    }

    public MeshSizeFixed fadeMeshTo;
    public MeshSizeFixed fadeMeshFrom;

    private  RenderTexture _textureFadeTo;
    private  RenderTexture _textureFadeFrom;

    private const string CROSS_FADE_LAYER = "crossFade";
    private const string PLAYER_LAYER = "player";
    private const string STAGE_LAYER = "stage";

    void Awake()
    {
        CreateChilds();
    }

    void Start()
    {
        SetRatio(_ratio);
    }

    private void CreateChilds()
    {
        // Each mask is 2 to the power of the layer index, so layer 9 gives 512. A missing layer
        // name gives index -1, which truncates to 0.
        _playerLayer = (int)Mathf.Pow(2, LayerMask.NameToLayer(PLAYER_LAYER));
        _stageLayer = (int)Mathf.Pow(2, LayerMask.NameToLayer(STAGE_LAYER));
        _viewCameras = new List<Camera>();
        _activeCameras = new List<Camera>();

        var meshsCamera = new GameObject("meshsCamera");
        _meshCamera = meshsCamera.AddComponent<Camera>();

        _camerasRootFrom = transform.Find("cameras");
        _camerasRootTo = transform.Find("camerasTo");
        _camerasRootDefault = transform.Find("camerasDefault");

        // Inactive cameras are included too, since a rig may be switched off.
        _camerasFrom = _camerasRootFrom.GetComponentsInChildren<Camera>(true);
        _camerasTo = _camerasRootTo.GetComponentsInChildren<Camera>(true);
        _camerasDefault = _camerasRootDefault.GetComponentsInChildren<Camera>(true);

        _allCameras = new List<Camera>();
        _allCameras.AddRange(_camerasFrom);
        _allCameras.AddRange(_camerasTo);
        _allCameras.AddRange(_camerasDefault);

        // View cameras are the ones drawing to screen and so receive SetRect. The From and To
        // cameras draw into textures instead.
        _viewCameras.AddRange(_camerasDefault);
        _viewCameras.Add(_meshCamera);

        _shaders = new Shader[2];
        _shaders[0] = Shader.Find("Unlit/Texture");
        _shaders[1] = Shader.Find("Particles/Alpha Blended");

        // Highest depth among all rig cameras, so the quad camera can be placed one above it and
        // render last.
        float depth = 0;
        for (int i = 0; i < _allCameras.Count; i++)
        {
            depth = Math.Max(depth, _allCameras[i].depth);
        }

        fadeMeshTo = transform.Find("fadeMeshTo").gameObject.AddComponent<MeshSizeFixed>();
        fadeMeshFrom = transform.Find("fadeMeshFrom").gameObject.AddComponent<MeshSizeFixed>();


        _meshCamera.transform.parent = transform;
        // Clearing only depth keeps the colour already drawn. The quad camera sees only the
        // crossFade layer, which holds the two meshes.
        _meshCamera.clearFlags = CameraClearFlags.Depth;
        _meshCamera.cullingMask = (int)Mathf.Pow(2, LayerMask.NameToLayer(CROSS_FADE_LAYER));
        _meshCamera.depth = depth + 1;
        fadeMeshTo.gameObject.layer = LayerMask.NameToLayer(CROSS_FADE_LAYER);
        fadeMeshFrom.gameObject.layer = LayerMask.NameToLayer(CROSS_FADE_LAYER);
        fadeMeshTo.cam = _meshCamera;
        fadeMeshFrom.cam = _meshCamera;

        // The quad camera is created at the world origin facing +z, so the meshes sit one unit in
        // front of it. MeshSizeFixed uses that distance to fill the view.
        fadeMeshTo.transform.position = new Vector3(0, 0, 1);
        fadeMeshFrom.transform.position = new Vector3(0, 0, 1);


        // Needs the meshes, roots and shaders set up above. It switches to the default rig, which
        // also fills _activeCameras.
        ShowCrossFade(false, 0);
        ResetCamera();

    }

    /// <summary>
    /// Points every From camera at the From texture and every To camera at the To texture. It hands
    /// the same textures to the matching fade meshes, so each quad shows what its rig renders.
    /// </summary>
    private void BindCrossFadeTexture()
    {

        for (int i = 0; i < _camerasFrom.Length; i++)
        {
            _camerasFrom[i].targetTexture = _textureFadeFrom;
        }
        for (int i = 0; i < _camerasTo.Length; i++)
        {
            _camerasTo[i].targetTexture = _textureFadeTo;
        }

        fadeMeshFrom.setTexture(_textureFadeFrom);
        fadeMeshTo.setTexture(_textureFadeTo);
    }

    private void UpdateSize()
    {
        // newRatio * width works out to _ratio * height. With width 1024, height 576 and _ratio 1,
        // newRatio is 0.5625 and width becomes 576.
        float newRatio = _ratio / (1.0f * width/height);
        width = (int)(newRatio * width);
        fadeMeshFrom.setRatio( 1.0f * width / height );
        fadeMeshTo.setRatio( 1.0f * width / height);
        // Cameras still point at the old textures, so those are released first. New ones are then
        // created at the new width and rebound.
        clear();
        _textureFadeTo = new RenderTexture(width, height,24, RenderTextureFormat.ARGB32);
        _textureFadeFrom = new RenderTexture(width,height,24, RenderTextureFormat.ARGB32);
        BindCrossFadeTexture();
    }

    /// <summary>
    /// Copies each default camera's world position and rotation to the From and To cameras with the
    /// same index. Both rigs need at least as many cameras as the default rig.
    /// </summary>
    private void UpdateAngle()
    {
        for (int i = 0; i < _camerasDefault.Length; i++)
        {
            Camera cameraFrom = _camerasFrom[i];
            Camera cameraTo = _camerasTo[i];
            cameraFrom.transform.position = _camerasDefault[i].transform.position;
            cameraTo.transform.position = _camerasDefault[i].transform.position;
            cameraFrom.transform.rotation = _camerasDefault[i].transform.rotation;
            cameraTo.transform.rotation = _camerasDefault[i].transform.rotation;
        }

    }

    private Rect _rect;

    public void SetRect(Rect rect)
    {
        _rect = rect;
        for (int i = 0; i < _viewCameras.Count; i++)
        {
            _viewCameras[i].rect = _rect;
        }
    }

    /// <summary>
    /// Only valid after Awake, because UpdateSize uses the fade meshes and camera arrays built in
    /// CreateChilds.
    /// </summary>
    public void SetRatio(float ratio)
    {
        this._ratio = ratio;

        UpdateSize();
        UpdateAngle();

    }


    Shader[] _shaders;

    /// <summary>
    /// Does nothing if the state is unchanged, so the shader is applied only on a real switch.
    /// shaderIndex must be 0 (Unlit/Texture) or 1 (Particles/Alpha Blended).
    /// </summary>
    public void ShowCrossFade(bool isShow, int shaderIndex)
    {
        if (_isShowCrossFade == isShow) return;
        _isShowCrossFade = isShow;
        fadeMeshTo.gameObject.SetActive(isShow);
        fadeMeshFrom.gameObject.SetActive(isShow);
        _camerasRootTo.gameObject.SetActive(isShow);
        _camerasRootFrom.gameObject.SetActive(isShow);
        _camerasRootDefault.gameObject.SetActive(isShow? false : true);
        _meshCamera.gameObject.SetActive(isShow);

        fadeMeshTo.setShader(_shaders[shaderIndex]);
        fadeMeshFrom.setShader(_shaders[shaderIndex]);

        resetActiveCamera(isShow);
    }


    /// <summary>
    /// For each index, sets the From and To cameras to the default camera's clear flags, culling
    /// mask and depth. It also copies any skybox material, so both rigs render like the default
    /// rig.
    /// </summary>
    public void ResetCamera()
    {
        for (int i = 0; i < _camerasDefault.Length; i++)
        {
            _camerasFrom[i].clearFlags = _camerasTo[i].clearFlags = _camerasDefault[i].clearFlags;
            _camerasFrom[i].cullingMask = _camerasTo[i].cullingMask = _camerasDefault[i].cullingMask;
            _camerasFrom[i].depth = _camerasTo[i].depth = _camerasDefault[i].depth;
            Skybox skybox;
            if ( (skybox = _camerasDefault[i].GetComponent<Skybox>()) != null)
            {
                _camerasTo[i].gameObject.AddComponent<Skybox>().material = skybox.material;
                _camerasFrom[i].gameObject.AddComponent<Skybox>().material = skybox.material;
            }

        }
    }

    private bool _isShowPlayerCamera = false;

    /// <summary>
    /// Skips unchanged requests. Otherwise it reapplies the layer split to the current active
    /// cameras.
    /// </summary>
    public void ShowPlayerCamera(bool isShow)
    {
        if (isShow == _isShowPlayerCamera) return;
        _isShowPlayerCamera = isShow;
        activePlayerCamera(_isShowPlayerCamera);
    }

    /// <summary>
    /// A camera whose mask is exactly the player bit is the dedicated player camera and is turned
    /// on or off. Every other active camera draws the stage alone while that camera is on, and
    /// stage plus player while it is off, so the player is drawn once.
    /// </summary>
    private void activePlayerCamera(bool isShow)
    {
        for (int i = 0; i < _activeCameras.Count; i++)
        {
            if (_activeCameras[i].cullingMask == _playerLayer)
            {
                _activeCameras[i].gameObject.SetActive(isShow);
            }
            else
            {
                _activeCameras[i].cullingMask = isShow ? _stageLayer : _stageLayer | _playerLayer;
            }
        }

        if (_cameraChangeCallback != null)
        {
            _cameraChangeCallback(_activeCameras.ToArray());
        }
    }

    /// <summary>
    /// Entering cross-fade, the From rig takes the default rig's pose so the fade starts from the
    /// current view. Leaving it, the default rig takes the To rig's pose so the view continues
    /// where the fade ended. The player-camera state is then reapplied to the new list.
    /// </summary>
    private void resetActiveCamera(bool isCrossFade)
    {
        _activeCameras.Clear();
        if (isCrossFade)
        {
            _activeCameras.AddRange(_camerasFrom);
            _activeCameras.AddRange(_camerasTo);
            _camerasRootFrom.eulerAngles = _camerasRootDefault.eulerAngles;
            _camerasRootFrom.position = _camerasRootDefault.position;
        }
        else
        {
            _activeCameras.AddRange(_camerasDefault);
            _camerasRootDefault.eulerAngles = _camerasRootTo.eulerAngles;
            _camerasRootDefault.position = _camerasRootTo.position;
        }

        activePlayerCamera(_isShowPlayerCamera);
    }

    public Transform GetCamerasRootDefault()
    {
        return _camerasRootDefault;
    }

    public Transform GetCamerasRootFrom()
    {
        return _camerasRootFrom;
    }

    public Transform GetCamerasRootTo()
    {
        return _camerasRootTo;
    }

    /// <summary>
    /// CrossFade returns this component. The other types filter the active cameras by exact culling
    /// mask: stage-only or stage-plus-player for Stage, player-only for Player, and every active
    /// camera for StageAndPlayer.
    /// </summary>
    public Component[] GetTargets(TargetType type)
    {
        List<Component> res = new List<Component>();
        if (type == TargetType.CrossFade)
        {
            res.Add(this);
            return res.ToArray();
        }

        int both = _stageLayer | _playerLayer;

        if (type == TargetType.Stage)
        {
            for (int i = 0; i < _activeCameras.Count; i++)
            {
                if (_activeCameras[i].cullingMask == _stageLayer || _activeCameras[i].cullingMask == both)
                {
                    res.Add(_activeCameras[i]);
                }
            }
        }
        else if (type == TargetType.Player)
        {
            for (int i = 0; i < _activeCameras.Count; i++)
            {
                if (_activeCameras[i].cullingMask == _playerLayer)
                {
                    res.Add(_activeCameras[i]);
                }
            }
        }
        else if(type == TargetType.StageAndPlayer)
        {
            for (int i = 0; i < _activeCameras.Count; i++)
            {
                res.Add(_activeCameras[i]);
            }
        }

        return res.ToArray();
    }

    /// <summary>
    /// Holds a single callback, so a later call replaces the earlier one.
    /// </summary>
    public void AddCameraChangeCallback( Action<Array> callback)
    {
        _cameraChangeCallback = callback;
    }

    private Camera _meshCamera;
    private Camera[] _camerasFrom;
    private Camera[] _camerasTo;
    private Camera[] _camerasDefault;
    private List<Camera> _allCameras;
    private List<Camera> _viewCameras;
    private List<Camera> _activeCameras;
    private Transform _camerasRootTo;
    private Transform _camerasRootFrom;
    private Transform _camerasRootDefault;

    private Action<Array> _cameraChangeCallback;

    private int _playerLayer;
    private int _stageLayer;

    /// <summary>
    /// Both textures are created together in UpdateSize, so checking one covers both. The fields
    /// are set to null either way.
    /// </summary>
    private void clear()
    {
        if (_textureFadeTo != null)
        {
            _textureFadeFrom.Release();
            _textureFadeTo.Release();
            UnityEngine.GameObject.Destroy(_textureFadeTo);
            UnityEngine.GameObject.Destroy(_textureFadeFrom);
        }
        _textureFadeTo = null;
        _textureFadeFrom = null;
    }

    void OnDestroy()
    {
        clear();
    }

}
