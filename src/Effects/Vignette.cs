/*
 * Controls the profile's vignette model. The component's enabled state switches the model, and
 * Validate maps the public fields into the vignette settings, using one grey level for the colour.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using System.Collections.Generic;

namespace Effects
{
    public class Vignette : EffectBase
    {
        public int mode;
        public Color color;
        public Vector2 center = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Grey level on a 0 to 255 scale. Validate divides it by 255 and writes the result to red,
        /// green and blue alike.
        /// </summary>
        public float allColor;
        public float intensity;
        public float smoothness;
        public Texture mask;
        public float roundness;
        public float opacity;
        /// <summary>
        /// Any non-zero value turns the rounded flag on.
        /// </summary>
        public int rounded;


        private VignetteModel _model;
        protected override void Awake()
        {
            base.Awake();
            init();
        }

        protected virtual void init()
        {
            effectName = "Vignette";
            _model = post.profile.vignette;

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
            ownList.Add("camera/textures/LensDirt00");
            this.attributeInfos.Add(new AttributeInfo("mode", 1, 0, AttributeType.ENUM, null));
            this.attributeInfos.Add(new AttributeInfo("color", 255, 0, AttributeType.COLOR, null));
            this.attributeInfos.Add(new AttributeInfo("intensity", 1, 0, AttributeType.DIGIT, null));
            this.attributeInfos.Add(new AttributeInfo("smoothness", 1, 0, AttributeType.DIGIT, null));
            this.attributeInfos.Add(new AttributeInfo("roundness", 1, 0, AttributeType.DIGIT, null));
            this.attributeInfos.Add(new AttributeInfo("mask", 0, 0, AttributeType.TEXTURE, ownList));
            this.attributeInfos.Add(new AttributeInfo("opacity", 1, 0, AttributeType.DIGIT, null));
            this.attributeInfos.Add(new AttributeInfo("rounded", 1, 0, AttributeType.BOOL, null));
        }

        /// <summary>
        /// mode is taken as zero-based: 0 maps to the first VignetteModel.Mode value.
        /// </summary>
        public override void Validate()
        {
            var vignette = _model.settings;
            vignette.mode = (VignetteModel.Mode)this.mode;

            //加入灰度值,所以去掉颜色设置,直接设置全部颜色
            var col = vignette.color;

            // For example, allColor 128 gives 128 / 255 ≈ 0.502 for each channel, a mid grey.
            // Alpha is kept from the model's current colour.
            col.r = this.allColor / 255;
            col.g = this.allColor / 255;
            col.b = this.allColor / 255;

            vignette.color = col;

            // center defaults to (0.5, 0.5), the middle of the screen in the vignette's normalised
            // coordinates.
            vignette.center = this.center;
            vignette.intensity = this.intensity;
            vignette.smoothness = this.smoothness;
            vignette.roundness = this.roundness;
            vignette.mask = this.mask;
            vignette.opacity = this.opacity;
            vignette.rounded = System.Convert.ToBoolean(this.rounded);
            // Assigning the settings back as a whole is what makes the model hold the new values.
            _model.settings = vignette;

        }


    }
}
