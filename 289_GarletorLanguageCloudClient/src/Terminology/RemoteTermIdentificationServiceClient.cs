/*
 * Provides a term identification client that has only its two constructors and no request methods
 * of its own beyond the inherited AbstractApiClient members.
 */
using Garletor.LanguageCloud.Common;
using Garletor.LanguageCloud.Contracts.Job.To;
using Garletor.LanguageCloud.Contracts.Terminology.To;
using Garletor.LanguageCloud.Contracts.Web.To;

using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Client.Terminology
{
    public class RemoteTermIdentificationServiceClient : AbstractApiClient
    {
        public RemoteTermIdentificationServiceClient()
            : base()
        {}

        public RemoteTermIdentificationServiceClient(ApiContext context)
        {
            Context = context;
        }
    }
}
