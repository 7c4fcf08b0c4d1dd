/// <summary>
/// The language of the check screen's words (Resources/Language/&lt;name in lower case&gt;).
/// </summary>
public enum LanguageType
{
    Chinese,
    English
}
