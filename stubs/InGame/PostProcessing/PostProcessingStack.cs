// The parts of Unity's post-processing stack (v1, UnityEngine.PostProcessing; outside code, a
// working replacement) that src does not hold. It compiles into the game's assembly beside the stack's pieces
// (MaterialFactory, the attributes, the mobile bloom) that it uses. A plain stand-in: a profile holds
// its effect models with their settings (value types, as the stack has them); nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public abstract class PostProcessingModel
    {
        public bool enabled { get; set; }
    }

    public class BloomModel : PostProcessingModel
    {
        public struct BloomSettings
        {
            public float intensity, threshold, softKnee, radius;
            public bool antiFlicker;
        }
        public struct LensDirtSettings
        {
            public Texture texture;
            public float intensity;
        }
        public struct Settings
        {
            public BloomSettings bloom;
            public LensDirtSettings lensDirt;
        }
        public Settings settings { get; set; }
    }

    public class ChromaticAberrationModel : PostProcessingModel
    {
        public struct Settings
        {
            public Texture2D spectralTexture;
            public float intensity;
        }
        public Settings settings { get; set; }
    }

    public class DepthOfFieldModel : PostProcessingModel
    {
        public enum KernelSize { Small, Medium, Large, VeryLarge }
        public struct Settings
        {
            public float focusDistance, aperture, focalLength;
            public bool useCameraFov;
            public KernelSize kernelSize;
        }
        public Settings settings { get; set; }
    }

    public class UserLutModel : PostProcessingModel
    {
        public struct Settings
        {
            public Texture2D lut;
            public float contribution;
        }
        public Settings settings { get; set; }
    }

    public class VignetteModel : PostProcessingModel
    {
        public enum Mode { Classic, Masked }
        public struct Settings
        {
            public Mode mode;
            public Color color;
            public Vector2 center;
            public float intensity, smoothness, roundness, opacity;
            public Texture mask;
            public bool rounded;
        }
        public Settings settings { get; set; }
    }

    public class PostProcessingProfile : ScriptableObject
    {
        public BloomModel bloom = new BloomModel();
        public ChromaticAberrationModel chromaticAberration = new ChromaticAberrationModel();
        public DepthOfFieldModel depthOfField = new DepthOfFieldModel();
        public UserLutModel userLut = new UserLutModel();
        public VignetteModel vignette = new VignetteModel();
        public MobileBloomModel mobileBloom = new MobileBloomModel();
    }

    public class RenderTextureFactory : IDisposable
    {
        readonly List<RenderTexture> temporary = new List<RenderTexture>();
        public RenderTexture Get(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            RenderTexture rt = new RenderTexture(width, height, depthBuffer, format);
            temporary.Add(rt);
            return rt;
        }
        public void Release(RenderTexture rt) { temporary.Remove(rt); }
        public void ReleaseAll() { temporary.Clear(); }
        public void Dispose() { ReleaseAll(); }
    }

    public class PostProcessingContext
    {
        public PostProcessingProfile profile;
        public Camera camera;
        public MaterialFactory materialFactory;
        public RenderTextureFactory renderTextureFactory;
        public bool interrupted { get; set; }
        public int width { get { return camera != null ? (int)camera.pixelRect.width : Screen.width; } }
        public int height { get { return camera != null ? (int)camera.pixelRect.height : Screen.height; } }
    }

    public abstract class PostProcessingComponentBase
    {
        public PostProcessingContext context;
        public abstract bool active { get; }
    }

    public abstract class PostProcessingComponent<T> : PostProcessingComponentBase where T : PostProcessingModel
    {
        public T model { get; internal set; }
        public void Init(PostProcessingContext pcontext, T pmodel) { context = pcontext; model = pmodel; }
    }

    public abstract class PostProcessingComponentRenderTexture<T> : PostProcessingComponent<T> where T : PostProcessingModel { }

    public static class GraphicsUtils
    {
        static Texture2D _whiteTexture;
        static Mesh _quad;
        /// <summary>How much the effects scale down their intermediate textures.</summary>
        public static int compressRate = 1;
        public static bool isLinearColorSpace { get { return false; } }
        public static bool supportsDX11 { get { return false; } }
        public static Texture2D whiteTexture { get { return _whiteTexture ?? (_whiteTexture = new Texture2D(1, 1)); } }
        public static Mesh quad { get { return _quad ?? (_quad = new Mesh()); } }
        public static void Blit(Material material, int pass) { }
        public static void ClearAndBlit(Texture source, RenderTexture destination, Material material, int pass, bool clearColor = true, bool clearDepth = false) { Graphics.Blit(source, destination, material, pass); }
        public static void Destroy(Object obj) { if (obj != null) Object.Destroy(obj); }
        public static void Dispose() { Destroy(_whiteTexture); Destroy(_quad); _whiteTexture = null; _quad = null; }
    }

    /// <summary>
    /// Applies its profile to its camera's frame: when the profile's mobile bloom is on, its
    /// component prepares the frame each time the camera renders (once a frame here).
    /// </summary>
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
        public Func<Vector2, Matrix4x4> jitteredMatrixFunc;
        PostProcessingContext m_Context;
        MobileBloomComponent m_MobileBloom;
        RenderTexture m_Source, m_Destination;

        public void ResetTemporalEffects() { }

        void LateUpdate()
        {
            if (profile == null || !profile.mobileBloom.enabled) return;
            if (m_Context == null)
            {
                m_Context = new PostProcessingContext { camera = GetComponent<Camera>(), materialFactory = new MaterialFactory(), renderTextureFactory = new RenderTextureFactory() };
                m_MobileBloom = new MobileBloomComponent();
                m_Source = new RenderTexture(m_Context.width, m_Context.height, 24);
                m_Destination = new RenderTexture(m_Context.width, m_Context.height, 24);
            }
            m_Context.profile = profile;
            m_MobileBloom.Init(m_Context, profile.mobileBloom);
            if (m_MobileBloom.active) m_MobileBloom.Prepare(m_Source, m_Destination);
        }

        void OnDisable()
        {
            if (m_Context == null) return;
            m_Context.materialFactory.Dispose();
            m_Context.renderTextureFactory.Dispose();
            m_Context = null;
        }
    }
}
