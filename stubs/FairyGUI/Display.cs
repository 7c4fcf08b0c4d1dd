// Stand-in for FairyGUI (a UI library drawn by the engine): the display objects under the GObjects
// (Image, MovieClip, containers), textures, the UIPainter component, wrappers for engine objects,
// graphs, lists, gears, loaders, windows, transitions and the typing effect. A plain stand-in:
// nothing is drawn; state is kept as the callers set it, and time-driven parts (movie clips,
// transitions, typing) advance with the engine's frame time.
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace FairyGUI
{
    public class NTexture
    {
        public NTexture(Texture texture) { nativeTexture = texture; }
        public Texture nativeTexture { get; private set; }
        public int width { get { return nativeTexture != null ? nativeTexture.width : 0; } }
        public int height { get { return nativeTexture != null ? nativeTexture.height : 0; } }
    }

    public class UpdateContext { }

    public class DisplayObject
    {
        EventListener _onAddedToStage, _onRemovedFromStage;
        public string name { get; set; }
        public Container parent { get; internal set; }
        public GameObject gameObject { get; protected set; }
        public bool visible { get; set; } = true;
        public bool touchable { get; set; } = true;
        public Vector2 size { get; set; }
        public void SetSize(float w, float h) { size = new Vector2(w, h); }
        /// <summary>The GObject this display object belongs to (a graph for a native object).</summary>
        public GObject gOwner { get; internal set; }
        public Stage stage { get { return gOwner != null && gOwner.onStage ? Stage.inst : null; } }
        public EventListener onAddedToStage { get { return _onAddedToStage ?? (_onAddedToStage = new EventListener(this, "onAddedToStage")); } }
        public EventListener onRemovedFromStage { get { return _onRemovedFromStage ?? (_onRemovedFromStage = new EventListener(this, "onRemovedFromStage")); } }
        internal void StageChanged(bool added) { if (added) _onAddedToStage?.Call(); else _onRemovedFromStage?.Call(); }
        /// <summary>A rect of this object's space in the target's space (no transforms here: the same rect).</summary>
        public Rect TransformRect(Rect rect, DisplayObject targetSpace) { return rect; }
        public virtual void Update(UpdateContext context) { }
        public virtual void Dispose() { }
    }

    public class Container : DisplayObject
    {
        readonly List<DisplayObject> children = new List<DisplayObject>();
        public int numChildren { get { return children.Count; } }
        public DisplayObject AddChild(DisplayObject child) { children.Add(child); child.parent = this; return child; }
        public void RemoveChild(DisplayObject child) { if (children.Remove(child)) child.parent = null; }
    }

    public enum FlipType { None, Horizontal, Vertical, Both }
    public enum FillMethod { None, Horizontal, Vertical, Radial90, Radial180, Radial360 }

    public class Image : DisplayObject
    {
        public Image() { }
        public Image(NTexture texture) { this.texture = texture; }
        public NTexture texture { get; set; }
        public string shader { get; set; } = "FairyGUI/Image";
        public Color color { get; set; } = Color.white;
        public bool touchDisabled { get; set; }
        public FlipType flip { get; set; }
        public FillMethod fillMethod { get; set; }
        public int fillOrigin { get; set; }
        public bool fillClockwise { get; set; }
        public float fillAmount { get; set; } = 1f;
        public Rect? scale9Grid { get; set; }
        public bool scaleByTile { get; set; }
        public int tileGridIndice { get; set; }
        public void SetNativeSize() { size = texture != null ? new Vector2(texture.width, texture.height) : Vector2.zero; }
        /// <summary>Writes the image's quad into the mesh: the rect's corners with UVs 0..1.</summary>
        public void PrintTo(Mesh mesh, Rect localRect)
        {
            // flip, fillMethod, fillAmount, scale9Grid, tiling and color take no part here. The
            // quad always covers the whole rect with the whole texture, while FairyGUI's Image
            // shapes its mesh by those settings.
            mesh.vertices = new[] { new Vector3(localRect.xMin, localRect.yMax), new Vector3(localRect.xMin, localRect.yMin), new Vector3(localRect.xMax, localRect.yMin), new Vector3(localRect.xMax, localRect.yMax) };
            mesh.uv = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) };
            mesh.triangles = new[] { 0, 1, 2, 2, 3, 0 };
        }
    }

    public enum PlayState { Reached, Playing }

    /// <summary>A frame-by-frame animation: Update advances currentFrame by the interval and each frame's addDelay.</summary>
    public class MovieClip : Image
    {
        public class Frame
        {
            public Rect rect;
            public float addDelay;
            public Rect uvRect;
            public bool rotated;
        }

        float elapsed;
        int start, end = -1, times, endAt = -1, played;
        bool reversed;

        public MovieClip() { onPlayEnd = new EventListener(this, "onPlayEnd"); }

        public float interval { get; set; } = 0.1f;
        public bool swing { get; set; }
        public float repeatDelay { get; set; }
        public int frameCount { get { return frames != null ? frames.Length : 0; } }
        public Frame[] frames { get; private set; }
        public PlayState playState { get; set; } = PlayState.Playing;
        public EventListener onPlayEnd { get; private set; }
        public bool playing { get; set; } = true;
        public int currentFrame { get; set; }

        public void SetData(NTexture texture, Frame[] frames, Rect boundsRect)
        {
            this.texture = texture;
            this.frames = frames;
            size = boundsRect.size;
            currentFrame = 0;
            elapsed = 0;
        }
        public void Clear() { frames = null; texture = null; currentFrame = 0; }
        public void SetPlaySettings() { SetPlaySettings(0, -1, 0, -1); }
        public void SetPlaySettings(int start, int end, int times, int endAt)
        {
            this.start = start; this.end = end; this.times = times; this.endAt = endAt;
            currentFrame = start;
            played = 0;
            reversed = false;
            playState = PlayState.Playing;
        }

        public override void Update(UpdateContext context)
        {
            if (!playing || frameCount == 0 || playState == PlayState.Reached) return;
            int last = end < 0 || end >= frameCount ? frameCount - 1 : end;
            elapsed += Time.deltaTime;
            float need = interval + frames[currentFrame].addDelay + (currentFrame == start && played > 0 ? repeatDelay : 0f);
            if (elapsed < need) return;
            elapsed -= need;
            int next = currentFrame + (reversed ? -1 : 1);
            if (next > last || next < start)
            {
                if (swing) { reversed = !reversed; next = currentFrame + (reversed ? -1 : 1); if (reversed) return; }
                else next = start;
                played++;
                if (times > 0 && played >= times)
                {
                    playState = PlayState.Reached;
                    currentFrame = endAt < 0 ? last : endAt;
                    onPlayEnd.Call();
                    return;
                }
            }
            currentFrame = Mathf.Clamp(next, 0, frameCount - 1);
        }
    }

    /// <summary>Puts an engine object into the UI tree.</summary>
    public class GoWrapper : DisplayObject
    {
        public GoWrapper(GameObject go) { wrapTarget = go; gameObject = go; }
        public GameObject wrapTarget { get; private set; }
    }

    /// <summary>A graph; a native display object set on it is on the stage while the graph is.</summary>
    public class GGraph : GObject
    {
        public DisplayObject nativeObject { get; private set; }
        public void SetNativeObject(DisplayObject obj)
        {
            if (nativeObject != null && onStage) nativeObject.StageChanged(false);
            nativeObject = obj;
            if (obj == null) return;
            obj.gOwner = this;
            if (onStage) obj.StageChanged(true);
        }
        internal override void StageChanged(bool added)
        {
            base.StageChanged(added);
            if (nativeObject != null) nativeObject.StageChanged(added);
        }
    }

    public class GList : GComponent
    {
        readonly List<int> selection = new List<int>();
        /// <summary>
        /// scrollItToView is ignored and nothing scrolls; in FairyGUI a true value scrolls the item
        /// into view.
        /// </summary>
        public void AddSelection(int index, bool scrollItToView) { if (!selection.Contains(index)) selection.Add(index); }
        public List<int> GetSelection() { return new List<int>(selection); }
        /// <summary>Without virtual items a child's index is its item index.</summary>
        public int ChildIndexToItemIndex(int index) { return index; }
    }

    public class GearXY
    {
        public float tweenTime = 0.3f;
        public float delay;
    }

    /// <summary>A component whose texture comes from a url; external urls go to LoadExternal.</summary>
    public class GLoader : GObject
    {
        string _url;
        readonly Image _image = new Image();
        public NTexture texture { get { return _image.texture; } private set { _image.texture = value; } }
        /// <summary>The image that shows the loaded texture.</summary>
        public Image image { get { return _image; } }
        public string url
        {
            get { return _url; }
            set
            {
                if (_url == value) return;
                if (texture != null) { FreeExternal(texture); texture = null; }
                _url = value;
                if (!string.IsNullOrEmpty(value) && !value.StartsWith(UIPackage.URL_PREFIX)) LoadExternal();
            }
        }
        /// <summary>
        /// Fails at once here, so an external url leaves no texture unless a subclass overrides
        /// this. FairyGUI's GLoader tries Resources.Load with the url and shows the texture when
        /// one is found.
        /// </summary>
        protected virtual void LoadExternal() { onExternalLoadFailed(); }
        protected virtual void FreeExternal(NTexture texture) { }
        protected void onExternalLoadSuccess(NTexture texture) { this.texture = texture; }
        protected void onExternalLoadFailed() { texture = null; }
        public override void Dispose() { url = null; base.Dispose(); }
    }

    public static class UIObjectFactory
    {
        internal static Func<GLoader> loaderCreator;
        internal static readonly Dictionary<string, GComponentCreator> extensions = new Dictionary<string, GComponentCreator>();
        public delegate GLoader GLoaderCreator();
        public delegate GComponent GComponentCreator();
        /// <summary>Makes UIPackage.CreateObject build the item at url ("ui://package/resource") with this class.</summary>
        public static void SetPackageItemExtension(string url, GComponentCreator creator) { extensions[url] = creator; }
        public static void SetLoaderExtension(GLoaderCreator creator) { loaderCreator = () => creator(); }
        public static GLoader NewLoader() { return loaderCreator != null ? loaderCreator() : new GLoader(); }
    }

    /// <summary>A window: Show adds it to GRoot, initialising it once and running the show animation; Hide runs the hide animation.</summary>
    public class Window : GComponent
    {
        bool inited;
        public GComponent contentPane { get; set; }
        public bool isShowing { get { return parent != null; } }

        public void Show()
        {
            GRoot.inst.AddChild(this);
            if (!inited) { inited = true; OnInit(); }
            DoShowAnimation();
        }
        public void Hide() { if (isShowing) DoHideAnimation(); }
        public void HideImmediately() { if (parent != null) parent.RemoveChild(this); OnHide(); }

        protected virtual void OnInit() { }
        protected virtual void OnShown() { }
        protected virtual void OnHide() { }
        protected virtual void DoShowAnimation() { OnShown(); }
        protected virtual void DoHideAnimation() { HideImmediately(); }
    }

    /// <summary>A timeline of tweened items; each item's tweener starts at its time when the transition plays.</summary>
    public class Transition
    {
        public class TransitionItem
        {
            public float time;
            public float duration;
            public Tweener tweener;
            public float value;
        }

        public readonly List<TransitionItem> _items = new List<TransitionItem>();
        public string name { get; set; }
        public bool playing { get; private set; }

        public Transition(string name) { this.name = name; }

        public void Play()
        {
            playing = true;
            foreach (TransitionItem item in _items)
            {
                TransitionItem it = item;
                it.value = 0;
                it.tweener = DOTween.To(() => it.value, v => it.value = v, 1f, it.time + it.duration).SetEase(Ease.Linear)
                    .OnComplete(() => playing = _items.Exists(x => x.tweener != null && x.tweener.active && x != it));
            }
        }

        public void Stop()
        {
            playing = false;
            foreach (TransitionItem item in _items) { item.tweener.Kill(); item.tweener = null; }
        }
    }

    /// <summary>Shows the text of a text field character by character.</summary>
    public class TypingEffect
    {
        readonly GTextField textField;
        string text;
        public TypingEffect(GTextField textField) { this.textField = textField; }
        public int printed { get; private set; }

        public void Start() { text = textField.text; printed = 0; textField.text = ""; }

        public IEnumerator Print(float interval)
        {
            if (text == null) Start();
            while (printed < text.Length)
            {
                printed++;
                textField.text = text.Substring(0, printed);
                yield return new WaitForSeconds(interval);
            }
        }
    }

    /// <summary>Paints a package component in the scene (the UI is built by CreateUI).</summary>
    public class UIPainter : MonoBehaviour
    {
        public string packageName;
        public string componentName;
        public int sortingOrder;
        public Container container { get; private set; } = new Container();
        public GComponent ui { get; private set; }
        public int EM_sortingOrder { get { return sortingOrder; } }
        /// <summary>
        /// Only stores the value; apply is ignored and nothing is re-sorted.
        /// </summary>
        public void SetSortingOrder(int value, bool apply) { sortingOrder = value; }
        /// <summary>
        /// The built component is never added to container, which stays empty; FairyGUI's painter
        /// puts the component's display object into its container.
        /// </summary>
        public void CreateUI() { ui = UIPackage.CreateObject(packageName, componentName) as GComponent; }
        /// <summary>
        /// These hooks do nothing here, and only EM_Reload has an effect, rebuilding ui through
        /// CreateUI.
        /// </summary>
        public void ApplyModifiedProperties(bool sortingOrderChanged) { }
        public void OnUpdateSource(object[] data) { }
        public void EM_BeforeUpdate() { }
        public void EM_Update(UpdateContext context) { }
        public void EM_Reload() { ui = null; CreateUI(); }
    }

    public class Stage : Container
    {
        static Stage _inst;
        public static Stage inst { get { return _inst ?? (_inst = new Stage()); } }
        public float stageWidth { get { return Screen.width; } }
        public float stageHeight { get { return Screen.height; } }

        /// <summary>Whether the mouse (or first touch) is over a visible UI object.</summary>
        public static bool isTouchOnUI
        {
            get
            {
                Vector2 p = Input.touchCount > 0 ? Input.GetTouch(0).position : (Vector2)Input.mousePosition;
                return inst.HitTest(new Vector2(p.x, inst.stageHeight - p.y), true) != inst;
            }
        }

        /// <summary>The display object of the topmost visible GObject under the point (stage coordinates, y down), or the stage itself.</summary>
        public DisplayObject HitTest(Vector2 stagePoint, bool forTouch)
        {
            GObject hit = Hit(GRoot.inst, Vector2.zero, stagePoint);
            return hit != null ? hit.displayObject : this;
        }

        /// <summary>
        /// Only visibility and each object's plain rect from xy, width and height are checked.
        /// touchable is not consulted, unlike FairyGUI's hit testing, which skips untouchable
        /// objects.
        /// </summary>
        static GObject Hit(GComponent c, Vector2 origin, Vector2 p)
        {
            GObject[] children = c.GetChildren();
            for (int i = children.Length - 1; i >= 0; i--)
            {
                GObject o = children[i];
                if (!o.visible) continue;
                Vector2 at = origin + o.xy;
                if (o is GComponent sub) { GObject inner = Hit(sub, at, p); if (inner != null) return inner; }
                if (new Rect(at.x, at.y, o.width, o.height).Contains(p)) return o;
            }
            return null;
        }
    }
}

