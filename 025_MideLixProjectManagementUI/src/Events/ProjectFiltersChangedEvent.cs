using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Events
{
    /// <summary>
    /// The projects filter changed: the filter (null when none applies) and how many of its filters are applied.
    /// </summary>
    public class ProjectFiltersChangedEvent
    {
        public ProjectFiltersChangedEvent(IProjectFilter projectFilter, int appliedFiltersCount)
        {
            ProjectFilter = projectFilter;
            AppliedFiltersCount = appliedFiltersCount;
        }

        public IProjectFilter ProjectFilter { get; }

        public int AppliedFiltersCount { get; }
    }
}
