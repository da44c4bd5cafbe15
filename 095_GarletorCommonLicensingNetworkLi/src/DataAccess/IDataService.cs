/*
 * Contract for the license operations the UI layer calls; the activate, deactivate and load
 * methods return the resulting feature view models, and RemoveFeature returns nothing.
 */
using Garletor.Common.Licensing.NetworkLicenseServer.ViewModel;
using System.Collections.Generic;

namespace Garletor.Common.Licensing.NetworkLicenseServer.DataAccess
{
    public interface IDataService
    {
        List<LicensedFeatureViewModel> ActivateLicense(string activationcode, int qty);

        List<LicensedFeatureViewModel> DeactivateLicense(string activationID);

        List<LicensedFeatureViewModel> DeactivateMultipleLicenses(List<string> activationcodes);

        List<LicensedFeatureViewModel> LoadActivatedFeatures();

        void RemoveFeature(string featureName, string featureVersion, string aid);
    }
}
