/*
 * Bindable state of one node in the project folder tree. Name, IsRoot, the backing Folder,
 * ItemsCount and Parent are plain properties that raise no change notification. IsSelected and
 * IsExpanded raise their notifications only when the value actually changes.
 */
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ProjectFolder : ObservableObject
    {
        private bool _isSelected;
        private bool _isExpanded;

        public string Name { get; set; }

        public bool IsRoot { get; set; }

        public Files.Folder Folder { get; set; }

        public int ItemsCount { get; set; }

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
                    // Expanding a node sets IsExpanded on its parent, which recurses through each
                    // ancestor, so the whole path to a deep folder opens. The parents are notified
                    // before this node. Collapsing leaves ancestors as they are.
                    if (_isExpanded && Parent != null)
                    {
                        Parent.IsExpanded = true;
                    }
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        public ProjectFolder Parent { get; set; }
    }
}
