namespace Garletor.TranslationStudio.AutoCorrect.Api
{
    /// <summary>
    /// Pairs an engine with the panel that edits a language provider's settings.
    /// </summary>
    public interface IAutoCorrectProviderFactory 
    {
        // The AutoCorrect provider
        IAutoCorrectProvider Provider { get; }

        // The user interface of the provider, for the given target language
        IAutoCorrectConfigurationUI ConfigurationUI(ILanguageAutoCorrectProvider languageAutoCorrectProvider);
    }
}
