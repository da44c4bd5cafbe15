using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.DataHubImport.Model;

namespace Garletor.ApiClientSdk.DataHubImport
{
    /// <summary>
    /// Service for managing Server API
    /// </summary>
    public interface IDataHubImportService
    {
        /// <summary>
        /// Add data hub events
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        System.Threading.Tasks.Task AddDataHubEvents(BatchedEvents request, CancellationToken cancellationToken);
    }
}
