using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// An account user that gets invited to the GARLETOR API can be bound to certain groups, this class represents a request object.
    /// </summary>
    public class InviteAccountUserRequest
    {
        /// <summary>
        /// An account user represents a relation between a user and an account.
        /// </summary>
        [JsonProperty(PropertyName = "accountUser", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountUserRequest AccountUser { get; set; }

        /// <summary>
        /// An invitation facilitates inviting account users to an account.
        /// </summary>
        [JsonProperty(PropertyName = "invitation", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public AccountUserInvitationRequest Invitation { get; set; }

        /// <summary>
        /// Ids of the groups that should be added to the account user. Some groups have applicability restrictions they can only be added to some specific account users. The usual groups that this will be needed for are non staff users and vendor users, the groups for freelance translators and translation vendors.
        /// </summary>
        [JsonProperty(PropertyName = "groupIds", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> GroupIds { get; set; }
    }
}
