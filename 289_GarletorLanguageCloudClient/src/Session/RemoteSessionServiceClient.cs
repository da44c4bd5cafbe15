/*
 * Exchanges unique authentication tokens with the session gateway. GetUniqueAuthToken posts a user
 * object and returns a token, while ValidateUniquetoken sends a token as a named URL parameter and
 * returns a session-with-SID validity response.
 */
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Account;
using Garletor.LanguageCloud.Contracts.Job.To;
using Garletor.LanguageCloud.Contracts.Session.To;

using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Client.Session
{
    public class RemoteSessionServiceClient : AbstractApiClient
    {
        public RemoteSessionServiceClient()
            : base()
        {}

        public RemoteSessionServiceClient(ApiContext context)
        {
            Context = context;
        }

        public virtual Contracts.Session.To.SessionWithSidValidResponse ValidateUniquetoken(string uniqueToken)
        {
            var url = "gw-session-web/unique-auth-token";
            // The token is added as a named URL parameter rather than through a path placeholder.
            url = AppendParamToUrl(url, "uniqueToken", uniqueToken);

            var response = SendRequest(url, System.Net.Http.HttpMethod.Get, null, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            // JSON nulls and default-valued members are not assigned, so such members keep what
            // the response type initializes them to.
            return JsonConvert.DeserializeObject<Contracts.Session.To.SessionWithSidValidResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }

        public virtual Contracts.Session.To.TokenResponse GetUniqueAuthToken(Contracts.Account.User user)
        {
            var url = "gw-session-web/session/unique-auth-token";

            // The user object is the POST body, and no extra headers are added.
            var response = SendRequest(url, System.Net.Http.HttpMethod.Post, user, null, true);

            if (!response.IsSuccessStatusCode)
            {
                HandleError(response);
            }

            var json = response.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Contracts.Session.To.TokenResponse>(json, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore });
        }
    }
}
