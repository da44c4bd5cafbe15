namespace MideLix.API.TranslationResources.Terminology
{
    /// <summary>
    /// A language (index) of a termbase.
    /// </summary>
    public interface ILanguage
    {
        string Name { get; }

        /// <summary>
        /// The language's code, such as "en-US".
        /// </summary>
        string LanguageIsoCode { get; }
    }
}
