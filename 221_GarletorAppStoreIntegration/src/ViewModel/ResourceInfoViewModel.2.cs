/*
 * Holds a fixed set of four help and community links and lets the user filter them by a search
 * text and open one in the browser. Resources is built once in the constructor, and
 * FilteredResources is what a view shows. Setting SearchQuery rebuilds FilteredResources from
 * Resources, and NavigateToResourceCommand hands an item's Url to the process starter.
 */
using Garletor.AppStoreIntegration.Model;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class ResourceInfoViewModel : ViewModelBase
    {
        #region Fields
        private readonly IProcessStarter _processStarter;
        private ObservableCollection<ResourceInfoItem> _resources;
        private ObservableCollection<ResourceInfoItem> _filteredResources;
        private string _searchQuery;
        #endregion

        #region Constructor
        /// <summary>
        /// The command is created before the list so both exist when the view first binds.
        /// </summary>
        public ResourceInfoViewModel(IProcessStarter processStarter)
        {
            _processStarter = processStarter;
            NavigateToResourceCommand = new RelayCommand<ResourceInfoItem>(NavigateToResource);
            InitializeResources();
        }

        #endregion

        #region Properties
        public ObservableCollection<ResourceInfoItem> Resources
        {
            get => _resources;
            set
            {
                _resources = value;
                OnPropertyChanged("Resources");
            }
        }
        public ObservableCollection<ResourceInfoItem> FilteredResources
        {
            get => _filteredResources;
            set
            {
                _filteredResources = value;
                OnPropertyChanged("FilteredResources");
            }
        }

        /// <summary>
        /// Every assignment refilters immediately, so typing each character produces a new filtered
        /// collection.
        /// </summary>
        public string SearchQuery
        {
            get => _searchQuery;
            set
            {
                _searchQuery = value;
                OnPropertyChanged("SearchQuery");
                ApplySearchQuery();
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Receives the clicked ResourceInfoItem as its parameter and runs NavigateToResource.
        /// </summary>
        public ICommand NavigateToResourceCommand { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// The titles, descriptions and link texts come from string resources, while URLs and image
        /// locations are fixed per entry.
        /// </summary>
        private void InitializeResources()
        {
            Resources = new ObservableCollection<ResourceInfoItem>
            {
                new ResourceInfoItem
                {
                    Title = StringResources.ResourceTab_Wiki_Title,
                    Description = StringResources.ResourceTab_Wiki_Description,
                    Url = "https://docs.vendor.example/Studio/Appstore",
                    ImageLocation = ResourceInfoConstants.IMAGE_SOURCE_WIKI,
                    HyperlinkText = StringResources.ResourceTab_Wiki_Hyperlink
                },
                new ResourceInfoItem
                {
                    Title = StringResources.ResourceTab_DALDAVELAppStore_Title,
                    Description = StringResources.ResourceTab_DALDAVELAppStore_Description,
                    Url = "https://appstore.vendor.example/",
                    ImageLocation = ResourceInfoConstants.IMAGE_SOURCE_APPSTORE,
                    HyperlinkText = StringResources.ResourceTab_DALDAVELAppStore_Hyperlink
                },
                new ResourceInfoItem
                {
                    Title = StringResources.ResourceTab_DALDAVELCommunityAppStore_Title,
                    Description = StringResources.ResourceTab_DALDAVELCommunityAppStore_Description,
                    Url = "https://community.vendor.example/product-groups/studio-portfolio/",
                    ImageLocation = ResourceInfoConstants.IMAGE_SOURCE_COMMUNITY_APPSTORE,
                    HyperlinkText = StringResources.ResourceTab_DALDAVELCommunityAppStore_Hyperlink
                },
                new ResourceInfoItem
                {
                    Title = StringResources.ResourceTab_DALDAVELDevelopers_Title,
                    Description = StringResources.ResourceTab_DALDAVELDevelopers_Description,
                    Url = "https://developers.vendor.example/",
                    ImageLocation = ResourceInfoConstants.IMAGE_SOURCE_DEVELOPERS,
                    HyperlinkText = StringResources.ResourceTab_DALDAVELDevelopers_Hyperlink
                }
            };
            // Initially both properties point to the same collection instance; the first search
            // replaces FilteredResources with a separate one.
            FilteredResources = Resources;
        }

        /// <summary>
        /// A null or empty query keeps all items; otherwise an item stays when its Title or
        /// Description contains the query as a case-insensitive substring. For example, the query
        /// "app" keeps an entry whose title contains "App" or "APP". The result is a new collection
        /// assigned in one step, so the view sees one property change instead of per-item updates.
        /// </summary>
        private void ApplySearchQuery()
        {
            var filteredResources = new ObservableCollection<ResourceInfoItem>();
            foreach (var resource in Resources.Where(r =>
                         string.IsNullOrEmpty(SearchQuery) ||
                         (r.Title.IndexOf(SearchQuery, StringComparison.OrdinalIgnoreCase) >= 0) ||
                         (r.Description.IndexOf(SearchQuery, StringComparison.OrdinalIgnoreCase) >= 0)))
            {
                filteredResources.Add(resource);
            }
            
            FilteredResources = filteredResources;
        }

        /// <summary>
        /// Opens the item's Url through the injected process starter rather than starting a process
        /// directly.
        /// </summary>
        private void NavigateToResource(ResourceInfoItem resourceInfoItem)
        {
            _processStarter.StartBrowser(resourceInfoItem.Url);
        }

        #endregion
    }
}
