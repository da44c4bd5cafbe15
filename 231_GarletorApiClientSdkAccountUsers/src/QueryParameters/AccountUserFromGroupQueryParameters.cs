using Garletor.ApiClientSdk.AccountUsers.Model;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.AccountUsers.QueryParameters
{
    /// <summary>
    /// Query parameters to retrieve account users
    /// </summary>
    public class AccountUserFromGroupQueryParameters
    {
        /// <summary>
        /// Account user status
        /// </summary>
        public Status? Status { get; set; }
        /// <summary>
        /// The Account user membership
        /// </summary>
        public Membership? Membership { get; set; }
        /// <summary>
        /// Text to search across the given accounts users information 
        /// </summary>
        public string Search { get; set; }
        /// <summary>
        /// Set to true to include the account users groups
        /// </summary>
        public bool? IncludeGroups { get; set; }
        /// <summary>
        /// Set to true to include hidden groups
        /// </summary>
        public bool? IncludeHiddenGroups { get; set; }

        /// <summary>
        /// Use to update the users profile enable this to show users that are deactivated
        /// </summary>
        public bool? IncludeInactiveUsers { get; set; }
        /// <summary>
        /// Returns only the account users that belong to the given userIds
        /// </summary>
        public IEnumerable<string> UserIds { get; set; }
        /// <summary>
        /// Returns only the account users that match the given accountUserIds
        /// </summary>
        public IEnumerable<string> AccountUserIds { get; set; }
        /// <summary>
        /// Returns only the account users that match the serviceTypes provided
        /// </summary>
        public IEnumerable<string> ServiceTypes { get; set; }
        /// <summary>
        /// Returns only the account users that match the source language provided
        /// </summary>
        public string SourceLanguage { get; set; }
        /// <summary>
        /// Returns only the account users that match the target languages provided
        /// </summary>
        public IEnumerable<string> TargetLanguages { get; set; }
        /// <summary>
        /// is a parameter representing the index of the requested page
        /// </summary>
        public double? Page { get; set; }

        /// <summary>
        /// this parameter is used to split the total amount of results into pages. This is used in conjunction with the page parameter.                       
        /// </summary>
        public double? PageSize { get; set; }
        /// <summary>
        /// Returns at most “top” results
        /// </summary>
        public double? Top { get; set; }

        /// <summary>
        /// Caller expects the returned result to skip “skip” results
        /// </summary>
        public double? Skip { get; set; }
        /// <summary>
        /// Sorts the results of the query by the requested field
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        /// Direction to sort the query results by
        /// </summary>
        public SortOrder SortOrder { get; set; }
        /// <summary>
        /// Returns only the acount users in the given location, it must only be provided when show path is true
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// When show path is true the given account locations are filtered by the ancestor
        /// </summary>
        public string Ancestor { get; set; }
        /// <summary>
        /// When set to true the path and permissions array properties are included in the response
        /// </summary>
        public bool? ShowPath { get; set; }
        /// <summary>
        /// When set to true the permissions array property is included in the response
        /// </summary>
        public bool? ShowPermissions { get; set; }
        /// <summary>
        /// When set to true the groups array and profile object properties are included in the response
        /// </summary>
        public bool? ShowProfile { get; set; }
        /// <summary>
        /// Location to use when determining the visibility of the canidate account users
        /// only works in conjunction with show permissions
        /// </summary>
        public string VisibleFromLocation { get; set; }
        /// <summary>
        /// Date that the account user was created at
        /// </summary>
        public string CreatedStard { get; set; }
        /// <summary>
        /// Date that the account user must have been crated before
        /// </summary>
        public string CreatedEnd { get; set; }
        /// <summary>
        /// Date that the account user must have been modified after
        /// </summary>
        public string LastModifiedStart { get; set; }
        /// <summary>
        /// Date that the account user must have been modified before
        /// </summary>
        public string LastModifiedEnd { get; set; }
        /// <summary>
        /// Returns only the account users that match the domains provided
        /// </summary>
        public IEnumerable<string> SortDomains { get; set; }

        /// <summary>
        /// Dictionary to subsitute paramters in url query string
        /// </summary>
        public Dictionary<string, object> UrlParamMapping
        {
            // Each read returns a new dictionary holding every key, including those whose value is
            // null, so callers must skip or handle nulls themselves.
            get
            {
                // List filters are joined so the caller can write "Key=" before the value and get
                // a repeated key. For example, UserIds { "a", "b" } gives "a&UserIds=b", which
                // becomes "UserIds=a&UserIds=b". A null list maps to an empty string, not null,
                // and an empty list also gives an empty string. Values are not URL-encoded here,
                // so an id holding "&" or "=" would break the query string. SortOrder is not
                // nullable, so its default value is always sent. The key for the created-start
                // date is the property name as spelled, "CreatedStard".
                return new Dictionary<string, object>
                {
                    { nameof(Status), Status },
                    { nameof(Membership), Membership },
                    { nameof(Search), Search },
                    { nameof(IncludeGroups), IncludeGroups },
                    { nameof(IncludeHiddenGroups), IncludeHiddenGroups },
                    { nameof(IncludeInactiveUsers), IncludeInactiveUsers },
                    { nameof(UserIds), UserIds == null ? string.Empty : string.Join("&UserIds=", UserIds) },
                    { nameof(AccountUserIds), AccountUserIds == null ? string.Empty : string.Join("&AccountUserIds=", AccountUserIds) },
                    { nameof(ServiceTypes), ServiceTypes == null ? string.Empty : string.Join("&ServiceTypes=", ServiceTypes) },
                    { nameof(SourceLanguage), SourceLanguage },
                    { nameof(TargetLanguages), TargetLanguages == null ? string.Empty : string.Join("&TargetLanguages=", TargetLanguages) },
                    { nameof(Page), Page },
                    { nameof(PageSize), PageSize },
                    { nameof(Top), Top },
                    { nameof(Skip), Skip },
                    { nameof(SortField), SortField },
                    { nameof(SortOrder), SortOrder },
                    { nameof(Location), Location },
                    { nameof(Ancestor), Ancestor },
                    { nameof(ShowPath), ShowPath },
                    { nameof(ShowPermissions), ShowPermissions },
                    { nameof(ShowProfile), ShowProfile },
                    { nameof(VisibleFromLocation), VisibleFromLocation },
                    {nameof(CreatedStard), CreatedStard },
                    {nameof(CreatedEnd), CreatedEnd },
                    {nameof(LastModifiedStart), LastModifiedStart },
                    {nameof(LastModifiedEnd), LastModifiedEnd },
                    {nameof(SortDomains), SortDomains == null ? string.Empty : string.Join("&SortDomains=", SortDomains) }

                };
            }
        }
    }
}
