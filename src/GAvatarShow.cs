/*
 * Renders a 3D avatar into a FairyGUI graph: it hosts an Image in the holder, and while that image
 * is on stage it owns a camera, an avatar container and an optional background mesh under a shared
 * scene root, rendering the camera into a RenderTexture shown by the image. All instances share
 * static lists of used layers and slots so each on-stage show gets its own culling layer and scene
 * offset. Going on stage allocates layer, slot, objects and texture, calls loadAvatar and
 * registers a per-update render; leaving the stage releases them and calls unloadAvatar with an
 * optional flag.
 */
using FairyGUI;
using FairyGUI.Utils;

using UnityEngine;
using UnityEngine.Rendering;

using System;
using System.Collections.Generic;

public class GAvatarShow : IDisposable
{
    /// <summary>
    /// Lowest layer handed out to a show.
    /// </summary>
    public static int firstLayer = 20;
    /// <summary>
    /// Spacing between slot positions and the base offset added to every show's position.
    /// </summary>
    public static Vector3 positionOffset = Vector3.one * 100;

    public Action loadAvatar;
    public Action<bool> unloadAvatar;
    //------------------------internal-----------------------

    static Transform _root;
    /// <summary>
    /// Layers held by shows currently on stage, shared by all instances.
    /// </summary>
    static List<int> _usedLayers = new List<int>();
    /// <summary>
    /// Slots held by shows currently on stage, shared by all instances.
    /// </summary>
    static List<int> _usedSlots = new List<int>();

    /// <summary>
    /// Exponent for the texture's sample count: 1 gives 1 &lt;&lt; 1 = 2 samples.
    /// </summary>
    int _antiAliasing = 1;
    RenderTexture _renderTexture;

    Camera _camera;

    Image _image;
    GObject _bgImage1;
    GObject _bgImage2;

    Transform _displayObject;
    Transform _avatarRoot;
    Transform _background;

    int _width;
    int _height;

    /// <summary>
    /// When true, the show takes firstLayer even if another show already uses it.
    /// </summary>
    bool _lockLayer;
    int _layer;
    int _slot;
    Vector3 _position = Vector3.zero;
    /// <summary>
    /// Scales the render texture resolution relative to the on-screen size.
    /// </summary>
    float _sizeRatio;
    bool _disposed;

    public GAvatarShow()
    {
       
    }

    public GAvatarShow(GGraph holder)
    {
        CreateGAvatarShow(holder);
    }

    public GAvatarShow(GGraph holder, bool lockLayer)
    {
        CreateGAvatarShow(holder, lockLayer);
    }

    public GAvatarShow(GGraph holder, GObject image)
    {
        CreateGAvatarShow(holder, image);
    }

    public GAvatarShow(GGraph holder, GObject image, bool lockLayer)
    {
        CreateGAvatarShow(holder, image, lockLayer);
    }

    public GAvatarShow(GGraph holder, GObject image1, GObject image2)
    {
        CreateGAvatarShow(holder, image1, image2);
    }

    public GAvatarShow(GGraph holder, GObject image1, GObject image2, bool lockLayer)
    {
        CreateGAvatarShow(holder, image1, image2, lockLayer);
    }

    public Camera camera
    {
        get { return _camera; }
    }
    // Destructor
    ~GAvatarShow()
    {
        // From the finalizer only the disposed flag is set; no Unity objects are touched.
        Dispose(false);
    }

