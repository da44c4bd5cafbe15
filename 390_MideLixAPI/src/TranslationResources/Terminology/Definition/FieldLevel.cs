namespace MideLix.API.TranslationResources.Terminology.Definition
{
    /// <summary>
    /// Where a descriptive field is set.
    /// </summary>
    public enum FieldLevel
    {
        EntryLevel,
        LanguageLevel,
        TermLevel
    }
}
