/*
 * Builds the license rows for display out of activated-feature records. Loading reads the features
 * repository directly. Activation and deactivation go through the licensing server provider, which
 * returns the whole feature list after the change, and the rows are rebuilt from that list.
 * Features are grouped by activation id, and each row is built from the newest feature in its
 * group. Deactivation always restarts the service afterwards, whether the online calls succeed or
 * throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.Common.Licensing.NetworkLicenseServer.Utils;
using Garletor.Common.Licensing.NetworkLicenseServer.Model;
using Garletor.Common.Licensing.NetworkLicenseServer.UI;

namespace Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic
{
    internal class DataService : IDataService
    {
        private readonly INetworkLicensingServerProvider _networkLicensingServerProvider;
        private readonly IServiceManager _serviceManager;
        private readonly IFeaturesRepository _featuresRepository;

        public DataService(INetworkLicensingServerProvider networkLicensingServerProvider, IServiceManager serviceManager, IFeaturesRepository featuresRepository)
        {
            _networkLicensingServerProvider = networkLicensingServerProvider;
            _serviceManager = serviceManager;
            _featuresRepository = featuresRepository;
        }

        public List<LicenseItem> LoadActivatedLicenses()
        {
            var activatedFeatures = _featuresRepository.ReadAll();
            return GetLicenseActivations(activatedFeatures);
        }

        public async Task<List<LicenseItem>> DeactivateLicensesAsync(List<string> activationIds)
        {
            List<LicenseItem> activationsAfterDeactivation = null;
            List<ActivatedFeature> remainingFeatures = null;
            try
            {
                foreach (var activationId in activationIds)
                {
                    // Each call overwrites the previous list, so only the last result is used.
                    // That is enough because the provider reads the repository, removes the
                    // activation, persists, and returns the full remaining list each time, so the
                    // last list already reflects every earlier deactivation.
                    remainingFeatures = await _networkLicensingServerProvider.OnlineDeactivationAsync(activationId).ConfigureAwait(false);
                }

                activationsAfterDeactivation = this.GetLicenseActivations(remainingFeatures);
            }
            finally
            {
                // Runs on success and on failure. An exception thrown by the loop still propagates
                // after the restart, and the return value is then never reached.
                _serviceManager.ReStart();
            }
            return activationsAfterDeactivation;
        }

        public async Task<List<LicenseItem>> ActivateLicenseAsync(
            string activationcode, int qty
           )
        {
            var remainingFeatures = await this._networkLicensingServerProvider.OnlineActivationAsync(activationcode, qty).ConfigureAwait(false);
            var activationAfterActivation = this.GetLicenseActivations(remainingFeatures);

            return activationAfterActivation;
        }

        private List<LicenseItem> GetLicenseActivations(IList<ActivatedFeature> activatedFeatures)
        {
            var result = new List<LicenseItem>();
            // One row per activation id. Example: features A@09:00, A@10:00 and B@08:00 give two
            // rows, built from A@10:00 and B@08:00.
            foreach (var group in activatedFeatures.GroupBy(p => p.AID))
            {
                var activeFeature = group.OrderByDescending(x => x.ActivationDateTime).FirstOrDefault();
                // Groups whose key is null or empty produce no row.
                if (!string.IsNullOrEmpty(activeFeature?.AID))
                {
                    // The whole list is passed, not just the group, so the callee can count how
                    // many features share this activation id.
                    var activatedLicense = GetActivatedLicenseFromFeature(activatedFeatures, activeFeature);
                    result.Add(activatedLicense);
                }
            }
            return result;
        }

        private static LicenseItem GetActivatedLicenseFromFeature(IList<ActivatedFeature> activatedFeatures, ActivatedFeature feature)
        {
            LicenseItem item = new LicenseItem();
            // A known product name is shortened to one of two fixed names by a case-insensitive
            // substring match, and the first check wins when a name contains both words. The
            // versioned name always uses the unshortened name plus the version, for example name
            // "X" and version "2" give "X 2".
            if (feature.ProductName != null)
            {
                if (feature.ProductName.ToLowerInvariant().Contains("studio"))
                {
                    item.ProductName = "Studio";
                }
                else if (feature.ProductName.ToLowerInvariant().Contains("passolo"))
                {
                    item.ProductName = "Passolo";
                }
                else
                {
                    item.ProductName = feature.ProductName;
                }
                item.VersionedProductName = feature.ProductName + " " + feature.Version;
            }
            else
            {
                item.ProductName = StringResources.License_Product_Unknown;
                if (string.IsNullOrEmpty(feature.FeatureName))
                {
                    item.VersionedProductName = StringResources.License_Feature_Unknown;
                }
                else
                {
                    // When exactly one feature has this activation id, its feature name is shown
                    // alone. When there are several, for example three with the newest named "F",
                    // the result is the unknown-feature text followed by "(F)".
                    item.VersionedProductName = (activatedFeatures.Count(p => p.AID == feature.AID)==1
                        ? feature.FeatureName
                        : $"{StringResources.License_Feature_Unknown} ({feature.FeatureName})");
                }
            }
            // Quantities and the remaining fields come from the newest feature only.
            item.Quantity = feature.Quantity;
            item.TotalQuantity = feature.TotalQuantity;
            item.RemainingQuantity = feature.RemainingQuantity;
            item.AID = feature.AID;
            item.ProductKey = feature.ProductKey;
            item.LicenseHash = feature.LicenseHash;
            item.LicenseVersion = feature.Version;
            item.ActivatedDateTime = feature.ActivationDateTime;

            return item;
        }
    }
} 
