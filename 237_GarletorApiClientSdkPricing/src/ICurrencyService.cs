/*
 * Declares currency operations: listing the available currencies and formatting an amount. Each
 * operation comes as a pair of overloads, one without and one with a CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Pricing.Models;

namespace Garletor.ApiClientSdk.Pricing
{
    /// <summary>
    /// Currency operations of the pricing service.
    /// </summary>
    public interface ICurrencyService
    {
        Task<ICollection<Currency>> GetCurrenciesAsync();

        Task<ICollection<Currency>> GetCurrenciesAsync(CancellationToken cancellationToken);

        Task<string> FormatAmount(Models.FormatAmount body);

        Task<string> FormatAmount(Models.FormatAmount body, CancellationToken cancellationToken);
    }
}
