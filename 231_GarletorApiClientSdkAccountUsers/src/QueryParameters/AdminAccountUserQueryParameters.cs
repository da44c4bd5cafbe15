using Garletor.ApiClientSdk.AccountUsers.Model;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.AccountUsers.QueryParameters
{
    /// <summary>
    ///Parameters used to retrieve account users in the admin context
    /// </summary>
    public class AdminAccountUserQueryParameters
    {
        /// <summary>
        /// The account ID of the account used to look up the account users. If omitted the account ID of the client is used and must be provided for clients that are not associated with an account.
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// is a parameter representing the index of the requested page
        /// </summary>
        public double? Page { get; set; }
        /// <summary>
        /// this parameter is used to split the total amount of results into pages. This is used in conjunction with the page parameter.
        /// </summary>
        public double? PageSize { get; set; }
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
        /// Returns only the account users that belong to the given userIds
        /// </summary>
        public IEnumerable<string> UserIds { get; set; }
        /// <summary>
        /// Returns only the account users that match the given accountUserIds
        /// </summary>
        public IEnumerable<string> AccountUserIds { get; set; }
        /// <summary>
        /// When set to true the path property is included in the response. When true locations in the request parameteres are treated differently. 
        /// They are expanded to include their full path instead of the actual exact location
        /// </summary>
        public bool? ShowPath { get; set; }
        /// <summary>
        /// Email adress of the account user
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Display name of the account user
        /// </summary>
        public string DisplayName { get; set; }
        /// <summary>
        /// Date to filter the created and modified dates with The format is &quot;yyyy-MM-dd&quot; or ISO 8601
        /// </summary>
        public string CreatedStart { get; set; }
        /// <summary>
        /// Date to filter the created and modified dates with The format is &quot;yyyy-MM-dd&quot; or ISO 8601
        /// </summary>
        public string CreatedEnd { get; set; }
        /// <summary>
        /// Date to filter the created and modified dates with The format is &quot;yyyy-MM-dd&quot; or ISO 8601
        /// </summary>
        public string LastModifiedStart { get; set; }
        /// <summary>
        /// Date to filter the created and modified dates with The format is &quot;yyyy-MM-dd&quot; or ISO 8601
        /// </summary>
        public string LastModifiedEnd { get; set; }
        /// <summary>
        /// Use to update the users profile enable this to show users that are deactivated
        /// </summary>
        public bool? IncludeInactiveUsers { get; set; }
        /// <summary>
        /// Returns only the account users that match the serviceTypes provided
        /// </summary>
        public IEnumerable<string> ServiceTypes { get; set; }
        /// <summary>
        /// Returns only the account users that match the target languages provided
        /// </summary>
        public IEnumerable<string> TargetLanguages { get; set; }
        /// <summary>
        /// Returns only the account users that match the source language provided
        /// </summary>
        public string SourceLanguage { get; set; }
        /// <summary>
        /// Returns at most “top” results
        /// </summary>
        public int? Top { get; set; }
        /// <summary>
        ///  Caller expects the returned result to skip “skip” results
        /// </summary>
        public int? Skip { get; set; }
        /// <summary>
        /// Sorts the results of the query by the requested field
        /// </summary>
        public string SortField { get; set; }
        /// <summary>
        /// Direction to sort the query results by
        /// </summary>
        public string SortOrder { get; set; }
        /// <summary>
        /// Returns only the account users that match the domains provided
        /// </summary>
        public IEnumerable<string> SortDomains { get; set; }
        /// <summary>
        /// Returns only the acount users in the given location
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        ///  When show path is true the given account locations are filtered by the ancestor
        /// </summary>
        public string Ancestor { get; set; }
        /// <summary>
        /// Location to use when determining the visibility of the canidate account users only works in conjunction with show permissions
        /// </summary>
        public string VisibleFromLocation { get; set; }
        /// <summary>
        ///  Thye type of user
        /// </summary>
        public UserType UserType { get { return userType; } set { userType = value; userTypeSet = true; } }
        private UserType userType;
        private bool userTypeSet;

        /// <summary>
        /// Dictionary to subsitute paramters in url query string
        /// </summary>
        public Dictionary<string, object> UrlParamMapping
        {
            // Each read returns a new dictionary with every key present, nulls included, and
            // callers decide which entries to drop.
            get
            {
                // List filters use the same "&Key=" join as the group query, so the caller's
                // "Key=" prefix yields one pair per item. For example, ServiceTypes { "x", "y" }
                // gives "x&ServiceTypes=y". A null list gives an empty string, and values are not
                // encoded. UserType and SortOrder are always present as keys: UserType is null
                // unless it was set, and SortOrder is null when unset. Top and Skip are ints in
                // this class but doubles in the non-admin one, so a value such as 10 is formatted
                // differently depending on which class built it.
                return new Dictionary<string, object>
                {
                    { nameof(AccountId), AccountId },
                    { nameof(Page), Page },
                    { nameof(PageSize), PageSize },
                    { nameof(Status), Status },
                    { nameof(Membership), Membership },
                    { nameof(Search), Search },
                    { nameof(IncludeGroups), IncludeGroups },
                    { nameof(IncludeHiddenGroups), IncludeHiddenGroups },
                    { nameof(UserIds), UserIds == null ? string.Empty : string.Join("&UserIds=", UserIds) },
                    { nameof(AccountUserIds), AccountUserIds == null ? string.Empty : string.Join("&AccountUserIds=", AccountUserIds) },
                    { nameof(ShowPath), ShowPath },
                    { nameof(Email), Email },
                    { nameof(DisplayName), DisplayName },
                    {nameof(CreatedStart), CreatedStart },
                    {nameof(CreatedEnd), CreatedEnd },
                    {nameof(LastModifiedStart), LastModifiedStart },
                    {nameof(LastModifiedEnd), LastModifiedEnd },
                    {nameof(IncludeInactiveUsers), IncludeInactiveUsers },
                    { nameof(ServiceTypes), ServiceTypes == null ? string.Empty : string.Join("&ServiceTypes=", ServiceTypes) },
                    { nameof(TargetLanguages), TargetLanguages == null ? string.Empty : string.Join("&TargetLanguages=", TargetLanguages) },
                    { nameof(SourceLanguage), SourceLanguage },
                    { nameof(Top), Top },
                    { nameof(Skip), Skip },
                    { nameof(SortField), SortField },
                    { nameof(SortOrder), SortOrder },
                    {nameof(SortDomains), SortDomains == null ? string.Empty : string.Join("&SortDomains=", SortDomains) },
                    { nameof(Location), Location },
                    { nameof(Ancestor), Ancestor },
                    {nameof(VisibleFromLocation), VisibleFromLocation },
                    {nameof(UserType), userTypeSet ? UserType : null },
                };
            }
        }
    }
}
