/*
 * JSON shape of a user account; each property maps to a camelCase name through Newtonsoft
 * attributes, so renaming a C# property leaves the wire format unchanged.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Account;

public class User
{
    [JsonProperty(PropertyName = "firstName")]
    public string FirstName { get; set; }

    [JsonProperty(PropertyName = "lastName")]
    public string LastName { get; set; }

    [JsonProperty(PropertyName = "phoneNumber")]
    public string PhoneNumber { get; set; }

    [JsonProperty(PropertyName = "isoCountryCode")]
    public string IsoCountryCode { get; set; }

    [JsonProperty(PropertyName = "email")]
    public string Email { get; set; }

    [JsonProperty(PropertyName = "password")]
    public string Password { get; set; }

    /// <summary>
    /// Non-generic IList, so list items carry no declared element type.
    /// </summary>
    [JsonProperty(PropertyName = "attachedAccountsList")]
    public IList AttachedAccountsList { get; set; }

    [JsonProperty(PropertyName = "companyName")]
    public string CompanyName { get; set; }
}
