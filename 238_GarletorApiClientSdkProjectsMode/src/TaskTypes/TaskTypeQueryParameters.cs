/*
 * Holds optional paging, sorting and display options for listing task types. Every scalar is
 * nullable, so an unset option can be told apart from false or 0.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models.TaskTypes
{
    /// <summary>
    /// Options for listing task types; Key may hold several keys.
    /// </summary>
    public class TaskTypeQueryParameters
    {
        /// <summary>
        /// Under the usual top/skip meaning, Top 10 with Skip 20 asks for items 21 to 30.
        /// </summary>
        public int? Top { get; set; }
        public int? Skip { get; set; }
        public string Location { get; set; }
        public string SortField { get; set; }
        public string SortOrder { get; set; }
        public bool? ShowPath { get; set; }
        public bool? ShowAccessGrants { get; set; }
        public bool? ShowPermissions { get; set; }
        public bool? ShowResourceProperties { get; set; }
        public IEnumerable<string> Key { get; set; }
        public bool? Custom { get; set; }
    }
}
