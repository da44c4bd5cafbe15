/*
 * Holds the companion view models and the selected one, and keeps the selected companion in step
 * with the editor. It passes apply and copy events to the selected companion. Whenever the active
 * document changes, it re-subscribes to segment changes, and each segment change refreshes the
 * selected companion's search results. Any change to the current project's cascade item makes
 * every companion refresh its display settings. The constructor wires all of this and runs both
 * setup paths once, so a document or project that is already open is picked up at once.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Editor.AIAssistant.Events;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Garletor.TranslationStudio.Editor.AIAssistant.ViewModel
{
    public class AIAssistantViewModel : IAIAssistantViewModel
    {
        private ObservableCollection<IAICompanionViewModel> _companionsViewModels;
        private IAICompanionViewModel _selectedViewModel;
        /// <summary>
        /// The document whose active view was given the segment handler; kept so that the handler
        /// can be detached on the next document change.
        /// </summary>
        private ITranslatableDocument _activeDocument;
        private readonly IEditorService _editorService;
        private readonly IProjectManagementService _projectManagement;
        /// <summary>
        /// The project whose cascade item carries the handler; kept so that the handler can be
        /// removed when the project changes.
        /// </summary>
        private IProject _currentProject;

        public AIAssistantViewModel(IEditorService editorService, IProjectManagementService projectManagement, IEventAggregator eventAggregator)
        {
            // The AI assistant's apply and copy actions act on the selected companion's selected answer.
            eventAggregator.GetEvent<ApplySelectedAITranslationEvent>().Subscribe(e => SelectedViewModel?.ApplySelectedTranslation());
            eventAggregator.GetEvent<CopySelectedAITranslationEvent>().Subscribe(e => SelectedViewModel?.CopyCommand.Execute(null));
            CompanionsViewModels = new ObservableCollection<IAICompanionViewModel>();

            _editorService = editorService;
            _editorService.ActiveDocumentChanged += ActiveDocumentChanged;
            // SelectedViewModel is still null at this point, so the immediate refresh inside does
            // nothing; the companions are added later by the initializer.
            SubscribeToTranslatingSegment();

            _projectManagement = projectManagement;
            _projectManagement.CurrentProjectChanged += CurrentProjectChanged;
            // Called by hand so that a project already open when this view model is built is
            // watched too.
            CurrentProjectChanged(this, EventArgs.Empty);
        }

        public ObservableCollection<IAICompanionViewModel> CompanionsViewModels
        {
            get => _companionsViewModels;
            set => _companionsViewModels = value;
        }

        public IAICompanionViewModel SelectedViewModel
        {
            get => _selectedViewModel;
            set => _selectedViewModel = value;
        }

        public bool NoCompanionAvailable { get; set; }

        private void ActiveDocumentChanged(IDocument document)
        {
            SubscribeToTranslatingSegment();
        }

        private void SubscribeToTranslatingSegment()
        {
            //ensure no multiple subscriptions
            UnsubscribeFromTranslatingSegment();

            // A missing or non-translatable document leaves this null, so no segment handler is
            // attached until the next document change.
            _activeDocument = _editorService.ActiveDocument as ITranslatableDocument;

            if (_activeDocument != null && _activeDocument.ActiveView != null)
            {
                _activeDocument.ActiveView.ActiveSegmentChanged += OnSegmentChanged;
                //refresh in case a segment was already selected
                OnSegmentChanged(null, null);
            }
        }

        private void UnsubscribeFromTranslatingSegment()
        {
            if (_activeDocument != null && _activeDocument.ActiveView != null)
            {
                _activeDocument.ActiveView.ActiveSegmentChanged -= OnSegmentChanged;
            }
        }

        /// <summary>
        /// Only the selected companion is refreshed; with none selected, a segment change does
        /// nothing.
        /// </summary>
        private async void OnSegmentChanged(object sender, EventArgs e)
        {
            if (SelectedViewModel != null)
            {
                await SelectedViewModel.RefreshSearchResultsAsync();
            }
        }

        /// <summary>
        /// Detaches from the previous project's cascade item before attaching to the new one, so
        /// that switching projects does not leave handlers on old projects.
        /// </summary>
        private void CurrentProjectChanged(object sender, EventArgs e)
        {
            if (_currentProject != null && _currentProject.CascadeItem != null)
            {
                _currentProject.CascadeItem.CascadeItemChanged -= CascadeItemChanged;
            }

            _currentProject = _projectManagement.CurrentProject;

            if (_currentProject != null && _currentProject.CascadeItem != null)
            {
                _currentProject.CascadeItem.CascadeItemChanged += CascadeItemChanged;
            }
        }

        private void CascadeItemChanged(object sender, CascadeItemChangedEventArgs e)
        {
            // Guards against the public setter having set the collection to null.
            if (CompanionsViewModels == null)
                return;

            foreach (var supporterVieModel in CompanionsViewModels)
            {
                supporterVieModel.RefreshDisplaySettings();
            }
        }
    }
}
