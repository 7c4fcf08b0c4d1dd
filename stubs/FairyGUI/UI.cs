// Stand-in for FairyGUI (a UI library drawn by the engine): a working object tree of GObjects with
// their geometry, text and stage events. Nothing is drawn. UIPackage.CreateObject makes the kind of
// component its resource name says: a name ending in "Label" gives a GLabel, one holding "Button" a
// GButton (both with a "title" text field), any other a GComponent.
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    /// <summary>
    /// Geometry, visibility and text are plain stored values here: setting them moves no display
    /// object and updates no relations as in FairyGUI, and stage events come only from AddChild and
    /// RemoveChild under a component already on the stage.
    /// </summary>
    public class GObject
    {
        float _x, _y, _width, _height;
        bool _visible = true;
        protected string _text = "";
        EventListener _onAddedToStage, _onRemovedFromStage, _onClick;

        public string name { get; set; } = "";
        public object data { get; set; }
        public GComponent parent { get; internal set; }
        DisplayObject _displayObject;
        public DisplayObject displayObject { get { return _displayObject ?? (_displayObject = new DisplayObject { name = name, gOwner = this }); } }
        public virtual float x { get { return _x; } set { _x = value; } }
        public virtual float y { get { return _y; } set { _y = value; } }
        public Vector2 xy { get { return new Vector2(x, y); } set { x = value.x; y = value.y; } }
        public void SetXY(float xv, float yv) { x = xv; y = yv; }
        public virtual float width { get { return _width; } set { _width = value; } }
        public virtual float height { get { return _height; } set { _height = value; } }
        public Vector2 size { get { return new Vector2(width, height); } set { width = value.x; height = value.y; } }
        public void SetSize(float w, float h) { width = w; height = h; }
        public bool visible { get { return _visible; } set { _visible = value; } }
        public virtual string text { get { return _text; } set { _text = value; } }
        public bool onStage { get { return this == GRoot.inst || (parent != null && parent.onStage); } }
        public bool isDisposed { get; private set; }

        public float scaleX { get; set; } = 1f;
        public float scaleY { get; set; } = 1f;
        public void SetScale(float sx, float sy) { scaleX = sx; scaleY = sy; }
        public float sourceWidth { get; set; }
        public float sourceHeight { get; set; }
        public float actualWidth { get { return width * scaleX; } }
        public float actualHeight { get { return height * scaleY; } }
        /// <summary>Centres the object in its parent (GRoot when it has none).</summary>
        public void Center()
        {
            GComponent p = parent ?? GRoot.inst;
            SetXY((int)((p.width - width) / 2), (int)((p.height - height) / 2));
        }

        public GComponent asCom { get { return this as GComponent; } }
        public GButton asButton { get { return this as GButton; } }
        public GLabel asLabel { get { return this as GLabel; } }
        public GTextField asTextField { get { return this as GTextField; } }

        public EventListener onAddedToStage { get { return _onAddedToStage ?? (_onAddedToStage = new EventListener(this, "onAddedToStage")); } }
        public EventListener onRemovedFromStage { get { return _onRemovedFromStage ?? (_onRemovedFromStage = new EventListener(this, "onRemovedFromStage")); } }
        public EventListener onClick { get { return _onClick ?? (_onClick = new EventListener(this, "onClick")); } }

        /// <summary>Runs the stage events of this object and its children (FairyGUI sends them when the display tree joins or leaves the stage).</summary>
        internal virtual void StageChanged(bool added)
        {
            if (added) _onAddedToStage?.Call(); else _onRemovedFromStage?.Call();
        }

        public void RemoveFromParent() { if (parent != null) parent.RemoveChild(this); }

        public virtual void Dispose()
        {
            if (isDisposed) return;
            RemoveFromParent();
            isDisposed = true;
        }
    }

    public class TextFormat
    {
        public int size = 12;
        public Color color = Color.black;
        public string font;
    }

    public class GTextField : GObject
    {
        public TextFormat textFormat { get; set; } = new TextFormat();
        /// <summary>The width the text needs: half the font size per character (no fonts here).</summary>
        public float textWidth { get { return (text ?? "").Length * textFormat.size * 0.5f; } }
        /// <summary>The field sizes itself to its text.</summary>
        public override float width { get { return textWidth; } set { } }
    }

    public class GComponent : GObject
    {
        readonly List<GObject> _children = new List<GObject>();
        internal readonly Dictionary<string, Transition> transitions = new Dictionary<string, Transition>();
        public GearXY gearXY { get; set; }

        public int numChildren { get { return _children.Count; } }

        public GObject AddChild(GObject child) { return AddChildAt(child, _children.Count); }
        public GObject AddChildAt(GObject child, int index)
        {
            // An index past the end is clamped to an append here, where FairyGUI throws for an
            // invalid index.
            if (child.parent == this) { _children.Remove(child); _children.Insert(Mathf.Min(index, _children.Count), child); return child; }
            child.RemoveFromParent();
            _children.Insert(Mathf.Min(index, _children.Count), child);
            child.parent = this;
            if (onStage) child.StageChanged(true);
            return child;
        }
        public GObject RemoveChild(GObject child) { return RemoveChild(child, false); }
        public GObject RemoveChild(GObject child, bool dispose)
        {
            if (child == null || !_children.Remove(child)) return child;
            bool wasOnStage = onStage;
            child.parent = null;
            if (wasOnStage) child.StageChanged(false);
            if (dispose) child.Dispose();
            return child;
        }
        public void RemoveChildren() { foreach (GObject c in _children.ToArray()) RemoveChild(c); }
        public GObject GetChild(string name) { return _children.Find(c => c.name == name); }
        public GObject GetChildAt(int index) { return _children[index]; }
        public int GetChildIndex(GObject child) { return _children.IndexOf(child); }
        public GObject[] GetChildren() { return _children.ToArray(); }
        /// <summary>The named transition (the package defines them; here one is made on first use).</summary>
        public Transition GetTransition(string name)
        {
            // FairyGUI returns null for a name the component lacks.
            if (!transitions.TryGetValue(name, out Transition t)) transitions[name] = t = new Transition(name);
            return t;
        }
        public virtual void ConstructFromXML(Utils.XML xml) { }

        internal override void StageChanged(bool added)
        {
            base.StageChanged(added);
            foreach (GObject c in _children.ToArray()) c.StageChanged(added);
        }

        public override void Dispose()
        {
            foreach (GObject c in _children.ToArray()) c.Dispose();
            base.Dispose();
        }
    }

    public class GLabel : GComponent
    {
        protected GObject _titleObject;

        public GLabel()
        {
            _titleObject = new GTextField { name = "title" };
            AddChild(_titleObject);
        }

        public string title { get { return _titleObject.text; } set { _titleObject.text = value; } }
        public override string text { get { return title; } set { title = value; } }
        public GTextField GetTextField() { return _titleObject as GTextField; }
    }

    public class GButton : GLabel
    {
        public bool selected { get; set; }
    }

    public class GRoot : GComponent
    {
        static GRoot _inst;
        public static float contentScaleFactor { get; private set; } = 1f;
        /// <summary>A point of the root in stage pixels.</summary>
        public Vector2 LocalToGlobal(Vector2 pt) { return pt * contentScaleFactor; }
        /// <summary>Scales the design resolution to the screen (by height, as FairyGUI's default match mode).</summary>
        public void SetContentScaleFactor(int designWidth, int designHeight) { contentScaleFactor = (float)Screen.height / designHeight; }
        public static GRoot inst { get { return _inst ?? (_inst = new GRoot()); } }
        /// <summary>
        /// The root here is the screen size in pixels and ignores assignment; FairyGUI sizes it to
        /// the screen divided by contentScaleFactor.
        /// </summary>
        public override float width { get { return Screen.width; } set { } }
        public override float height { get { return Screen.height; } set { } }
    }

    /// <summary>A package of components; added from an asset bundle, named after it.</summary>
    public class UIPackage
    {
        public const string URL_PREFIX = "ui://";
        static readonly Dictionary<string, UIPackage> packages = new Dictionary<string, UIPackage>();

        public string name { get; private set; }

        public static UIPackage AddPackage(AssetBundle bundle)
        {
            // Only the bundle's name is used and no package data or resources are read, while
            // FairyGUI takes the package name and items from the bundle's content.
            UIPackage p = new UIPackage { name = bundle.name };
            packages[p.name] = p;
            return p;
        }
        /// <summary>
        /// An unknown name is ignored here, where FairyGUI throws, and allowDestroyingAssets is
        /// unused.
        /// </summary>
        public static void RemovePackage(string packageIdOrName, bool allowDestroyingAssets) { packages.Remove(packageIdOrName); }
        public static UIPackage GetByName(string name) { packages.TryGetValue(name, out UIPackage p); return p; }

        public GObject CreateObject(string resName) { return CreateObject(name, resName); }

        /// <summary>
        /// This returns an object even when no such package was added; FairyGUI returns null for an
        /// unknown package or resource.
        /// </summary>
        public static GObject CreateObject(string pkgName, string resName)
        {
            GObject o;
            if (UIObjectFactory.extensions.TryGetValue(URL_PREFIX + pkgName + "/" + resName, out UIObjectFactory.GComponentCreator creator)) o = creator();
            else o = resName.EndsWith("Label") ? new GLabel() : resName.Contains("Button") ? new GButton() : new GComponent();
            o.name = resName;
            if (o is GComponent c) c.ConstructFromXML(new Utils.XML { name = resName });
            return o;
        }
    }

    /// <summary>A component placed in the scene; its ui is on the stage.</summary>
    public class UIPanel : MonoBehaviour
    {
        GComponent _ui;
        public string packageName;
        public string componentName;

        public GComponent ui
        {
            get
            {
                if (_ui == null)
                {
                    // A component that fails to build becomes an empty GComponent here, where
                    // FairyGUI logs an error and leaves ui null; the result joins GRoot, not the
                    // panel's own container.
                    _ui = UIPackage.CreateObject(packageName, componentName ?? "") as GComponent ?? new GComponent();
                    GRoot.inst.AddChild(_ui);
                }
                return _ui;
            }
        }
    }
}
