using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// An account user represents a relation between a user and an account.
    /// </summary>
    public class AccountUserRequest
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

    }
}
