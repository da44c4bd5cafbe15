/*
 * In the shown implementation, both online calls return the complete activated-feature list after
 * the change. GetActivatedLicenses reads the activation log.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Common.Licensing.NetworkLicenseServer.Model;

namespace Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic
{
    internal interface INetworkLicensingServerProvider
    {
        Task<List<ActivatedFeature>> OnlineActivationAsync(string code, int quantity);
        Task<List<ActivatedFeature>> OnlineDeactivationAsync(string code);
        List<ActivatedLicense> GetActivatedLicenses();
    }
}
