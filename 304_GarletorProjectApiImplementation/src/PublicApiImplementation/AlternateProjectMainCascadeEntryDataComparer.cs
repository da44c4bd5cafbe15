using System.Collections.Generic;
using Garletor.ProjectApi.Implementation;

namespace Garletor.PublicApiImplementation
{
    /// <summary>
    /// Orders a project cascade's translation providers entry by entry, in the cascade's order; within
    /// an entry its project providers come before its main provider, so project and main alternate.
    /// </summary>
    public class AlternateProjectMainCascadeEntryDataComparer : IComparer<ProjectCascadeEntryData>
    {
        private readonly ProjectMainCascadeEntryDataComparer _inEntryComparer = new ProjectMainCascadeEntryDataComparer();

        public int Compare(ProjectCascadeEntryData x, ProjectCascadeEntryData y)
        {
            int result = x.ProjectCascadeEntryItemIndex.CompareTo(y.ProjectCascadeEntryItemIndex);
            return result != 0 ? result : _inEntryComparer.Compare(x, y);
        }
    }
}
