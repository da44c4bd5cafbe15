/*
 * Tree node view model for a folder in a package, linking a project folder, its full path, its
 * subfolders, its parent and root nodes, and the package it belongs to. Name, caption and tooltip
 * are stored through the base class's Get/Set helpers. Selection and expansion use backing fields
 * and raise change notifications only when the value changes.
 */
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.MVVM;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    public class PackageFolderModel : ViewModelBase, IPackageFolderModel
    {
        private bool _isExpanded;
        private bool _isSelected;

        public string Name
        {
            get => Get(() => Name);
            set => Set(() => Name, value);
        }

        public string Caption
        {
            get => Get(() => Caption);
            set => Set(() => Caption, value);
        }

        public string ToolTip
        {
            get => Get(() => ToolTip);
            set => Set(() => ToolTip, value);
        }

        public bool IsRootFolder { get; set; }
        public IProjectFolder Folder { get; set; }
        public string FullPath { get; set; }
        public ObservableCollection<IPackageFolderModel> SubFolders { get; set; }
        public IPackageFolderModel Parent { get; set; }
        public IPackageFolderModel Root { get; set; }
        public Api.Packaging.IProjectPackageData PackageData { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    // Expanding a node sets its parent's IsExpanded, which expands that parent's
                    // parent in turn, so the whole chain up to the root opens. Collapsing a node
                    // leaves its parent as it is.
                    if (_isExpanded && Parent != null)
                    {
                        Parent.IsExpanded = true;
                    }
                    OnPropertyChanged("IsExpanded");
                }
            }
        }
    }
}
