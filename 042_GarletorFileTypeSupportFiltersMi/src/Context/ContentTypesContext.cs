using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// The package's [Content_Types].xml: where the parts of a given content type are. Paths are
    /// relative to the package root, without the leading slash of the part name, so they can be
    /// combined with the folder the package was extracted to; null when the package has no such
    /// part.
    /// </summary>
    internal class ContentTypesContext
    {
        private const string CorePropertiesContentType = "application/vnd.openxmlformats-package.core-properties+xml";
        private const string ExtendedPropertiesContentType = "application/vnd.openxmlformats-officedocument.extended-properties+xml";
        private const string CustomPropertiesContentType = "application/vnd.openxmlformats-officedocument.custom-properties+xml";
        private const string FontTableContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.fontTable+xml";
        private const string SettingsContentType = "application/vnd.openxmlformats-officedocument.wordprocessingml.settings+xml";
        private const string ThemeContentType = "application/vnd.openxmlformats-officedocument.theme+xml";
        private const string CustomXmlPropertiesContentType = "application/vnd.openxmlformats-officedocument.customXmlProperties+xml";

        private readonly List<KeyValuePair<string, string>> _overrides = new List<KeyValuePair<string, string>>();

        public virtual void SetContentTypesXml(XDocument contentTypesXml)
        {
            _overrides.Clear();
            if (contentTypesXml?.Root == null)
            {
                return;
            }

            foreach (var overrideElement in contentTypesXml.Root.Elements().Where(e => e.Name.LocalName == "Override"))
            {
                var partName = (string)overrideElement.Attribute("PartName");
                var contentType = (string)overrideElement.Attribute("ContentType");
                if (!string.IsNullOrEmpty(partName) && !string.IsNullOrEmpty(contentType))
                {
                    _overrides.Add(new KeyValuePair<string, string>(contentType, partName.TrimStart('/')));
                }
            }
        }

        public virtual string GetCorePropertiesFileRelativePath() => GetFirstPartOf(CorePropertiesContentType);

        public virtual string GetExtendedPropertiesFileRelativePath() => GetFirstPartOf(ExtendedPropertiesContentType);

        public virtual string GetCustomPropertiesFileRelativePath() => GetFirstPartOf(CustomPropertiesContentType);

        public virtual string GetFontTableFileRelativePath() => GetFirstPartOf(FontTableContentType);

        public virtual string GetSettingsFileRelativePath() => GetFirstPartOf(SettingsContentType);

        /// <summary>
        /// The document's theme: a package may also hold themes of its charts or diagrams, so the
        /// one in the word folder is preferred.
        /// </summary>
        public virtual string GetThemeFileRelativePath()
        {
            var themes = GetPartsOf(ThemeContentType).ToList();
            return themes.FirstOrDefault(path => path.StartsWith("word/", StringComparison.OrdinalIgnoreCase)) ?? themes.FirstOrDefault();
        }

        public virtual IEnumerable<string> GetCustomXmlItemPropsFilesRelativePaths() => GetPartsOf(CustomXmlPropertiesContentType).ToList();

        private string GetFirstPartOf(string contentType) => GetPartsOf(contentType).FirstOrDefault();

        private IEnumerable<string> GetPartsOf(string contentType)
        {
            return _overrides.Where(o => string.Equals(o.Key, contentType, StringComparison.OrdinalIgnoreCase)).Select(o => o.Value);
        }
    }
}
