/*
 * Contract for registering, reading and deleting studio keys, with delete keyed by user id.
 */
using Garletor.ApiClientSdk.StudioKeyManagement.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.ApiClientSdk.StudioKeyManagement
{
  public interface IKeyManagementService
  {
    Task<string> Register(CancellationToken cancellationToken);

    Task<string> GetKey(CancellationToken cancellationToken);

    Task<GenericResponse> Delete(string userId, CancellationToken cancellationToken);
  }
}
