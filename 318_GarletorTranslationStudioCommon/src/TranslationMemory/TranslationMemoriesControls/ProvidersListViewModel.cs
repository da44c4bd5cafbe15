/*
 * Builds the flat list of provider rows shown for a project's translation-memory cascade, or for
 * one language direction's cascade when LanguageDirection is set, with each main provider row
 * followed by its secondary rows. Edits on the rows stay in the ProviderModel objects until Save
 * copies them into the cascade entries and commits the edit on both cascade items. Adds and
 * removals change the entry list at once, but each is logged so Cancel can undo it before
 * cancelling the edit. The view model listens on the project's event aggregator for add, remove
 * and override-change events, and acts only on those for its own configuration and direction. It
 * publishes each selection change, and it also marks the rows related to the selection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Commands;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls
{
    public class ProvidersListViewModel : ViewModelBase, IDisposable
    {
        private readonly IProjectProvidersObject _projectProvidersObject;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDisposable _addProvidersEventListener;
        private readonly IDisposable _removeProvidersEventListener;
        private readonly IDisposable _settingsOverridenChangedListener;
        private readonly ILogger _logger;
        private readonly IMessageService _messageService;
        /// <summary>
        /// Maps each removed entry to the index it had, so CancelRemovals can put it back in the
        /// same place. Only CancelRemovals clears this map.
        /// </summary>
        private readonly Dictionary<ProjectCascadeEntryItem, int> _removedEntryIndexes =
            new Dictionary<ProjectCascadeEntryItem, int>();

        public ProvidersListViewModel(IProjectProvidersObject projectProvidersObject, ILogger logger,
            IMessageService messageService)
        {
            _projectProvidersObject = projectProvidersObject;
            // Later adds and removals change the list this property returns. With no cascade item,
            // an empty list is used instead.
            CascadeEntryItems = projectProvidersObject.ProjectConfiguration.CascadeItem?.CascadeEntryItems
                                ?? new List<ProjectCascadeEntryItem>();
            ProjectConfiguration = projectProvidersObject.ProjectConfiguration;

            _logger = logger;
            _messageService = messageService;

            _eventAggregator = projectProvidersObject.EventAggregator;
            // The subscription tokens are kept so that Dispose can unsubscribe all three handlers.
            _addProvidersEventListener =
                _eventAggregator.GetEvent<AddProvidersEvent>().Subscribe(AddProvidersHandler);
            _removeProvidersEventListener =
                _eventAggregator.GetEvent<RemoveProvidersEvent>().Subscribe(RemoveProvidersHandler);
            _settingsOverridenChangedListener = _eventAggregator.GetEvent<SettingsOverriddenChangedEvent>()
                .Subscribe(SettingsOverriddenChangeHandler);

            RemoveTmCommand = new RemoveTmCommand(projectProvidersObject);
            RemoveSingleCommand = new RelayCommand<ProviderModel>(ExecuteRemoveSingleCommand);
            SettingsCommand = new RelayCommand<ProviderModel>(ExecuteSettingsCommand);

            // LoadProviders runs before SelectedProviders is first set. The assignment that
            // follows publishes an empty selection.
            LoadProviders();
            SelectedProviders = new ObservableCollection<ProviderModel>();
        }

        //commands
        public RemoveTmCommand RemoveTmCommand { get; }
        public RelayCommand<ProviderModel> RemoveSingleCommand { get; }
        public RelayCommand<ProviderModel> SettingsCommand { get; }
        public string FromAllLanguagePairs => StringResources.TranslationMemoriesControl_FromAllLanguagePairs;

        public IProjectConfiguration ProjectConfiguration { get; private set; }

        public IList<ProjectCascadeEntryItem> CascadeEntryItems { get; private set; }

        public ObservableCollection<ProviderModel> SelectedProviders
        {
            get => Get(() => SelectedProviders);
            internal set
            {
                // Null is rejected. Every assignment publishes SelectedProvidersEvent with a
                // snapshot of the rows, even an empty one, so listeners see each reselection.
                Set(() => SelectedProviders, value ?? throw new ArgumentNullException(nameof(value)));
                _eventAggregator.Publish(
                    new SelectedProvidersEvent(value.ToList(), ProjectConfiguration));
            }
        }

        public ObservableCollection<ProviderModel> ProvidersListModels
        {
            get => Get(() => ProvidersListModels);
            set => Set(() => ProvidersListModels, value);
        }

        public bool IsLabelVisibleAndGridDisabled
        {
            get => Get(() => IsLabelVisibleAndGridDisabled);
            set => Set(() => IsLabelVisibleAndGridDisabled, value);
        }

        public ILanguageDirection LanguageDirection
        {
            get => Get(() => LanguageDirection);
            set
            {
                Set(() => LanguageDirection, value);
                // Switching to a language direction shows that direction's cascade entries instead
                // of the project's, and null shows the project's again; with no cascade item an
                // empty list is used.
                CascadeEntryItems = value == null
                    ? ProjectConfiguration.CascadeItem?.CascadeEntryItems ?? new List<ProjectCascadeEntryItem>()
                    : value.CascadeItem?.CascadeEntryItems ?? new List<ProjectCascadeEntryItem>();
                LoadProviders();
            }
        }

        public int MaximumPenalty => 20;

        public bool DisposeCalled { get; private set; }

        /// <summary>
        /// Each pair holds the list the entry went into and the entry itself. Cancel can then
        /// remove the entry from that same list even after LanguageDirection has switched
        /// CascadeEntryItems to another list.
        /// </summary>
        public Lazy<List<(IList<ProjectCascadeEntryItem> Entries, ProjectCascadeEntryItem ProjectCascadeEntryItem)>>
            AddedCascadeEntryItems { get; } =
            new Lazy<List<(IList<ProjectCascadeEntryItem> Entries, ProjectCascadeEntryItem ProjectCascadeEntryItem)>>();

        /// <summary>
        /// Pairs the list an entry was removed from with the entry, for CancelRemovals. The entry's
        /// old position is kept in _removedEntryIndexes.
        /// </summary>
        public Lazy<List<(IList<ProjectCascadeEntryItem> Entries, ProjectCascadeEntryItem ProjectCascadeEntryItem)>>
            RemovedCascadeEntryItems { get; } =
            new Lazy<List<(IList<ProjectCascadeEntryItem> Entries, ProjectCascadeEntryItem ProjectCascadeEntryItem)>>();

        /// <summary>
        /// The undo logs are cleared first, so a later Cancel only reverts changes made after this
        /// save. The row values are then copied into the entries and both edits are ended. Editing
        /// begins again at once, so the next change is again inside an open edit.
        /// </summary>
        public void Save()
        {
            AddedCascadeEntryItems.Value.Clear();
            RemovedCascadeEntryItems.Value.Clear();

            // Only the entries in the current CascadeEntryItems list receive row values.
            UpdateProjectConfiguration(CascadeEntryItems, ProvidersListModels);

            LanguageDirection?.CascadeItem.EndEdit();
            ProjectConfiguration?.CascadeItem.EndEdit();

            RestartEditing();
        }

        /// <summary>
        /// Logged adds are undone first, then logged removals, then both cascade items cancel their
        /// edits. Editing restarts, and the rows are rebuilt from the restored lists.
        /// </summary>
        public void Cancel()
        {
            CancelAdds(AddedCascadeEntryItems.Value);
            CancelRemovals(RemovedCascadeEntryItems.Value);

            LanguageDirection?.CascadeItem.CancelEdit();
            ProjectConfiguration?.CascadeItem.CancelEdit();

            RestartEditing();

            LoadProviders();
        }

        public void RestartEditing()
        {
            LanguageDirection?.CascadeItem.BeginEdit();
            ProjectConfiguration?.CascadeItem.BeginEdit();
        }

        /// <summary>
        /// Replaces the row collection as a whole. An entry whose main provider yields no display
        /// info is skipped together with all its secondary rows, because the continue comes before
        /// LoadSecondaryProviders.
        /// </summary>
        public void LoadProviders()
        {
            ProvidersListModels = new ObservableCollection<ProviderModel>();

            var displayInfo = new ProviderDisplayInfo(_projectProvidersObject, _logger);
            foreach (var cascadeItem in CascadeEntryItems)
            {
                var providerDisplayInfo = displayInfo.GetTranslationProviderDisplayInfo(cascadeItem.MainTranslationProviderItem);
                if (providerDisplayInfo == null)
                {
                    continue;
                }

                // When no language directions are returned, an empty array is used, so the flags
                // model gets no pairs.
                var languageDirections = displayInfo.GetLanguageDirections(cascadeItem.MainTranslationProviderItem)?.ToArray()
                                         ?? new ILanguageDirection[0];

                var providerModel = new ProviderModel
                {
                    ProviderImage = IconUtil.IconToBitmap(providerDisplayInfo.TranslationProviderIcon),
                    ProviderName = providerDisplayInfo.Name,
                    LanguagePairFlagsImage = new FlagPairsModel(languageDirections),
                    ProviderEnabled = cascadeItem.MainTranslationProviderItem.Enabled,
                    PerformLookup = cascadeItem.PerformNormalSearch,
                    Penalty = cascadeItem.Penalty,
                    PerformConcordanceSearch = cascadeItem.PerformConcordanceSearch,
                    PerformUpdate = cascadeItem.PerformUpdate,
                    ProviderToolTip = displayInfo.GetTooltipText(cascadeItem.MainTranslationProviderItem),
                    Uri = cascadeItem.MainTranslationProviderItem.Uri,
                    IsMachineTranslation = displayInfo.IsMachineTranslation(cascadeItem.MainTranslationProviderItem),
                    UnderlyingProviderItem = cascadeItem.MainTranslationProviderItem
                };
                // Each row is wired so that toggling IsSelected recomputes SelectedProviders and
                // the related-row markings.
                providerModel.PropertyChanged += ProviderViewModel_PropertyChanged;

                ProvidersListModels.Add(providerModel);

                LoadSecondaryProviders(cascadeItem, providerModel, languageDirections);
            }

            // The old rows are gone, so a non-empty selection is reset, which publishes an empty
            // selection.
            if (SelectedProviders?.Count > 0)
            {
                SelectedProviders = new ObservableCollection<ProviderModel>();
            }

            // The new rows start without override flags, so the flags are recomputed here.
            UpdateSettingsOverridenValues();
        }

        /// <summary>
        /// Adds one row for each project translation provider item of the entry, right after its
        /// main row, with MainProvider pointing at that main row object. Items with no display info
        /// get no row.
        /// </summary>
        private void LoadSecondaryProviders(ProjectCascadeEntryItem cascadeEntry, ProviderModel mainProvider, ILanguageDirection[] mainLanguageDirections)
        {
            var providerDisplayInfo = new ProviderDisplayInfo(_projectProvidersObject, _logger);

            var projectTranslationProviderItems = cascadeEntry.ProjectTranslationProviderItems;
            foreach (var translationProviderItem in projectTranslationProviderItems)
            {
                var secondaryProviderDisplayInfo = providerDisplayInfo.GetTranslationProviderDisplayInfo(translationProviderItem);
                if (secondaryProviderDisplayInfo == null)
                {
                    continue;
                }

                var secondaryLanguageDirections = providerDisplayInfo.GetLanguageDirections(translationProviderItem)
                    ?.ToArray() ?? Enumerable.Empty<ILanguageDirection>().ToArray();

                var providerModel = new ProviderModel
                {
                    ProviderName = secondaryProviderDisplayInfo.Name,
                    LanguagePairFlagsImage = new FlagPairsModel(secondaryLanguageDirections),
                    ProviderEnabled = translationProviderItem.Enabled,
                    ProviderToolTip = providerDisplayInfo.GetTooltipText(translationProviderItem),
                    Uri = translationProviderItem.Uri,
                    MainProvider = mainProvider,
                    IsFirstSecondary = translationProviderItem ==
                                       projectTranslationProviderItems.First(),
                    HideLanguageFlags = !secondaryLanguageDirections.Any() ||
                                        !(mainLanguageDirections.Count() >
                                        1)
                };
                providerModel.PropertyChanged += ProviderViewModel_PropertyChanged;
                ProvidersListModels.Add(providerModel);
            }
        }

        public void Dispose()
        {
            _addProvidersEventListener.Dispose();
            _removeProvidersEventListener.Dispose();
            _settingsOverridenChangedListener.Dispose();
            // Set after the three listeners are disposed.
            DisposeCalled = true;
        }

        /// <summary>
        /// If the selection is anything other than exactly this row, the other rows are deselected.
        /// Only a Cancel_No answer stops the removal.
        /// </summary>
        internal void ExecuteRemoveSingleCommand(ProviderModel provider)
        {
            if (SelectedProviders.Count != 1 || !SelectedProviders.Contains(provider))
            {
                ClearSelectionExcepting(provider);
            }

            var dialogResult = _messageService.AskYesNoQuestion(string.Format(
                StringResources.ProviderListViewModel_RemoveSelectedProvider, provider.ProviderName));
            if (dialogResult == Buttons.Cancel_No)
            {
                return;
            }

            RemoveMainProviders(provider);
        }

        private void ClearSelectionExcepting(ProviderModel provider)
        {
            // Materialized first, because each IsSelected change rebuilds SelectedProviders
            // through ProviderViewModel_PropertyChanged.
            var otherProviders = SelectedProviders.Except(new[] { provider }).ToArray();
            foreach (var otherProvider in otherProviders)
            {
                otherProvider.IsSelected = false;
            }
        }

        /// <summary>
        /// Rows are matched to entries by main-provider Uri. A row with no matching entry, such as
        /// a secondary row, is skipped. For each match, the secondary rows, the main row and the
        /// entry are removed, and the removal is logged.
        /// </summary>
        private void RemoveMainProviders(params ProviderModel[] providers)
        {
            foreach (var provider in providers)
            {
                var cascadeItem = CascadeEntryItems.FirstOrDefault(i => i.MainTranslationProviderItem.Uri.Equals(provider.Uri));
                if (cascadeItem == null)
                {
                    continue;
                }

                foreach (var projectItem in cascadeItem.ProjectTranslationProviderItems)
                {
                    // This takes the first row with that Uri anywhere in the list. If none exists,
                    // the null result makes Remove do nothing.
                    var secondaryProvider = ProvidersListModels
                        .FirstOrDefault(m => m.Uri.Equals(projectItem.Uri));
                    ProvidersListModels.Remove(secondaryProvider);
                }

                ProvidersListModels.Remove(provider);
                // The index is taken before removal so that CancelRemovals can reinsert the entry
                // at that position.
                var index = CascadeEntryItems.IndexOf(cascadeItem);
                CascadeEntryItems.Remove(cascadeItem);
                // Recorded against the current list and position so Cancel can put the entry back;
                // an entry added since the last save only drops its add record.
                if (!AddedCascadeEntryItems.Value.Remove((CascadeEntryItems, cascadeItem)))
                {
                    RemovedCascadeEntryItems.Value.Add((CascadeEntryItems, cascadeItem));
                    _removedEntryIndexes[cascadeItem] = index;
                }
            }

            // When no rows remain, a null selection list is published. UpdateSelection then
            // publishes an empty one.
            if (!ProvidersListModels.Any())
            {
                _eventAggregator.Publish(new SelectedProvidersEvent(null, ProjectConfiguration));
            }

            // Removed rows may have been selected, so the selection is rebuilt from the rows that
            // remain.
            UpdateSelection();
        }

        /// <summary>
        /// Deselects as ExecuteRemoveSingleCommand does, then opens the plug-in settings for the
        /// entry whose main provider has this Uri. For a secondary row no entry matches and nothing
        /// opens. SingleOrDefault throws if two entries share the Uri.
        /// </summary>
        internal void ExecuteSettingsCommand(ProviderModel provider)
        {
            if (SelectedProviders.Count != 1 || !SelectedProviders.Contains(provider))
            {
                ClearSelectionExcepting(provider);
            }

            var itemToUpdate = CascadeEntryItems.SingleOrDefault(x => x.MainTranslationProviderItem.Uri == provider.Uri);
            if (itemToUpdate != null)
            {
                var providersDisplayInfo = new ProviderDisplayInfo(_projectProvidersObject, _logger);
                var providersDisplayService = new ProvidersDisplayService(_projectProvidersObject, _logger, providersDisplayInfo);
                providersDisplayService.EditPlugInProvider(provider, itemToUpdate);
            }
        }

        /// <summary>
        /// Main rows supply Enabled, lookup, penalty, concordance and update settings. Secondary
        /// rows supply only Enabled. Rows are found by the first Uri match, so rows with the same
        /// Uri all take the first row's values.
        /// </summary>
        private void UpdateProjectConfiguration(IList<ProjectCascadeEntryItem> cascadeEntryItems,
            ObservableCollection<ProviderModel> providerModels)
        {
            foreach (var item in cascadeEntryItems)
            {
                var model = providerModels.FirstOrDefault(x => x.Uri == item.MainTranslationProviderItem.Uri);
                if (model != null)
                {
                    item.MainTranslationProviderItem.Enabled = model.ProviderEnabled;
                    item.PerformNormalSearch = model.PerformLookup;
                    item.Penalty = model.Penalty;
                    item.PerformConcordanceSearch = model.PerformConcordanceSearch;
                    item.PerformUpdate = model.PerformUpdate;
                }

                foreach (var projectItem in item.ProjectTranslationProviderItems)
                {
                    var secondaryModel = providerModels.FirstOrDefault(x => x.Uri == projectItem.Uri);
                    if (secondaryModel != null)
                    {
                        projectItem.Enabled = secondaryModel.ProviderEnabled;
                    }
                }
            }
        }

        /// <summary>
        /// Removes each logged entry from the list it was added to, then empties the log.
        /// </summary>
        private void CancelAdds(IList<(IList<ProjectCascadeEntryItem> Entries, ProjectCascadeEntryItem ProjectCascadeEntryItem)> entries)
        {
            foreach (var t in entries)
            {
                t.Entries.Remove(t.ProjectCascadeEntryItem);
            }

            entries.Clear();
        }

        /// <summary>
        /// Works in reverse so later removals are undone first. Example: from [A,B,C], removing B
        /// (index 1) gives [A,C], and removing C (index 1) gives [A]. Reinserting C at 1 gives
        /// [A,C], then B at 1 gives [A,B,C]. A missing or out-of-range index appends the entry
        /// instead.
        /// </summary>
        private void CancelRemovals(IList<(IList<ProjectCascadeEntryItem> Entries, ProjectCascadeEntryItem ProjectCascadeEntryItem)> entries)
        {
            foreach (var t in entries.Reverse())
            {
                if (_removedEntryIndexes.TryGetValue(t.ProjectCascadeEntryItem, out var index) &&
                    index >= 0 && index <= t.Entries.Count)
                {
                    t.Entries.Insert(index, t.ProjectCascadeEntryItem);
                }
                else
                {
                    t.Entries.Add(t.ProjectCascadeEntryItem);
                }
            }

            entries.Clear();
            _removedEntryIndexes.Clear();
        }

        private void AddProvidersHandler(AddProvidersEvent e)
        {
            // Events for another configuration or language direction are ignored, so several of
            // these lists can share one aggregator.
            if (e is null || e.ProjectConfiguration != ProjectConfiguration ||
                e.LanguageDirection != LanguageDirection)
            {
                return;
            }

            // Each entry is appended and logged, so Cancel can remove it again.
            foreach (var entryItem in e.Entries)
            {
                CascadeEntryItems.Add(entryItem);
                AddedCascadeEntryItems.Value.Add((CascadeEntryItems, entryItem));
            }

            LoadProviders();
        }

        /// <summary>
        /// Non-main rows are deselected first. Each deselection rebuilds SelectedProviders, so the
        /// count used for the prompt covers main rows only. With nothing selected, the
        /// multiple-provider prompt is shown, and then nothing is removed.
        /// </summary>
        private void RemoveProvidersHandler(RemoveProvidersEvent e)
        {
            if (e is null || e.ProjectConfiguration != ProjectConfiguration ||
                e.LanguageDirection != LanguageDirection)
            {
                return;
            }

            var mainProviders = SelectedProviders.Where(p => !p.IsMain).ToArray();
            foreach (var provider in mainProviders)
            {
                provider.IsSelected = false;
            }

            var dialogResult = _messageService.AskYesNoQuestion(SelectedProviders.Count == 1
                ? string.Format(StringResources.ProviderListViewModel_RemoveSelectedProvider,
                    SelectedProviders.Single().ProviderName)
                : StringResources.ProviderListViewModel_RemoveMultipleSelectedProviders);
            if (dialogResult == Buttons.Cancel_No)
            {
                return;
            }
            
            RemoveMainProviders(SelectedProviders.ToArray());
        }

        private void SettingsOverriddenChangeHandler(SettingsOverriddenChangedEvent e)
        {
            // Only the project-level list, where LanguageDirection is null, shows override flags,
            // so only it reacts.
            if (e is null || e.ProjectConfiguration != ProjectConfiguration || LanguageDirection != null)
            {
                return;
            }

            UpdateSettingsOverridenValues();
        }

        /// <summary>
        /// A main row is flagged only at project level, when its provider has at least one language
        /// direction and every direction's cascade item overrides its parent. For example, 3
        /// directions with 2 overriding gives false.
        /// </summary>
        public void UpdateSettingsOverridenValues()
        {
            var providerDisplayInfo = new ProviderDisplayInfo(_projectProvidersObject, _logger);
            var mainProvidersModels = ProvidersListModels.Where(i => i.IsMain).ToArray();
            foreach (var providerModel in mainProvidersModels)
            {
                var itemToEvaluate = providerModel.UnderlyingProviderItem;
                var languageDirections =
                    (providerDisplayInfo.GetLanguageDirections(itemToEvaluate) ??
                     Enumerable.Empty<ILanguageDirection>()).ToArray();

                providerModel.HasOverriddenLanguageSettings = LanguageDirection == null &&
                                                              languageDirections.Any() &&
                                                              languageDirections.All(ld => ld.CascadeItem.OverrideParent);
            }
        }

        /// <summary>
        /// Only IsSelected changes matter here. Other row properties stay on the row until Save.
        /// </summary>
        private void ProviderViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ProviderModel.IsSelected):
                    UpdateSelection();
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the selection in row order from each row's IsSelected flag, which publishes
        /// SelectedProvidersEvent, and then refreshes the related markings.
        /// </summary>
        public void UpdateSelection()
        {
            SelectedProviders = new ObservableCollection<ProviderModel>(
                ProvidersListModels.Where(m => m.IsSelected).ToList());
            UpdateRelatedSelection();
        }

        /// <summary>
        /// All markings are cleared first. A selected main row then marks its unselected
        /// secondaries. A selected secondary marks its main row, if that is unselected, and its
        /// unselected siblings. Selected rows themselves are never marked.
        /// </summary>
        private void UpdateRelatedSelection()
        {
            foreach (var m in ProvidersListModels)
            {
                m.IsRelatedToSelected = false;
            }

            foreach (var selectedProvider in SelectedProviders)
            {
                if (selectedProvider.MainProvider is null)
                {
                    // Reference comparison works because LoadSecondaryProviders stores the main
                    // row object itself in MainProvider.
                    var secondaryProviders = (from p in ProvidersListModels
                        where !p.IsSelected && ReferenceEquals(p.MainProvider, selectedProvider)
                        select p).ToArray();

                    foreach (var secondaryProvider in secondaryProviders)
                    {
                        secondaryProvider.IsRelatedToSelected = true;
                    }
                }
                else
                {
                    var mainProvider = selectedProvider.MainProvider;
                    if (!mainProvider.IsSelected)
                    {
                        mainProvider.IsRelatedToSelected = true;
                    }

                    var secondaryProviders = (from p in ProvidersListModels
                        where !p.IsSelected && ReferenceEquals(p.MainProvider, mainProvider)
                        select p).ToArray();

                    foreach (var secondaryProvider in secondaryProviders)
                    {
                        secondaryProvider.IsRelatedToSelected = true;
                    }
                }
            }
        }
    }
}
