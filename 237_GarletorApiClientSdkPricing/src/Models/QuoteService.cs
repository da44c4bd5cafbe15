/*
 * Calls the quote endpoints over HTTP using members inherited from ClientBase. Every operation
 * follows the same path. It builds a URL under the quotes base path, sends it through RestClient
 * with the matching HTTP verb and an optional body, reads the response content as a string, and
 * hands that string to JsonConvertHelper.TryDeserializeObject for the expected type. Each
 * token-less overload forwards CancellationToken.None to its counterpart, so all the logic lives
 * in the overloads that take a token.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Pricing.QueryParameters;

namespace Garletor.ApiClientSdk.Pricing.Models
{
    /// <summary>
    /// Client for the quote endpoints of the pricing service.
    /// </summary>
    public class QuoteService : ClientBase, IQuoteService
    {
        /// <summary>
        /// The base path for all quote requests. Single-quote operations append "/" and the id, and
        /// the listing appends a query string.
        /// </summary>
        private const string QuotesPath = "/pricing/v1/quotes";

        public Task<QuoteResponse> GetQuoteAsync(string quoteId)
        {
            // Passes CancellationToken.None, so this call cannot be cancelled from outside.
            return GetQuoteAsync(quoteId, CancellationToken.None);
        }

        public async Task<QuoteResponse> GetQuoteAsync(string quoteId, CancellationToken cancellationToken)
        {
            // For quoteId "q1", this produces "/pricing/v1/quotes/q1". The id is inserted exactly
            // as given.
            string url = QuotesPath + "/" + quoteId;
            // Sends GET with a null body. The using block disposes the response once the content
            // has been read, which is why the read must happen inside it.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                // ConfigureAwait(false) lets the continuation run without returning to the
                // caller's synchronization context.
                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<QuoteResponse>(content);
            }
        }

        public Task<QuoteResponse> UpdateQuoteAsync(QuoteRequest body, string quoteId)
        {
            return UpdateQuoteAsync(body, quoteId, CancellationToken.None);
        }

        public async Task<QuoteResponse> UpdateQuoteAsync(QuoteRequest body, string quoteId, CancellationToken cancellationToken)
        {
            string url = QuotesPath + "/" + quoteId;
            // Uses PUT to the same id URL as the GET, with the QuoteRequest passed as the body.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Put, body, cancellationToken).ConfigureAwait(false))
            {
                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<QuoteResponse>(content);
            }
        }

        public Task<GenericResponse> DeleteQuoteAsync(string quoteId)
        {
            return DeleteQuoteAsync(quoteId, CancellationToken.None);
        }

        public async Task<GenericResponse> DeleteQuoteAsync(string quoteId, CancellationToken cancellationToken)
        {
            string url = QuotesPath + "/" + quoteId;
            // Sends DELETE to the id URL with no body, and the reply is read as a GenericResponse.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Delete, null, cancellationToken).ConfigureAwait(false))
            {
                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<GenericResponse>(content);
            }
        }

        public Task<string> CreateQuoteAsync(QuoteRequest body)
        {
            return CreateQuoteAsync(body, CancellationToken.None);
        }

        public async Task<string> CreateQuoteAsync(QuoteRequest body, CancellationToken cancellationToken)
        {
            // Sends POST to the base path itself, with no id segment, because the service assigns
            // the new quote.
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(QuotesPath, HttpMethod.Post, body, cancellationToken).ConfigureAwait(false))
            {
                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The body is deserialized as a string, and that string becomes the method's
                // result.
                return JsonConvertHelper.TryDeserializeObject<string>(content);
            }
        }

        public Task<QuoteListResponse> GetAllQuotesAsync(QuotesQueryParameters quoteQueryParameters)
        {
            return GetAllQuotesAsync(quoteQueryParameters, CancellationToken.None);
        }

        public async Task<QuoteListResponse> GetAllQuotesAsync(QuotesQueryParameters quoteQueryParameters, CancellationToken cancellationToken)
        {
            // Reads UrlParamMapping from the parameters, so a null argument throws
            // NullReferenceException before any request is sent. UrlBuilder combines the base path
            // with that mapping.
            string url = UrlBuilder.BuildWithParameters(QuotesPath, quoteQueryParameters.UrlParamMapping);
            using (HttpResponseMessage response = await RestClient.SendRequestAsync(url, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvertHelper.TryDeserializeObject<QuoteListResponse>(content);
            }
        }
    }
}
