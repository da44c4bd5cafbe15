/*
 * Backs a page of fixed help links. The constructor builds four ResourceInfoItem entries and shows
 * them all. Setting SearchQuery rebuilds FilteredResources from Resources by matching the query
 * against each item's title and description. NavigateToResourceCommand opens the chosen item's Url
 * in a browser through the injected IProcessStarter. Resources stays the master list, and search
 * only ever changes FilteredResources.
 */
using Garletor.AppStoreIntegration.Model;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Command;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Garletor.AppStoreIntegration.ViewModel
{
    public class ResourceInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only by NavigateToResource to open links.
        /// </summary>
        private readonly IProcessStarter _processStarter;
        private ObservableCollection<ResourceInfoItem> _resources;
        private ObservableCollection<ResourceInfoItem> _filteredResources;
        private string _searchQuery;

        public ResourceInfoViewModel(IProcessStarter processStarter)
        {
            _processStarter = processStarter;

            // The command receives the clicked ResourceInfoItem as its parameter.
            NavigateToResourceCommand = new RelayCommand<ResourceInfoItem>(NavigateToResource);

            InitializeResources();
        }

        public ObservableCollection<ResourceInfoItem> Resources
        {
            get => _resources;
            set
            {
                // Assigning a new list does not re-run the search, so FilteredResources keeps
                // showing the old items until SearchQuery is set again.
                _resources = value;
                OnPropertyChanged(nameof(Resources));
            }
        }

        public ObservableCollection<ResourceInfoItem> FilteredResources
        {
            get => _filteredResources;
            set
            {
                _filteredResources = value;
                OnPropertyChanged(nameof(FilteredResources));
            }
        }

        /// <summary>
        /// Every assignment, even of the same text, notifies and then re-runs the filter.
        /// </summary>
        public string SearchQuery {
            get => _searchQuery;
            set
            {
                _searchQuery = value;
                OnPropertyChanged(nameof(SearchQuery));
                ApplySearchQuery();
            }
        }

        public ICommand NavigateToResourceCommand { get; }

        /// <summary>
        /// Initializes the resources that are displayed on the resource info page.
        /// </summary>
        private void InitializeResources()
        {
            // Collection order is the display order; each item's texts come from string resources,
            // while its Url and image come from fixed values.
            Resources = new ObservableCollection<ResourceInfoItem>()
            {
                new ResourceInfoItem()
                {
                    Title = StringResources.ResourceTab_Wiki_Title,
                    Description = StringResources.ResourceTab_Wiki_Description,
                    Url = "https://docs.example/studio/appstore",
                    ImageLocation = ResourceInfoConstants.IMAGE_SOURCE_WIKI,
                    HyperlinkText = StringResources.ResourceTab_Wiki_Hyperlink,
                },
                new ResourceInfoItem()
                {
                    Title = StringResources.ResourceTab_DALDAVELAppStore_Title,
                    Description = StringResources.ResourceTab_DALDAVELAppStore_Description,
                    Url = "https://appstore.example/",
                    ImageLocation = ResourceInfoConstants.IMAGE_SOURCE_APPSTORE,
                    HyperlinkText = StringResources.ResourceTab_DALDAVELAppStore_Hyperlink,
                },
                new ResourceInfoItem()
                {
                    Title = StringResources.ResourceTab_DALDAVELCommunityAppStore_Title,
                    Description = StringResources.ResourceTab_DALDAVELCommunityAppStore_Description,
                    Url = "https://community.example/product-groups/portfolio/",
                    ImageLocation = ResourceInfoConstants.IMAGE_SOURCE_COMMUNITY_APPSTORE,
                    HyperlinkText = StringResources.ResourceTab_DALDAVELCommunityAppStore_Hyperlink,
                },
                new ResourceInfoItem()
                {
                    Title = StringResources.ResourceTab_DALDAVELDevelopers_Title,
                    Description = StringResources.ResourceTab_DALDAVELDevelopers_Description,
                    Url = "https://developers.example/",
                    ImageLocation = ResourceInfoConstants.IMAGE_SOURCE_DEVELOPERS,
                    HyperlinkText = StringResources.ResourceTab_DALDAVELDevelopers_Hyperlink,
                },
            };
            
            // Until the first search, both properties refer to the same collection instance;
            // ApplySearchQuery later replaces FilteredResources with a new one and never touches
            // Resources.
            FilteredResources = Resources;
        }

        /// <summary>
        /// Applies the search query to the list of resources and updates the filtered list of resources.
        /// </summary>
        private void ApplySearchQuery()
        {
            // A fresh collection is built and assigned instead of editing the current one, so a
            // single property change tells the UI to rebind.
            var filteredResources = new ObservableCollection<ResourceInfoItem>();
            // A null or empty query keeps every item; otherwise an item stays when the query
            // occurs anywhere in its Title or Description, compared ordinally and ignoring case.
            // For example, "WIKI" keeps an item whose Title contains "wiki", while a single space
            // keeps only items whose text contains a space.
            foreach (var resource in Resources.Where(r => string.IsNullOrEmpty(SearchQuery) ||
                               r.Title.IndexOf(SearchQuery, StringComparison.OrdinalIgnoreCase) >= 0 ||
                               r.Description.IndexOf(SearchQuery, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                filteredResources.Add(resource);
            }
            FilteredResources = filteredResources;
        }

        private void NavigateToResource(ResourceInfoItem resourceInfoItem)
        {
            // The item's Url is passed to the browser unchanged.
            _processStarter.StartBrowser(resourceInfoItem.Url);
        }
    }
}
