/*
 * Declares pricing model operations: get, update, and delete by id, a default model chosen by UI
 * language, create, a paged listing driven by a query parameters object, and copy. Each operation
 * comes as a pair of overloads, the second adding a CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Pricing.Models;
using Garletor.ApiClientSdk.Pricing.QueryParameters;

namespace Garletor.ApiClientSdk.Pricing
{
    /// <summary>
    /// Pricing model operations of the pricing service.
    /// </summary>
    public interface IPricingService
    {
        Task<PricingModelResponse> GetPricingModelAsync(string pricingModelId, string expand);

        Task<PricingModelResponse> GetPricingModelAsync(string pricingModelId, string expand, CancellationToken cancellationToken);

        /// <summary>
        /// The id travels as a separate argument, apart from the optional Id inside the request
        /// body.
        /// </summary>
        Task<PricingModelResponse> UpdatePricingModelAsync(PricingModelRequest body, string pricingModelId);

        Task<PricingModelResponse> UpdatePricingModelAsync(PricingModelRequest body, string pricingModelId, CancellationToken cancellationToken);

        Task<GenericResponse> DeletePricingModelAsync(string pricingModelId);

        Task<GenericResponse> DeletePricingModelAsync(string pricingModelId, CancellationToken cancellationToken);

        Task<PricingModelResponse> GetDefaultPricingModelAsync(string uiLanguage);

        Task<PricingModelResponse> GetDefaultPricingModelAsync(string uiLanguage, CancellationToken cancellationToken);

        /// <summary>
        /// Creation yields a plain string rather than a full PricingModelResponse.
        /// </summary>
        Task<string> CreatePricingModelsAsync(PricingModelRequest body);

        Task<string> CreatePricingModelsAsync(PricingModelRequest body, CancellationToken cancellationToken);

        /// <summary>
        /// The listing returns PricingModelsResponse, whose items and count may both be absent.
        /// </summary>
        Task<PricingModelsResponse> GetAllPricingModelAsync(PricingModelQueryParameters pricingModelQueryParameters);

        Task<PricingModelsResponse> GetAllPricingModelAsync(PricingModelQueryParameters pricingModelQueryParameters, CancellationToken cancellationToken);

        /// <summary>
        /// Copying yields an Owner, an id and type pair, not the copied pricing model.
        /// </summary>
        Task<Owner> CopyPricingModelAsync(CopyPricingModelRequest body, string id);

        Task<Owner> CopyPricingModelAsync(CopyPricingModelRequest body, string id, CancellationToken cancellationToken);
    }
}
