using System.Configuration;

namespace PluginPackageManager
{
    /// <summary>
    /// A &lt;product name="..."&gt; entry of the package manager section, with the versions of
    /// the product in its &lt;versions&gt; child.
    /// </summary>
    public class ProductConfigElement : ConfigurationElement
    {
        /// <summary>
        /// The product's name; it identifies the entry within &lt;products&gt;.
        /// </summary>
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
        }

        [ConfigurationProperty("versions", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ProductVersionConfigElement), AddItemName = "version")]
        public ProductVersionsCollection Versions
        {
            get { return (ProductVersionsCollection)this["versions"]; }
        }
    }
}