namespace FairyGUI.Utils
{
    public static class ToolSet
    {
        /// <summary>Maps the UVs' bounds onto min..max on each axis.</summary>
        public static void uvLerp(Vector2[] uvSrc, Vector2[] uvDest, float min, float max)
        {
            if (uvSrc.Length == 0) return;
            float uMin = float.MaxValue, vMin = float.MaxValue, uMax = float.MinValue, vMax = float.MinValue;
            foreach (Vector2 v in uvSrc) { uMin = Mathf.Min(uMin, v.x); uMax = Mathf.Max(uMax, v.x); vMin = Mathf.Min(vMin, v.y); vMax = Mathf.Max(vMax, v.y); }
            for (int i = 0; i < uvSrc.Length; i++)
                uvDest[i] = new Vector2(Mathf.Lerp(min, max, uMax > uMin ? (uvSrc[i].x - uMin) / (uMax - uMin) : 0f), Mathf.Lerp(min, max, vMax > vMin ? (uvSrc[i].y - vMin) / (vMax - vMin) : 0f));
        }
    }

    /// <summary>A component's XML description (components are not read from packages here).</summary>
    public class XML
    {
        public string name;
    }

    public class HtmlParseOptions
    {
        public bool linkUnderline = DefaultLinkUnderline;
        public Color linkColor = DefaultLinkColor;
        public Color linkBgColor = DefaultLinkBgColor;
        public Color linkHoverBgColor = DefaultLinkHoverBgColor;
        public bool ignoreWhiteSpace;
        public static bool DefaultLinkUnderline = true;
        public static Color DefaultLinkColor = new Color32(0x3A, 0x67, 0xCC, 0xFF);
        public static Color DefaultLinkBgColor = Color.clear;
        public static Color DefaultLinkHoverBgColor = Color.clear;
    }
}
