/*
 * Keeps the list of termbases for the active translatable document and drives each termbase's
 * viewer to add, edit, save and jump to terms. When the active document changes, it re-subscribes
 * to that document's termbase notifications and reloads providers if the project, the document or
 * the languages differ. A load runs asynchronously and builds TermbaseViewModel items, which are
 * swapped in on the dispatcher. Selecting an item lazily creates its viewer and publishes it
 * through the viewer wrapper. Each load and each viewer initialization cancels the previous one
 * through its own CancellationTokenSource field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.Interfaces.UI;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Translation.Api;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Util;
using SharpCompress;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
    public sealed class TermbasesViewModel : ViewModelBase, ITermbasesViewModel
    {
        /// <summary>
        /// Guards only the swap of _document in ActiveDocumentChanged; the other readers of
        /// _document do not take it.
        /// </summary>
        private readonly object _lockObject = new object();

        private readonly IMessageService _messageService;
        private readonly ITerminologyProviderViewerWrapper _terminologyProviderViewerWrapper;
        private readonly IApplicationDispatcher _applicationDispatcher;
        private readonly ITerminologyProviderViewerInitializer _terminologyProviderViewerInitializer;
        private readonly IProviderTermbasesObserver _providerTermbasesObserver;
        private readonly IProjectTerminologyProvidersLoader _projectTerminologyProvidersLoader;
        /// <summary>
        /// Null whenever the active document is not translatable; reloads and initializations are
        /// then skipped.
        /// </summary>
        private ITranslatableDocument _document;
        /// <summary>
        /// Lets a new selection cancel the viewer initialization still running for the previously
        /// selected termbase; the initialization that owns it clears it.
        /// </summary>
        private CancellationTokenSource _terminologyProviderViewerCancellationToken;
        /// <summary>
        /// Lets a new provider load cancel an older one; the load that owns it clears it.
        /// </summary>
        private CancellationTokenSource _terminologyProvidersCancellationSource;
        /// <summary>
        /// Only the first load shows the loading indicator; later reloads keep the current list
        /// visible while they run.
        /// </summary>
        private bool _isFirstTimeLoading = true;

        public ObservableCollection<TermbaseViewModel> Termbases
        {
            get => Get<ObservableCollection<TermbaseViewModel>>();
            set => Set(value);
        }

        /// <summary>
        /// A null value is ignored, so the view can never clear the selection.
        /// </summary>
        public TermbaseViewModel SelectedTermbase
        {
            get => Get<TermbaseViewModel>();
            set
            {
                if (value == null)
                    return;

                // Initialization is not awaited, so the setter returns before the viewer exists;
                // callers must not expect IsInitialized to be true right after assigning.
                if (Set(value))
                    InitializeSelectedTermbaseAsync(value);
            }
        }

        public bool IsLoadingTerminologyProviders
        {
            get => Get<bool>();
            set => Set(value);
        }

        /// <summary>
        /// Subscribes first and then calls the handler once with the current document, so the list
        /// loads at once if a translatable document is already open.
        /// </summary>
        public TermbasesViewModel(
            IMessageService messageService, 
            ITerminologyProviderViewerWrapper terminologyProviderViewerWrapper, 
            IEditorService editorService, 
            IApplicationDispatcher applicationDispatcher,
            ITerminologyProviderViewerInitializer terminologyProviderViewerInitializer,
            IProviderTermbasesObserver providerTermbasesObserver,
            IProjectTerminologyProvidersLoader projectTerminologyProvidersLoader)
        {
            _messageService = messageService;
            _terminologyProviderViewerWrapper = terminologyProviderViewerWrapper;
            _applicationDispatcher = applicationDispatcher;
            _terminologyProviderViewerInitializer = terminologyProviderViewerInitializer;
            _providerTermbasesObserver = providerTermbasesObserver;
            _projectTerminologyProvidersLoader = projectTerminologyProvidersLoader;
            // Starts empty so the Count checks in the load comparison and in
            // UnsubscribeToTermbaseEvents work before the first load.
            Termbases = new ObservableCollection<TermbaseViewModel>();
            editorService.ActiveDocumentChanged += ActiveDocumentChanged;
            ActiveDocumentChanged(editorService.ActiveDocument);
        }

        /// <summary>
        /// Looks for an existing entry by source, then by target, and asks whether to update it. It
        /// saves any term being edited, then opens either an edit of the found entry or a new
        /// entry. With quickAdd, a new entry is saved at once.
        /// </summary>
        public void AddTerm(ITermbaseProvider termbaseProvider, string source, string target, bool quickAdd)
        {
            // search entry to check if it already exists in the termbase
            TermHit term = TermSearchUtility.SearchTerm(termbaseProvider, source, termbaseProvider.SourceIndex, termbaseProvider.TargetIndex);
            // The target is searched only when the source found nothing and a target text was
            // given.
            if (term == null && !string.IsNullOrEmpty(target))
            {
                term = TermSearchUtility.SearchTerm(termbaseProvider, target, termbaseProvider.SourceIndex, termbaseProvider.TargetIndex);
            }

            // if existing entry found, ask user what to do
            if (term != null)
            {
                string message = string.Format(StringResources.TermbaseAddTermAlreadyExistsQuestion, term.Text);
                Buttons button = _messageService.ShowYesNoCancelInformation(message, StringResources.TermbaseAddTermAlreadyExistsTitle);

                // CONVENTION: Yes = update entry; No = insert entry; Cancel = do nothing
                if (button == Buttons.Cancel)
                    return;

                if (button == Buttons.No)
                    term = null;
            }

            // save and reset any possibly loaded and edited term
            if (IsEditing())
            {
                // Committing first keeps pending edits in the current viewer from being discarded
                // when the viewer is handed a new entry.
                SaveTerm();
                InvalidateRequerySuggested();
            }

            // add/update selected matching entry from search/segment matching term, otherwise create new selected entry
            if (term != null)
                AddAndEditTerm(termbaseProvider.ActiveTermbase, term, source, target);
            else
            {
                // The quickAdd save goes through SelectedTermbase, which the overload below sets
                // when it finds an initialized matching termbase.
                AddTerm(termbaseProvider.ActiveTermbase, source, target);
                if (quickAdd)
                    SaveTerm();
            }
        }

        /// <summary>
        /// WPF's commands ask again whether they can run (a method of its own, so that adding a term runs where WPF
        /// doesn't load, as under Mono, as long as no term is being edited).
        /// </summary>
        private static void InvalidateRequerySuggested()
        {
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Uses only an already initialized termbase whose provider Id matches; otherwise it does
        /// nothing and starts no initialization.
        /// </summary>
        public void AddTerm(ITerminologyProvider terminologyProvider, string source, string target)
        {
            var selectedProvider = Termbases.FirstOrDefault(t => t.TerminologyProvider?.Id == terminologyProvider.Id);
            if (selectedProvider == null || !selectedProvider.IsInitialized)
            {
                return;
            }
            
            SelectedTermbase = selectedProvider;
            
            // If the item was already selected, the setter above changes nothing, so the wrapper
            // is set here explicitly before the viewer is used.
            _terminologyProviderViewerWrapper.Viewer = selectedProvider.TerminologyProviderViewer;
            
            selectedProvider.TerminologyProviderViewer.AddTerm(source, target);
        }

        /// <summary>
        /// Uses the same lookup and guards as AddTerm, but gives the hit's existing entry to the
        /// viewer to edit with the new source and target.
        /// </summary>
        public void AddAndEditTerm(ITerminologyProvider terminologyProvider, TermHit term, string source, string target)
        {
            var selectedProvider = Termbases.FirstOrDefault(t => t.TerminologyProvider?.Id == terminologyProvider.Id);
            if (selectedProvider == null || !selectedProvider.IsInitialized)
            {
                return;
            }

            SelectedTermbase = selectedProvider;
            _terminologyProviderViewerWrapper.Viewer = selectedProvider.TerminologyProviderViewer;
            selectedProvider.TerminologyProviderViewer.AddAndEditTerm(term.Entry, source, target);
        }

        /// <summary>
        /// Unlike AddTerm, this also accepts a termbase whose viewer is not initialized yet: it
        /// waits for initialization, then selects the item, publishes its viewer and jumps to the
        /// entry.
        /// </summary>
        public void JumpToTerm(TermHit term)
        {
            var selectedProvider = Termbases.FirstOrDefault(t => t.TerminologyProvider?.Id == term.Termbase?.Id);
            if (selectedProvider == null)
            {
                return;
            }

            // Captured on the calling thread, which must have a synchronization context, so the
            // continuation runs there even though initialization resumes with
            // ConfigureAwait(false).
            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

            // With no continuation options, the continuation runs however initialization ends.
            InitializeSelectedTermbaseAsync(selectedProvider).ContinueWith(t =>
            {
                SelectedTermbase = selectedProvider;
                _terminologyProviderViewerWrapper.Viewer = selectedProvider.TerminologyProviderViewer;
                selectedProvider.TerminologyProviderViewer.JumpToTerm(term.Entry);
                // Also makes the hit the document's selected term, as the SelectedTermChanged
                // handler does for selections made in the viewer.
                _document.TermbaseProvider.SelectedTerm = term;
            }, scheduler);
        }

        /// <summary>
        /// SaveTerm, CancelTerm and IsEditing all treat a missing or uninitialized selection as
        /// nothing to do; IsEditing then returns false.
        /// </summary>
        public void SaveTerm()
        {
            if (SelectedTermbase == null || !SelectedTermbase.IsInitialized)
                return;

            SelectedTermbase.TerminologyProviderViewer.SaveTerm();
        }

        public void CancelTerm()
        {
            if (SelectedTermbase == null || !SelectedTermbase.IsInitialized)
                return;

            SelectedTermbase.TerminologyProviderViewer.CancelTerm();
        }

        public bool IsEditing()
        {
            if (SelectedTermbase == null || !SelectedTermbase.IsInitialized)
            {
                return false;
            }
            
            return SelectedTermbase.TerminologyProviderViewer.IsEditing;
        }

        /// <summary>
        /// forceReload replaces the list even when the loaded providers compare equal to the
        /// current ones; the load task is not awaited.
        /// </summary>
        public void ReloadTermbases(bool forceReload = false)
        {
            if (_document == null)
            {
                return;
            }

            LoadTerminologyProvidersAsync(forceReload);
        }

        /// <summary>
        /// Unsubscribing from the previous document happens outside the lock. A non-translatable or
        /// null document clears _document but leaves the current list in place.
        /// </summary>
        private void ActiveDocumentChanged(IDocument document)
        {
            if (_document != null)
            {
                _providerTermbasesObserver.Unsubscribe(_document);
            }

            lock (_lockObject)
            {
                var oldDocument = _document;
                var sdlxliff = document as ITranslatableDocument;
                if (sdlxliff == null)
                {
                    _document = null;
                    return;
                }

                _document = sdlxliff;

                // Subscribes again on every activation, even for the same document, matching the
                // unsubscribe at the start.
                _providerTermbasesObserver.Subscribe(_document, ProviderTermbasesChanged);

                // Example: another document with the same languages reloads without force, and the
                // same document with a new language pair reloads with force. The forced reload
                // rebuilds the list even if the providers compare equal.
                var hasProjectOrDocumentChanged = HasProjectOrDocumentChanged(oldDocument);
                var hasLanguagesChanged = HasDocumentLanguagesChanged(oldDocument);
                if (hasProjectOrDocumentChanged || hasLanguagesChanged)
                {
                    ReloadTermbases(hasLanguagesChanged);
                }
            }
        }

        /// <summary>
        /// A different document instance always counts as changed; for the same instance, the
        /// projects are compared with Equals.
        /// </summary>
        private bool HasProjectOrDocumentChanged(ITranslatableDocument oldDocument)
        {
            if (_document == oldDocument)
            {
                return !_document.Descriptor.Project.Equals(oldDocument?.Descriptor?.Project);
            }

            return true;
        }

        /// <summary>
        /// The source culture is compared first. If it differs, or there was no old document
        /// (Equals with null is false), the languages count as changed.
        /// </summary>
        private bool HasDocumentLanguagesChanged(ITranslatableDocument oldDocument)
        {
            if (_document.Descriptor.SourceLanguage.CultureInfo.Equals(oldDocument?.Descriptor?.SourceLanguage.CultureInfo))
            {
                return !_document.Descriptor.TargetLanguage.CultureInfo.Equals(oldDocument?.Descriptor?.TargetLanguage.CultureInfo);
            }
            
            return true;
        }

        /// <summary>
        /// Loads the providers of the project's termbase configuration and wraps each one in a new
        /// TermbaseViewModel. The list goes to SetNewTermbases unless it matches the current one.
        /// </summary>
        private async Task LoadTerminologyProvidersAsync(bool forceReload)
        {
            var termbases = new List<TermbaseViewModel>();

            IsLoadingTerminologyProviders = _isFirstTimeLoading;
            _isFirstTimeLoading = false;

            // A cancelled older load leaves through the catch below and never touches the list.
            _terminologyProvidersCancellationSource?.Cancel();
            var cancellationSource = new CancellationTokenSource();
            _terminologyProvidersCancellationSource = cancellationSource;

            try
            {
                // With ConfigureAwait(false), the rest of the method may run on a pool thread,
                // which is why SetNewTermbases swaps the collection on the dispatcher.
                var terminologyProviders = await _projectTerminologyProvidersLoader
                    .GetTerminologyProvidersAsync(
                        _document.Descriptor.Project.TermbaseConfiguration,
                        _terminologyProvidersCancellationSource.Token)
                    .ConfigureAwait(false);

                terminologyProviders.ForEach(terminologyProvider =>
                {
                    termbases.Add(new TermbaseViewModel { TerminologyProvider = terminologyProvider });
                });
            }
            catch (OperationCanceledException)
            {
                return;
            }
            finally
            {
                // Runs on every path, including cancellation, so the indicator is always switched
                // off.
                IsLoadingTerminologyProviders = false;
                // Only this load's own source is cleared; a newer load keeps its source.
                if (_terminologyProvidersCancellationSource == cancellationSource)
                    _terminologyProvidersCancellationSource = null;
                cancellationSource.Dispose();
            }

            // Nothing changed, do nothing
            if (!forceReload && Termbases.Count > 0 && Termbases.Count == termbases.Count &&
                Termbases.SequenceEqual(termbases, new TermbaseViewModelComparer()))
            {
                return;
            }

            SetNewTermbases(termbases);
        }

        /// <summary>
        /// Runs on the dispatcher: releases the old viewers, clears the old collection, then fills
        /// or replaces it. An empty result gets one placeholder item, so Termbases[0] always
        /// exists.
        /// </summary>
        private void SetNewTermbases(List<TermbaseViewModel> termbases)
        {
            _applicationDispatcher.BeginInvoke(() =>
            {
                UnsubscribeToTermbaseEvents();
                Termbases.Clear();

                if (termbases.Count == 0)
                {
                    Termbases.Add(new TermbaseViewModel());
                }
                else
                {
                    Termbases = new ObservableCollection<TermbaseViewModel>(termbases);
                }

                // The selection goes through the setter, so it starts the first item's viewer
                // initialization.
                SelectedTermbase = Termbases[0];
            });
        }

        /// <summary>
        /// Detaches this view model's handlers from each item's viewer and releases the viewer
        /// before the items are dropped; items without a viewer are skipped.
        /// </summary>
        private void UnsubscribeToTermbaseEvents()
        {
            if (Termbases == null || Termbases.Count == 0)
            {
                return;
            }

            Termbases.ForEach(termbase =>
            {
                if (termbase.TerminologyProviderViewer == null)
                {
                    return;
                }

                termbase.TerminologyProviderViewer.TermChanged -= TerminologyProviderViewerOnTermChanged;
                termbase.TerminologyProviderViewer.SelectedTermChanged -= TerminologyProviderViewerOnSelectedTermChanged;
                termbase.TerminologyProviderViewer.Release();
            });
        }

        /// <summary>
        /// Called by the observer when the current document's termbases change; it reloads without
        /// force, so an unchanged list is kept.
        /// </summary>
        private void ProviderTermbasesChanged(ITranslatableDocument document)
        {
            if (_document == null)
            {
                return;
            }

            ReloadTermbases();
        }

        /// <summary>
        /// For an item that is already initialized, this only republishes its viewer. Otherwise it
        /// marks the item as loading and creates a viewer for the document's configuration and
        /// language pair. It then publishes the viewer and hooks its term events.
        /// </summary>
        private async Task InitializeSelectedTermbaseAsync(TermbaseViewModel termbase)
        {
            if (termbase != null && termbase.IsInitialized)
            {
                _terminologyProviderViewerWrapper.Viewer = termbase.TerminologyProviderViewer;
                
                return;
            }

            if (_document == null)
            {
                return;
            }

            _applicationDispatcher.BeginInvoke(() =>
            {
                termbase.IsLoading = true;
            });

            // A newer selection cancels the initialization still running for the previous one.
            _terminologyProviderViewerCancellationToken?.Cancel();
            var cancellationToken = new CancellationTokenSource();
            _terminologyProviderViewerCancellationToken = cancellationToken;
            var previousTermbaseProviderStatus = TermbaseProviderStatus.Good;
            try
            {
                termbase.TerminologyProviderViewer = await _terminologyProviderViewerInitializer
                    .InitializeTermbaseViewerAsync(
                        termbase.TerminologyProvider,
                        _document.Descriptor.Project.TermbaseConfiguration,
                        _document.TermbaseProvider,
                        _document.Descriptor.SourceLanguage,
                        _document.Descriptor.TargetLanguage,
                        _terminologyProviderViewerCancellationToken.Token)
                    .ConfigureAwait(false);
                
                // The wrapper receives the result even when it is null.
                _terminologyProviderViewerWrapper.Viewer = termbase.TerminologyProviderViewer;

                if (termbase.TerminologyProviderViewer != null)
                {
                    // If the new viewer is not initialized, the provider registered for the same
                    // Uri is looked up off this thread. An initialized provider there yields the
                    // OnlyMonolingualMatches status.
                    if (!termbase.IsInitialized)
                    {
                        var terminologyProvider = await Task.Run(() =>
                            TerminologyProviderManager.Instance.GetTerminologyProvider(termbase.TerminologyProvider.Uri)).ConfigureAwait(false);
                        previousTermbaseProviderStatus = terminologyProvider != null && terminologyProvider.IsInitialized ? TermbaseProviderStatus.OnlyMonolingualMatches : TermbaseProviderStatus.Good;
                    }

                    termbase.TerminologyProviderViewer.TermChanged += TerminologyProviderViewerOnTermChanged;
                    termbase.TerminologyProviderViewer.SelectedTermChanged += TerminologyProviderViewerOnSelectedTermChanged;
                }
                
                _applicationDispatcher.BeginInvoke(() =>
                {
                    // In that case IsLoading stays true, and the item is marked as having no
                    // language pairs instead.
                    if (previousTermbaseProviderStatus == TermbaseProviderStatus.OnlyMonolingualMatches)
                    {
                        termbase.HasTermbaseLanguagePairs = false;
                        return;
                    }

                    termbase.IsLoading = false;
                });
            }
            catch (Exception)
            {
                _applicationDispatcher.BeginInvoke(() =>
                {
                    termbase.IsLoading = false;
                });
            }
            finally
            {
                // Only the source created by this call is cleared, so a newer initialization keeps
                // its own.
                if (_terminologyProviderViewerCancellationToken == cancellationToken)
                    _terminologyProviderViewerCancellationToken = null;
                cancellationToken.Dispose();
            }
        }

        /// <summary>
        /// Any term change in a hooked viewer reruns term recognition on the active document.
        /// </summary>
        private void TerminologyProviderViewerOnTermChanged(object sender, EventArgs eventArgs)
        {
            _document?.TermbaseProvider?.RunTermRecognition(true);
        }

        /// <summary>
        /// A null entry clears the document's selected term. Otherwise the entry becomes a hit for
        /// the selected termbase's provider in the document's source culture.
        /// </summary>
        private void TerminologyProviderViewerOnSelectedTermChanged(object sender, EntryEventArgs entryEventArgs)
        {
            if (_document?.TermbaseProvider == null)
            {
                return;
            }

            TermHit selectedTermHit = null;
            if (entryEventArgs.Entry != null)
            {
                selectedTermHit = TermHit.FromIEntry(
                    entryEventArgs.Entry,
                    SelectedTermbase.TerminologyProvider,
                    _document.Descriptor.SourceLanguage.CultureInfo);
            }

            _document.TermbaseProvider.SelectedTerm = selectedTermHit;
        }
    }

    /// <summary>
    /// One list item: a provider plus the viewer created for it on selection. A new item is not
    /// loading and has language pairs until initialization finds otherwise.
    /// </summary>
    public class TermbaseViewModel : ViewModelBase
    {
        public TermbaseViewModel()
        {
            IsLoading = false;
            HasTermbaseLanguagePairs = true;
        }

        public bool IsLoading
        {
            get => Get<bool>();
            set => Set(value);
        }

        public bool HasTermbaseLanguagePairs
        {
            get => Get<bool>();
            set => Set(value);
        }

        public ITerminologyProviderViewerWinFormsUI TerminologyProviderViewer
        {
            get => Get<ITerminologyProviderViewerWinFormsUI>();
            set => Set(value);
        }

        public ITerminologyProvider TerminologyProvider { get; set; }

        /// <summary>
        /// False while no viewer exists, so callers need no separate null check.
        /// </summary>
        public bool IsInitialized => TerminologyProviderViewer?.Initialized ?? false;
    }
}