    // Implementation of Dispose
    private void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Detaches the image from its graph so the graph no longer shows this render.
                if (_image != null)
                {
                    var graph = _image.gOwner as GGraph;
                    if (graph != null)
                        graph.SetNativeObject(null);
                    _image = null;
                }
                // The root is shared, so it is destroyed only once no show has children under it.
                if (_root != null && _root.childCount == 0)
                {
                    GameObject.Destroy(_root.gameObject);
                    _root = null;
                }
            }

            _disposed = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Take yourself off the Finalization queue 
        // to prevent finalization code for this object
        // from executing a second time.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Each overload fills defaults (lockLayer true, no backgrounds, sizeRatio 1, antiAliasing 1)
    /// and funnels into the six-argument version.
    /// </summary>
    public void CreateGAvatarShow(GGraph holder)
    {
        CreateGAvatarShow(holder, true);
    }
    public void CreateGAvatarShow(GGraph holder, bool lockLayer)
    {
        CreateGAvatarShow(holder, null, null, lockLayer);
    }

    public void CreateGAvatarShow(GGraph holder, GObject image)
    {
        CreateGAvatarShow(holder, image, true);
    }

    public void CreateGAvatarShow(GGraph holder, float sizeRatio)
    {
        CreateGAvatarShow(holder, sizeRatio, 1);
    }

    public void CreateGAvatarShow(GGraph holder, GObject image, float sizeRatio)
    {
        CreateGAvatarShow(holder, image, null, true, sizeRatio);
    }

    public void CreateGAvatarShow(GGraph holder, GObject image, bool lockLayer)
    {
        CreateGAvatarShow(holder, image, null, lockLayer);
    }

    public void CreateGAvatarShow(GGraph holder, GObject bgImage1, GObject bgImage2)
    {
        CreateGAvatarShow(holder, bgImage1, bgImage2, true);
    }

    public void CreateGAvatarShow(GGraph holder, float sizeRatio, int antiAliasing)
    {
        CreateGAvatarShow(holder, null, null, true, sizeRatio, antiAliasing);
    }

    public void CreateGAvatarShow(GGraph holder, GObject bgImage1, GObject bgImage2, bool lockLayer)
    {
        CreateGAvatarShow(holder, bgImage1, bgImage2, lockLayer, 1, 1);
    }

    public void CreateGAvatarShow(GGraph holder, GObject image, float sizeRatio, int antiAliasing)
    {
        CreateGAvatarShow(holder, image, null, true, sizeRatio, antiAliasing);
    }

    public void CreateGAvatarShow(GGraph holder, GObject bgImage1, GObject bgImage2, bool lockLayer, float sizeRatio)
    {
        CreateGAvatarShow(holder, bgImage1, bgImage2, lockLayer, sizeRatio, 1);
    }

    /// <summary>
    /// Whatever lockLayer is passed, it is overwritten with false just below, so every show
    /// searches for a free layer.
    /// </summary>
    public void CreateGAvatarShow(GGraph holder, GObject bgImage1, GObject bgImage2, bool lockLayer, float sizeRatio, int antiAliasing)
    {
        //暂时先去掉上层显示
        lockLayer = false;
        _width = (int)holder.width;
        _height = (int)holder.height;
        _bgImage1 = bgImage1;
        _bgImage2 = bgImage2;
        _lockLayer = lockLayer;
        _sizeRatio = sizeRatio;
        _antiAliasing = antiAliasing;

        _image = new Image();
        _image.SetSize(_width, _height);
        _image.touchDisabled = false;
        holder.SetNativeObject(_image);
        // The shared root is created by the first show and reused by later ones.
        if (_root == null)
            _root = new GameObject("AvatarShowRoot").transform;

        _image.onAddedToStage.Add(OnAddedToStage);
        _image.onRemovedFromStage.Add(OnRemoveFromStage);
        // If the image is already on stage the event will not fire, so setup runs now.
        if (_image.stage != null)
            OnAddedToStage();
    }

    /// <summary>
    /// Keeps the avatar's local transform under the container and moves its whole hierarchy to this
    /// show's layer so only this camera sees it; the container exists only while on stage.
    /// </summary>
    public void SetAvatar(GameObject avatar)
    {
        Transform go = avatar.transform;
        go.SetParent(_avatarRoot, false);
        SetLayer(go);
    }

    /// <summary>
    /// Rebuilds the background mesh with the new images and renders at once instead of waiting for
    /// the next update; needs the camera, so the show must be on stage.
    /// </summary>
    public void ChangeBackground(GObject bgImage1, GObject bgImage2)
    {
        _bgImage1 = bgImage1;
        _bgImage2 = bgImage2;

        if (_background != null)
        {
            GameObject.Destroy(_background.gameObject);
            _background = null;
        }
        CreateBackground(bgImage1, bgImage2);

        Render();
    }

    /// <summary>
    /// Example: with 20 and 21 in use an unlocked show gets 22; a locked show keeps 20 and shares
    /// it.
    /// </summary>
    void CalculateLayer()
    {
        _layer = firstLayer;
        if (!_lockLayer)
        {
            while (_usedLayers.Contains(_layer))
            {
                _layer++;
            }
        }
        if (!_usedLayers.Contains(_layer))
            _usedLayers.Add(_layer);
    }

    /// <summary>
    /// Takes the first free slot from the current value and turns it into an offset: slot 1 gives
    /// +1 * offset, slot 2 gives -1 *, slot 3 gives +2 *, slot 4 gives -2 *; slot 0 leaves the
    /// position unchanged.
    /// </summary>
    void CalculatePosition()
    {
        while (_usedSlots.Contains(_slot))
        {
            _slot++;
        }
        _usedSlots.Add(_slot);

        if (_slot > 0)
        {
            int u = (_slot - 1) / 2;
            int v = (_slot - 1) % 2;

            _position = (1 - v * 2) * (u + 1) * positionOffset;
        }
    }
    void CreateDisplayObjects()
    {
        _displayObject = new GameObject("AvatarShow").transform;
        _displayObject.SetParent(_root, false);
        // With the default offset of 100 on each axis, slot 0 sits at 100, slot 1 at 200, slot 2
        // at 0 and slot 3 at 300.
        _displayObject.transform.position = _position + positionOffset;

        //Create camera
        Transform cameraObject = new GameObject("Camera").transform;
        cameraObject.SetParent(_displayObject, false);
        _camera = cameraObject.gameObject.AddComponent<Camera>();
        _camera.fieldOfView = 30;
        _camera.nearClipPlane = 0.3f;
        _camera.farClipPlane = 20f;
        // The camera draws only this show's layer, e.g. layer 22 sets bit 22.
        _camera.cullingMask = 1 << _layer;
        _camera.clearFlags = CameraClearFlags.SolidColor;
        // Transparent clear colour lets the UI behind show through when there is no background.
        _camera.backgroundColor = new Color(0, 0, 0, 0);
        _camera.allowHDR = false;
    

        //创建角色容器
        _avatarRoot = new GameObject("Avatar").transform;
        _avatarRoot.SetParent(_displayObject, false);

        //Create background
        if (_bgImage1 != null)
        {
            CreateBackground(_bgImage1, _bgImage2);
        }
    }

    void DestroyDisplayObjects()
    {
        GameObject.Destroy(_displayObject.gameObject);
    }

    void CreateAvatar()
    {
        if (loadAvatar != null)
            loadAvatar();
    }

    void DestroyAvatar(bool dispose)
    {
        if (unloadAvatar != null)
            unloadAvatar(dispose);
    }
    void CreateBackground(GObject image1, GObject image2)
    {
        Image img1 = image1.displayObject as Image;
        Image img2 = image2 != null ? image2.displayObject as Image : null;

        // For a loader the inner image is used, since its displayObject is not the Image itself.
        if (image1 is GLoader)
            img1 = (image1 as GLoader).image;
        if (image2 is GLoader)
            img2 = (image2 as GLoader).image;

        if (_background == null)
        {
            _background = new GameObject("background").transform;
            _background.SetParent(_camera.transform, false);
            Vector3 pos = _background.localPosition;
            // Places the background at the far clip plane, behind the avatar.
            pos.z = _camera.farClipPlane;
            _background.localPosition = pos;
        }

        //Update mesh
        Mesh mesh = new Mesh();

        Rect rect = _image.TransformRect(new Rect(0, 0, _width, _height), img1);
        img1.PrintTo(mesh, rect);
        Vector2[] uv2 = mesh.uv;
        if (img2 != null)
        {
            rect = _image.TransformRect(new Rect(0, 0, _width, _height), img2);
            img2.PrintTo(mesh, rect);
            // With a second image, its UVs go into uv2 and the first image's UVs are put back into
            // uv, so one mesh carries both texture coordinates.
            mesh.uv2 = mesh.uv;
            mesh.uv = uv2;
        }

        Vector2[] uv3 = new Vector2[uv2.Length];
        ToolSet.uvLerp(uv2, uv3, 0, 1);
        int vertCount = uv3.Length;
        Vector3[] vertices = mesh.vertices;
        for (int i = 0; i < vertCount; i++)
        {
            Vector2 v = uv3[i];
            // Each normalized coordinate c becomes 2c - 1, e.g. 0 gives -1, 0.5 gives 0 and 1
            // gives 1.
            vertices[i] = new Vector3(v.x * 2 - 1, v.y * 2 - 1);
        }
        mesh.vertices = vertices;

        MeshFilter mf = _background.gameObject.GetComponent<MeshFilter>();
        if (mf == null)
            mf = _background.gameObject.AddComponent<MeshFilter>();
        mf.mesh = mesh;

        MeshRenderer mr = _background.gameObject.GetComponent<MeshRenderer>();
        if (mr == null)
            mr = _background.gameObject.AddComponent<MeshRenderer>();
        mr.shadowCastingMode = ShadowCastingMode.Off;
        mr.receiveShadows = false;
        Shader shader = Shader.Find("Game/FullScreen");
        Material material = new Material(shader);
        material.mainTexture = img1.texture.nativeTexture;
        if (img2 != null)
            material.SetTexture("_Tex2", img2.texture.nativeTexture);
        mr.material = material;

        SetLayer(_background);
    }

    void CreateRenderTexture()
    {
        // Sizes the texture in stage coordinates so it matches the holder's on-screen pixels.
        Vector2 sizeInStage = GRoot.inst.LocalToGlobal(new Vector2(_width, _height));
        _renderTexture = CreateTexture((int)sizeInStage.x, (int)sizeInStage.y);
        _image.texture = new NTexture(_renderTexture);
        // A background fills the texture, so the opaque image shader is used; without one the
        // transparent shader keeps the clear alpha.
        _image.shader = _bgImage1 == null ? "FairyGUI/Image" : "FairyGUI/Image (Opaque)";
    }

    void DestroyRenderTexture()
    {
        if (_renderTexture != null)
        {
            GameObject.Destroy(_renderTexture);
            _renderTexture = null;
            _image.texture = null;
        }
    }

    RenderTexture CreateTexture(int width, int height)
    {
        // Example: a 300x400 stage size with sizeRatio 0.5 gives a 150x200 texture with a 24-bit
        // depth buffer.
        RenderTexture tex = new RenderTexture((int)(width * _sizeRatio), (int)(height * _sizeRatio), 24, RenderTextureFormat.ARGB32);
        tex.antiAliasing = 1 << _antiAliasing;
        tex.filterMode = FilterMode.Bilinear;
        tex.anisoLevel = 0;
        tex.useMipMap = false;
        return tex;
    }

    /// <summary>
    /// Layer and slot come first because the camera mask and position use them, and the texture
    /// must exist before the first Render.
    /// </summary>
    void OnAddedToStage()
    {
        CalculateLayer();
        CalculatePosition();
        CreateDisplayObjects();
        CreateRenderTexture();

        CreateAvatar();
        Render();
        Timers.inst.AddUpdate(Render);
    }

    /// <summary>
    /// context.data may carry a bool passed on to unloadAvatar; any other value leaves it false.
    /// </summary>
    void OnRemoveFromStage(EventContext context)
    {
        bool dispose = false;
        if (context.data != null)
        {
            try
            {
                dispose = (bool)context.data;
            }
            catch
            {
            }
        }

        DestroyRenderTexture();
        DestroyAvatar(dispose);
        DestroyDisplayObjects();
        // Frees the layer and slot so later shows can reuse them.
        _usedLayers.Remove(_layer);
        _usedSlots.Remove(_slot);

        Timers.inst.Remove(Render);
    }

    /// <summary>
    /// Clears the target texture's colour and depth to transparent, renders the camera into it, and
    /// restores the previously active render texture; the unused parameter matches the Timers
    /// callback.
    /// </summary>
    void Render(object param = null)
    {
        _camera.targetTexture = _renderTexture;
        var oldrt = RenderTexture.active;  
        RenderTexture.active = _renderTexture;
        GL.Clear(true, true, Color.clear);
        _camera.Render();  
        RenderTexture.active = oldrt;
    }

    void SetLayer(Transform root)
    {
        // The true argument includes inactive children, and the list includes the root itself.
        Transform[] children = root.GetComponentsInChildren<Transform>(true);
        foreach (Transform transform in children)
            transform.gameObject.layer = _layer;
    }
}
