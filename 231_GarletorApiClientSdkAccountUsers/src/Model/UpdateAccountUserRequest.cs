/*
 * Wraps one profile for an update; a null Profile is omitted from serialized JSON, and a missing
 * one reads back as null.
 */
#pragma warning disable 1591

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    using Newtonsoft.Json;
    
    
    /// <summary>
    /// Update account user request object
    /// </summary>
    public class UpdateAccountUserRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("profile", Required=Newtonsoft.Json.Required.Default, NullValueHandling=Newtonsoft.Json.NullValueHandling.Ignore)]
        public AccountUserProfileTo Profile { get; set; }
    }
}
