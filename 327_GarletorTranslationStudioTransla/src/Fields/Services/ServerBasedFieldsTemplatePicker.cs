/*
 * Lets the user choose a fields template from a server. It creates a browser bound to the given
 * server and preselects the current template when it is server-based. It then triggers the browse
 * with PerformClick and returns whatever the browser has selected afterwards.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Fields.Services
{
    public class ServerBasedFieldsTemplatePicker : ISeverBasedFieldsTemplatePicker
    {
        #region ISeverBasedFieldsTemplatePicker Members

        public IFieldsTemplate Pick(TranslationProviderServer translationProviderServer, IFieldsTemplate current)
        {
            FieldGroupTemplateServerBrowser fieldGroupTemplateServerBrowser = new FieldGroupTemplateServerBrowser {TranslationProviderServer = translationProviderServer};
            // The "as" cast gives null for templates that are not server-based, so nothing is
            // preselected for them.
            fieldGroupTemplateServerBrowser.SelectedFieldsTemplate = current as ServerBasedFieldsTemplate;
            fieldGroupTemplateServerBrowser.PerformClick();
            return fieldGroupTemplateServerBrowser.SelectedFieldsTemplate;
        }

        #endregion
    }
}
