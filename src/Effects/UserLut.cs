/*
 * Controls the profile's user lookup-texture model. Enabling this component enables the model, and
 * Validate writes the public lut texture and contribution into its settings.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using System.Collections.Generic;

namespace Effects
{
    public class UserLut : EffectBase
    {

        public Texture2D lut;

        /// <summary>
        /// Starts at 0.1 and reaches the model only when Validate runs.
        /// </summary>
        public float contribution = 0.1f;

        private UserLutModel _model;
        protected override void Awake()
        {
            base.Awake();
            init();
        }

        protected virtual void init()
        {
            effectName = "UserLut";
            _model = post.profile.userLut;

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
            ownList.Add("camera/textures/stage_01");

            // The lut attribute offers one resource path as its texture choice.
            this.attributeInfos.Add(new AttributeInfo("lut", 0, 0, AttributeType.TEXTURE, ownList));
            this.attributeInfos.Add(new AttributeInfo("contribution", 1, 0, AttributeType.DIGIT, null));
        }

        public override void Validate()
        {
            var userLut = _model.settings;
            userLut.lut = this.lut;
            userLut.contribution = this.contribution;
            _model.settings = userLut;

        }


    }
}
