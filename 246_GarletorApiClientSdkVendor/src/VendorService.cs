/*
 * Implements the vendor operations as HTTP GET calls through the RestClient inherited from
 * ClientBase. Each call builds a relative path, adding query parameters from the parameter
 * object's UrlParamMapping where one is given. It then sends the request, reads the whole body as
 * a string and passes it to JsonConvertHelper.TryDeserializeObject for the model type. The
 * overloads without a token forward to the token overloads with CancellationToken.None.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core;
using Garletor.ApiClientSdk.Vendor.Models;
using Garletor.ApiClientSdk.Vendor.QueryParameters;

namespace Garletor.ApiClientSdk.Vendor
{
    public class VendorService : ClientBase, IVendorService
    {
        public Task<VendorsResponse> GetVendorsAsync(VendorsQueryParameters vendorsQueryParameters)
        {
            return this.GetVendorsAsync(vendorsQueryParameters, CancellationToken.None);
        }

        public async Task<VendorsResponse> GetVendorsAsync(VendorsQueryParameters vendorsQueryParameters,
            CancellationToken cancellationToken)
        {
            // A null parameter object throws NullReferenceException here, before any request is
            // sent.
            var uri = UrlBuilder.BuildWithParameters("/vendor/v1/vendors", vendorsQueryParameters.UrlParamMapping);
            // The using block disposes the response only after its body has been read;
            // ConfigureAwait(false) keeps continuations off any captured synchronization context.
            using (var response = await this.RestClient.SendRequestAsync(uri, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<VendorsResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        public Task<Models.Vendor> GetVendorAsync(string vendorId)
        {
            return this.GetVendorAsync(vendorId, CancellationToken.None);
        }

        public async Task<Models.Vendor> GetVendorAsync(string vendorId, CancellationToken cancellationToken)
        {
            // The id is inserted into the path as given; for example, id 42 gives
            // /vendor/v1/vendors/42.
            var vendorUri = $"/vendor/v1/vendors/{vendorId}";
            using (var response = await this.RestClient.SendRequestAsync(vendorUri, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<Models.Vendor>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }


        public Task<VendorOrderTemplatesResponse> GetVendorTemplatesAsync(VendorOrderTemplatesQuerryParameters querryParameters)
        {
            return this.GetVendorTemplatesAsync(querryParameters, CancellationToken.None);
        }

        public async Task<VendorOrderTemplatesResponse> GetVendorTemplatesAsync(VendorOrderTemplatesQuerryParameters querryParameters,
            CancellationToken cancellationToken)
        {
            // Same flow as GetVendorsAsync, against the order template endpoint.
            var uri = UrlBuilder.BuildWithParameters("/vendor/v1/vendor-order-templates", querryParameters.UrlParamMapping);
            using (var response = await this.RestClient.SendRequestAsync(uri, HttpMethod.Get, null, cancellationToken).ConfigureAwait(false))
            {
                return JsonConvertHelper.TryDeserializeObject<VendorOrderTemplatesResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
    }
}
