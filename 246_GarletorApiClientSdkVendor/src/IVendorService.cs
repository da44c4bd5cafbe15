/*
 * Declares the read-only vendor operations a client can call: listing vendors, fetching one vendor
 * by id, and listing vendor order templates. Each operation has an overload without a token and
 * one that takes a CancellationToken to abort the request.
 */
using System.Threading;
using System.Threading.Tasks;
using Garletor.ApiClientSdk.Vendor.Models;
using Garletor.ApiClientSdk.Vendor.QueryParameters;

namespace Garletor.ApiClientSdk.Vendor
{
    public interface IVendorService
    {
        Task<VendorsResponse> GetVendorsAsync(VendorsQueryParameters vendorsQueryParameters);
        Task<VendorsResponse> GetVendorsAsync(VendorsQueryParameters vendorsQueryParameters, CancellationToken cancellationToken);

        Task<Models.Vendor> GetVendorAsync(string vendorId);
        Task<Models.Vendor> GetVendorAsync(string vendorId, CancellationToken cancellationToken);

        Task<VendorOrderTemplatesResponse> GetVendorTemplatesAsync(VendorOrderTemplatesQuerryParameters querryParameters);
        Task<VendorOrderTemplatesResponse> GetVendorTemplatesAsync(VendorOrderTemplatesQuerryParameters querryParameters,  CancellationToken cancellationToken);
        
    }
}
