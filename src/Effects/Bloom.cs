/*
 * Binds a set of public fields to the bloom model of the profile reached through post. Awake grabs
 * the model, and OnEnable and OnDisable switch it on and off. InitAttribute describes each field's
 * range and kind, and Validate copies the fields into the model's settings.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.PostProcessing;

namespace Effects
{
    public class Bloom : EffectBase
    {
        private BloomModel _model;
        public float intensity;
        public float threshold;
        public float softKnee;
        public float radius;
        public int antiFlicker;
        public float intensityBloom;
        public Texture2D textureBloom;

        protected override void Awake()
        {
            base.Awake();
            init();
        }

        /// <summary>
        /// Must run after base.Awake, since post.profile is read here and every later override uses
        /// _model.
        /// </summary>
        protected virtual void init(){
            effectName = "Bloom";
            _model = post.profile.bloom;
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
            List<string> textureList = new System.Collections.Generic.List<string>();

            textureList.Add("camera/textures/LensDirt00");

            attributeInfos.Add(new AttributeInfo("intensity", 300, 0, AttributeType.DIGIT));
            attributeInfos.Add(new AttributeInfo("threshold", 1, 0, AttributeType.DIGIT));
            attributeInfos.Add(new AttributeInfo("softKnee", 1, 0, AttributeType.DIGIT));
            attributeInfos.Add(new AttributeInfo("radius", 7, 1, AttributeType.DIGIT));
            // antiFlicker is an int with range 0 to 3 but is marked BOOL, and Validate turns any
            // non-zero value into true.
            attributeInfos.Add(new AttributeInfo("antiFlicker", 3, 0, AttributeType.BOOL));

            attributeInfos.Add(new AttributeInfo("intensityBloom", 300, 0, AttributeType.DIGIT));
            // This entry's max comes from the list, so here it is 0, the list's only index.
            attributeInfos.Add(new AttributeInfo("textureBloom", 0, 0, AttributeType.TEXTURE, textureList));
        }

        public override void Validate()
        {
            // The settings and their bloom and lensDirt members are structs, so each is copied
            // out, edited, and written back from the inside out. Editing only the nested copies
            // would leave the model unchanged.
            var bloomSettings = _model.settings;
            var bloom = bloomSettings.bloom;
            var bloomLensDirt = _model.settings.lensDirt;

            bloomLensDirt.intensity = intensityBloom;
            bloomLensDirt.texture = textureBloom;

            bloom.intensity = intensity;
            bloom.threshold = threshold;
            bloom.softKnee = softKnee;
            bloom.radius = radius;
            bloom.antiFlicker = Convert.ToBoolean(antiFlicker);

            bloomSettings.bloom = bloom;
            bloomSettings.lensDirt = bloomLensDirt;

            _model.settings = bloomSettings;
        }
    }
}
