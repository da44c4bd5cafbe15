/*
 * Manages the one document view part an internal editor shows inside the studio's editor view: it
 * adds the part, activates it and removes it on close. Once closed, the context ignores later add
 * and activate calls, so a closed document cannot come back.
 */
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Editor;
using System;

namespace Garletor.TranslationStudio.Editor.Shared
{
    internal class InternalEditorContext : IInternalEditorContext, IDisposable
    {
        private IDocumentViewPart _documentViewPart;
        private readonly IEditorView _editorView;
        private bool _isClosed;

        public InternalEditorContext(IStudioWindow studioWindow)
        {
            // The view is looked up by the key "EditorView". If it is missing or is not an
            // IEditorView, the constructor throws instead of keeping a null view.
            _editorView = studioWindow.Views["EditorView"] as IEditorView;
            if (_editorView == null)
            {
                throw new System.NullReferenceException(nameof(_editorView));
            }
        }

        /// <summary>
        /// The editor view the document view part goes in.
        /// </summary>
        public IEditorView EditorView => _editorView;

        public void AddDocumentViewPart(IDocumentViewPart documentViewPart)
        {
            if (!_isClosed)
            {
                // Each context holds at most one view part. A second add throws until
                // CloseDocumentViewPart clears the first.
                if (_documentViewPart != null)
                {
                    throw new InvalidOperationException(StringResources.ViewPartAlreadyAdded);
                }

                _documentViewPart = documentViewPart;
                _editorView.AddDocumentViewPart(documentViewPart);
                // Adding a part also makes it the active one.
                _editorView.ActiveViewPart = documentViewPart;
            }
        }

        public void ActivateDocumentViewPart()
        {
            if (!_isClosed)
            {
                if (_documentViewPart == null)
                {
                    throw new InvalidOperationException(StringResources.ViewPartNotAdded);
                }

                if (_editorView.ActiveViewPart != _documentViewPart)
                {
                    _editorView.ActiveViewPart = _documentViewPart;
                }
            }
        }

        public void CloseDocumentViewPart()
        {
            if (_documentViewPart != null)
            {
                _editorView.RemoveDocumentViewPart(_documentViewPart);
                _documentViewPart = null;
            }

            // The flag is set even when no part was added, so Close can be called again and still
            // blocks later adds.
            _isClosed = true;
        }

        public void Dispose()
        {
            // After CloseDocumentViewPart the field is null, so this disposes only a part that was
            // never closed.
            _documentViewPart?.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
