/*
 * Keeps an in-memory list of three LicensedFeature entries with identical fixed values and hands
 * it out through GetLicences.
 */
using Garletor.Common.Licensing.NetworkLicenseServer.Model;
using System.Collections.Generic;

namespace Garletor.Common.Licensing.NetworkLicenseServer.DataAccess
{
    public class LicenseRepository
    {
        private readonly List<LicensedFeature> _licenses;

        public LicenseRepository()
        {
            // A readonly field is still null when the constructor runs, so this branch always
            // executes.
            if(_licenses == null)
            {
                _licenses = new List<LicensedFeature>();
                _licenses.Add(new LicensedFeature() {ProductName = "dd", FeatureName = "dd", AID = "dd", Quantity = 3});
                _licenses.Add(new LicensedFeature() { ProductName = "dd", FeatureName = "dd", AID = "dd", Quantity = 3 });
                _licenses.Add(new LicensedFeature() { ProductName = "dd", FeatureName = "dd", AID = "dd", Quantity = 3 });
            }
        }

        public List<LicensedFeature> GetLicences()
        {
            // Returns the stored list itself, so changes a caller makes show up in later calls.
            return _licenses;
        }


    }
}
