using System;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Model
{
    /// <summary>
    /// The manager's filter of projects by their due date and creation date, each between the days picked (a day
    /// not picked leaves that end open). The whole days count: a project due on the last day picked is shown.
    /// </summary>
    public class ProjectDatesFilter : IProjectFilter
    {
        public ProjectDatesFilter(DateTime? dueDateFrom, DateTime? dueDateTo, DateTime? createdFrom, DateTime? createdTo)
        {
            DueDateFrom = dueDateFrom;
            DueDateTo = dueDateTo;
            CreatedFrom = createdFrom;
            CreatedTo = createdTo;
        }

        public DateTime? DueDateFrom { get; }

        public DateTime? DueDateTo { get; }

        public DateTime? CreatedFrom { get; }

        public DateTime? CreatedTo { get; }

        public string Id => "ProjectDatesFilter";

        public string Description => StringResources.ProjectFilters_Dates;

        /// <summary>
        /// The days picked are not kept in the user's settings: the manager's filters start open each time.
        /// </summary>
        public void SaveFilter()
        {
        }

        public bool ShouldDisplay(IProject project)
        {
            return IsBetween(project.DueDate, DueDateFrom, DueDateTo) && IsBetween(project.CreatedAt, CreatedFrom, CreatedTo);
        }

        private static bool IsBetween(DateTime date, DateTime? from, DateTime? to)
        {
            return (from == null || date.Date >= from.Value.Date) && (to == null || date.Date <= to.Value.Date);
        }
    }
}
