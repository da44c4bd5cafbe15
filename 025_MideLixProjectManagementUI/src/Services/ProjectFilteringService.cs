/*
 * Narrows project cards by name text and an optional project filter. It then turns the result into
 * a list and keeps only the earlier selections still present in it, matched by project Guid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement;
using MideLix.ProjectManagement.UI.Interfaces;

namespace MideLix.ProjectManagement.UI.Services
{
    public class ProjectFilteringService : IProjectFilteringService
    {
        /// <summary>
        /// Returns a deferred query, so both conditions run only when the caller enumerates it.
        /// </summary>
        public IEnumerable<IProjectCardViewModel> FilterProjects(IEnumerable<IProjectCardViewModel> allProjects,
            string searchText, IProjectFilter currentProjectFilter)
        {
            var filteredProjects = allProjects;

            // Text shorter than two characters is ignored. "ab" matches a project named "TABLET"
            // because both sides are lowercased with the invariant culture.
            if (!string.IsNullOrEmpty(searchText) && searchText.Length >= 2)
            {
                filteredProjects = filteredProjects.Where(p =>
                    p.Name.ToLower(CultureInfo.InvariantCulture).Contains(searchText.ToLower(CultureInfo.InvariantCulture)));
            }

            if (currentProjectFilter != null)
            {
                // Runs after the text match, so a card must pass both conditions.
                filteredProjects = filteredProjects.Where(fp => currentProjectFilter.ShouldDisplay(fp.Project));
            }
            return filteredProjects;
        }
        public IEnumerable<IProjectCardViewModel> PopulateFilteredProjects(
            IEnumerable<IProjectCardViewModel> newFilteredProjects,
            IEnumerable<IProjectCardViewModel> previouslySelectedProjects,
            out IEnumerable<IProjectCardViewModel> updatedSelectedProjects)
        {
            var filteredProjects = new List<IProjectCardViewModel>();

            if (newFilteredProjects != null && newFilteredProjects.Any())
            {
                filteredProjects.AddRange(newFilteredProjects);
            }

            // A null previous selection gives an empty set, so nothing stays selected.
            var previouslySelectedGuids = previouslySelectedProjects?.Select(p => p.Project.Guid).ToHashSet()
                                          ?? new HashSet<Guid>();

            // If A and B were selected and the new cards are B and C, only B is kept, and it is
            // the instance from the new list.
            updatedSelectedProjects = filteredProjects
                .Where(fp => previouslySelectedGuids.Contains(fp.Project.Guid))
                .ToList();

            return filteredProjects;
        }
    }
}
