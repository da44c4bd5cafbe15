/*
 * Data classes that XmlSerializer fills from the XML answer in
 * LicensingProvider.ActivateLicenseAsync. With no serialization attributes, the root class name
 * and each property name must match the element they read; an element that matches nothing is
 * skipped, leaving that value null or zero. Each repeated element is reached through a wrapper
 * class that holds a List.
 */
using System.Collections.Generic;

namespace Garletor.Common.Licensing.Provider.SafeNetRMS
{
    /// <summary>
    /// The activation server's answer to an online activation: the activations made, each with its
    /// product, features and license keys, and the state of the product key.
    /// </summary>
    public class ActivationResult
    {
        public Response ActivationResponse { get; set; }

        public KeyInfo ProductKeyInfo { get; set; }

        public class Response
        {
            public ActivationList Activations { get; set; }
        }

        public class ActivationList
        {
            public List<Activation> Activation { get; set; }
        }

        public class Activation
        {
            public string AId { get; set; }

            public int ActivationQuantity { get; set; }

            /// <summary>
            /// Dates stay as the answer's text; nothing here parses them.
            /// </summary>
            public string ActivationDate { get; set; }

            public ProductKey ActivationProductKey { get; set; }

            public LicenseKeyList LicenseKeys { get; set; }
        }

        public class ProductKey
        {
            public string PkId { get; set; }

            public Item ActivationItem { get; set; }
        }

        public class Item
        {
            public ItemProduct ActivationProduct { get; set; }
        }

        public class ItemProduct
        {
            public ProductName Product { get; set; }

            public FeatureList ActivationFeatures { get; set; }
        }

        public class ProductName
        {
            /// <summary>
            /// Shared by products and by features (ActivationFeature.Feature), so both carry a name
            /// and a version.
            /// </summary>
            public NameVersion NameVersion { get; set; }
        }

        public class FeatureList
        {
            public List<ActivationFeature> ActivationFeature { get; set; }
        }

        public class ActivationFeature
        {
            public ProductName Feature { get; set; }
        }

        public class NameVersion
        {
            public string Name { get; set; }

            public string Version { get; set; }
        }

        public class LicenseKeyList
        {
            public List<LicenseKey> LicenseKey { get; set; }
        }

        public class LicenseKey
        {
            public string Key { get; set; }
        }

        public class KeyInfo
        {
            /// <summary>
            /// Counts for the product key as a whole, as against the ActivationQuantity of a single
            /// activation.
            /// </summary>
            public int TotalQuantity { get; set; }

            public int AvailableQuantity { get; set; }

            public string StartDate { get; set; }

            public ExpiryInfo Expiry { get; set; }
        }

        public class ExpiryInfo
        {
            public string EndDate { get; set; }
        }
    }
}
