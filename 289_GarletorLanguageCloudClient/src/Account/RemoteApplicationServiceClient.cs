/*
 * Holds an ApiContext for AbstractApiClient requests but declares only constructors and no
 * operations.
 */
using Newtonsoft.Json;
using Garletor.LanguageCloud.Common;
using System.Net.Http;

namespace Garletor.LanguageCloud.Client.Account
{
    public class RemoteApplicationServiceClient : AbstractApiClient
    {
        public RemoteApplicationServiceClient()
        {
        }

        public RemoteApplicationServiceClient(ApiContext context)
        {
            Context = context;
        }

	}
}
