/*
 * Fetches package templates from the account gateway, either one by id or the public trial set,
 * and turns each JSON reply into a contract object. Both methods follow the same steps with
 * inherited AbstractApiClient helpers: build the relative path, send it, pass any non-success
 * status to HandleError, then read the body synchronously and deserialize it.
 */
using System.Collections.Generic;

using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account.To;

using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Client.Account
{
    public class RemotePackageTemplateServiceClient : AbstractApiClient
    {
        public RemotePackageTemplateServiceClient()
            : base()
        {}

        /// <summary>
        /// The base parameterless constructor runs implicitly first, and the given context is then
        /// assigned to the inherited Context property.
        /// </summary>
        public RemotePackageTemplateServiceClient(ApiContext context)
        {
            Context = context;
        }

        public virtual Contracts.Account.To.PackageTemplateResponse GetPackageTemplate(string packageTemplateId)
        {
            var url = "gw-account-web/package-templates/{packageTemplateId}";
            var urlParams = new Dictionary<string, object>();

            // The key matches the {packageTemplateId} placeholder in the path above.
            urlParams.Add("packageTemplateId", packageTemplateId);

            url = ReplaceUrlParameters(url, urlParams);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            // Result blocks the calling thread until the whole body has been read.
            var json = response.Content.ReadAsStringAsync().Result;

            // JSON nulls and values equal to a member's default are not assigned, so such members
            // keep whatever the response type initializes them to.
            return JsonConvert.DeserializeObject<Contracts.Account.To.PackageTemplateResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Account.To.PackageTemplatesResponse GetPublicTrialPackageTemplates()
        {
            var url = "gw-account-web/trial-package-templates";

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Account.To.PackageTemplatesResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }
    }
}
