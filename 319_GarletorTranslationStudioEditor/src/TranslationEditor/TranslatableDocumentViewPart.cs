using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Shared;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The view part of the editor view that shows an open translatable document; its title, description and icon
    /// are the document's. Closing it closes the document.
    /// </summary>
    public class TranslatableDocumentViewPart : AbstractViewPart, IDocumentViewPart
    {
        private readonly TranslatableDocument _document;
        private readonly IInternalEditorContext _context;
        private TranslatableDocumentViewPartControl _control;
        private bool _initialized;

        public TranslatableDocumentViewPart(TranslatableDocument document, IInternalEditorContext context)
        {
            _document = document;
            _context = context;
            Title = document.Title;
            Description = document.Description;
            Icon = document.Descriptor.Icon;
            _document.TitleChanged += Document_TitleChanged;
        }

        public override string Id => _document.Descriptor.Id;

        public IInternalDocument Document => _document;

        /// <summary>
        /// The view the part is in: its site's once the view has set it up, else the editor view it was added to.
        /// </summary>
        public IViewWithParts View
        {
            get
            {
                if (_initialized)
                {
                    return ViewPartSite.View;
                }
                return (_context as InternalEditorContext)?.EditorView;
            }
        }

        /// <summary>
        /// The editor's context the view part was added to.
        /// </summary>
        public IInternalEditorContext Context => _context;

        /// <summary>
        /// The control that shows the document's views; made when first asked for.
        /// </summary>
        public override IInternalUIControl GetControl()
        {
            if (_control == null)
            {
                _control = new TranslatableDocumentViewPartControl(_document.EditorService);
                _control.Document = _document;
            }
            return _control;
        }

        protected override void OnInit(ISettingsGroup settings)
        {
            base.OnInit(settings);
            _initialized = true;
        }

        public override void OnActivate()
        {
            base.OnActivate();
            _document.ActiveView?.DocumentView.OnActivate();
        }

        public override bool OnRemove()
        {
            return _document.IsClosed || _document.IsClosing || _document.Close();
        }

        private void Document_TitleChanged(Api.Editor.IDocument document)
        {
            Title = _document.Title;
        }

        public override void Dispose()
        {
            _document.TitleChanged -= Document_TitleChanged;
            _control?.Dispose();
            _control = null;
            base.Dispose();
        }
    }
}
