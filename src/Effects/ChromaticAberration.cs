/*
 * Drives the chromatic aberration model of the shared post-processing profile. Enabling or
 * disabling this component switches the model, and Validate writes the public spectral texture and
 * intensity into the model's settings.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using System.Collections.Generic;

namespace Effects
{
    public class ChromaticAberration : EffectBase
    {

        public Texture2D spectralTexture;

        public float intensity;

        private ChromaticAberrationModel _model;
        protected override void Awake()
        {
            base.Awake();
            init();
        }

        protected virtual void init()
        {
            effectName = "ChromaticAberration";
            // The model comes from the profile of the PostProcessingBehaviour found or added in
            // EffectBase.Awake, so base.Awake must run first.
            _model = GetComponent<PostProcessingBehaviour>().profile.chromaticAberration;
            _model = post.profile.chromaticAberration;

        }

        protected override void OnEnable()
        {
            base.OnEnable();
            _model.enabled = true;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            _model.enabled = false;
        }

        protected override void InitAttribute()
        {
            List<string> ownList = new List<string>();
            ownList.Add("camera/textures/SpectralLut_BlueRed");

            // Describes the two editable fields. The texture entry lists one resource path as its
            // choice.
            this.attributeInfos.Add(new AttributeInfo("spectralTexture", 0, 0, AttributeType.TEXTURE, ownList));
            this.attributeInfos.Add(new AttributeInfo("intensity", 1, 0, AttributeType.DIGIT, null));
        }

        public override void Validate()
        {
            var chromatic = _model.settings;
            chromatic.spectralTexture = this.spectralTexture;
            chromatic.intensity = this.intensity;
            _model.settings = chromatic;

        }


    }
}
