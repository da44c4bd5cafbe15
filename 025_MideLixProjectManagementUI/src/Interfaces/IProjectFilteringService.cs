/*
 * Narrows the cards list by search text and filter, and works out the selection that goes with the
 * new list.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// Narrows the projects list by the search text and the projects filter.
    /// </summary>
    public interface IProjectFilteringService
    {
        IEnumerable<IProjectCardViewModel> FilterProjects(IEnumerable<IProjectCardViewModel> allProjects,
            string searchText, IProjectFilter currentProjectFilter);

        /// <summary>
        /// Takes the newly filtered cards and the earlier selection, and returns a card list
        /// together with an updated selection through the out parameter.
        /// </summary>
        IEnumerable<IProjectCardViewModel> PopulateFilteredProjects(
            IEnumerable<IProjectCardViewModel> newFilteredProjects,
            IEnumerable<IProjectCardViewModel> previouslySelectedProjects,
            out IEnumerable<IProjectCardViewModel> updatedSelectedProjects);
    }
}
