/*
 * Binds a configuration collection of "alternate" elements, each with required "lang" and "url"
 * attributes, as a map from language to URL. AlternateUrls is a BasicMap keyed by lang: the
 * configuration system creates entries through CreateNewElement and identifies them through
 * GetElementKey.
 */
using System.Configuration;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public class AlternateUrl : ConfigurationElement
    {
        [ConfigurationProperty("lang", IsKey = true, IsRequired = true)]
        public string Lang => this["lang"] as string;

        [ConfigurationProperty("url", IsKey = false, IsRequired = true)]
        public string Url => this["url"] as string;
    }

    public class AlternateUrls : ConfigurationElementCollection
    {
        public AlternateUrl this[int index]
        {
            get => BaseGet(index) as AlternateUrl;
            // Replaces in place: any element at the index is removed first, then the new one is
            // inserted at that position.
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        public void Add(AlternateUrl alternateUrl) => BaseAdd(alternateUrl);

        public void Clear() => BaseClear();

        protected override ConfigurationElement CreateNewElement()
        {
            return new AlternateUrl();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((AlternateUrl)element).Lang;
        }

        protected override string ElementName => "alternate";

        protected override bool IsElementName(string elementName)
        {
            // The comparison is case-sensitive, so only the exact name "alternate" is accepted.
            return !string.IsNullOrEmpty(elementName) && elementName == ElementName;
        }

        public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.BasicMap;
    }
}
