/*
 * Wraps a plugin extension that supplies a document view. It exposes the extension attribute's id,
 * name, description, shortcut and ordering hints without creating the provider, and creates the
 * provider only when DocumentViewProvider is first read. That first read also registers a nested
 * command bar provider with the editor view. That provider fills command bars through the same
 * reference and applies only to document view parts whose active view came from this provider.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Util;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Shared
{
    internal class DocumentViewProviderReference : IDocumentViewProviderReference, ITopologicalSortable
    {
        private readonly EditorService _editorService;
        private readonly IExtension _extension;
        private readonly bool _iconInitialized;
        private Icon _lazyIcon;
        private IDocumentViewProvider _lazyDocumentViewProvider;

        public DocumentViewProviderReference(EditorService editorService, IExtension extension)
        {
            _editorService = editorService;
            _extension = extension;
        }

        #region IDocumentViewProviderReference Members

        public string Id
        {
            get { return ExtensionAttribute.Id; }
        }

        public string Name
        {
            get { return ExtensionAttribute.Name; }
        }

        public string Description
        {
            get { return ExtensionAttribute.Description; }
        }

        public Icon Icon
        {
            get
            {
                if (!_iconInitialized)
                {
                    // The icon is loaded from the plugin's resources under the name given in the
                    // extension attribute; when the attribute names no icon, null is returned.
                    _lazyIcon = _extension.ExtensionAttribute.Icon != null ? _extension.Plugin.GetPluginResource<Icon>(_extension.ExtensionAttribute.Icon) : null;
                }
                return _lazyIcon;
            }
        }

        public Keys Shortcut
        {
            get { return ExtensionAttribute.Shortcut; }
        }

        public bool IsInitialized
        {
            // True only after DocumentViewProvider has been read, since that getter is the only
            // place the instance is assigned.
            get { return _lazyDocumentViewProvider != null; }
        }

        public IDocumentViewProvider DocumentViewProvider
        {
            get
            {
                // On first access the extension is instantiated and cast to IDocumentViewProvider,
                // where a wrong type throws, and then one command bar provider for this reference
                // is registered. Later reads return the stored instance without registering again.
                if (_lazyDocumentViewProvider == null)
                {
                    _lazyDocumentViewProvider = (IDocumentViewProvider)_extension.CreateInstance();
                    _editorService.EditorView.RegisterViewPartCommandBarProvider(new DocumentViewCommandBarProvider(_editorService, this));
                }
                return _lazyDocumentViewProvider;
            }
        }

        public string InsertAfter
        {
            get { return ExtensionAttribute.InsertAfter; }
        }

        public string InsertBefore
        {
            get { return ExtensionAttribute.InsertBefore; }
        }

        public int Priority
        {
            // Constant zero, so every reference of this type reports the same priority.
            get { return 0; }
        }

        #endregion

        private DocumentViewProviderAttribute ExtensionAttribute
        {
            // The attribute is cast on each read, so an extension carrying another attribute type
            // makes every metadata property above throw InvalidCastException.
            get { return (DocumentViewProviderAttribute)_extension.ExtensionAttribute; }
        }

        /// <summary>
        /// Built only inside the DocumentViewProvider getter, so when its methods run the provider
        /// already exists and reading it creates no second instance.
        /// </summary>
        private class DocumentViewCommandBarProvider : IViewPartCommandBarProvider
        {
            private readonly EditorService _editorService;
            private readonly DocumentViewProviderReference _provider;

            public DocumentViewCommandBarProvider(EditorService editorService, DocumentViewProviderReference provider)
            {
                _editorService = editorService;
                _provider = provider;
            }

            #region IViewPartCommandBarProvider Members

            public void FillCommandBars(ICommandBars commandBars)
            {
                _provider.DocumentViewProvider.FillCommandBars(_editorService, commandBars);
            }

            public string Id
            {
                get { return _provider.Id; }
            }

            public bool SupportsViewPart(IViewPart viewPart)
            {
                if (!(viewPart is IDocumentViewPart))
                {
                    return false;
                }
                IDocumentViewPart documentView = (IDocumentViewPart) viewPart;
                // Example: if the provider supports the document but the active view was made by a
                // provider with another Id, the result is false, so these command bars appear only
                // for this provider's own view.
                return _provider.DocumentViewProvider.SupportsDocument(documentView.Document) && documentView.Document.ActiveView.IsInitialized
                       && _provider.Id == documentView.Document.ActiveView.Provider.Id;
            }

            #endregion
        }
    }
}
