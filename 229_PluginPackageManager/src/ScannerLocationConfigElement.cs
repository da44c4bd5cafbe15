using System.Configuration;

namespace PluginPackageManager
{
    /// <summary>
    /// A &lt;scannerlocation directory="..."/&gt; entry: a folder the package manager scans for
    /// plug-in packages.
    /// </summary>
    public class ScannerLocationConfigElement : ConfigurationElement
    {
        [ConfigurationProperty("directory", IsRequired = true, IsKey = true)]
        public string Directory
        {
            get { return (string)this["directory"]; }
        }
    }
}
