using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.FileTypeSettings.Models;

namespace Garletor.ApiClientSdk.FileTypeSettings
{
    /// <summary>
    /// Takes the file type settings service out of, or back into, service discovery.
    /// </summary>
    public interface IDiscoveryService
    {
        Task<GenericResponse> MarkServiceDownInEureka();

        Task<GenericResponse> MarkServiceDownInEureka(CancellationToken cancellationToken);

        Task<GenericResponse> MarkServiceUpInEureka();

        Task<GenericResponse> MarkServiceUpInEureka(CancellationToken cancellationToken);
    }
}
