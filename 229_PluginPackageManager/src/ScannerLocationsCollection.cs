using System.Configuration;

namespace PluginPackageManager
{
    /// <summary>
    /// Holds the &lt;scannerlocation&gt; entries of one version, keyed by their directory.
    /// </summary>
    public class ScannerLocationsCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ScannerLocationConfigElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ScannerLocationConfigElement)element).Directory;
        }
    }
}
