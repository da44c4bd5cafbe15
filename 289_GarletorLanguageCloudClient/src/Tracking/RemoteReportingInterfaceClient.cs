/*
 * Declares a reporting interface client that adds only constructors to AbstractApiClient and
 * defines no request methods of its own.
 */
using System.Net.Http;
using Garletor.LanguageCloud.Common;

namespace Garletor.LanguageCloud.Client.Tracking
{
    public class RemoteReportingInterfaceClient : AbstractApiClient
    {
        public RemoteReportingInterfaceClient()
            : base()
        { }

        public RemoteReportingInterfaceClient(ApiContext context)
        {
            Context = context;
        }

    }
}
