/*
 * Adapts TmServerBrowser for picking a server-based fields template. It supplies the browser
 * control, the description and the clear-menu text, and exposes the selection typed as a template.
 * The base class holds the selected object, and this class only casts it and names it.
 */
using System.ComponentModel;

using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.ServerBrowser
{
    public class FieldGroupTemplateServerBrowser : TmServerBrowser
    {
        public FieldGroupTemplateServerBrowser()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ServerBasedFieldsTemplate SelectedFieldsTemplate
        {
            // Yields null when nothing is selected or when the selection is some other server
            // object, because the as cast returns null instead of throwing.
            get { return GetSelectedServerObject() as ServerBasedFieldsTemplate; }
            set { SetSelectedServerObject(value); }
        }

        /// <summary>
        /// Returning true lets the user clear a chosen template back to none.
        /// </summary>
        protected override bool CanShowClearContextMenuItem()
        {
            return true;
        }

        public override IBrowserControl CreateBrowserControl()
        {
            return new FieldGroupTemplateBrowserControl();
        }

        public override string GetBrowserDescription()
        {
            return StringResources.ServerBrowser_SelectFieldGroupTemplate;
        }

        protected override string GetClearContextMenuItemText()
        {
            return StringResources.ServerBrowser_ClearTemplate;
        }

        protected override string GetServerObjectName(object serverObject)
        {
            var template = serverObject as ServerBasedFieldsTemplate;
            // Gives a null name for anything that is not a fields template.
            return template?.Name;
        }
    }
}
