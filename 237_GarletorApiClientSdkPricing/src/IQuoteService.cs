/*
 * Declares quote operations: get, update, and delete by id, create, and a paged listing.
 * QuoteService implements each pair by having the token-less overload pass CancellationToken.None
 * to the other.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Pricing.Models;
using Garletor.ApiClientSdk.Pricing.QueryParameters;

namespace Garletor.ApiClientSdk.Pricing
{
    /// <summary>
    /// Quote operations of the pricing service.
    /// </summary>
    public interface IQuoteService
    {
        Task<QuoteResponse> GetQuoteAsync(string quoteId);

        Task<QuoteResponse> GetQuoteAsync(string quoteId, CancellationToken cancellationToken);

        /// <summary>
        /// The quote id is passed separately and becomes the last URL segment, while the body
        /// carries the new quote data.
        /// </summary>
        Task<QuoteResponse> UpdateQuoteAsync(QuoteRequest body, string quoteId);

        Task<QuoteResponse> UpdateQuoteAsync(QuoteRequest body, string quoteId, CancellationToken cancellationToken);

        Task<GenericResponse> DeleteQuoteAsync(string quoteId);

        Task<GenericResponse> DeleteQuoteAsync(string quoteId, CancellationToken cancellationToken);

        /// <summary>
        /// The result is the response body deserialized as a string, not a QuoteResponse.
        /// </summary>
        Task<string> CreateQuoteAsync(QuoteRequest body);

        Task<string> CreateQuoteAsync(QuoteRequest body, CancellationToken cancellationToken);

        /// <summary>
        /// Listing returns one page of quotes.
        /// </summary>
        Task<QuoteListResponse> GetAllQuotesAsync(QuotesQueryParameters quoteQueryParameters);

        /// <summary>
        /// The parameters object must not be null, because its UrlParamMapping is read to build the
        /// query string.
        /// </summary>
        Task<QuoteListResponse> GetAllQuotesAsync(QuotesQueryParameters quoteQueryParameters, CancellationToken cancellationToken);
    }
}
