using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement.Extensions
{
    /// <summary>
    /// Extensions class for <see cref="IProject"/>
    /// </summary>
    public static class ProjectExtensions
    {
        /// <summary>
        /// Returns target project files which are assigned to me.
        /// </summary>
        /// <param name="project">A project.</param>
        /// <returns>Target project files which are assigned to me.</returns>
        public static IEnumerable<IProjectFile> GetAllAssignedToMeFiles(this IProject project)
        {
            IProjectFile[] projectFiles = project.GetAllProjectFiles();
            return ProjectFileExtensions.GetAssignedToMeFiles(projectFiles.ToList(), true);
        }

        /// <summary>
        /// Returns the friendly name of the project user.
        /// </summary>
        /// <param name="project">A project.</param>
        /// <param name="userId">User identifier.</param>
        /// <returns>The friendly name of the project user, or the user identifier if the user cannot be found in the project.</returns>
        public static string GetFriendlyUserName(this IProject project, string userId)
        {
            // Null or empty ids are returned unchanged, so callers may get null back.
            if (string.IsNullOrEmpty(userId))
            {
                return userId;
            }

            // Only projects with IsLCProject set have a user list to search; all others return the
            // id itself.
            if (project.IsLCProject)
            {
                // A user matches on the full id or on its shortened document form, so ids read
                // back from documents resolve too.
                IUser matchingUser = project
                    .GetProjectUsers()
                    .FirstOrDefault(u => u.UserId != null &&
                                         (u.UserId.Equals(userId) ||
                                          userId.Equals(GetDocumentFormatUserId(u.UserId))));

                if (matchingUser == null)
                {
                    return userId;
                }

                return matchingUser.FullName;
            }

            return userId;
        }

        private static string GetDocumentFormatUserId(string userId)
        {
            System.Guid guid;
            // Example: "0f8fad5b-d9cb-424b-a0b5-5e9c4f6b1e2a" loses its dashes to give 32
            // characters and keeps the first 24. Ids that are not Guids pass through unchanged.
            if (System.Guid.TryParse(userId, out guid))
            {
                //URL-safe user ids are version 1 Guids which need to have the '-' stripped out
                //and only the first 24 characters are stored in XML documents.
                return userId.Replace("-", "").Substring(0, 24);
            }

            return userId;
        }

        /// <summary>
        /// Returns a dictionary mapping user identifiers to their friendly names for all users in the specified project.
        /// </summary>
        /// <param name="project">A project.</param>
        /// <returns>A dictionary mapping user identifiers to their friendly names for all users in the specified project.</returns>
        public static Dictionary<string, string> GetFriendlyUserNames(this IProject project)
        {
            if (project.IsLCProject)
            {
                // Users with a null UserId are skipped; if two users give the same shortened id,
                // the first one is kept.
                return project.GetProjectUsers()
                    .Where(s => s.UserId != null)
                    .GroupBy(s => GetDocumentFormatUserId(s.UserId))
                    .ToDictionary(g => g.Key, g => g.First().FullName);
            }

            return new Dictionary<string, string>();
        }
    }
}
