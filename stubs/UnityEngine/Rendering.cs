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
        public bool allowHDR { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float fieldOfView { get; set; } = 60f;
        public RenderTexture targetTexture { get; set; }
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera")) { Camera c = g.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
                return null;
            }
        }
        /// <summary>
        /// Does nothing in this stub, whereas Unity's Render draws the camera's view into its
        /// target.
        /// </summary>
        public void Render() { }

        // A pinhole camera: view space looks down +z; screen y grows upward, as in the engine.
        float ScreenHeight { get { return pixelRect.height; } }
        float FocalPixels { get { return ScreenHeight / 2f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 v = transform.InverseTransformPoint(world);
            Rect p = pixelRect;
            if (orthographic)
            {
                float scale = ScreenHeight / (2f * orthographicSize);
                return new Vector3(p.center.x + v.x * scale, p.center.y + v.y * scale, v.z);
            }
            float f = FocalPixels;
            return new Vector3(p.center.x + v.x / v.z * f, p.center.y + v.y / v.z * f, v.z);
        }

        /// <summary>The inverse of WorldToScreenPoint: z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Rect p = pixelRect;
            Vector3 v;
            if (orthographic)
            {
                float scale = ScreenHeight / (2f * orthographicSize);
                v = new Vector3((screen.x - p.center.x) / scale, (screen.y - p.center.y) / scale, screen.z);
            }
            else
            {
                float f = FocalPixels;
                v = new Vector3((screen.x - p.center.x) / f * screen.z, (screen.y - p.center.y) / f * screen.z, screen.z);
            }
            return transform.TransformPoint(v);
        }

        public Ray ScreenPointToRay(Vector3 screen)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(screen.x, screen.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(screen.x, screen.y, farClipPlane));
            // A perspective ray starts at the camera's position here, while Unity's
            // ScreenPointToRay starts it on the near clip plane.
            return new Ray(orthographic ? near : transform.position, far - (orthographic ? near : transform.position));
        }
        public Rect pixelRect { get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); } }
    }

    public class Shader : Object
    {
        static readonly List<string> ids = new List<string>();
        /// <summary>Shaders left out of the build (a host or test names them); every other name is found.</summary>
        public static readonly HashSet<string> notIncluded = new HashSet<string>();
        /// <summary>
        /// Any nonempty name not in notIncluded gives a new Shader here, unlike Unity, where Find
        /// gives null for a name that no loaded shader has.
        /// </summary>
        public static Shader Find(string name) { return string.IsNullOrEmpty(name) || notIncluded.Contains(name) ? null : new Shader { name = name }; }
        public static int PropertyToID(string name) { lock (ids) { int i = ids.IndexOf(name); if (i < 0) { ids.Add(name); i = ids.Count - 1; } return i; } }
        /// <summary>
        /// Always true in this stub, whereas in Unity it depends on whether the graphics hardware
        /// can run the shader.
        /// </summary>
        public bool isSupported { get { return true; } }
    }

    /// <summary>A shader with its property values (kept; nothing is drawn).</summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { shader = source.shader; name = source.name; values = new Dictionary<string, object>(source.values); }
        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        static string Key(int id) { return "#" + id; }
        public void SetColor(string name, Color value) { values[name] = value; }
        public void SetColor(int id, Color value) { values[Key(id)] = value; }
        public Color GetColor(string name) { return values.TryGetValue(name, out object v) ? (Color)v : Color.white; }
        public Color GetColor(int id) { return GetColor(Key(id)); }
        public void SetVector(string name, Vector4 value) { values[name] = value; }
        public void SetVector(int id, Vector4 value) { values[Key(id)] = value; }
        public Vector4 GetVector(int id) { return values.TryGetValue(Key(id), out object v) ? (Vector4)v : Vector4.zero; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetFloat(int id, float value) { values[Key(id)] = value; }
        public float GetFloat(int id) { return values.TryGetValue(Key(id), out object v) ? (float)v : 0f; }
        public void SetTexture(string name, Texture value) { values[name] = value; }
        public void SetTexture(int id, Texture value) { values[Key(id)] = value; }
        public Texture GetTexture(string name) { return values.TryGetValue(name, out object v) ? (Texture)v : null; }
        public Texture GetTexture(int id) { return GetTexture(Key(id)); }
    }

    public class Skybox : Behaviour
    {
        public Material material { get; set; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, RGB565 = 4, Default = 7 }
    public enum FilterMode { Point, Bilinear, Trilinear }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        /// <summary>
        /// format and mipmap are ignored and pixels are kept as Color values, while Unity stores
        /// them in the given format, with mip levels when asked.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        /// <summary>
        /// An x outside 0..width-1 reads from a neighbouring row or throws, unlike Unity, which
        /// clamps or repeats coordinates by the wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
        public void SetPixel(int x, int y, Color c) { pixels[y * width + x] = c; }
        /// <summary>Reads from the active render texture; nothing is rendered here, so the pixels stay as they are.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        /// <summary>
        /// Does nothing because SetPixel already changes what GetPixel reads, while Unity needs
        /// Apply to upload the changes to the GPU.
        /// </summary>
        public void Apply() { }
        /// <summary>Packs the textures into this one, side by side in a row (padding between), and gives each one's rect in 0..1 units.</summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize = 2048)
        {
            // maximumAtlasSize is ignored, so the row grows as wide as the textures need, whereas
            // Unity scales the textures down to fit within that size.
            int w = 0, h = 0;
            foreach (Texture2D t in textures) { w += t.width + padding; h = System.Math.Max(h, t.height); }
            w = System.Math.Max(w - padding, 1); h = System.Math.Max(h, 1);
            width = w; height = h; pixels = new Color[w * h];
            Rect[] r = new Rect[textures.Length];
            int x = 0;
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D t = textures[i];
                for (int yy = 0; yy < t.height; yy++) for (int xx = 0; xx < t.width; xx++) SetPixel(x + xx, yy, t.GetPixel(xx, yy));
                r[i] = new Rect((float)x / w, 0, (float)t.width / w, (float)t.height / h);
                x += t.width + padding;
            }
            return r;
        }
        /// <summary>A PNG file of the texture (its pixels as stored, RGBA, no filtering).</summary>
        public byte[] EncodeToPNG()
        {
            System.IO.MemoryStream raw = new System.IO.MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++) { Color32 c = GetPixel(x, y); raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
            }
            System.IO.MemoryStream png = new System.IO.MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] ihdr = new byte[13];
            Big(ihdr, 0, width); Big(ihdr, 4, height); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr);
            System.IO.MemoryStream z = new System.IO.MemoryStream();
            using (System.IO.Compression.ZLibStream zs = new System.IO.Compression.ZLibStream(z, System.IO.Compression.CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void Big(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void Chunk(System.IO.Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8];
            Big(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = 0xffffffff;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
            }
            byte[] c = new byte[4];
            Big(c, 0, (int)~crc);
            s.Write(c, 0, 4);
        }
    }

    public class Texture3D : Texture
    {
        Color[] pixels;
        public Texture3D(int width, int height, int depth, TextureFormat format, bool mipmap) { this.width = width; this.height = height; this.depth = depth; pixels = new Color[width * height * depth]; }
        public int depth { get; private set; }
        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public FilterMode filterMode { get; set; }
        public int anisoLevel { get; set; }
        public bool useMipMap { get; set; }
        public bool released { get; private set; }
        /// <summary>
        /// Only sets released, whereas Unity frees the texture's GPU memory here.
        /// </summary>
        public void Release() { released = true; }
        public static RenderTexture active { get; set; }
    }

    public struct BoneWeight
    {
        public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
        public float weight0, weight1, weight2, weight3;
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    /// <summary>Vertex data, submesh triangles and blend shapes, as the engine keeps them.</summary>
    public class Mesh : Object
    {
        class BlendShape { public string name; public List<float> weights = new List<float>(); public List<Vector3[][]> frames = new List<Vector3[][]>(); }

        List<int[]> submeshes = new List<int[]> { new int[0] };
        readonly List<BlendShape> shapes = new List<BlendShape>();
        Vector3[] _vertices = new Vector3[0];

        public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = (Vector3[])value.Clone(); } }
        /// <summary>
        /// These arrays are stored and handed back as the same objects, so changing a returned
        /// array changes the mesh, unlike Unity, whose getters return copies.
        /// </summary>
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public BoneWeight[] boneWeights { get; set; } = new BoneWeight[0];
        public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];
        public int vertexCount { get { return _vertices.Length; } }
        public int subMeshCount { get { return submeshes.Count; } set { while (submeshes.Count < value) submeshes.Add(new int[0]); if (submeshes.Count > value) submeshes.RemoveRange(value, submeshes.Count - value); } }
        public int[] triangles { get { List<int> all = new List<int>(); foreach (int[] t in submeshes) all.AddRange(t); return all.ToArray(); } set { submeshes = new List<int[]> { (int[])value.Clone() }; } }
        public int[] GetTriangles(int submesh) { return (int[])submeshes[submesh].Clone(); }
        public void SetTriangles(int[] tris, int submesh) { subMeshCount = System.Math.Max(subMeshCount, submesh + 1); submeshes[submesh] = (int[])tris.Clone(); }
        /// <summary>
        /// Both do nothing here, whereas Unity computes the bounds and, from the triangles, the
        /// normals.
        /// </summary>
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
        /// <summary>
        /// normals, colors and boneWeights keep their arrays, unlike Unity's Clear, which empties
        /// all vertex data.
        /// </summary>
        public void Clear() { _vertices = new Vector3[0]; uv = uv2 = new Vector2[0]; submeshes = new List<int[]> { new int[0] }; shapes.Clear(); }

        public int blendShapeCount { get { return shapes.Count; } }
        public string GetBlendShapeName(int shapeIndex) { return shapes[shapeIndex].name; }
        public int GetBlendShapeIndex(string name) { return shapes.FindIndex(b => b.name == name); }
        public int GetBlendShapeFrameCount(int shapeIndex) { return shapes[shapeIndex].frames.Count; }
        public float GetBlendShapeFrameWeight(int shapeIndex, int frameIndex) { return shapes[shapeIndex].weights[frameIndex]; }
        public void GetBlendShapeFrameVertices(int shapeIndex, int frameIndex, Vector3[] deltaVertices, Vector3[] deltaNormals, Vector3[] deltaTangents)
        {
            Vector3[][] f = shapes[shapeIndex].frames[frameIndex];
            if (deltaVertices != null) f[0].CopyTo(deltaVertices, 0);
            if (deltaNormals != null) f[1].CopyTo(deltaNormals, 0);
            if (deltaTangents != null) f[2].CopyTo(deltaTangents, 0);
        }
        public void AddBlendShapeFrame(string shapeName, float frameWeight, Vector3[] deltaVertices, Vector3[] deltaNormals, Vector3[] deltaTangents)
        {
            if (deltaVertices.Length != vertexCount) throw new System.ArgumentException("Mesh.AddBlendShapeFrame: wrong length of deltaVertices array!");
            BlendShape b = shapes.Find(x => x.name == shapeName);
            if (b == null) { b = new BlendShape { name = shapeName }; shapes.Add(b); }
            Vector3[] zero = new Vector3[vertexCount];
            b.weights.Add(frameWeight);
            b.frames.Add(new[] { (Vector3[])deltaVertices.Clone(), (Vector3[])(deltaNormals ?? zero).Clone(), (Vector3[])(deltaTangents ?? zero).Clone() });
        }
        public void ClearBlendShapes() { shapes.Clear(); }

        /// <summary>Appends the instances' vertices and makes each instance's submesh a submesh of this mesh (one when merged).</summary>
        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<Vector3> v = new List<Vector3>(); List<Vector2> t1 = new List<Vector2>(), t2 = new List<Vector2>();
            List<BoneWeight> w = new List<BoneWeight>(); List<int[]> subs = new List<int[]>(); List<Matrix4x4> poses = new List<Matrix4x4>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int offset = v.Count;
                Matrix4x4 m = ci.transform;
                foreach (Vector3 p in ci.mesh._vertices) v.Add(useMatrices && IsSet(m) ? m.MultiplyPoint3x4(p) : p);
                t1.AddRange(Fill(ci.mesh.uv, ci.mesh.vertexCount)); t2.AddRange(Fill(ci.mesh.uv2, ci.mesh.vertexCount));
                // Each piece's bindposes are appended and its bone indices shifted past the ones before it.
                int b = poses.Count;
                if (ci.mesh.boneWeights.Length == ci.mesh.vertexCount)
                    foreach (BoneWeight x in ci.mesh.boneWeights)
                        w.Add(new BoneWeight { boneIndex0 = x.boneIndex0 + b, boneIndex1 = x.boneIndex1 + b, boneIndex2 = x.boneIndex2 + b, boneIndex3 = x.boneIndex3 + b, weight0 = x.weight0, weight1 = x.weight1, weight2 = x.weight2, weight3 = x.weight3 });
                poses.AddRange(ci.mesh.bindposes);
                int[] tris = ci.mesh.GetTriangles(ci.subMeshIndex);
                for (int i = 0; i < tris.Length; i++) tris[i] += offset;
                subs.Add(tris);
            }
            // Normals and colors are not combined and keep this mesh's old arrays, while Unity
            // combines them too.
            _vertices = v.ToArray(); uv = t1.ToArray(); uv2 = t2.ToArray(); boneWeights = w.Count == v.Count ? w.ToArray() : new BoneWeight[0]; bindposes = poses.ToArray();
            if (mergeSubMeshes) { List<int> all = new List<int>(); foreach (int[] t in subs) all.AddRange(t); submeshes = new List<int[]> { all.ToArray() }; }
            else submeshes = subs.Count > 0 ? subs : new List<int[]> { new int[0] };
        }
        /// <summary>
        /// A matrix with zero at [3,3], such as the default one, is treated as unset, so its
        /// vertices stay untransformed, whereas Unity applies the matrix as given.
        /// </summary>
        static bool IsSet(Matrix4x4 m) { return m[3, 3] != 0f; }
        static Vector2[] Fill(Vector2[] a, int n) { if (a.Length == n) return a; Vector2[] r = new Vector2[n]; System.Array.Copy(a, r, System.Math.Min(a.Length, n)); return r; }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    /// <summary>A renderer's materials: reading material(s) hands out this renderer's own instances, as the engine does.</summary>
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool instanced;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get { return shared.Length > 0 ? shared[0] : null; } set { shared = new[] { value }; instanced = false; } }
        public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = (Material[])value.Clone(); instanced = false; } }
        public Material material { get { return materials.Length > 0 ? materials[0] : null; } set { sharedMaterial = value; } }
        public Material[] materials
        {
            get
            {
                if (!instanced) { for (int i = 0; i < shared.Length; i++) if (shared[i] != null) shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" }; instanced = true; }
                return (Material[])shared.Clone();
            }
            set { sharedMaterials = value; }
        }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }

    public class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
        public Texture2D lightmapDir { get; set; }
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; } = LightmapsMode.NonDirectional;
    }

    public static class GL
    {
        /// <summary>
        /// Does nothing, whereas Unity's GL.Clear clears the active render target.
        /// </summary>
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    /// <summary>A line through its positions (kept; nothing is drawn).</summary>
    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public int positionCount { get { return positions.Length; } set { System.Array.Resize(ref positions, value); } }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPositions(Vector3[] p) { for (int i = 0; i < p.Length && i < positions.Length; i++) positions[i] = p[i]; }
        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    /// <summary>A skinned mesh: its mesh, bones and blend-shape weights are kept.</summary>
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
        public float GetBlendShapeWeight(int index) { return weights.TryGetValue(index, out float w) ? w : 0f; }
    }

    /// <summary>The canvas that screen-space lines and UI are drawn on.</summary>
    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
