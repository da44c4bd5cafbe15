namespace Garletor.TmService.Sdk.Model.Search.Settings
{
    /// <summary>
    /// Specifies the source of the localization settings to be used when performing concordance search.
    /// </summary>
    public enum RestLocalizationParametersSource
    {
        /// <summary>
        /// Use localization settings defined by source document.
        /// </summary>
        FromDocument,
        /// <summary>
        /// Use localization settings defined by translation memory.
        /// </summary>
        FromMemory
    }
}
