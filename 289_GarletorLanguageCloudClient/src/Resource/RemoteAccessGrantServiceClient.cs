/*
 * Posts an access grant request to the resource gateway and returns the deserialized
 * AccessGrantResponse.
 */
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Permissions;
using Garletor.LanguageCloud.Contracts.Web.To;

using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Client.Resource
{
    public class RemoteAccessGrantServiceClient : AbstractApiClient
    {
        public RemoteAccessGrantServiceClient()
            : base()
        {}

        public RemoteAccessGrantServiceClient(ApiContext context)
        {
            Context = context;
        }

        public virtual Contracts.Permissions.AccessGrantResponse GrantAccess(Contracts.Permissions.AccessGrantRequest accessGrantRequest)
        {
            var url = "gw-resource-web/access-grants";

            // The grant request becomes the POST body, and a non-success status goes to
            // HandleError before the body is read.
            var response = SendRequest(url, System.Net.Http.HttpMethod.Post, accessGrantRequest, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            // JSON nulls and values equal to a member's default are not assigned, so such members
            // keep what the response type initializes them to.
            return JsonConvert.DeserializeObject<Contracts.Permissions.AccessGrantResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }
    }
}
