/*
 * Feeds the quality estimate panel: it builds the view and its model on first request, follows the
 * editor's active document, and re-reads estimates when the active segment changes, a segment is
 * applied or a target segment is cleared. Each read wraps the segment's translation origin in a
 * TranslationOriginTqeDataSource, asks the reader for current and previous estimates, and turns
 * them into rows sorted newest first and colored from project settings. The document and view
 * fields remember what is subscribed so handlers can be detached on the next switch. GetControl
 * subscribes the handlers, and they rely on the view model it creates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.TQE;
using IDocument = Garletor.TranslationStudio.Api.Editor.IDocument;

namespace Garletor.TranslationStudio.Editor.TQE
{
    internal class TqeViewPart : AbstractViewPart
    {
        private readonly IEditorService _editorService;
        private readonly ITqeReader _tqeReader;
        private readonly IApplicationDispatcher _dispatcher;

        private TqeView _tqeView;
        private TqeViewModel _tqeViewModel;
        private ITranslatableDocumentEditingView _activeTranslatableDocumentView;
        private ITranslatableDocument _activeTranslatableDocument;
        /// <summary>
        /// Taken from the active document's project; when it is null every row gets the light gray
        /// fallback color.
        /// </summary>
        private TqeProjectSettings _tqeProjectSettings;

        public TqeViewPart(IEditorService editorService, ITqeReader tqeReader, IApplicationDispatcher dispatcher)
        {
            _editorService = editorService;
            _tqeReader = tqeReader;
            _dispatcher = dispatcher;
        }

        public override void Dispose()
        {
            _editorService.ActiveDocumentChanged -= HandleActiveDocumentChanged;
            base.Dispose();
        }

        public override IInternalUIControl GetControl()
        {
            // The view and model are built once; later calls return the same control without
            // subscribing again.
            if (_tqeView != null)
            {
                return _tqeView;
            }

            _tqeViewModel = new TqeViewModel();
            _tqeView = new TqeView { DataContext = _tqeViewModel };
            _editorService.ActiveDocumentChanged += HandleActiveDocumentChanged;
            // Called directly so the panel reflects the document already open when the control is
            // first created.
            HandleActiveDocumentChanged(_editorService.ActiveDocument);

            return _tqeView;
        }

        /// <summary>
        /// A translatable document moves the segment subscriptions to its active view and itself;
        /// any other document, or null, detaches them and empties both lists.
        /// </summary>
        private void HandleActiveDocumentChanged(IDocument document)
        {
            // remove any event subscriptions for the previous active segment
            var activeTranslatableDocument = document as ITranslatableDocument;

            if (activeTranslatableDocument != null)
            {
                // The ?. leaves _tqeProjectSettings null when the project has no settings instead
                // of throwing.
                _tqeProjectSettings = activeTranslatableDocument.Descriptor.Project.Settings
                       ?.GetSettingsGroup<TqeProjectSettings>();

                // _activeTranslatableDocument is assigned together with the view field below, so
                // it is set whenever this field is non-null.
                if (_activeTranslatableDocumentView != null)
                {
                    _activeTranslatableDocumentView.ActiveSegmentChanged -= HandleActiveSegmentChanged;
                    _activeTranslatableDocument.SegmentApplied -= HandleSegmentApplied;
					_activeTranslatableDocument.TargetSegmentCleared -= HandleTargetSegmentCleared;
				}
                var newTranslatableDocumentView = activeTranslatableDocument.ActiveView;
                if (newTranslatableDocumentView != null)
                {
                    // Reads once for the segment already active, so the panel shows data before
                    // any segment event arrives.
                    ReadTqe(newTranslatableDocumentView.ActiveTargetSegment?.Segment?.Properties
                        ?.TranslationOrigin);
                    newTranslatableDocumentView.ActiveSegmentChanged += HandleActiveSegmentChanged;
                    _activeTranslatableDocumentView = newTranslatableDocumentView;
                    activeTranslatableDocument.SegmentApplied += HandleSegmentApplied;
                    _activeTranslatableDocument = activeTranslatableDocument;
					activeTranslatableDocument.TargetSegmentCleared += HandleTargetSegmentCleared;
				}
				else
                {
                    _activeTranslatableDocumentView = null;
                }
            }
            else
            {
                if (_activeTranslatableDocumentView != null)
                {
                    _activeTranslatableDocumentView.ActiveSegmentChanged -= HandleActiveSegmentChanged;
                    _activeTranslatableDocument.SegmentApplied -= HandleSegmentApplied;
					_activeTranslatableDocument.TargetSegmentCleared -= HandleTargetSegmentCleared;
				}
                _activeTranslatableDocumentView = null;
                _activeTranslatableDocument = null;
                _tqeProjectSettings = null;

                // Replacing both lists with empty ones makes the template selector choose
                // NoItemsTemplate on its next evaluation.
                _tqeViewModel.TqeCurrentItems = new ObservableCollection<TqeDataViewModel>();
                _tqeViewModel.TqePreviousItems = new ObservableCollection<TqeDataViewModel>();
            }
        }

		private void HandleTargetSegmentCleared(ISegmentContainerNode segment)
		{
			ReadTqe(segment?.Segment?.Properties?.TranslationOrigin);
		}

		/// <summary>
		/// Reads from the segment passed by the event, not from the view's active segment.
		/// </summary>
		private void HandleSegmentApplied(ITranslatableDocument document, ISegmentContainerNode segment)
        {
            ReadTqe(segment?.Segment?.Properties?.TranslationOrigin);
        }

        private void HandleActiveSegmentChanged(object sender, EventArgs e)
        {
            if (sender is ITranslatableDocumentEditingView documentView)
            {
                ReadTqe(documentView.ActiveTargetSegment?.Segment?.Properties?.TranslationOrigin);
            }
        }

        private void ReadTqe(ITranslationOrigin translationOrigin)
        {
            _tqeViewModel.TqeCurrentItems = new ObservableCollection<TqeDataViewModel>();
            _tqeViewModel.TqePreviousItems = new ObservableCollection<TqeDataViewModel>();

            // translationOrigin may be null, since every caller reaches it through a ?. chain.
            var dataSource = new TranslationOriginTqeDataSource(translationOrigin);
            _tqeViewModel.TqeCurrentItems = CreateDisplayableList(_tqeReader.ReadCurrentTqes(dataSource));
            _tqeViewModel.TqePreviousItems = CreateDisplayableList(_tqeReader.ReadPreviousTqes(dataSource));

            // The DataContext reset goes through the application dispatcher.
            _dispatcher.Invoke(TriggerTemplateSelector);
        }

        private void TriggerTemplateSelector()
        {
            // Clearing and restoring DataContext gives bindings a changed value twice, so the
            // template selector runs again against the new lists; assigning the same object alone
            // would not change the value.
            _tqeView.DataContext = null;
            _tqeView.DataContext = _tqeViewModel;
        }

        private ObservableCollection<TqeDataViewModel> CreateDisplayableList(IList<Tqe> tqeList)
        {
            if (!tqeList.Any())
            {
                return new ObservableCollection<TqeDataViewModel>();
            }

            // A later Timestamp sorts above an earlier one, so the newest estimate is the first
            // row.
            var orderedByLatest = tqeList.OrderByDescending(t => t.Timestamp).ToList();

            var listViewModels = orderedByLatest.Select(tqe =>
            {
                ObservableList<ColorCategory> colorCategories = null;
                // A missing settings group, a missing UISystems map or an unknown system name all
                // give false.
                var systemFound = _tqeProjectSettings?.UISystems?.TryGetValue(tqe.System, out colorCategories) ?? false;

                // For a known system, the first category whose inclusive MinValue to MaxValue
                // range holds the score supplies the color; a score of 0.7 matches a 0.5 to 0.8
                // category. With no match the label is null.
                string tqeColorHex = systemFound 
                    ? colorCategories?.FirstOrDefault(cl => cl.MinValue <= tqe.Score && cl.MaxValue >= tqe.Score)?.ColorHex
                    : ColorToHtml(System.Drawing.Color.LightGray);

                return new TqeDataViewModel { System = tqe.System, Model = tqe.Model, Description = tqe.Description, ColorLabel = tqeColorHex };
            });

            return new ObservableCollection<TqeDataViewModel>(listViewModels);
        }

        /// <summary>
        /// Writes each RGB channel as two uppercase hex digits and drops alpha: R=255, G=0, B=16
        /// gives "#FF0010".
        /// </summary>
        private string ColorToHtml(System.Drawing.Color c)
        {
            return $"#{c.R:X2}{c.G:X2}{c.B:X2}";
        }
    }
}
