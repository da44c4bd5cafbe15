/*
 * Adapts TmServerBrowser for choosing a server-based language resources template. It provides the
 * matching browser control, the description and the clear-template menu text. The base class
 * stores the selected object, and this class casts it and reads its name.
 */
using System.ComponentModel;

using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
    public class LanguageResourceTemplateServerBrowser : TmServerBrowser
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ServerBasedLanguageResourcesTemplate SelectedLanguageResourceTemplate
        {
            // Yields null if no selection exists or if it is not a language resources template,
            // since as does not throw.
            get { return GetSelectedServerObject() as ServerBasedLanguageResourcesTemplate; }
            set { SetSelectedServerObject(value); }
        }

        /// <summary>
        /// Returning true lets the user reset the template choice to none.
        /// </summary>
        protected override bool CanShowClearContextMenuItem()
        {
            return true;
        }

        public override IBrowserControl CreateBrowserControl()
        {
            return new LanguageResourcesTemplateBrowserControl();
        }

        public override string GetBrowserDescription()
        {
            return StringResources.ServerBrowser_SelectLanguageResourceTemplate;
        }

        protected override string GetClearContextMenuItemText()
        {
            return StringResources.ServerBrowser_ClearTemplate;
        }

        protected override string GetServerObjectName(object serverObject)
        {
            var template = serverObject as ServerBasedLanguageResourcesTemplate;
            // Gives null rather than throwing when the object is not a language resources
            // template.
            return template?.Name;
        }
    }
}
