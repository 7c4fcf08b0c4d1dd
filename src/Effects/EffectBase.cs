/*
 * Common base for post-processing effects placed on a camera. It finds or creates the camera's
 * PostProcessingBehaviour and keeps it on while at least one effect on that object is enabled.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using System.Collections.Generic;

namespace Effects
{
    public class EffectBase : MonoBehaviour
    {

        protected float ratio;

        protected List<Texture> list;

        protected List<AttributeInfo> attributeInfos = new List<AttributeInfo>();

        public string effectName;

        protected PostProcessingBehaviour post;

        protected float time = 10;

        protected virtual void Awake()
        {
            post = GetComponent<PostProcessingBehaviour>();
            if (post == null)
            {
                // A newly added behaviour takes its profile from the CameraMotion two levels up,
                // so the camera must be a grandchild of that object.
                post = this.gameObject.AddComponent<PostProcessingBehaviour>();
                post.profile = transform.parent.parent.GetComponent<CameraMotion>().profile;
            }

        }


        protected virtual void OnEnable()
        {
            post.enabled = true;
            this.enabled = true;
        }

        protected virtual void OnDisable()
        {
            // All effects on one camera share the behaviour, so it is switched off only when no
            // other effect there is still active.
            bool otherEnabled = false;
            foreach (EffectBase effect in GetComponents<EffectBase>())
            {
                if (effect != this && effect.isActiveAndEnabled)
                {
                    otherEnabled = true;
                }
            }
            if (!otherEnabled)
            {
                post.enabled = false;
            }
            this.enabled = false;
        }

        protected virtual void InitAttribute()
        {

        }


        public virtual void Validate()
        {


        }

        void Update()
        {

        }



    }

}
