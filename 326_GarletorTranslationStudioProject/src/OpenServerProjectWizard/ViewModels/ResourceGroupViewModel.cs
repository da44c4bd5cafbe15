using System.Collections.Generic;
using System.Linq;
using GARLETOR.ApiClientSDK.GS.Models;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard.ViewModels
{
    /// <summary>
    /// An organization (resource group) of the server in the project browser's location tree, with its child
    /// organizations.
    /// </summary>
    public class ResourceGroupViewModel : ViewModelBase
    {
        public ResourceGroupViewModel(ResourceGroup resourceGroup, ResourceGroupViewModel parent = null)
        {
            Name = resourceGroup.Name;
            Path = resourceGroup.Path;
            Parent = parent;
            Children = (resourceGroup.ChildResourceGroups ?? new List<ResourceGroup>())
                .Select(child => new ResourceGroupViewModel(child, this))
                .ToList();
        }

        public string Name { get; }

        /// <summary>
        /// The organization's path on the server, such as "/Org/Team"; the projects are listed from it.
        /// </summary>
        public string Path { get; }

        public ResourceGroupViewModel Parent { get; }

        public IList<ResourceGroupViewModel> Children { get; }

        public bool IsExpanded
        {
            get => Get(() => IsExpanded);
            set => Set(() => IsExpanded, value);
        }

        public bool IsSelected
        {
            get => Get(() => IsSelected);
            set => Set(() => IsSelected, value);
        }

        /// <summary>
        /// This organization and all the organizations below it, depth first.
        /// </summary>
        public IEnumerable<ResourceGroupViewModel> SelfAndDescendants()
        {
            yield return this;
            foreach (var descendant in Children.SelectMany(child => child.SelfAndDescendants()))
            {
                yield return descendant;
            }
        }
    }
}
