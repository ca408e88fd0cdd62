/// <summary>
/// The game's languages; gLanguageStr adds "CN" for Chinese only.
/// </summary>
public enum Language
{
    Chinese,
    English
}
