using System.Configuration;

namespace PluginPackageManager
{
    /// <summary>
    /// Full config section example:
    /// <![CDATA[
    ///         <packagemanager>
    ///             <products>
    ///                 <product name="Studio Product #1">
    ///                     <versions>
    ///                         <version number="2012">
    ///                             <scannerlocations>
    ///                                 <scannerlocation directory = "blaat"/>
    ///                                 <scannerlocation directory = "blaat2"/>
    ///                             </scannerlocations>
    ///                         </version>
    ///                         <version number="2013">
    ///                             <scannerlocations>
    ///                                 <scannerlocation directory = "blaat3"/>
    ///                                 <scannerlocation directory = "blaat4"/>
    ///                                 <scannerlocation directory = "blaat5"/>
    ///                             </scannerlocations>
    ///                         </version>
    ///                     </versions>
    ///                 </product>
    ///                 <product name="Studio Product #2">
    ///                     <versions>
    ///                         <version number="2012">
    ///                             <scannerlocations>
    ///                                 <scannerlocation directory = "blaat"/>
    ///                                 <scannerlocation directory = "blaat2"/>
    ///                             </scannerlocations>
    ///                         </version>
    ///                         <version number="2013">
    ///                             <scannerlocations>
    ///                                 <scannerlocation directory = "blaat3"/>
    ///                                 <scannerlocation directory = "blaat4"/>
    ///                                 <scannerlocation directory = "blaat5"/>
    ///                             </scannerlocations>
    ///                         </version>
    ///                     </versions>
    ///                 </product>
    ///             </products>
    ///         </packagemanager>
    /// ]]>
    /// 
    /// this is an example of how to extend the settings to configure allowed versions/scanner locations
    /// per product for each product that the Package Manager needs to know about.
    /// </summary>
    public class PluginConfigurationSection : ConfigurationSection
    {
        /// <summary>
        /// Binds the &lt;products&gt; child element. IsDefaultCollection is false, so product
        /// entries must sit inside an explicit &lt;products&gt; wrapper rather than directly under
        /// the section element.
        /// </summary>
        [ConfigurationProperty("products", IsDefaultCollection = false)]
        [ConfigurationCollection(typeof(ProductConfigElement), AddItemName = "product")]
        public ProductsCollection Products
        {
            get { return (ProductsCollection)this["products"]; }
        }
    }

    /// <summary>
    /// Holds the &lt;product&gt; entries of the section. Each entry is keyed by its name attribute,
    /// so two products with the same name collide as duplicate keys instead of both being kept.
    /// </summary>
    public class ProductsCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// Called by the configuration system for each child element it reads, so this decides
        /// which element type the entries are parsed into.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new ProductConfigElement();
        }

        /// <summary>
        /// The returned name is the identity of the entry within the collection, used for lookups
        /// and for detecting duplicates.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ProductConfigElement)element).Name;
        }
    }

    /// <summary>
    /// Holds the &lt;version&gt; entries of one product, keyed by each entry's Name, so a version
    /// can appear only once per product.
    /// </summary>
    public class ProductVersionsCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new ProductVersionConfigElement();
        }

        /// <summary>
        /// The key must match what the &lt;version&gt; element declares as its identifier; a
        /// duplicate key within one product is treated as the same entry.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ProductVersionConfigElement)element).Name;
        }
    }
}
