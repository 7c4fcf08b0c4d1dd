namespace MyJSON
{
    /// <summary>
    /// The kind of value a JsonData holds.
    /// </summary>
    public enum JsonType
    {
        None,
        Object,
        Array,
        String,
        Int,
        Long,
        Double,
        Boolean
    }
}
