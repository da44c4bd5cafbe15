/*
 * Holds the folder tree for the one-step project wizard. ProjectFolder carries each node's display
 * and selection state, and ProjectDirectory adds a list of child directories.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.MVVM;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel
{
    public class ProjectDirectory : ProjectFolder
    {
        public ProjectDirectory()
        {
            Items = new List<ProjectDirectory>();
        }

        public List<ProjectDirectory> Items { get; set; }

        public void AddDirectoryItem(ProjectDirectory directoryItem)
        {
            Items.Add(directoryItem);
        }

        /// <summary>
        /// Recursively adds every descendant to count without resetting it. For a root with two
        /// children, one of which has three children, count grows by 3 + 0 + 2 = 5. ItemsCount is
        /// not updated.
        /// </summary>
        public void GetItemsCount(ProjectDirectory projectDirectory, ref int count)
        {
            foreach (var item in projectDirectory.Items)
            {
                GetItemsCount(item, ref count);
            }

            count += projectDirectory.Items.Count;
        }

        /// <summary>
        /// The root node is never removable.
        /// </summary>
        public bool CanBeRemoved => !IsRoot;
    }

    public class ProjectFolder : ObservableObject
    {
        public string Name { get; set; }

        public bool IsRoot { get; set; }

        public Common.Files.Folder Folder { get; set; }

        public int ItemsCount { get; set; }

        public bool IsSelected { get; set; }

        public bool IsExpanded { get; set; }

        public ProjectFolder Parent { get; set; }
    }
}
