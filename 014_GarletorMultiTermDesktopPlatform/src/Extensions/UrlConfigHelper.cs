using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Garletor.MultiTerm.Desktop.Platform.Extensions
{
    /// <summary>
    /// Helpers class to get url link which is suitable for the UI language.
    /// </summary>
    public class UrlConfigHelper
    {
        #region Fields
        /// <summary>
        /// Xml document contains url information.
        /// </summary>
        private XmlDocument _xmlDocument;

        /// <summary>
        /// Xpath expression to find specific url element.
        /// </summary>
        private const string _urlPath = "UrlsConfig//Url";

        /// <summary>
        /// Xpath expression to find specific culture url element.
        /// </summary>
        private const string _culturePath = "//CultureUrl";

        /// <summary>
        /// Format xpath expression to find specific url or culture url element.
        /// </summary>
        private const string _id = "[@id='{0}']";

        /// <summary>
        /// Name of the attribute that holds the url.
        /// </summary>
        private const string _attributeValue = "value";
        #endregion
        
        #region Public Methods

        /// <summary>
        /// Loads Url configuration xml document.
        /// </summary>
        /// <param name="configurationUrlPath">
        /// Url configuration xml document name.
        /// </param>
        public void LoadConfigurationSection(string configurationUrlPath)
        {
            // The file name is resolved against the folder that holds the executable.
            var configFilePath = System.IO.Path.Combine(Application.StartupPath, configurationUrlPath);
            _xmlDocument = new XmlDocument();
            // A null resolver stops external resources such as DTDs from being fetched while
            // loading.
            _xmlDocument.XmlResolver = null;
            _xmlDocument.Load(configFilePath);
        }

        /// <summary>
        /// Gets url based on the current culture.
        /// </summary>
        /// <param name="urlName">
        /// Url element name. 
        /// </param>
        /// <returns>
        /// Url string based on the current culture. 
        /// </returns>
        public string GetCurrentCultureUrl(string urlName)
        {
            // LoadConfigurationSection must run first. The result stays empty when no Url element
            // has the given id.
            var result = string.Empty;
            // Only the two-letter language code is used, so regional cultures of one language
            // share an entry; for example, fr-FR and fr-CA both look up "fr".
            var urlCulture = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // Create xpath expression to find the url element with the given id.
            var xpath = _urlPath + string.Format(_id, urlName); 
            // For urlName "Help", the expression is UrlsConfig//Url[@id='Help'].
            var urlNode = _xmlDocument.SelectSingleNode(xpath);
            if (urlNode != null)
            {
                // Find specific culture url.
                var cultureXpath = "." + _culturePath + string.Format(_id, urlCulture);
                var cultureNode = urlNode.SelectSingleNode(cultureXpath);

                // Get current culture url.
                // If there's no specified culture in configuration file, it will return the url element's own value.
                result = cultureNode == null ? urlNode.Attributes[_attributeValue].Value : cultureNode.Attributes[_attributeValue].Value;
            }

            return result;
        }

        #endregion
    }
}
