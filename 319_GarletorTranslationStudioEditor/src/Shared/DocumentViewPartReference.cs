/*
 * Presents a document's view part as a view-part reference whose name, description and icon mirror
 * the document's descriptor. The constructor copies those three values and subscribes to the
 * descriptor's change events. Each handler re-reads one value, so the reference stays in step
 * after renames or icon changes. Dispose removes the same three subscriptions; until it runs, the
 * descriptor's events keep a reference to this object and keep updating it.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Shared
{
    internal class DocumentViewPartReference : AbstractViewPartReference, IDisposable
    {
        private readonly IDocumentViewPart _documentViewPart;

        #region Constructors

        /// <summary>
        /// The base id is the descriptor's id, read straight from the argument before the field is
        /// set. A null view part, document or descriptor throws here.
        /// </summary>
        public DocumentViewPartReference(IDocumentViewPart documentViewPart)
            : base(documentViewPart.Document.Descriptor.Id)
        {
            _documentViewPart = documentViewPart;
            Name = _documentViewPart.Document.Descriptor.Name;
            Description = _documentViewPart.Document.Descriptor.Description;
            Icon = _documentViewPart.Document.Descriptor.Icon;
            // Subscriptions come after the initial copy. Each handler reads the current descriptor
            // value rather than trusting event arguments, so a missed event is corrected by the
            // next one.
            _documentViewPart.Document.Descriptor.NameChanged += Descriptor_NameChanged;
            _documentViewPart.Document.Descriptor.DescriptionChanged += Descriptor_DescriptionChanged;
            _documentViewPart.Document.Descriptor.IconChanged += Descriptor_IconChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the document shown by the view part.
        /// </summary>
        /// <value>The document.</value>
        public IDocument Document
        {
            get { return _documentViewPart.Document; }
        }

        #endregion

        #region Event handling
        private void Descriptor_NameChanged(object sender, EventArgs e)
        {
            Name = _documentViewPart.Document.Descriptor.Name;
        }

        private void Descriptor_IconChanged(object sender, EventArgs e)
        {
            Icon = _documentViewPart.Document.Descriptor.Icon;
        }

        private void Descriptor_DescriptionChanged(object sender, EventArgs e)
        {
            Description = _documentViewPart.Document.Descriptor.Description;
        }
        #endregion

        #region IDocumentViewPartReference members

        /// <summary>
        /// Gets whether the view has been initialized
        /// </summary>
        public override bool IsInitialized
        {
            // The view part is supplied already built at construction, so there is nothing left to
            // initialize and this is constant.
            get { return true; }
        }

        /// <summary>
        /// Retrieves the view
        /// </summary>
        public override IViewPart ViewPart
        {
            get { return _documentViewPart; }
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// Only unhooks the descriptor events. The wrapped view part and document are not disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            _documentViewPart.Document.Descriptor.NameChanged -= Descriptor_NameChanged;
            _documentViewPart.Document.Descriptor.DescriptionChanged -= Descriptor_DescriptionChanged;
            _documentViewPart.Document.Descriptor.IconChanged -= Descriptor_IconChanged;
        }
        #endregion
    }
}
