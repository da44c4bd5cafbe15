namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Defines the source of a localization parameters.
    /// </summary>
    public enum RestLocalizationParametersSource
    {
        /// <summary>
        /// From the document.
        /// </summary>
        FromDocument = 0, // 0x00000000

        /// <summary>
        /// From the provided custom data.
        /// </summary>
        FromMemory = 1, // 0x00000001
    }
}
