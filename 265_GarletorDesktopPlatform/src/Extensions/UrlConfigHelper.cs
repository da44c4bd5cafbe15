/*
 * Loads an XML file of URLs, located relative to the application's startup folder, and looks up a
 * named URL, preferring the entry for the current UI language. LoadConfigurationSection must run
 * before GetCurrentCultureUrl, which reads the loaded document.
 */
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Garletor.Desktop.Platform.Extensions
{
    public class UrlConfigHelper
    {
    
        #region Private Const Data

        private const string _urlPath = "UrlsConfig//Url";
        private const string _culturePath = ".//CultureUrl";
        private const string _id = "[@id='{0}']";
        private const string _attributeValue = "value";

        #endregion

        #region Private Members

        private XmlDocument _xmlDocument;

        #endregion
        #region Public Members

        public void LoadConfigurationSection(string configurationUrlPath)
        {
            string configurationFullPath = Path.Combine(Application.StartupPath, configurationUrlPath);
            _xmlDocument = new XmlDocument();
            // With a null resolver, external resources referenced by the file are not resolved
            // while loading.
            _xmlDocument.XmlResolver = null;
            _xmlDocument.Load(configurationFullPath);
        }

        public string GetCurrentCultureUrl(string urlName)
        {
            string urlValue = string.Empty;           
            string cultureCode = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;           
            string urlPath = string.Format(_urlPath + _id, urlName);
           
            XmlNode xmlNode = _xmlDocument.SelectSingleNode(urlPath);
            if (xmlNode != null)
            {
                string culturePath = string.Format(_culturePath + _id, cultureCode);
                XmlNode culture = xmlNode.SelectSingleNode(culturePath);               
                // Without a matching culture child, the Url node's own value attribute is used; an
                // unknown urlName returns an empty string.
                urlValue = culture == null ? xmlNode.Attributes[_attributeValue].Value : culture.Attributes[_attributeValue].Value;

            }
           
            return urlValue;
        }

        #endregion

    }
}
