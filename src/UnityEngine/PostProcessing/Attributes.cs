namespace UnityEngine.PostProcessing
{
    // Allows you to specify a custom getter & setter for the property
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// Name of the getter/setter member used for this property; stored as given.
        /// </summary>
        public readonly string name;
        /// <summary>
        /// Public mutable flag carried alongside the name; nothing in this attribute sets it.
        /// </summary>
        public bool dirty;

        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }

    // Sets a lower bound to the property's value
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// Lower bound for the property's value; nothing here clamps the value itself.
        /// </summary>
        public readonly float min;

        public MinAttribute(float min)
        {
            this.min = min;
        }
    }

    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// Name of the method tied to this trackball, held as a plain string.
        /// </summary>
        public readonly string method;

        public TrackballAttribute(string method)
        {
            this.method = method;
        }
    }

    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        public TrackballGroupAttribute()
        {
        }
    }
}
