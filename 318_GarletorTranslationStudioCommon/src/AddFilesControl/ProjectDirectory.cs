/*
 * Folder-tree node whose child nodes live in Items, which starts empty. Only non-root nodes can be
 * removed. Callers set each child's Parent.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.AddFilesControl
{
    public class ProjectDirectory : ProjectFolder
    {
        public ProjectDirectory()
        {
            Items = new List<ProjectDirectory>();
        }

        public List<ProjectDirectory> Items { get; set; }

        public bool CanBeRemoved => !IsRoot;

        public void AddDirectoryItem(ProjectDirectory directoryItem)
        {
            Items.Add(directoryItem);
        }
    }
}
