/*
 * Hands out server browser dialog objects through IBrowserFactory, one method per kind of server
 * item: field group templates, language resource templates, locations and TM containers. Each call
 * builds a new browser, so callers never share one.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
    public class BrowserFactory : IBrowserFactory
    {
        public IBrowserDialogSupport GetFieldGroupTemplateServerBrowser()
        {
            return new FieldGroupTemplateServerBrowser();
        }

        public IBrowserDialogSupport GetLanguageResourceTemplateServerBrowser()
        {
            return new LanguageResourceTemplateServerBrowser();
        }

        public IBrowserDialogSupport GetLocationServerBrowser()
        {
            return new LocationServerBrowser();
        }

#pragma warning disable 618
        public IBrowserDialogSupport GetTmContainerServerBrowser()
        {
            return new TmContainerServerBrowser();
        }
#pragma warning restore 618
    }
}
