// Stand-in for the SpringDynamic spring-bone components (outside code that no registry serves): plain,
// the members the outfit combiner calls. Nothing is simulated.
using UnityEngine;

namespace SpringDynamic
{
    public class SpringDynamicRoot : MonoBehaviour
    {
        public bool flutterInMovement;
    }

    public class SpringDynamicBone : MonoBehaviour
    {
        public Transform root;
        public SpringDynamicCollider[] colliders = new SpringDynamicCollider[0];
    }

    public class SpringDynamicCollider : MonoBehaviour
    {
        public float radius = 0.1f;
    }
}
