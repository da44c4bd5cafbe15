using System.Configuration;

namespace PluginPackageManager
{
    /// <summary>
    /// A &lt;version number="..."&gt; entry of a product, with the folders the package manager
    /// scans for that version in its &lt;scannerlocations&gt; child.
    /// </summary>
    public class ProductVersionConfigElement : ConfigurationElement
    {
        /// <summary>
        /// The version number; it identifies the entry within the product's versions.
        /// </summary>
        [ConfigurationProperty("number", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["number"]; }
        }

        [ConfigurationProperty("scannerlocations", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ScannerLocationConfigElement), AddItemName = "scannerlocation")]
        public ScannerLocationsCollection ScannerLocations
        {
            get { return (ScannerLocationsCollection)this["scannerlocations"]; }
        }
    }
}
