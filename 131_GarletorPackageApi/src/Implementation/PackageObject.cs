using System;
using System.Linq;
using System.Xml;
using Garletor.Core.Globalization;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// An object of the package description, over its Xml element: its ids, name, description and
    /// the custom settings callers keep on it.
    /// </summary>
    public abstract class PackageObject : IPackageObject
    {
        private readonly Xml.PackageObject _xml;

        internal PackageObject(Package package, Xml.PackageObject xml)
        {
            this.Package = package;
            _xml = xml;
        }

        /// <summary>
        /// The package the object belongs to.
        /// </summary>
        internal Package Package { get; }

        public Guid Guid
        {
            get { return _xml.Guid; }
        }

        public string ExternalId
        {
            get { return _xml.ExternalId; }
            set { _xml.ExternalId = value; }
        }

        public string Name
        {
            get { return _xml.Name; }
            set { _xml.Name = value; }
        }

        public string Description
        {
            get { return _xml.Description; }
            set { _xml.Description = value; }
        }

        /// <summary>
        /// The setting of that name; null when the object has none.
        /// </summary>
        public XmlElement GetCustomSetting(string settingName)
        {
            Xml.CustomSetting setting = _xml.CustomSettings.FirstOrDefault(s => s.Name == settingName);
            return setting == null ? null : setting.Value;
        }

        public string[] GetCustomSettingNames()
        {
            return _xml.CustomSettings.Select(s => s.Name).ToArray();
        }

        /// <summary>
        /// Replaces the setting of that name; a null setting removes it.
        /// </summary>
        public void SetCustomSetting(string settingName, XmlElement customSetting)
        {
            _xml.CustomSettings.RemoveAll(s => s.Name == settingName);
            if (customSetting != null)
            {
                _xml.CustomSettings.Add(new Xml.CustomSetting { Name = settingName, Value = customSetting });
            }
        }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// The language of a code kept in the description; null for none.
        /// </summary>
        internal static Language ToLanguage(string languageCode)
        {
            return string.IsNullOrEmpty(languageCode) ? null : new Language(languageCode);
        }

        internal static string ToLanguageCode(Language language)
        {
            return language == null ? null : language.IsoAbbreviation;
        }
    }
}
