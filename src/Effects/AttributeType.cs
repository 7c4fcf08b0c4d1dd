namespace Effects
{
    /// <summary>
    /// How an effect's attribute is edited: a number, an on/off switch, a texture from a list, a
    /// choice, or a colour.
    /// </summary>
    public enum AttributeType
    {
        DIGIT,
        BOOL,
        TEXTURE,
        ENUM,
        COLOR
    }
}
