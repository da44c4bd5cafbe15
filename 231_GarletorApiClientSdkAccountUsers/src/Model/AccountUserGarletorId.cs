using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Properties of an account user when defining it by its GARLETOR ID.
    /// </summary>
    public class AccountUserGarletorId
    {
        /// <summary>
        /// GARLETOR ID of the account user
        /// </summary>
        [JsonProperty(PropertyName = "garletorId", Required = Required.Always)]
        public string GarletorId { get; set; }

        /// <summary>
        /// The email of the account user
        /// </summary>
        [JsonProperty(PropertyName = "email", Required = Required.Always)]
        public string Email { get; set; }

        /// <summary>
        /// The first name of the account user
        /// </summary>
        [JsonProperty(PropertyName = "firstName", Required = Required.Always)]
        public string FirstName { get; set; }

        /// <summary>
        /// The last name of the account user
        /// </summary>
        [JsonProperty(PropertyName = "lastName", Required = Required.Always)]
        public string LastName { get; set; }

        /// <summary>
        /// Specific membership of the account user, free users can only become numer members, once an account user is bound to a concrete user resource the membership can change based on the django groups that the given user has.
        /// </summary>
        [JsonProperty(PropertyName = "membership", Required = Required.Always)]
        [JsonConverter(typeof(StringEnumConverter))]
        public AccountUserRequestMembership Membership { get; set; }

        /// <summary>
        /// The location of the account user specifies the granted access of the account user for example it is used for instance to determine which projects, tasks and resources the associated user can access.
        /// </summary>
        [JsonProperty(PropertyName = "location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

    }
}
