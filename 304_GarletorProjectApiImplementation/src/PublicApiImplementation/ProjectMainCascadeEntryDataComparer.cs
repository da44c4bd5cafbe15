using System;
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;

namespace Garletor.PublicApiImplementation
{
    /// <summary>
    /// Orders a project cascade's translation providers with all project providers before all main
    /// providers; each kind in the cascade's order (entry, then project provider).
    /// </summary>
    public class ProjectMainCascadeEntryDataComparer : IComparer<ProjectCascadeEntryData>
    {
        public int Compare(ProjectCascadeEntryData x, ProjectCascadeEntryData y)
        {
            if (x.ProjectCascadeEntryType != y.ProjectCascadeEntryType)
            {
                return x.ProjectCascadeEntryType == ProjectCascadeEntryType.Project ? -1 : 1;
            }
            int result = x.ProjectCascadeEntryItemIndex.CompareTo(y.ProjectCascadeEntryItemIndex);
            return result != 0 ? result : Nullable.Compare(x.ProjectTranslationProviderItemIndex, y.ProjectTranslationProviderItemIndex);
        }
    }
}
