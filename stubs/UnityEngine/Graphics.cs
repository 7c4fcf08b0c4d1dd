// Stand-in for the Unity engine (UnityEngine): property attributes, Graphics.Blit and SystemInfo.
// Nothing is rendered; blits are counted.
namespace UnityEngine
{
    public abstract class PropertyAttribute : System.Attribute { }
}

namespace UnityEngine
{
    public static class Graphics
    {
        /// <summary>Copies source into destination through the material's pass (nothing is drawn; the blits are counted).</summary>
        public static int blitCount { get; private set; }
        public static void Blit(Texture source, RenderTexture dest) { blitCount++; }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { blitCount++; }
    }

    public static class SystemInfo
    {
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
        public static bool supportsImageEffects { get { return true; } }
    }
}
