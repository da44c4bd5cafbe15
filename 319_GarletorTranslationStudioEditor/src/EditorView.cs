/*
 * Docking view that holds the documents' view parts beside the tool view parts, keeping a
 * reference for each document view part so a view part can be mapped back to its reference. An
 * activation asked for before the view's control exists is held and applied in OnInitControl.
 * Event aggregator events show view parts by id and focus a document by its descriptor id. The
 * status bar's display filter status passes its clicks on to the translatable document editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Shared;
using Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons;

namespace Garletor.TranslationStudio.Editor
{
    /// <summary>
    /// The editor view of the main window: the open documents' view parts in its centre, the editor's windows (the
    /// translation results, comments, messages …) docked around them.
    /// </summary>
    public class EditorView : AbstractDockingView, IEditorView
    {
        public const string EditorViewId = "EditorView";

        private readonly Dictionary<IDocumentViewPart, DocumentViewPartReference> _documentViewParts = new Dictionary<IDocumentViewPart, DocumentViewPartReference>();
        private IViewPartReference _viewPartToActivate;

        private readonly IFoldingFilterProvider _foldingFilterProvider;
        private readonly IInternalUIFactory _internalUIFactory;
        private readonly ITranslatableDocumentEditor _translatableDocumentEditor;

        public EditorView(ILoggerFactory loggerFactory, IStudioWindow studioWindow, IEventAggregator eventAggregator,
            IFoldingFilterProvider foldingFilterProvider, IInternalUIFactory internalUIFactory, ITranslatableDocumentEditor translatableDocumentEditor)
            : base(loggerFactory, studioWindow, eventAggregator)
        {
            _foldingFilterProvider = foldingFilterProvider;
            _internalUIFactory = internalUIFactory;
            _translatableDocumentEditor = translatableDocumentEditor;
            // An id the view does not know is ignored.
            eventAggregator.GetEvent<Events.EditorShowViewPartEvent>().Subscribe(e => { var reference = ViewParts[e.Id]; if (reference != null) ShowViewPart(reference); });
            eventAggregator.GetEvent<Events.EditorFocusActiveDocumentEvent>().Subscribe(OnFocusActiveDocument);
        }

        public override string Id => EditorViewId;

        public override string Name => PluginResources.EditorService_Name;

        public override string Description => PluginResources.EditorService_Description;

        public override Icon Icon => ImageResources.EditorView_Icon;

        /// <summary>
        /// The view's status bar shows the display filter and the search box's expression; clicking one activates it.
        /// </summary>
        private StatusBarDisplayFilterStatus _displayFilterStatus;

        protected override void OnInit(ISettingsGroup settings)
        {
            base.OnInit(settings);
            // Made in OnInit because it needs the view site's status bar.
            _displayFilterStatus = new StatusBarDisplayFilterStatus(_foldingFilterProvider, ViewSite.CommandBars.StatusBar, _internalUIFactory);
            _displayFilterStatus.ActivateDisplayFilter += (sender, e) => _translatableDocumentEditor.ActivateDisplayFilters();
            _displayFilterStatus.ActivateSearchBoxFilter += (sender, e) => _translatableDocumentEditor.ActivateDisplayFiltersSearchBox();
        }

        #region Document view parts

        public void AddDocumentViewPart(IDocumentViewPart documentViewPart)
        {
            var reference = new DocumentViewPartReference(documentViewPart);
            // The reference is kept so RemoveDocumentViewPart and ReferenceOf can find it again
            // from the view part.
            _documentViewParts[documentViewPart] = reference;
            AddViewPart(reference);
        }

        public void RemoveDocumentViewPart(IDocumentViewPart documentViewPart)
        {
            if (_documentViewParts.TryGetValue(documentViewPart, out var reference))
            {
                _documentViewParts.Remove(documentViewPart);
                // A pending activation of the removed part is dropped, so OnInitControl won't
                // activate a disposed reference.
                if (ReferenceEquals(_viewPartToActivate, reference))
                {
                    _viewPartToActivate = null;
                }
                RemoveViewPart(reference);
                // Disposed only after the view has let go of it.
                reference.Dispose();
            }
        }

        /// <summary>
        /// The active view part. One activated before the view's control is made becomes active when it is.
        /// </summary>
        IViewPart IEditorView.ActiveViewPart
        {
            // A pending activation wins, so callers see the requested part even before the control
            // exists.
            get => (_viewPartToActivate ?? ActiveViewPart)?.ViewPart;
            set
            {
                var reference = ReferenceOf(value);
                // A view part this view does not hold is ignored.
                if (reference == null)
                {
                    return;
                }
                if (IsControlCreated)
                {
                    ActiveViewPart = reference;
                }
                else
                {
                    _viewPartToActivate = reference;
                }
            }
        }

        /// <summary>
        /// The document asked for (by its descriptor's id) becomes the active view part, and so the active document, and
        /// its editing view takes the focus.
        /// </summary>
        private void OnFocusActiveDocument(Events.EditorFocusActiveDocumentEvent e)
        {
            // The first document view part whose descriptor id matches is taken; with none,
            // nothing happens.
            var documentViewPart = _documentViewParts.Keys.FirstOrDefault(part => part.Document.Descriptor.Id == e.Id);
            if (documentViewPart != null)
            {
                ((IEditorView)this).ActiveViewPart = documentViewPart;
                (documentViewPart.Document as ITranslatableDocument)?.ActiveView?.Focus();
            }
        }

        private IViewPartReference ReferenceOf(IViewPart viewPart)
        {
            if (viewPart == null)
            {
                return null;
            }
            if (viewPart is IDocumentViewPart documentViewPart && _documentViewParts.TryGetValue(documentViewPart, out var reference))
            {
                return reference;
            }
            // Document view parts are found in the dictionary; any other part is found among the
            // initialised references by identity.
            return ViewParts.FirstOrDefault(candidate => candidate.IsInitialized && ReferenceEquals(candidate.ViewPart, viewPart));
        }

        /// <summary>
        /// Becomes true once the base has made the control, in OnInitControl.
        /// </summary>
        private bool IsControlCreated { get; set; }

        protected override void OnInitControl()
        {
            base.OnInitControl();
            IsControlCreated = true;
            if (_viewPartToActivate != null)
            {
                // Cleared before activating, so the getter returns the real active view part from
                // then on.
                var reference = _viewPartToActivate;
                _viewPartToActivate = null;
                ActiveViewPart = reference;
            }
        }

        #endregion

        #region Flashing and showing view parts

        public bool CanShowViewPartWithoutHidingAnotherViewPart(IViewPart viewPartToShow, IViewPart viewPartThatCannotBeHidden)
        {
            var toShow = ReferenceOf(viewPartToShow);
            var toKeep = ReferenceOf(viewPartThatCannotBeHidden);
            // False when either view part is not held by this view.
            return toShow != null && toKeep != null && CanShowViewPartWithoutHidingAnotherViewPart(toShow, toKeep);
        }

        public void FlashViewPart(IViewPart viewPart)
        {
            var reference = ReferenceOf(viewPart);
            // Only a view part this view holds and that is visible flashes.
            if (reference != null && viewPart.IsVisible)
            {
                FlashViewPart(reference);
            }
        }

        #endregion
    }
}
