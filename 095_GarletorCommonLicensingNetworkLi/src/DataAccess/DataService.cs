/*
 * Fetches, activates and deactivates network licenses through the shared provider from
 * NetworkLicensingProvider_Init, and turns each returned ActivatedFeature list into view models
 * for the UI. Every public method except RemoveFeature follows the same path: call the provider,
 * pass the result to BundleActivatedFeatures, and catch any exception from either step. A caught
 * exception goes to ExceptionHandler.Handle, and if Handle returns, the method returns null.
 * Callers must therefore treat null as failure, not as an empty list. RemoveFeature catches
 * nothing, so its exceptions reach the caller.
 */
using Garletor.Common.Licensing.NetworkLicenseServer.Utils;
using Garletor.Common.Licensing.NetworkLicenseServer.ViewModel;
using Garletor.Common.Licensing.Provider.Core;
using Garletor.Common.Licensing.Provider.Core.Exceptions;
using Garletor.Common.Licensing.Provider.Core.Managers;
using Garletor.Common.Licensing.Provider.Core.Models;
using Garletor.Common.Licensing.Provider.Core.Requests;
using Garletor.Common.Licensing.Provider.SafeNetRMS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Common.Licensing.NetworkLicenseServer.DataAccess
{
    public class DataService : IDataService
    {
        public List<LicensedFeatureViewModel> LoadActivatedFeatures()
        {
            // Stays null unless both the provider call and the bundling succeed.
            List<LicensedFeatureViewModel> licensedFeatures = null;
            try
            {
                var result = NetworkLicensingProvider_Init.Instance.GetActivatedFeatures();
                licensedFeatures = BundleActivatedFeatures(result);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            return licensedFeatures;
        }

        public List<LicensedFeatureViewModel> DeactivateLicense(string activationcode)
        {
            List<LicensedFeatureViewModel> licensedFeatures = null;
            try
            {
                var result = NetworkLicensingProvider_Init.Instance.DeactivateLicenseOnline(activationcode);
                licensedFeatures = BundleActivatedFeatures(result);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            return licensedFeatures;
        }

        public List<LicensedFeatureViewModel> DeactivateMultipleLicenses(List<string> activationcodes)
        {
            List<LicensedFeatureViewModel> licensedFeatures = null;
            IList<ActivatedFeature> result = null;
            try
            {
                // Each code is deactivated in turn, and only the list returned by the last call is
                // bundled. If one call throws, earlier codes stay deactivated and later ones are
                // not tried. A null list throws at the foreach. An empty list leaves result null,
                // which GroupBy rejects. Both cases end in the catch and a null return.
                foreach (var activationcode in activationcodes)
                {
                    result = NetworkLicensingProvider_Init.Instance.DeactivateLicenseOnline(activationcode);
                }
                licensedFeatures = BundleActivatedFeatures(result);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            return licensedFeatures;
        }

        public List<LicensedFeatureViewModel> ActivateLicense(string activationcode, int qty)
        {
            List<LicensedFeatureViewModel> licensedFeatures = null;
            try
            {
                var result = NetworkLicensingProvider_Init.Instance.ActivateLicenseOnline(activationcode, qty);
                licensedFeatures = BundleActivatedFeatures(result);
            }
            catch (Exception ex)
            {
                ExceptionHandler.Handle(ex);
            }
            return licensedFeatures;
        }

        /// <summary>
        /// Reduces the provider's flat list to at most one view model per ProductKey. Within each
        /// group the entry with the latest ActivationDateTime wins, and groups whose winner has an
        /// empty AID are dropped. A null result makes GroupBy throw, which the calling method's
        /// catch handles.
        /// </summary>
        private static List<LicensedFeatureViewModel> BundleActivatedFeatures(IList<ActivatedFeature> result)
        {
            var activeLicenses = NetworkLicensingProvider_Init.Instance.GetActivatedLicenses();
            var activatedFeatures = new List<LicensedFeatureViewModel>();
            var featuresByTheSameLicense = result.GroupBy(p => p.ProductKey);
            foreach (var item in featuresByTheSameLicense)
            {
                // Groups from GroupBy are never empty, so FirstOrDefault here always returns an
                // entry.
                var currentFeature = item.OrderByDescending(x => x.ActivationDateTime).FirstOrDefault();
                if (!string.IsNullOrEmpty(currentFeature.AID))
                {
                    var feature = new LicensedFeatureViewModel();
                    if (currentFeature.ProductName != null)
                    {
                        // Names are matched case-insensitively, with "studio" checked before
                        // "passolo". A ProductName of "My Studio Edition" with Version "2" gives
                        // ProductName "Studio" and FeatureName "My Studio Edition 2", which keeps
                        // the raw name.
                        if (currentFeature.ProductName.ToLowerInvariant().Contains("studio"))
                            feature.ProductName = "Studio";
                        else if (currentFeature.ProductName.ToLowerInvariant().Contains("passolo"))
                            feature.ProductName = "Passolo";
                        else
                            feature.ProductName = currentFeature.ProductName;
                        feature.FeatureName = currentFeature.ProductName + " " + currentFeature.Version;
                    }
                    else
                    {
                        feature.ProductName = StringResources.License_Product_Unknown;
                        if (string.IsNullOrEmpty(currentFeature.FeatureName))
                            feature.FeatureName = StringResources.License_Feature_Unknown;
                        else
                        {
                            // Counts over the whole provider list, not just this group. If another
                            // entry also has AID "A1" and FeatureName "X", the name becomes the
                            // unknown-feature text followed by " (X)".
                            var featuresByTheSameLicenseCount = result.Count(p => p.AID == currentFeature.AID);
                            feature.FeatureName = featuresByTheSameLicenseCount == 1 ? currentFeature.FeatureName : $"{StringResources.License_Feature_Unknown} ({currentFeature.FeatureName})";
                        }
                    }
                    // Quantity is copied into both Quantity and ActivatedQuantity.
                    feature.Quantity = currentFeature.Quantity;
                    feature.TotalQuantity = currentFeature.TotalQuantity;
                    feature.RemainingQuantity = currentFeature.RemainingQuantity;
                    feature.AID = currentFeature.AID;
                    feature.ProductKey = currentFeature.ProductKey;
                    feature.LicenseHash = currentFeature.LicenseHash;
                    feature.LicenseVersion = currentFeature.Version;
                    feature.ActivatedDateTime = currentFeature.ActivationDateTime;
                    feature.ActivatedQuantity = currentFeature.Quantity;
                    activatedFeatures.Add(feature);
                }
            }
            return activatedFeatures;
        }

        public void RemoveFeature(string featureName, string featureVersion, string aid)
        {
            NetworkLicensingProvider_Init.Instance.RemoveFeature(featureName, featureVersion, aid);
        }
    }
}
