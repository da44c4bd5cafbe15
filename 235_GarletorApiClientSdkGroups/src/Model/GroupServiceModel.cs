using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Groups.Model
{
    /// <summary>
    /// The query parameters object for list group info endpoint
    /// </summary>
    public class GroupsQueryParameters
    {

        ///<summary>
        ///The maximum number of items to return.
        ///</summary>
        public int Top { get; set; }

        ///<summary>
        ///The number of items in the result set to skip before beginning to return records. (top and skip can be used for paging)
        ///</summary>
        public int Skip { get; set; }
        ///<summary>
        ///Whether to show the path of the group. Defaults to false
        ///</summary>
        public bool ShowPath { get; set; }
        ///<summary>
        ///Whether to include hidden groups in the response. Defaults to false.
        ///</summary>
        public bool IncludeHidden { get; set; }
        ///<summary>
        ///An array of a groups's identifier.
        ///</summary>
        public IEnumerable<string> GroupIds { get; set; }
        ///<summary>
        ///The minimum last modification datetime (lower bound, inclusive) which an entity must have to be returned by the query.
        ///</summary>
        public string LastModifiedStart { get; set; }

        ///<summary>
        ///The maximum last modification datetime (upper bound, exclusive, so >= start and &lt; end) which an entity must have to be returned by the query.
        ///</summary>
        public string LastModifiedEnd { get; set; }

        ///<summary>
        ///The min creation datetime (lower bound, inclusive) which an entity must have to be returned by the query.
        ///</summary>
        public string CreatedStart { get; set; }

        ///<summary>
        ///The max creation datetime (upper bound, exclusive, so >= start and &lt; end) which an entity must have to be returned by the query.
        ///</summary>
        public string CreatedEnd { get; set; }

        ///<summary>
        ///The roles contained in the group.
        ///</summary>
        public IEnumerable<string> Roles { get; set; }
        ///<summary>
        ///<para>Allows you to specify a filter expression to search for resources in the collection that match this filter.The filter expression must be of the form:</para>
        ///<para>attribute op 'value' or substringof('value’,attribute) eq true (in these cases, the quotes around true are required), where attribute is a supported attribute of the resource, such as name or value, op is the operation/comparison (supported operations [eq, ne, lt, gt, le, gt, like]), and 'value' is the value of the attribute represented as a string.For example: displayName eq 'mygroup', identityId ne 'aabb0011', id lt 'aabb0011,  id gt 'aabb0011,  id le 'aabb0011,  id ge 'aabb0011, creationDate like '2016-01-01%'.</para>
        ///<para>substringof('myst', displayName) eq true.</para> 
        ///<para>Parentheses, which specify a group and group logic can be used, multiple filters can be used in a single operation by joining them with logical operators and, or, and not. For example: from gt 2016-01-01T00:00:00Z and to lt 2016-01-01T23:59:59Z.</para>
        ///</summary>
        public string Search { get; set; }
        ///<summary>
        ///The name of the field in the response that should be used to sort by.
        ///</summary>
        public string SortField { get; set; }
        ///<summary>
        ///The sort order. Must be asc or desc.
        ///</summary>
        public string SortOrder { get; set; }
        ///<summary>
        ///The access query.
        ///</summary>
        public string AccessQuery { get; set; }

        /// <summary>
        /// Gets the list of url paramters in a dictionary
        /// </summary>
        /// <value></value>
        public Dictionary<string, object> UrlParamMapping => new()
        {
            { "Top", Top },
            { "Skip", Skip },
            { "ShowPath", ShowPath },
            { "IncludeHidden", IncludeHidden },
            { "GroupIds", GroupIds == null? string.Empty: string.Join("&groupIds=",GroupIds) },
            { "LastModifiedStart", LastModifiedStart },
            { "LastModifiedEnd", LastModifiedEnd },
            { "CreatedStart", CreatedStart },
            { "CreatedEnd", CreatedEnd },
            { "Roles", Roles ==null? string.Empty: string.Join("&roles=",Roles) },
            { "Search", Search },
            { "SortField", SortField },
            { "SortOrder", SortOrder },
            { "AccessQuery", AccessQuery }
        };
    }

    /// <summary>
    /// Group Response
    /// </summary>
    public class GroupsResponse
    {
        /// <summary>
        /// Gets or sets Groups
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<Group> Items { get; set; }

        /// <summary>
        /// Gets or sets total count of groups
        /// </summary>
        [JsonProperty("itemsTotal", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int? TotalCount { get; set; }
    }

    /// <summary>
    /// Group Info Response
    /// </summary>
    public class GroupsInfoResponse
    {
        /// <summary>
        /// Gets or sets group infos
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<GroupInfo> Groups { get; set; }

        /// <summary>
        /// Gets or sets total count of items
        /// </summary>
        [JsonProperty("itemCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int? TotalCount { get; set; }
    }

    /// <summary>
    /// Group.
    /// </summary>
    public class Group
    {
        /// <summary>
        /// A unique identifier for the group.
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }
        /// <summary>
        /// The group name.
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// The display name for the group, which will appear in the UI.
        /// Defaults to the group name if no value is provided.
        /// </summary>
        /// 
        [JsonProperty("displayName", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string DisplayName { get; set; }

        /// <summary>
        /// The group description.
        /// </summary>
        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Description { get; set; }

        /// <summary>
        ///The external id.
        /// </summary>
        [JsonProperty("externalId", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string ExternalId { get; set; }

        /// <summary>
        /// The account resource identifier.
        /// </summary>
        [JsonProperty("accountId", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string AccountId { get; set; }

        /// <summary>
        /// Whether this is the default group, true or false. Only one group per account can be marked default true.
        /// </summary>
        [JsonProperty("defaultGroup", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool DefaultGroup { get; set; }

        /// <summary>
        /// Whether this is a system group, true or false.
        /// System groups are created by Drarovex Identity and may not be modified.
        /// </summary>
        /// 
        [JsonProperty("system", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool System { get; set; }

        /// <summary>
        /// Whether this group is hidden  true or false.
        /// Whether to include hidden groups in the response. Defaults to false.
        /// </summary>
        [JsonProperty("hidden", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool Hidden { get; set; }

        /// <summary>
        /// An array of account user IDs. Upon creation, you can optionally supply a list of account users IDs to be added to the Group.
        /// </summary>
        [JsonProperty("accountUsers", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public IEnumerable<string> AccountUsers { get; set; }

        /// <summary>
        /// The date and time that the group was created.
        /// </summary>
        [JsonProperty("createdAt", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string CreatedAt { get; set; }

        /// <summary>
        /// The date and time that the group was last modified.
        /// </summary>
        [JsonProperty("lastModifiedAt", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string LastModifiedAt { get; set; }

        /// <summary>
        /// The URI to reach the group resource.
        /// </summary>
        [JsonProperty("location", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Location { get; set; }

        /// <summary>
        /// An array of objects that contains the full path hierarchy of the group.
        /// To view the path, the includePath query parameter must be set true.
        /// </summary>
        [JsonProperty("path", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public IEnumerable<GroupPath> Path { get; set; }

        /// <summary>
        /// The roles applicable to this group.
        /// </summary>
        [JsonProperty("roles", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public IEnumerable<string> Roles { get; set; }

        /// <summary>
        /// The group type.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Type { get; set; }
    }

    /// <summary>
    /// Group Info
    /// </summary>
    public class GroupInfo
    {
        /// <summary>
        /// The group id
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        /// <summary>
        /// The group name
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }
    }

    /// <summary>
    /// Group path
    /// </summary>
    public class GroupPath
    {
        /// <summary>
        /// The group id.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Id { get; set; }

        /// <summary>
        /// The group name.
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Name { get; set; }

        /// <summary>
        /// The group location.
        /// </summary>
        [JsonProperty("location", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Location { get; set; }

        /// <summary>
        /// A flag that is set true if the group has a parent and false if it doesn't.
        /// </summary>
        [JsonProperty("hasParent", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string HasParent { get; set; }
    }

    /// <summary>
    /// Group Request.
    /// </summary>
    public class GroupRequest
    {
        /// <summary>
        /// The group name.
        /// If you provide the name property, the account you create the group for must not already have a group with that name.
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// The display name for the group, which will appear in the UI. Defaults to the group name if no value is provided.
        /// </summary>
        [JsonProperty(PropertyName = "displayName", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName { get; set; }

        /// <summary>
        /// The group description.
        /// </summary>
        [JsonProperty(PropertyName = "description", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// The account resource identifier. This is required and must be set to your account's ID.
        /// </summary>
        [JsonProperty(PropertyName = "accountId", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }

        /// <summary>
        /// An optional array. The order is presumed to be parent to child left to right.
        /// The account whose ID is specified in the path records can have up to 1,000 upper-level path records, which are for higher-level (ancestor) groups/child accounts.
        /// </summary>
        [JsonProperty(PropertyName = "location", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Location { get; set; }

        /// <summary>
        /// An optional array of roles to create as part of the group could be some combination of "guest_user" and/or "product_admin".
        /// </summary>
        [JsonProperty(PropertyName = "roles", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string[] Roles { get; set; }

        /// <summary>
        /// Whether this is a system group, true or false. System groups are created by Drarovex Identity and may not be modified.
        /// </summary>
        [JsonProperty(PropertyName = "system", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool System { get; set; }

        /// <summary>
        /// Whether this is the default group, true or false.
        /// Only one group per account can be marked default true.
        /// Only account admins may set this to true.
        /// </summary>
        [JsonProperty(PropertyName = "default", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public bool Default { get; set; }

        /// <summary>
        /// An optional ID that can be supplied for cross-referencing.
        /// </summary>
        [JsonProperty(PropertyName = "externalId", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string ExternalId { get; set; }

        /// <summary>
        /// An optional list of users to attach to the group.
        /// These should be account user IDs, which will be created if they don't already exist, but they will not be able to log in until they're activated.
        /// </summary>
        [JsonProperty(PropertyName = "users", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string[] Users { get; set; }

        /// <summary>
        /// An optional list of account users to attach to the group.
        /// </summary>
        [JsonProperty(PropertyName = "accountUsers", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string[] AccountUsers { get; set; }
    }

    /// <summary>
    /// Model represents an account user request.
    /// </summary>
    public class AccountUserIdRequest
    {

        /// <summary>
        /// The account user id. This should be a GUID.
        /// </summary>
        [JsonProperty("accountUserId", Required = Required.Always)]
        public string AccountUserId { get; set; }
    }
}
