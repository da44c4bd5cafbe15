namespace Garletor.TranslationStudio.AutoCorrect.Api
{
    /// <summary>
    /// Represents an auto correct provider.
    /// </summary>
    public interface IAutoCorrectProviderExtension
    {
        /// <summary>
        /// The <see cref="IAutoCorrectProvider"/> instance.
        /// </summary>
        IAutoCorrectProvider Provider { get; }

        /// <summary>
        /// The configuration UI for the auto correct provider.
        /// </summary>
        /// <param name="languageAutoCorrectProvider">
        /// The language-specific provider for which the configuration should be queried.
        /// </param>
        /// <returns>
        /// The configuration UI.
        /// </returns>
        IAutoCorrectConfigurationUI ConfigurationUI(ILanguageAutoCorrectProvider languageAutoCorrectProvider);
    }
}
