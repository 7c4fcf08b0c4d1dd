namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// The mobile bloom's settings: strength, the fading "agony" tint, and the colour mixed in.
    /// </summary>
    public class MobileBloomModel : PostProcessingModel
    {
        public struct Settings
        {
            public float intensity;
            public float agonyTint;
            public Color colorMix;
            public float colorMixBlend;
        }

        public Settings settings { get; set; }
    }
}
