/*
 * Cache contract: clear at once, or refill asynchronously with an optional cancellation source.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.BestMatchService.Common.Caches
{
    public interface IAsyncCache
    {
        void Clear();
        Task RefreshAsync(CancellationTokenSource cancellationTokenSource = null);
    }
}
