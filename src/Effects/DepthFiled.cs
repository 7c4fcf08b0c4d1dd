/*
 * Toggles the profile's depth-of-field model together with this component, and Validate pushes the
 * public fields into the model's settings.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

namespace Effects
{
    public class DepthFiled : EffectBase
    {

        public float focusDistance = 1;
        public float focalLength = 50;
        public float aperture;
        /// <summary>
        /// Both are kept as ints. useCameraFov is true for any non-zero value, and kernelSize is
        /// read as the zero-based index of a KernelSize member.
        /// </summary>
        public int useCameraFov;
        public int kernelSize;


        private DepthOfFieldModel _model;
        protected override void Awake()
        {
            base.Awake();
            init();
        }

        protected virtual void init()
        {
            effectName = "DepthFiled";
            // Needs post from base.Awake. The model belongs to the shared profile, so every camera
            // using that profile sees the change.
            _model = post.profile.depthOfField;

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
            this.attributeInfos.Add(new AttributeInfo("focusDistance", 2, 0, AttributeType.DIGIT, null));
            this.attributeInfos.Add(new AttributeInfo("aperture", 0.1f, 0.1f, AttributeType.DIGIT, null));
            this.attributeInfos.Add(new AttributeInfo("focalLength", 10, 0, AttributeType.DIGIT, null));
            this.attributeInfos.Add(new AttributeInfo("useCameraFov", 0, 0, AttributeType.BOOL, null));
            this.attributeInfos.Add(new AttributeInfo("kernelSize", 0, 0, AttributeType.ENUM, null));
        }

        public override void Validate()
        {

            // The settings are read, changed field by field and assigned back as a whole through
            // the model.
            var depthField = _model.settings;
            depthField.focusDistance = this.focusDistance;
            depthField.aperture = this.aperture;
            depthField.focalLength = this.focalLength;
            depthField.useCameraFov = System.Convert.ToBoolean(this.useCameraFov);
            depthField.kernelSize = (DepthOfFieldModel.KernelSize)this.kernelSize;
            _model.settings = depthField;

        }
    }
}
