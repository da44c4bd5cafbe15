/*
 * Base view model for the projects list filters. It holds three pick lists (status, type and
 * customer), and a real change of the selected item in any of them calls the abstract SetFilter so
 * a subclass can apply the combined filter. InitializeFilters builds the fixed status and type
 * entries, appends one type entry per cached project origin, rebuilds the customer list and then
 * lets the subclass pick defaults. After that, two aggregator events keep the lists current:
 * customer changes rebuild the customer list, and origin changes add or remove a type entry
 * through the studio window. RestoreFilter maps a stored filter id back to an entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Events;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

using Garletor.TranslationStudio.ProjectManagement.ProjectsView.ProjectFilters;
using ISettingsGroup = Garletor.Core.Settings.ISettingsGroup;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectsView
{
    public abstract class AbstractProjectFiltersViewModel : ValidationViewModelBase
    {
        private readonly ISettingsGroup _settings;
        private readonly IEventAggregator _eventAggregator;
        private readonly IStudioWindow _studioWindow;
        private readonly ICustomerProvider _customerProvider;
        private readonly IProjectsOriginCache _projectsOriginCache;
        /// <summary>
        /// Fixed type filters only; TypeItems starts as a copy of this list, so origin entries
        /// added or removed later never touch it.
        /// </summary>
        private List<IProjectFilter> _defaultTypeItems;
        
        public List<IProjectFilter> StatusItems
        {
            get => Get(() => StatusItems);
            set => Set(() => StatusItems, value);
        }

        public IProjectFilter SelectedStatus
        {
            get => Get(() => SelectedStatus);
            set
            {
                // SetFilter runs only when Set returns true, so assigning a value that Set does
                // not treat as a change does not re-apply filtering.
                if (Set(() => SelectedStatus, value))
                {
                    SetFilter();
                }
            }
        }

        public ObservableCollection<IProjectFilter> TypeItems
        {
            get => Get(() => TypeItems);
            set => Set(() => TypeItems, value);
        }

        public IProjectFilter SelectedType
        {
            get => Get(() => SelectedType);
            set
            {
                if (Set(() => SelectedType, value))
                {
                    SetFilter();
                }
            }
        }

        public ObservableCollection<IProjectFilter> CustomerItems
        {
            get => Get(() => CustomerItems);
            set => Set(() => CustomerItems, value);
        }

        public IProjectFilter SelectedCustomer
        {
            get => Get(() => SelectedCustomer);
            set
            {
                if (Set(() => SelectedCustomer, value))
                {
                    SetFilter();
                }
            }
        }

        /// <summary>
        /// Subclasses apply the current SelectedStatus, SelectedType and SelectedCustomer here;
        /// each of the three selection setters calls it.
        /// </summary>
        public abstract void SetFilter();

        public virtual void InitializeFilters()
        {
            // The show-all filter is put first in each list on purpose: RestoreFilter and
            // UpdateTypeFilterList fall back to index 0.
            StatusItems = new List<IProjectFilter>()
            {
                new ShowAllProjectsFilter(_settings, "ProjectStatusFilter"),
                new ProjectStatusFilter(ProjectStatus.Active, _settings),
                new ProjectStatusFilter(ProjectStatus.Completed, _settings)
            };

            _defaultTypeItems = new List<IProjectFilter>()
            {
                new ShowAllProjectsFilter(_settings, "ProjectTypeFilter"),
                new StandardProjectFilter(_settings),
                new InPlaceProjectFilter(_settings),
                new GroupShareProjectFilter(_settings),
                new LanguageCloudProjectFilter(_settings)
            };

            // The ObservableCollection constructor copies the items, so the Add and Remove calls
            // made on TypeItems later leave _defaultTypeItems unchanged.
            TypeItems = new ObservableCollection<IProjectFilter>(_defaultTypeItems);

            // This must follow the TypeItems assignment because it appends to that collection.
            // Origin entries land after the five fixed ones.
            LoadDynamicFilters();
            LoadCustomers();

            // This runs last so the subclass chooses defaults from fully built lists.
            SetDefaultSelections();
        }

        public abstract void SaveSettings();

        public abstract void LoadSettings();

        /// <summary>
        /// Reads the stored id under the settings key filterId and returns the entry with that Id.
        /// If no id is stored, or no entry matches (for example an origin that has since been
        /// removed), it returns filterItems[0]. filterItems must not be empty.
        /// </summary>
        public IProjectFilter RestoreFilter(List<IProjectFilter> filterItems, string filterId)
        {
            var statusFilterId = _settings.GetSetting<string>(filterId);
            if (!string.IsNullOrEmpty(statusFilterId))
            {
                return filterItems.FirstOrDefault(f => f.Id == statusFilterId) ?? filterItems[0];
            }

            return filterItems[0];
        }

        /// <summary>
        /// projectsProvider may be null. In that case the customer list holds only the show-all
        /// entry, because _customerProvider stays null too.
        /// </summary>
        protected AbstractProjectFiltersViewModel(ISettingsGroup settings, IEventAggregator eventAggregator, IProjectsProvider projectsProvider, IStudioWindow studioWindow)
        {
            _settings = settings;
            _eventAggregator = eventAggregator;
            _studioWindow = studioWindow;
            _customerProvider = projectsProvider?.CustomerProvider;
            // With a null provider this stays null, and LoadDynamicFilters then adds no origin
            // filters.
            _projectsOriginCache = projectsProvider?.ProjectsOriginCache;
            // The subscriptions are made here, before InitializeFilters, and both handlers work on
            // lists that InitializeFilters creates.
            _eventAggregator.GetEvent<CustomersChangedEvent>().Subscribe(o => LoadCustomers());
            _eventAggregator.GetEvent<ProjectOriginFilterChangedEvent>().Subscribe(OnProjectOriginFilterChanged);
        }

        private void LoadDynamicFilters()
        {
            if (_projectsOriginCache == null)
            {
                return;
            }

            var origins = _projectsOriginCache.RetrieveOrigins();

            origins.ForEach(item => { TypeItems.Add(new DynamicProjectTypeFilter(item, _settings)); });
        }
        
        /// <summary>
        /// Rebuilds the list as show-all followed by the customers sorted by Name, each wrapped in
        /// a new ProjectCustomerFilter. The previous selection is remembered only by Id.
        /// </summary>
        private void LoadCustomers()
        {
            var selectedCustomerId = SelectedCustomer?.Id;
            CustomerItems = new ObservableCollection<IProjectFilter>
            {
                new ShowAllProjectsFilter(_settings, "")
            };

            if (_customerProvider != null)
            {
                var customerFilters = _customerProvider.Customers.OrderBy(c => c.Name).Select(c => new ProjectCustomerFilter(c));
                foreach (var filter in customerFilters)
                {
                    CustomerItems.Add(filter);
                }
            }

            if (selectedCustomerId != null)
            {
                // Because the entries are new objects, the selection is looked up again by Id. If
                // that customer is gone, FirstOrDefault yields null and SelectedCustomer becomes
                // null. With no prior selection, nothing is reassigned.
                SelectedCustomer = CustomerItems.FirstOrDefault(c => c.Id == selectedCustomerId);
            }
        }
        
        private void OnProjectOriginFilterChanged(ProjectOriginFilterChangedEvent projectOriginFilterChangedEvent)
        {
            if (projectOriginFilterChangedEvent == null)
            {
                return;
            }

            // The update is queued through the studio window's BeginInvoke, so the bound TypeItems
            // collection is changed there and not on the thread that published the event.
            _studioWindow.BeginInvoke(new Action( () =>
            {
                UpdateTypeFilterList(projectOriginFilterChangedEvent.ProjectOriginFilterStatus, projectOriginFilterChangedEvent.ProjectOriginFilterId);
            }));
        }
        
        /// <summary>
        /// Added appends a dynamic entry without checking for duplicates. Any other status counts
        /// as a removal, which matches on Description (not Id) and only among
        /// DynamicProjectTypeFilter entries; an unknown id is ignored.
        /// </summary>
        private void UpdateTypeFilterList(ProjectOriginFilterStatus projectOriginFilterStatus, string projectOriginFilterId)
        {
            if (projectOriginFilterStatus == ProjectOriginFilterStatus.Added)
            {
                TypeItems.Add(new DynamicProjectTypeFilter(projectOriginFilterId, _settings));
            }
            else
            {
                var projectFilter = TypeItems.FirstOrDefault(
                    item => item.Description.Equals(projectOriginFilterId) && item is DynamicProjectTypeFilter);

                if (projectFilter == null)
                {
                    return;
                }
                
                // If the entry being removed is the selected one, the selection first moves to
                // TypeItems[0] (show-all). SetFilter therefore runs while the old entry is still
                // in the list.
                if (projectFilter.Description.Equals(SelectedType.Description))
                {
                    SelectedType = TypeItems[0];
                }
                TypeItems.Remove(projectFilter);
            }
        }

        public abstract void SetDefaultSelections();
    }
}
