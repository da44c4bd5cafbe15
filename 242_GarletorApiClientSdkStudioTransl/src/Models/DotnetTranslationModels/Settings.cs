namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels
{
    /// <summary>
    /// Model defining settings for a translation request
    /// </summary>
    public class Settings : BaseSettings
    {
        /// <summary>
        /// Defines the scope for which the translation proposal should be favored.
        /// </summary>
        public TranslationScope Favor { get; set; } = TranslationScope.ALL;
    }
}
