// Stand-in for the Unity engine (UnityEngine): cameras, materials, shaders, textures and meshes as
// plain data holders. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public Color backgroundColor { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float fieldOfView { get; set; } = 60f;
        public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
    }

    public class Shader : Object
    {
        /// <summary>A shader by name (the engine compiles them into the build; here any name is found).</summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { shader = source.shader; color = source.color; name = source.name; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Mesh : Object
    {
    }

    /// <summary>The canvas that screen-space lines and UI are drawn on.</summary>
    public class Canvas : Behaviour
    {
    }
}
