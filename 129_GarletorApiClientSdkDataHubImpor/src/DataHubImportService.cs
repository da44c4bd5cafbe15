/*
 * Posts a BatchedEvents batch to the data hub import events path through the RestClient inherited
 * from ClientBase, passing the caller's cancellation token along. The relative path comes from
 * Constants, and ConfigureAwait(false) on each await keeps continuations off the caller's
 * synchronization context.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.DataHubImport.Model;

namespace Garletor.ApiClientSdk.DataHubImport
{
    /// <summary>
    /// Service for managing Server API
    /// </summary>
    public class DataHubImportService : ClientBase, IDataHubImportService
    {
        /// <summary>
        /// Add data hub events
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task AddDataHubEvents(BatchedEvents request, CancellationToken cancellationToken)
        {
            var url = $"{Constants.DataHubImportEventsUrl}";
            // The using block disposes the response once its body has been read.
            using (var response = await RestClient.SendRequestAsync(url, HttpMethod.Post, request, cancellationToken).ConfigureAwait(false))
            {
                await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }
    }
}
