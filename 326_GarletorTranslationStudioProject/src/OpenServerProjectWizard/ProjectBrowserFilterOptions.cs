/*
 * Holds the filter settings for browsing server projects: a location, a subfolder scope, status
 * and completion switches, and an extended filter made of a name search and a due-date range.
 * IsMatchingExtendedFilter applies that extended filter to one project.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi.Server.Model;

namespace Garletor.TranslationStudio.ProjectServerPlugin.OpenServerProjectWizard
{
    public class ProjectBrowserFilterOptions
    {
        /// <summary>
        /// Leaves the search term and both dates null, which IsMatchingExtendedFilter treats as no
        /// restriction.
        /// </summary>
        public ProjectBrowserFilterOptions()
        {
        }

        public ProjectBrowserFilterOptions(string locationPath, bool showItemsInSubFolders, bool showCompletedProjects = false)
        {
            LocationPath = locationPath;
            ShowItemsInSubFolders = showItemsInSubFolders;
            ShowCompletedProjects = showCompletedProjects;
        }
        
        public string LocationPath { get; set; }
        
        public bool ShowItemsInSubFolders { get; set; }
        
        public IList<ProjectStatus> StatusList { get; set; }
        
        public bool ShowCompletedProjects { get; set; }
        
        public DateTime? StartDueDate { get; set; }

        public DateTime? EndDueDate { get; set; }

        public string SearchTerm { get; set; }

        /// <summary>
        /// Checks only SearchTerm and the due-date bounds. Location, status and completion settings
        /// are not consulted here.
        /// </summary>
        public bool IsMatchingExtendedFilter(ServerProject project)
        {
            // This is a case-insensitive substring test, so "arch" matches "Archive 2".
            var nameMatch = string.IsNullOrEmpty(SearchTerm) || project.Name.IndexOf(SearchTerm, StringComparison.OrdinalIgnoreCase) >=0;
            // Once a bound is set, a project with no due date fails. Both bounds are inclusive.
            var startDueDateMatch = !StartDueDate.HasValue || (project.DueDate.HasValue && project.DueDate.Value >= StartDueDate.Value);
            var endDueDateMatch = !EndDueDate.HasValue ||
                                    (project.DueDate.HasValue && project.DueDate.Value <= EndDueDate.Value);

            return nameMatch && startDueDateMatch && endDueDateMatch;
        }
    }
}
