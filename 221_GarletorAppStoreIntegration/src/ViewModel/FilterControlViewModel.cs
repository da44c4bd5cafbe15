/*
 * Holds one shared plugin filter (query text, category ids, price and sort order) that the search
 * box and the filter tags change, then sends it to the app store view model's RefreshPluginsList
 * or to the installed plugins view model's SearchPlugins, depending on which view is selected. The
 * constructor builds four tag collections and appends them to Tags in this order: query,
 * categories, price types, clear-filters. It also hooks handlers to the tags' OnTagToggle events,
 * which Dispose later unhooks before disposing both child view models. SelectedIndex 0 or 1
 * switches between the installed and app store views and raises SelectedViewChangedRaised. The
 * installed view model's update count drives the badge tooltip.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.AppStoreIntegration.ViewModel.Interface;
using Garletor.Platform.UI.Command;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class FilterControlViewModel : BaseModel, IFilterControlViewModel, IDisposable
    {
        /// <summary>
        /// Category ids for the built-in category list that GetStaticCategories uses when the
        /// plugin service supplies no categories.
        /// </summary>
        private const int CategoryIdAutomatedTranslation = 6;
        private const int CategoryIdFileFiltersConverters = 2;
        private const int CategoryIdTerminology = 4;
        private const int CategoryIdTranslationMemory = 3;
        private const int CategoryIdReference = 7;
        private const int CategoryIdProcessReferenceAndAutomation = 5;
        private readonly IAppstorePluginsControlViewModel _appstoreViewModel;
        private readonly IInstalledPluginsViewModel _installedPluginsViewModel;
        private readonly PluginFilter _pluginFilter;
        private string _badgeTooltip;
        private ObservableCollection<FilterTag> _queryCollection;
        private ObservableCollection<Category> _categoriesCollection;
        private ObservableCollection<FilterTag> _priceTypesCollection;
        private ObservableCollection<FilterTag> _clearFiltersCollection;
        private string _categoryVisibility;
        private bool _isAppStoreViewSelected;
        /// <summary>
        /// Starts at -1 so the constructor's first assignment differs from it even when the count
        /// is 0; the setter then runs and sets the tooltip to the no-updates text.
        /// </summary>
        private int _updatesAvailableNumber = -1;
        private ObservableCollection<PluginsViewDetails> _pluginViewsCollection;
        private string _pricingVisibility;
        private bool _searchBoxVisibility;
        private int _selectedIndex;
        private PluginsViewDetails _selectedView;
        private ICommand _toggleCategoryCommand;
        private ICommand _togglePricingCommand;
        private ICommand _trigggerClearFiltersCommand;
        private readonly IPluginService _pluginService;

        public FilterControlViewModel(IAppstorePluginsControlViewModel appstorePluginsVm, IInstalledPluginsViewModel installedPluginsVm, IPluginService pluginService)
        {
            // Runs before StartSearch is hooked, so the property change raised here cannot start a
            // search.
            UpdatesAvailableNumber = installedPluginsVm.UpdatesNumber;
            _pluginService = pluginService;
            _categoryVisibility = "Visible";
            _pricingVisibility = "Visible";
            _searchBoxVisibility = true;
            _isAppStoreViewSelected = false;
            // CategoryIds is created here so SortByCategoryRaised can call Clear and Add without a
            // null check.
            _pluginFilter = new PluginFilter()
            {
                CategoryIds = new List<int>()
            };
            _appstoreViewModel = appstorePluginsVm;
            _installedPluginsViewModel = installedPluginsVm;
            // Keeps UpdatesAvailableNumber and the badge tooltip in step whenever the installed
            // view model reports a new UpdatesNumber.
            _installedPluginsViewModel.PropertyChanged += InstalledPluginsViewModel_PropertyChanged;
            _pluginViewsCollection = new ObservableCollection<PluginsViewDetails>
            {
                new PluginsViewDetails
                {
                    Name = PluginResources.InstalledPlugins,
                    ViewModel = _installedPluginsViewModel
                },
                new PluginsViewDetails
                {
                    Name = PluginResources.AppStore,
                    ViewModel = _appstoreViewModel
                }
            };
            // Tags must exist before the Add methods below, because each one appends its
            // collection as a CollectionContainer. The call order sets the order of tag groups in
            // the composite.
            Tags = new CompositeCollection();

            // The query tag takes its text from the filter's Query as it stands now. StartSearch
            // updates that text later.
            AddQueryCollection();
            // Needs _pluginService, which is assigned above, to decide between service categories
            // and the built-in list.
            AddCategories();
            AddPriceTypes();
            AddClearFiltersCollection();

            // Sets the field directly, so SelectedViewChangedRaised is not raised during
            // construction. The installed view matches the default SelectedIndex of 0.
            _selectedView = _pluginViewsCollection[0];
            // Hooked last so property changes raised while the constructor runs do not trigger
            // searches.
            PropertyChanged += StartSearch;
        }       

        public delegate void SelectedViewChangedEvent(PluginsViewDetails selectedViewDetails);
        public event SelectedViewChangedEvent SelectedViewChangedRaised;

        public string BadgeTooltip
        {
            get => _badgeTooltip;
            set
            {
                if (_badgeTooltip == value)
                {
                    return;
                }

                _badgeTooltip = value;
                OnPropertyChanged(nameof(BadgeTooltip));
            }
        }

        public ObservableCollection<Category> CategoriesCollection
        {
            get => _categoriesCollection;
            set
            {
                _categoriesCollection = value;
                OnPropertyChanged(nameof(CategoriesCollection));
            }
        }

        public ObservableCollection<FilterTag> PriceTypesCollection
        {
            get => _priceTypesCollection;
            set
            {
                _priceTypesCollection = value;
                OnPropertyChanged(nameof(PriceTypesCollection));
            }
        }

        public ObservableCollection<FilterTag> QueryCollection
        {
            get => _queryCollection;
            set
            {
                _queryCollection = value;
                OnPropertyChanged(nameof(QueryCollection));
            }
        }

        public ObservableCollection<FilterTag> ClearFiltersCollection
        {
            get => _clearFiltersCollection;
            set
            {
                _clearFiltersCollection = value;
                OnPropertyChanged(nameof(ClearFiltersCollection));
            }
        }

        public string CategoryVisibility
        {
            get => _categoryVisibility;
            set
            {
                if (_categoryVisibility == value)
                {
                    return;
                }
                _categoryVisibility = value;
                OnPropertyChanged(nameof(CategoryVisibility));
            }
        }

        public bool IsAppStoreViewSelected
        {
            get => _isAppStoreViewSelected;
            set
            {
                if (_isAppStoreViewSelected == value)
                {
                    return;
                }
                _isAppStoreViewSelected = value;
                OnPropertyChanged(nameof(IsAppStoreViewSelected));
            }
        }

        public ObservableCollection<PluginsViewDetails> PluginViewsCollection
        {
            get => _pluginViewsCollection;
            set
            {
                _pluginViewsCollection = value;
                OnPropertyChanged(nameof(PluginViewsCollection));
            }
        }
        public CompositeCollection Tags { get; }

        public string PricingVisibility
        {
            get => _pricingVisibility;
            set
            {
                if (_pricingVisibility == value)
                {
                    return;
                }
                _pricingVisibility = value;
                OnPropertyChanged(nameof(PricingVisibility));
            }
        }

        /// <summary>
        /// Reads and writes the shared filter's query. The setter notifies on every assignment,
        /// even an unchanged one, so each assignment reruns StartSearch.
        /// </summary>
        public string Query
        {
            get => _pluginFilter.Query;
            set
            {
                _pluginFilter.Query = value;
                OnPropertyChanged(nameof(Query));
            }
        }

        public bool SearchBoxVisibility
        {
            get => _searchBoxVisibility;
            set
            {
                _searchBoxVisibility = value;
                OnPropertyChanged(nameof(SearchBoxVisibility));
            }
        }

        /// <summary>
        /// Index 0 shows installed plugins and reruns their search with the current query. Index 1
        /// shows the app store and refreshes it only once a plugin list exists. Any other value,
        /// such as -1 from ClearSelection, only stores the index and notifies; SelectedView stays
        /// as it was.
        /// </summary>
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (_selectedIndex == value)
                {
                    return;
                }

                _selectedIndex = value;
                if (value.Equals(0))
                {
                    IsAppStoreViewSelected = false;
                    SelectedView = PluginViewsCollection[0];
                    _installedPluginsViewModel.SearchPlugins(_pluginFilter.Query);
                }

                if (value.Equals(1))
                {
                    SelectedView = PluginViewsCollection[1];
                    IsAppStoreViewSelected = true;
                    if (_appstoreViewModel.PluginsList != null)
                    {
                        _appstoreViewModel.RefreshPluginsList(_pluginFilter);
                    }
                }
                OnPropertyChanged(nameof(SelectedIndex));
            }
        }

        /// <summary>
        /// Notifies and raises SelectedViewChangedRaised on every assignment, including an
        /// assignment of the same view.
        /// </summary>
        public PluginsViewDetails SelectedView
        {
            get => _selectedView;
            set
            {
                _selectedView = value;
                OnPropertyChanged(nameof(SelectedView));
                SelectedViewChangedRaised?.Invoke(SelectedView);                
            }
        }

        /// <summary>
        /// Each command is created on first access and reused afterwards.
        /// </summary>
        public ICommand ToggleCategoryCommand => _toggleCategoryCommand ?? (_toggleCategoryCommand = new RelayCommand(ToggleCategory));
        public ICommand TogglePricingCommand => _togglePricingCommand ?? (_togglePricingCommand = new RelayCommand(TogglePricing));
        public ICommand TriggerClearFiltersCommand => _trigggerClearFiltersCommand ?? (_trigggerClearFiltersCommand = new RelayCommand(TriggerClearFilters));        

        /// <summary>
        /// The setter recomputes the badge tooltip before announcing the new count, so both are up
        /// to date when listeners react.
        /// </summary>
        public int UpdatesAvailableNumber
        {
            get => _updatesAvailableNumber;
            set
            {
                if (_updatesAvailableNumber == value)
                {
                    return;
                }
                _updatesAvailableNumber = value;
                SetUpdatesBadgeTooltip();
                OnPropertyChanged(nameof(UpdatesAvailableNumber));
            }
        }
        
        /// <summary>
        /// Setting -1 deselects the tab without changing SelectedView, because the SelectedIndex
        /// setter acts only on 0 and 1.
        /// </summary>
        public void ClearSelection()
        {
            SelectedIndex = -1;
            IsAppStoreViewSelected = false;
        }

        /// <summary>
        /// Unhooks the handlers attached in the constructor and the Add methods, including
        /// StartSearch and the per-tag toggle handlers. It then disposes both child view models.
        /// </summary>
        public void Dispose()
        {
            if (_installedPluginsViewModel != null)
            {
                _installedPluginsViewModel.PropertyChanged -= InstalledPluginsViewModel_PropertyChanged;                
            }
            PropertyChanged -= StartSearch;
            if (_categoriesCollection != null)
            {
                foreach (Category category in _categoriesCollection)
                {
                    category.OnTagToggle -= SortByCategoryRaised;
                }
            }

            foreach (FilterTag priceCategory in _priceTypesCollection)
            {
                priceCategory.OnTagToggle -= FilterByPriceRaised;
            }
            _queryCollection[0].OnTagToggle -= ClearQuery;
            _clearFiltersCollection[0].OnTagToggle -= ClearAllFilters;
            _appstoreViewModel?.Dispose();
            _installedPluginsViewModel?.Dispose();            
        }

        /// <summary>
        /// Copies the app store view model's current sort order into the shared filter, so the
        /// refresh uses it alongside the query, category and price settings.
        /// </summary>
        public void RefreshPluginsList()
        {
            _pluginFilter.SortOrder = _appstoreViewModel?.SortOrder;
            _appstoreViewModel?.RefreshPluginsList(_pluginFilter);
        }

        private void AddCategories()
        {
            // Uses the service's categories when it provides any, keeping their ids and names.
            // Otherwise it falls back to the built-in list. Either way, the categories are hooked
            // and added to Tags below.
            if (_pluginService.Categories != null)
            {
                _categoriesCollection = new ObservableCollection<Category>();
                foreach (CategoryDetails category in _pluginService.Categories)
                {
                    _categoriesCollection.Add(new Category
                    {
                        Id = category.Id,
                        Text = category.Name
                    });
                }
            }
            else
            {
                GetStaticCategories();
            }

            // Every category, from either source, reports its toggles to SortByCategoryRaised.
            foreach (Category category in _categoriesCollection)
            {
                category.OnTagToggle += SortByCategoryRaised;
            }
            Tags.Add(new CollectionContainer
            {
                Collection = _categoriesCollection
            });
        }

        private void GetStaticCategories()
        {
            _categoriesCollection = new ObservableCollection<Category>
            {
                new Category
                {
                    Text = PluginResources.CategoryAutomatedTranslation,
                    Id = CategoryIdAutomatedTranslation
                },
                new Category
                {
                    Text = PluginResources.CategoryTranslationMemory,
                    Id = CategoryIdTranslationMemory
                },
                new Category
                {
                    Text = PluginResources.CategoryProcessAutomationAndManagement,
                    Id = CategoryIdProcessReferenceAndAutomation
                },
                new Category
                {
                    Text = PluginResources.CategoryReference,
                    Id = CategoryIdReference
                },
                new Category
                {
                    Text = PluginResources.CategoryTerminology,
                    Id = CategoryIdTerminology
                },
                new Category
                {
                    Text = PluginResources.CategoryFileFiltersConverters,
                    Id = CategoryIdFileFiltersConverters
                }
            };
        }

        private void AddPriceTypes()
        {
            // The tag text is what FilterByPriceRaised copies into the filter's Price, so these
            // display strings are also the filter values.
            _priceTypesCollection = new ObservableCollection<FilterTag>
            {
                new FilterTag
                {
                    Text = PluginResources.PaymentFree
                },
                new FilterTag
                {
                    Text = PluginResources.PaymentPaid
                },

            };
            foreach (FilterTag priceCategory in _priceTypesCollection)
            {
                priceCategory.OnTagToggle += FilterByPriceRaised;
            }

            Tags.Add(new CollectionContainer
            {
                Collection = _priceTypesCollection
            });
        }

        private void AddQueryCollection()
        {
            // A single tag that mirrors the search text. Unchecking it clears the query through
            // ClearQuery.
            _queryCollection = new ObservableCollection<FilterTag>
            {
                new FilterTag
                {
                    Text = Query
                }
            };
            _queryCollection[0].OnTagToggle += ClearQuery;
            Tags.Add(new CollectionContainer
            {
                Collection = _queryCollection
            });
        }

        private void AddClearFiltersCollection()
        {
            // A single tag that SetClearAllTag checks while any filter is active. Unchecking it
            // runs ClearAllFilters.
            _clearFiltersCollection = new ObservableCollection<FilterTag>
            {
                new FilterTag
                {
                    Text = PluginResources.ClearFiltersTag
                }
            };
            _clearFiltersCollection[0].OnTagToggle += ClearAllFilters;
            Tags.Add(new CollectionContainer
            {
                Collection = _clearFiltersCollection
            });
        }

        /// <summary>
        /// Ignores every property except UpdatesNumber. It reads the new count from the sender
        /// rather than from the stored reference.
        /// </summary>
        private void InstalledPluginsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals(nameof(InstalledPluginsViewModel.UpdatesNumber)))
            {
                return;
            }

            var installedPluginVm = (InstalledPluginsViewModel) sender;
            if (installedPluginVm == null)
            {
                return;
            }
            UpdatesAvailableNumber = installedPluginVm.UpdatesNumber;
        }

        /// <summary>
        /// For example, a count of 0 gives the no-updates text, and a count of 3 gives the
        /// UpdatesAvailable format filled with 3.
        /// </summary>
        private void SetUpdatesBadgeTooltip()
        {
            BadgeTooltip = UpdatesAvailableNumber == 0
                ? PluginResources.NoUpdatesAvailable
                : string.Format(PluginResources.UpdatesAvailable, UpdatesAvailableNumber);
        }

        /// <summary>
        /// Price is set only when exactly one price tag is checked. With Free alone checked, Price
        /// becomes the Free tag's text. With both or neither checked, Price stays null. The filter
        /// is then sent to the app store view model.
        /// </summary>
        private void FilterByPriceRaised(bool isChecked)
        {
            _pluginFilter.Price = null;
            var list = PriceTypesCollection.Where(p => p.IsChecked).ToList();
            if (list.Count == 1)
            {
                _pluginFilter.Price = list[0].Text;
            }

            _appstoreViewModel?.RefreshPluginsList(_pluginFilter);
            SetClearAllTag(isChecked);
        }

        /// <summary>
        /// Rebuilds the id list from scratch on every toggle. For example, with the categories for
        /// ids 3 and 4 checked, CategoryIds becomes [3, 4] in collection order. Unchecking
        /// everything leaves it empty.
        /// </summary>
        private void SortByCategoryRaised(bool isChecked)
        {
            _pluginFilter.CategoryIds.Clear();
            var list = CategoriesCollection.Where(c => c.IsChecked).ToList();
            if (list.Count > 0)
            {
                foreach (Category category in list)
                {
                    _pluginFilter.CategoryIds.Add(category.Id);
                }
            }
            _appstoreViewModel?.RefreshPluginsList(_pluginFilter);
            SetClearAllTag(isChecked);
        }

        /// <summary>
        /// Reacts only to Query changes. It syncs the filter and checks the query tag only when the
        /// search box is visible and the text is non-empty. It then searches whichever view is
        /// selected: the app store by the full filter, installed plugins by the query text alone.
        /// </summary>
        private void StartSearch(object sender, PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals(nameof(Query)))
            {
                return;
            }
            _pluginFilter.Query = Query;
            _queryCollection[0].IsChecked = SearchBoxVisibility && !string.IsNullOrEmpty(Query);
            _queryCollection[0].Text = Query;
            if (SelectedView.ViewModel is IAppstorePluginsControlViewModel)
            {
                _appstoreViewModel.RefreshPluginsList(_pluginFilter);
            }
            else
            {
                _installedPluginsViewModel.SearchPlugins(Query);
            }
        }

        #region Command Execution

        /// <summary>
        /// Switches between "Collapsed" and "Visible". Any value other than "Collapsed" becomes
        /// "Collapsed".
        /// </summary>
        private void ToggleCategory()
        {
            CategoryVisibility = CategoryVisibility == "Collapsed" ? "Visible" : "Collapsed";
        }

        private void TogglePricing()
        {
            PricingVisibility = PricingVisibility == "Collapsed" ? "Visible" : "Collapsed";
        }

        /// <summary>
        /// Unchecking the query tag empties Query. That assignment goes through StartSearch, which
        /// reruns the search and, since the text is now empty, leaves the tag unchecked.
        /// </summary>
        private void ClearQuery(bool isChecked)
        {
            if (!isChecked)
            {
                Query = string.Empty;
            }
            SetClearAllTag(isChecked);
        }

        /// <summary>
        /// Acts only when the clear-filters tag becomes unchecked. It unchecks the query, category
        /// and price tags.
        /// </summary>
        private void ClearAllFilters(bool isChecked)
        {
            if (isChecked)
            {
                return;
            }
            _queryCollection[0].IsChecked = false;
            foreach (Category category in _categoriesCollection)
            {
                category.IsChecked = false;
            }
            foreach (FilterTag priceType in _priceTypesCollection)
            {
                priceType.IsChecked = false;
            }
        }

        /// <summary>
        /// Waits 200 ms without blocking the UI thread, then unchecks the clear-filters tag. That
        /// unchecking is what leads to ClearAllFilters.
        /// </summary>
        private async void TriggerClearFilters()
        {
            await Task.Delay(200);
            _clearFiltersCollection[0].IsChecked = false;
        }

        /// <summary>
        /// Checking any filter tag checks the clear-filters tag. Unchecking one clears it only when
        /// no query, category or price tag is still checked, so the clear tag stays on while any
        /// filter remains.
        /// </summary>
        private void SetClearAllTag(bool isTagChecked)
        {
            if (isTagChecked)
            {
                _clearFiltersCollection[0].IsChecked = true;
                return;
            }
            if (_queryCollection[0].IsChecked 
                || _categoriesCollection.Any(c => c.IsChecked) 
                || _priceTypesCollection.Any(pt => pt.IsChecked))
            {
                return;
            }

            _clearFiltersCollection[0].IsChecked = false;
        }

        #endregion
    }
}
