using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.Services
{
    /// <summary>
    /// Allows to pick fields templates from service
    /// </summary>
    public interface ISeverBasedFieldsTemplatePicker
    {
        /// <summary>
        /// Picks fields template from list
        /// </summary>
        /// <param name="translationProviderServer">server for which we need to pick fields</param>
        /// <param name="current">current selected file based fields</param>
        /// <returns>Picked server based fields template</returns>
        IFieldsTemplate Pick(TranslationProviderServer translationProviderServer, IFieldsTemplate current);
    }
}
