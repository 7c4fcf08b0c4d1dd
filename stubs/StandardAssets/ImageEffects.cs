// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects; a renderer's
// part: plain). The effects keep their settings and check their shaders; nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour
    {
        protected bool isSupported = true;

        /// <summary>A material for the shader (null without one).</summary>
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            if (s == null) { isSupported = false; return null; }
            return m2Create != null && m2Create.shader == s ? m2Create : new Material(s);
        }

        public virtual bool CheckResources() { return isSupported; }
    }

    public class ScreenOverlay : PostEffectsBase
    {
        public enum OverlayBlendMode { Additive = 0, ScreenBlend = 1, Multiply = 2, Overlay = 3, AlphaBlend = 4 }

        public OverlayBlendMode blendMode = OverlayBlendMode.Overlay;
        public float intensity = 1f;
        public Texture2D texture;
        public Shader overlayShader = Shader.Find("Hidden/BlendModesOverlay");
        Material overlayMaterial;

        public override bool CheckResources()
        {
            overlayMaterial = CheckShaderAndCreateMaterial(overlayShader, overlayMaterial);
            return isSupported;
        }
    }

    public class ColorCorrectionLookup : PostEffectsBase
    {
        public Shader shader;
        public Texture3D converted3DLut;
        public string basedOnTempTex = "";
        Material material;

        public override bool CheckResources()
        {
            material = CheckShaderAndCreateMaterial(shader, material);
            return isSupported;
        }

        /// <summary>A 16-cube lookup that maps each colour to itself.</summary>
        public void SetIdentityLut()
        {
            int dim = 16;
            Color[] colors = new Color[dim * dim * dim];
            float o = 1f / (dim - 1f);
            for (int i = 0; i < dim; i++)
                for (int j = 0; j < dim; j++)
                    for (int k = 0; k < dim; k++)
                        colors[i + j * dim + k * dim * dim] = new Color(i * o, j * o, k * o, 1f);
            converted3DLut = new Texture3D(dim, dim, dim, TextureFormat.ARGB32, false);
            converted3DLut.SetPixels(colors);
            converted3DLut.Apply();
            basedOnTempTex = "";
        }

        /// <summary>A 2D lookup strip is valid when its width is its height squared.</summary>
        public bool ValidDimensions(Texture2D tex2d)
        {
            return tex2d != null && tex2d.height == Mathf.FloorToInt(Mathf.Sqrt(tex2d.width));
        }

        /// <summary>Turns a 2D lookup strip (slices side by side) into the 3D lookup.</summary>
        public void Convert(Texture2D temp2DTex, string path)
        {
            if (!ValidDimensions(temp2DTex)) { basedOnTempTex = ""; return; }
            int dim = temp2DTex.height;
            Color[] colors = new Color[dim * dim * dim];
            for (int i = 0; i < dim; i++)
                for (int j = 0; j < dim; j++)
                    for (int k = 0; k < dim; k++)
                        colors[i + j * dim + k * dim * dim] = temp2DTex.GetPixel(k * dim + i, dim - 1 - j);
            converted3DLut = new Texture3D(dim, dim, dim, TextureFormat.ARGB32, false);
            converted3DLut.SetPixels(colors);
            converted3DLut.Apply();
            basedOnTempTex = path;
        }
    }
}
