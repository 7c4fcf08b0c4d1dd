/*
 * Builds a quarter-resolution bloom image and composites it over the source. Prepare sets shader
 * parameters from the model's settings, runs the source through three material passes across two
 * temporary textures, binds the result as _Bloom, then blits source to destination with pass 0.
 * The active property requires an enabled model, positive intensity and an uninterrupted context.
 */
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public sealed class MobileBloomComponent : PostProcessingComponentRenderTexture<MobileBloomModel>
    {
        public override bool active
        {
            get
            {
                return model.enabled
                       && model.settings.intensity > 0f
                       && context.interrupted == false;
            }
        }

        public void Prepare(RenderTexture source, RenderTexture destination)
        {
            MobileBloomModel.Settings settings = model.settings;
            Material material = context.materialFactory.Get("Hidden/Post FX/MobileBloom");
            // Integer division truncates, so a 1920x1080 context gives 480x270.
            int rtW = context.width / 4;
            int rtH = context.height / 4;
            RenderTextureFormat format = SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565) ? RenderTextureFormat.RGB565 : RenderTextureFormat.Default;

            var deltaTime = Time.deltaTime;
            // The tint drops by 2.75 per second of frame time and is clamped to [0,1]; at 60 fps,
            // 0.5 becomes about 0.454.
            var agonyTint = Mathf.Clamp01(settings.agonyTint - deltaTime * 2.75f);
            material.SetColor(Uniforms._ColorMix, settings.colorMix);
            // W subtracts intensity and tint from 1; intensity 0.8 with tint 0.1 gives 0.1.
            material.SetVector(Uniforms._Parameter, new Vector4(settings.colorMixBlend * 0.25f, 0.0f, 0.0f, (1.0f - settings.intensity) - agonyTint));

            RenderTexture renderTexture = context.renderTextureFactory.Get(rtW, rtH, 0, format);
            RenderTexture renderTexture2 = context.renderTextureFactory.Get(rtW, rtH, 0, format);
            // A tint below 0.5 selects pass 1, otherwise pass 5.
            Graphics.Blit(source, renderTexture, material, agonyTint < 0.5f ? 1 : 5);
            Graphics.Blit(renderTexture, renderTexture2, material, 2);
            // Pass 3 writes back into renderTexture, the texture later bound as _Bloom.
            Graphics.Blit(renderTexture2, renderTexture, material, 3);
            RenderTexture rt = renderTexture;
            context.renderTextureFactory.Release(renderTexture);
            context.renderTextureFactory.Release(renderTexture2);
            material.SetTexture(Uniforms._Bloom, rt);
            Graphics.Blit(source, destination, material, 0);
        }

        private static class Uniforms
        {
            internal static readonly int _ColorMix  = Shader.PropertyToID("_ColorMix");
            internal static readonly int _Parameter = Shader.PropertyToID("_Parameter");
            internal static readonly int _Bloom     = Shader.PropertyToID("_Bloom");
        }
    }
}
