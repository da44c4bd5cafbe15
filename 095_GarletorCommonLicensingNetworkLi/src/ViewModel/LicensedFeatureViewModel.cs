/*
 * Exposes one LicensedFeature to WPF bindings. Most properties read and write straight through
 * Feature and then call RaisePropertyChanged with their own name, so the model object always holds
 * the current values. ActivatedQuantity, LicenseHash and LicenseVersion are stored on the view
 * model instead and send no change notice, so later changes to them are not announced to the UI.
 */
using Garletor.Common.Licensing.NetworkLicenseServer.Model;
using System;

namespace Garletor.Common.Licensing.NetworkLicenseServer.ViewModel
{
    public class LicensedFeatureViewModel : ViewModelBase
    {
        /// <summary>
        /// Starting with a new instance keeps the forwarding getters from hitting null before
        /// Feature is assigned.
        /// </summary>
        private LicensedFeature _feature = new LicensedFeature();

        public LicensedFeature Feature
        {
            get { return _feature; }
            // Replacing Feature announces only Feature itself; bindings to AID, Quantity and the
            // other forwarding properties are not told that their values changed.
            set { _feature = value; RaisePropertyChanged(nameof(Feature)); }
        }

        public DateTime ActivatedDateTime
        {
            get { return Feature.ActivatedDateTime; }
            set
            {
                Feature.ActivatedDateTime = value; RaisePropertyChanged(nameof(ActivatedDateTime));
            }
        }

        public string AID
        {
            get { return Feature.AID; }
            set
            {
                Feature.AID = value; RaisePropertyChanged(nameof(AID));
            }
        }

        public string ProductKey
        {
            get { return Feature.ProductKey; }
            set
            {
                Feature.ProductKey = value; RaisePropertyChanged(nameof(ProductKey));
            }
        }

        public string FeatureName
        {
            get { return Feature.FeatureName; }
            set
            {
                Feature.FeatureName = value; RaisePropertyChanged(nameof(FeatureName));
            }
        }

        public int Quantity
        {
            get { return Feature.Quantity; }
            set
            {
                Feature.Quantity = value; RaisePropertyChanged(nameof(Quantity));
            }
        }

        public int TotalQuantity
        {
            get { return Feature.TotalQuantity; }
            set
            {
                Feature.TotalQuantity = value; RaisePropertyChanged(nameof(TotalQuantity));
            }
        }

        public int RemainingQuantity
        {
            get { return Feature.RemainingQuantity; }
            set
            {
                Feature.RemainingQuantity = value; RaisePropertyChanged(nameof(RemainingQuantity));
            }
        }

        /// <summary>
        /// DataService fills this with the same number as Quantity.
        /// </summary>
        public int ActivatedQuantity { get; set; }

        public string ProductName
        {
            get { return Feature.ProductName; }
            set
            {
                Feature.ProductName = value; RaisePropertyChanged(nameof(ProductName));
            }
        }

        public string LicenseHash { get; set; }
        public string LicenseVersion { get; set; }
    }
}
