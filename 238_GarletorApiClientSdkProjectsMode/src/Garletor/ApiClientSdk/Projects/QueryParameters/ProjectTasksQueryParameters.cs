/*
 * Query options for listing tasks, which UrlParamMapping turns into a key/value dictionary whose
 * keys are the property names taken via nameof.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.QueryParameters
{
    public class ProjectTasksQueryParameters
    {
        public bool? isAutomatic { get; set; }
        public bool? showPermissions { get; set; }
        public int? top { get; set; }
        public int? skip { get; set; }
        public string phase { get; set; }
        public string searchType { get; set; }
        public string summarize { get; set; }
        public string expand { get; set; }
        public string sortOrder { get; set; }
        /// <summary>
        /// Date filters here are plain strings passed through unchanged, unlike the DateTimeOffset?
        /// filters of ProjectFilesParameters, so the caller decides their format.
        /// </summary>
        public string dueStart { get; set; }
        public string dueEnd { get; set; }
        /// <summary>
        /// Array filters are joined into one value using their own key as separator: owner
        /// ["a","b"] maps to "a&amp;owner=b". A null array maps to an empty string, and so does an
        /// empty array.
        /// </summary>
        public string[] owner { get; set; }
        public string sortField { get; set; }
        public string searchQuery { get; set; }
        public string[] type { get; set; }
        public string[] source { get; set; }
        public string[] target { get; set; }
        public string[] status { get; set; }
        public string[] assignee { get; set; }
        /// <summary>
        /// An array here, unlike the single fields string in ProjectFilesParameters, and joined the
        /// same way as the other arrays.
        /// </summary>
        public string[] fields { get; set; }
        public string creationDateStart { get; set; }
        public string creationDateEnd { get; set; }
        public string completionDateStart { get; set; }
        public string completionDateEnd { get; set; }
        /// <summary>
        /// A plain bool, so it is always in the mapping as true or false, whereas the other scalar
        /// options are null when unset.
        /// </summary>
        public bool showUsersWhoRejected { get; set; }

        /// <summary>
        /// Builds a fresh dictionary on each read. Keys come from nameof and must stay distinct, or
        /// the initializer throws ArgumentException on access.
        /// </summary>
        public Dictionary<string, object> UrlParamMapping => new Dictionary<string, object>()
        {
            {nameof(dueStart), dueStart},
            {nameof(dueEnd), dueEnd},
            {nameof(type), type == null ? string.Empty : string.Join("&type=", type)},
            {nameof(source), source == null ? string.Empty : string.Join("&source=", source)},
            {nameof(target), target == null ? string.Empty : string.Join("&target=", target)},
            {nameof(sortField), sortField},
            {nameof(sortOrder), sortOrder},
            {nameof(phase), phase},
            {nameof(expand), expand},
            {nameof(searchType), searchType},
            {nameof(summarize), summarize},
            {nameof(status), status == null ? string.Empty : string.Join("&status=", status)},
            {nameof(isAutomatic), isAutomatic},
            {nameof(owner), owner == null ? string.Empty : string.Join("&owner=", owner)},
            {nameof(showPermissions), showPermissions},
            {nameof(assignee), assignee == null ? string.Empty : string.Join("&assignee=", assignee)},
            {nameof(fields), fields == null ? string.Empty : string.Join("&fields=", fields)},
            {nameof(searchQuery),searchQuery },
            {nameof(top),top },
            {nameof(skip),skip },
            {nameof(creationDateStart),creationDateStart },
            {nameof(creationDateEnd), creationDateEnd },
            {nameof(completionDateStart), completionDateStart },
            {nameof(completionDateEnd), completionDateEnd },
            {nameof(showUsersWhoRejected), showUsersWhoRejected }
        };
    }
}
