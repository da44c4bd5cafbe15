/*
 * Holds the projects view's filter selections: due date, status, type, customer and a name search
 * term. It combines the active ones into a single compound filter on the projects view service.
 * Selections are restored from a settings group at construction and again whenever those settings
 * change. They are written back when user settings are flushed. A guard flag stops a save from
 * triggering its own reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    public class ProjectsFiltersViewModel : AbstractProjectFiltersViewModel
    {
        #region Private Fields
        private readonly IProjectsViewService _projectsViewService;
        private readonly ISettingsGroup _settings;
        private readonly IUserSettingsService _settingsService;
        /// <summary>
        /// True only while SaveSettings runs. The settings-changed handler checks it, so writes
        /// made during a save do not reload the selections being saved.
        /// </summary>
        private bool _isSavingSettings;

        #endregion


        #region Constructors
        public ProjectsFiltersViewModel(ISettingsGroup settings, IUserSettingsService settingsService, IEventAggregator eventAggregator, IProjectsProvider projectsProvider, IProjectsViewService projectsViewService, IStudioWindow studioWindow) : 
            base(settings, eventAggregator, projectsProvider, studioWindow)
        {
            _settings = settings;
            _settingsService = settingsService;
            _projectsViewService = projectsViewService;

            // The item lists must exist before LoadSettings restores a selection from them.
            InitializeFilters();
            LoadSettings();
        }

        #endregion

        #region Public Properties

        public List<IProjectFilter> DueDateItems { get => Get(() => DueDateItems); set => Set(() => DueDateItems, value); }

        public IProjectFilter SelectedDueDate
        {
            get => Get(() => SelectedDueDate);
            // The filter is rebuilt only when Set reports an actual change, so assigning the same
            // value does no work.
            set { if(Set(() => SelectedDueDate, value)) SetFilter(); }
        }

        public string SearchTerm
        {
            get => Get(() => SearchTerm);
            set { if (Set(() => SearchTerm, value)) SetFilter(); }
        }

        #endregion


        #region Public Methods
        /// <summary>
        /// The try/finally clears the guard flag even if a SaveFilter call throws. Without it,
        /// later settings changes would stop reloading.
        /// </summary>
        public override void SaveSettings()
        {
            try
            {
                _isSavingSettings = true;
                SelectedStatus.SaveFilter();
                SelectedType.SaveFilter();
                SelectedDueDate.SaveFilter();
            }
            finally
            {
                _isSavingSettings = false;
            }
        }

        public override void SetFilter()
        {
            // Without a view service there is nothing to apply the filter to.
            if (_projectsViewService == null) return;

            // Null selections, a blank search term and filters with an empty Id are dropped. For
            // example, a status filter plus the search term "abc", with the rest null, yields two
            // filters.
            var filters = new[] { SelectedStatus, SelectedDueDate, SelectedType, SelectedCustomer, !string.IsNullOrEmpty(SearchTerm) ? new ProjectNameFilter(SearchTerm) : null }.Where(f => f != null && f.Id != "").ToList();
            // When nothing remains, a null filter is assigned instead of an empty compound one.
            _projectsViewService.ProjectFilter = filters.Count > 0 ? new CompoundProjectFilter(filters) : null;
        }

        public override void LoadSettings()
        {
            // Removing before adding keeps each handler subscribed once, even though LoadSettings
            // runs again from the settings-changed handler.
            _settings.SettingsChanged -= _settings_SettingsChanged;
            _settingsService.FlushingUserSettings -= UserSettingsService_FlushingUserSettings;
            _settings.SettingsChanged += _settings_SettingsChanged;
            _settingsService.FlushingUserSettings += UserSettingsService_FlushingUserSettings;

            // Each assignment can call SetFilter through its setter. The final explicit call makes
            // sure the filter is rebuilt even when no selection changed.
            SelectedStatus = RestoreFilter(StatusItems, "ProjectStatusFilter");
            SelectedType = RestoreFilter(TypeItems.ToList(), "ProjectTypeFilter");
            SelectedDueDate = RestoreFilter(DueDateItems, "ProjectDueDateFilter");

            SetFilter();
        }

        public override void SetDefaultSelections()
        {
            // The status default is index 1, while the other lists default to index 0.
            SelectedDueDate = DueDateItems[0];
            SelectedStatus = StatusItems[1];
            SelectedType = TypeItems[0];
            SelectedCustomer = CustomerItems[0];
        }

        public override void InitializeFilters()
        {
            DueDateItems = new List<IProjectFilter>
            {
                new ShowAllProjectsFilter(_settings, "ProjectDueDateFilter"),
                new OverdueFilter(_settings),
                new DueDateWithinOneWeekFilter(_settings),
                new DueDateWithinOneMonthFilter(_settings)
            };

            // The base then fills its own lists. Due-date items are built here because the base
            // does not set them.
            base.InitializeFilters();
        }
        #endregion

        #region Event Handlers
        private void _settings_SettingsChanged(object sender, SettingsChangedEventArgs e)
        {
            // Reloading during a save would overwrite the selections being written.
            if(!_isSavingSettings) LoadSettings();
        }

        private void UserSettingsService_FlushingUserSettings(object sender, EventArgs e)
        {
            // Saving on flush keeps the persisted filters in step with the current selections.
            SaveSettings();
        }

        #endregion
    }
}
