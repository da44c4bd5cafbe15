#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using System.Linq;
    using Newtonsoft.Json;
    
    
    /// <summary>
    /// Verify enterprise email response
    /// </summary>
    public class VerifyEnterpriseEmailResponse
    {
        /// <summary>
        /// Is email address registered for enterprise connection, meaning login or registration must be performed from enterprise url
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("enterprise", Required=Newtonsoft.Json.Required.Always)]
        public bool Enterprise { get; set; }
        /// <summary>
        /// Available auth0 connection id, id is provided only when email is registered as enterprise email.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("connectionId", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ConnectionId { get; set; }
    }
}
