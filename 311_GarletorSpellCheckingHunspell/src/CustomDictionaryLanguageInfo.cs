/*
 * Holds one language's custom dictionary entries as read from XML, with the isoCode attribute and
 * repeated dict elements mapping onto the properties. A missing or empty code means the set
 * applies to all languages. Initialise hands this object to each entry, so it should run after the
 * list is loaded.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;

namespace Garletor.SpellChecking.Hunspell
{
    public class CustomDictionaryLanguageInfo
    {
        private string _isoCode;
        
        public CustomDictionaryLanguageInfo()
        {
            CustomDictionaryList = new List<CustomDictionaryInfo>();
        }

        
        public void Initialise()
        {
            foreach (CustomDictionaryInfo c in CustomDictionaryList)
            {
                c.Initialise(this);
            }
        }

        [XmlAttribute(AttributeName = "isoCode")]
        public string IsoCode
        {
            get { return _isoCode; } 
            set
            {
                // Null and empty both become null, which IsAllLanguages reads as all languages;
                // other codes are lowercased, so "EN-GB" is stored as "en-gb".
                if (string.IsNullOrEmpty(value))
                {
                    _isoCode = null;
                    return;
                }

                _isoCode = value.ToLowerInvariant();
            }
        }

        [XmlElement("dict")]
        public List<CustomDictionaryInfo> CustomDictionaryList { get; set; }
        
        public bool IsAllLanguages { get { return _isoCode == null; } }

        public string LanguageDisplayName
        {
            get
            {
                if (IsAllLanguages)
                {
                    return StringResources.ConfigControl_AllLanguages;
                }

                // Waits on the async registry lookup; a null result gives the invalid-culture
                // message instead.
                Language language = Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode<LanguageBase>(
                    () => LanguageRegistryApi.Instance.CultureMetadataManager.GetLanguageAsync(IsoCode)));
                if (language != null)
                {
                    return language.DisplayName;
                }
                else
                {
                    return string.Format(StringResources.ConfigControl_InvalidCultureName, IsoCode);
                }
            }
        }
    }
}
