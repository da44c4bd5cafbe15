using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Response returned by API for account user operations
    /// </summary>
    public class AccountUserResponse
    {
        /// <summary>
        /// The email of the account user
        /// </summary>
        [JsonProperty(PropertyName = "email", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Email { get; set; }

        /// <summary>
        /// The first name of the account user
        /// </summary>
        [JsonProperty(PropertyName = "firstName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName { get; set; }

        /// <summary>
        /// The last name of the account user
        /// </summary>
        [JsonProperty(PropertyName = "lastName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LastName { get; set; }

        /// <summary>
        /// Specific membership of the account user, free users can only become numer members, once an account user is bound to a concrete user resource the membership can change based on the django groups that the given user has.
        /// </summary>
        [JsonProperty(PropertyName = "membership", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AccountUserRequestMembership Membership { get; set; }

        /// <summary>
        /// The location of the account user specifies the granted access of the account user for example it is used for instance to determine which projects, tasks and resources the associated user can access.
        /// </summary>
        [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// The ID of the account user
        /// </summary>
        [JsonProperty(PropertyName = "accountUserId", Required = Required.Always)]
        public string AccountUserId { get; set; }

        /// <summary>
        /// The id of the account the account user is bound to
        /// </summary>
        [JsonProperty(PropertyName = "accountId", Required = Required.Always)]
        public string AccountId { get; set; }

        /// <summary>
        /// The id of the user the account user is bound to, when an user is removed from an account the account user gets the deactivated status but stays in the repository, it does not get bound to another user
        /// </summary>
        [JsonProperty(PropertyName = "userId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string UserId { get; set; }

        /// <summary>
        ///  The status of the account user
        /// </summary>
        [JsonProperty(PropertyName = "status", Required = Required.Always)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AccountUserResponseStatus Status { get; set; }

        /// <summary>
        /// The groupse that the account user belongs to
        /// </summary>
        [JsonProperty(PropertyName = "groups", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<GroupResponse> Groups { get; set; }

        /// <summary>
        /// The path objects of the account user&#39;s location
        /// </summary>
        [JsonProperty(PropertyName = "path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Path> Path { get; set; }

        /// <summary>
        /// Permissions that are set on the account user
        /// </summary>
        [JsonProperty(PropertyName = "permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }

        /// <summary>
        /// Profile information of the account user
        /// </summary>

        [JsonProperty(PropertyName = "profile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountUserProfileTo Profile { get; set; }

        /// <summary>
        /// SDLID of the account user
        /// </summary>
        [JsonProperty(PropertyName = "garletorId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string GarletorId { get; set; }

        /// <summary>
        /// The type of user
        /// </summary>
        [JsonProperty(PropertyName = "userType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter))]
        public UserType UserType { get; set; }

        /// <summary>
        /// Name of the account user
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// A description of the account user
        /// </summary>
        [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// The free service type that the account user will be allocated to
        /// </summary>
        [JsonProperty(PropertyName = "addOnActivationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AddOnActivationId { get; set; }

        /// <summary>
        /// The date of the last modification of the account user
        /// </summary>
        [JsonProperty(PropertyName = "lastModifiedAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LastModifiedAt { get; set; }

        /// <summary>
        /// The date of the creation of the account user
        /// </summary>
        [JsonProperty(PropertyName = "createdAt", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CreatedAt { get; set; }

        /// <summary>
        ///  When true suppress credential modified emails
        /// </summary>
        [JsonProperty(PropertyName = "suppressEmails", NullValueHandling = NullValueHandling.Ignore)]
        public bool SuppressEmails { get; set; }
    }
}
