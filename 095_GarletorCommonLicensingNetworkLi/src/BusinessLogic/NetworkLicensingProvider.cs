/*
 * Performs online activation and deactivation through the licensing provider and keeps two local
 * XML records in step: an activation log that only grows, and the features repository. Activation
 * works in this order: call online, build a license from the first activation in the response,
 * install its license string, merge the new features with the stored ones, append to the log, then
 * persist. Deactivation reads the stored features and picks those with the given activation id. It
 * deactivates online once per product key, deletes the matching lines from the license storage
 * file, moves freed seats to the siblings, then persists. The repository is written last, so a
 * failure earlier in either flow leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Common.Licensing.NetworkLicenseServer.Constants;
using Garletor.Common.Licensing.NetworkLicenseServer.Model;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Common.Licensing.Provider.Core.Helpers;
using Garletor.Common.Licensing.Provider.SafeNetRMS;

namespace Garletor.Common.Licensing.NetworkLicenseServer.BusinessLogic
{
    internal class NetworkLicensingProvider : INetworkLicensingServerProvider
    {
        private readonly ILogger<NetworkLicensingProvider> _logger;
        private readonly LicensingProvider _licensingProvider;
        private readonly IFeaturesRepository _featuresRepository;
        private readonly string _activationsLogFilePath;
        private readonly string _licenseFilePath;

        public NetworkLicensingProvider(Provider.Core.ILicensingProvider licensingProvider, IFeaturesRepository featuresRepository,string activationsLogFilePath, string licenseFilePath, ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<NetworkLicensingProvider>();
            // The concrete type is needed for SafeNetRmsProvider. Any other implementation passed
            // in makes this cast throw.
            _licensingProvider = (LicensingProvider)licensingProvider;
            _featuresRepository = featuresRepository;
            _activationsLogFilePath = activationsLogFilePath;
            _licenseFilePath = licenseFilePath;
        }

        /// <summary>
        /// Activates the code online, installs the returned license and saves the activation and its features.
        /// </summary>
        /// <returns>List of the new Activated features.</returns>
        public async Task<List<ActivatedFeature>> OnlineActivationAsync(string code, int quantity)
        {
            // Only the last four characters of the code reach the log.
            _logger.LogInformation($"Activating {quantity} seats for license: {MaskCode(code)}");

            var activationResult = await _licensingProvider.ActivateLicenseAsync(code, quantity).ConfigureAwait(false);
            var newlyActivatedLicense = InstantiateActivateLicense(activationResult);
            // Installed before anything is saved, so if installation throws, neither the log nor
            // the repository changes.
            _licensingProvider.SafeNetRmsProvider.InstallLicense(newlyActivatedLicense.LicenseString);

            var result = InstantiateActivatedFeatures(activationResult, newlyActivatedLicense);

            SaveToFile_ActivatedLicenses(newlyActivatedLicense);
            _featuresRepository.Persist(result);

            _logger.LogDebug($"Succesfully activated {quantity} seat for license {MaskCode(code)}.");

            return result;

        }

        /// <summary>
        /// Deactivates the activation online, removes its licenses from the license store and saves the remaining features.
        /// </summary>
        /// <returns>List of the remaining activated features.</returns>
        public async Task<List<ActivatedFeature>> OnlineDeactivationAsync(string code)
        {
            _logger.LogInformation($"Deactivating activation: {code}");

            var features = _featuresRepository.ReadAll();
            // Matched by activation id; features of other activations stay in the list.
            var featuresToUninstall = features.Where(f => f.AID == code).ToList();

            // A single activation id may span several product keys, and each key gets its own
            // online deactivation call.
            var featuresForSameLicenseGrouped = featuresToUninstall.GroupBy(f => f.ProductKey);
            foreach (var pkToUninstall in featuresForSameLicenseGrouped)
            {
                await _licensingProvider.DeactivateLicenseAsync(pkToUninstall.Key, code).ConfigureAwait(false);
                foreach (var feature in pkToUninstall)
                {
                    UninstallLicense(feature);
                    // Safe during iteration because the loop runs over the separate grouped list,
                    // not over the list being changed.
                    features.Remove(feature);
                }
                _logger.LogDebug($"Succesfully revoked license {pkToUninstall}.");
            }

            // Runs after all removals, so only the features still present receive the freed
            // quantity.
            UpdateRemainingQuantityAfterPartialRemoved(features, featuresToUninstall);

            // The caller receives this same persisted list.
            _featuresRepository.Persist(features);

            return features;
        }

        public List<ActivatedLicense> GetActivatedLicenses()
        {
            var activatedLicenses = new List<ActivatedLicense>();
            // A missing file gives an empty list. An unreadable file is reported to telemetry and
            // logged, and also gives an empty list rather than an exception.
            if (File.Exists(_activationsLogFilePath))
            {
                try
                {
                    var xmlFile = new XmlFileManipulator(_activationsLogFilePath);
                    activatedLicenses = xmlFile.Deserialize<List<ActivatedLicense>>();
                }
                catch (Exception ex)
                {
                    ex.SetTrackingEventName(ServerActions.ReadActivations).MarkHandled();
                    TelemetryReporter.ReportException(ex, "ERR_SRV_LIC_FILE");
                    _logger.LogError("Failed to deserialize the file: {0}. Error: {1}", _activationsLogFilePath, ex.Message);
                }
            }
            return activatedLicenses;
        }

        /// <summary>
        /// Read-modify-write: the existing log is loaded and one entry is appended per activation.
        /// Earlier entries are never removed here, including on deactivation.
        /// </summary>
        private void SaveToFile_ActivatedLicenses(ActivatedLicense activatedLicense)
        {
            List<ActivatedLicense> licenses = new List<ActivatedLicense>();

            FileIOPermission permission = new FileIOPermission(FileIOPermissionAccess.Read | FileIOPermissionAccess.Write, this._activationsLogFilePath);
            permission.Demand();

            var xmlFile = new XmlFileManipulator(this._activationsLogFilePath);

            if (File.Exists(this._activationsLogFilePath))
            {
                licenses = xmlFile.Deserialize<List<ActivatedLicense>>();
            }

            licenses.Add(activatedLicense);
            xmlFile.Serialize(licenses);

            _logger.LogDebug("Saved activated license info.");
        }

        /// <summary>
        /// Gives the features left for the same product key the remaining quantity freed by the removed activation.
        /// </summary>                                      
        private static void UpdateRemainingQuantityAfterPartialRemoved(List<ActivatedFeature> features, List<ActivatedFeature> featuresToUninstall)
        {
            var firstFeatureToUninstall = featuresToUninstall.First();
            var pk = firstFeatureToUninstall.ProductKey;
            // The freed seats are added back to the remaining count. Example: a removed activation
            // with quantity 3 and remaining 2 leaves 5 remaining for the other features on that
            // key. Only the first removed feature's product key is updated.
            var remaining = firstFeatureToUninstall.RemainingQuantity + firstFeatureToUninstall.Quantity;

            var activationsLeft = features.Where(f => f.ProductKey.Equals(pk)).ToList();
            activationsLeft.ForEach(f => f.RemainingQuantity = remaining);
        }

        /// <summary>
        /// Uninstall license from the licensing server store file
        /// </summary>
        private void UninstallLicense(ActivatedFeature feature)
        {
            var activationString = feature.LicenseStorage;
            // Drops every line that contains the activation id anywhere, and blank lines too.
            // LicenseStorage holds the license file path stamped on the feature at activation.
            var newLines = File.ReadAllLines(activationString).Where(line => !line.Contains(feature.AID) && !string.IsNullOrEmpty(line));
            File.WriteAllLines(activationString, newLines);

            _logger.LogDebug("Removed license from lservrc.");
        }

        private List<ActivatedFeature> InstantiateActivatedFeatures(ActivationResult activationResult, ActivatedLicense newlyActivatedLicense)
        {
            var result = new List<ActivatedFeature>();
            try
            {
                // A read failure is reported and the method continues from an empty list. The list
                // persisted afterwards then holds only the new features.
                result = _featuresRepository.ReadAll();
            }
            catch (Exception ex)
            {
                ex.SetTrackingEventName(ServerActions.ReadFeatures).MarkHandled();
                TelemetryReporter.ReportException(ex, "ERR_SRV_FEATURE_FILE");
                _logger.LogError(ex,"Failed to read features from repository");
            }

            // Done before the new features are added, so only the previously stored features on
            // the same product key are touched.
            UpdateRemainingQuantityAfterPartialAdded(result, newlyActivatedLicense);

            // Produces one feature per feature in each activation, all stamped with the first
            // activation's id, key, name and quantities and with the local current time. Example:
            // one activation with three features adds three entries sharing one activation id.
            foreach (var activationx in activationResult.ActivationResponse.Activations.Activation)
            {
                foreach (var feature in activationx.ActivationProductKey.ActivationItem.ActivationProduct.ActivationFeatures.ActivationFeature)
                {
                    ActivatedFeature activatedFeature = new ActivatedFeature()
                    {
                        FeatureName = feature.Feature.NameVersion.Name,
                        Version = newlyActivatedLicense.LicenseVersion,
                        AID = newlyActivatedLicense.AID,
                        ProductName = newlyActivatedLicense.LicenseName,
                        ProductKey = newlyActivatedLicense.ProductKey,
                        Quantity = newlyActivatedLicense.ActivatedQuantity,
                        RemainingQuantity = newlyActivatedLicense.RemainingQuantity,
                        TotalQuantity = newlyActivatedLicense.TotalQuantity,
                        ActivationDateTime = DateTime.Now,
                        LicenseStorage = this._licenseFilePath
                    };
                    result.Add(activatedFeature);
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the remaining quantity of the already activated features for the same product key
        /// to the remaining quantity reported for the newly activated license.
        /// </summary>  
        private static void UpdateRemainingQuantityAfterPartialAdded(List<ActivatedFeature> features, ActivatedLicense newlyActivatedLicense)
        {
            var activationsLeft = features.Where(f => f.ProductKey.Equals(newlyActivatedLicense.ProductKey)).ToList();
            activationsLeft.ForEach(f => f.RemainingQuantity = newlyActivatedLicense.RemainingQuantity);
        }

        /// <summary>
        /// Instantiate activated License from the safenet response activation activationResult
        /// </summary>
        /// <returns>Instantiated License</returns>
        private ActivatedLicense InstantiateActivateLicense(ActivationResult activationResult)
        {
            // Only the first activation in the response is used for the license data.
            var activation = activationResult.ActivationResponse.Activations.Activation.FirstOrDefault();
            ActivatedLicense item = new ActivatedLicense()
            {
                LicenseString = string.Empty,
                AID = activation.AId,
                LicenseName = activation.ActivationProductKey.ActivationItem.ActivationProduct.Product.NameVersion.Name,
                LicenseVersion = activation.ActivationProductKey.ActivationItem.ActivationProduct.Product.NameVersion.Version,
                ProductKey = activation.ActivationProductKey.PkId,
                ActivatedQuantity = activation.ActivationQuantity
            };

            StringBuilder licenseString = new StringBuilder();
            // Keys are joined in response order with no separator.
            foreach (var lKey in activation.LicenseKeys.LicenseKey)
            {
                licenseString.Append(lKey.Key);
            }
            item.LicenseString = licenseString.ToString();

            // A date that cannot be parsed leaves the property at its default.
            if (DateTime.TryParse(activation.ActivationDate, out var dt))
            {
                item.ActivationDateTime = dt;
            }

            item.TotalQuantity = activationResult.ProductKeyInfo.TotalQuantity;
            // Remaining quantity is the key's available quantity as reported by the server after
            // this activation.
            item.RemainingQuantity = activationResult.ProductKeyInfo.AvailableQuantity;

            if (DateTime.TryParse(activationResult.ProductKeyInfo.StartDate, out var dt2))
            {
                item.StartDate = dt2;
            }

            // A missing expiry passes null, TryParse returns false, and EndDate stays unset.
            if (DateTime.TryParse(activationResult.ProductKeyInfo.Expiry?.EndDate, out var dt3))
            {
                item.EndDate = dt3;
            }
            return item;
        }

        private static string MaskCode(string code)
        {
            // Example: "ABCDEFGH" becomes "****EFGH". A null, empty, or four-character-or-shorter
            // code becomes "****", so short codes are never revealed.
            if (string.IsNullOrEmpty(code) || code.Length <= 4)
            {
                return "****";
            }
            return "****" + code.Substring(code.Length - 4);
        }
    }
}
