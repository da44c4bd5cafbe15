using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Core.Logging;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.Terminology.TerminologyProvider.Core;
using ILanguage=Garletor.Terminology.TerminologyProvider.Core.ILanguage;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Termbase
{
    /// <summary>
    /// This implements the <see cref="ILanguage"/>  interface for MultiTerm Termbases
    /// </summary>
    internal class MultiTermLanguage : ILanguage
    {
        private static readonly log4net.ILog Log = GenericLogger.GetLogger(typeof(MultiTermLanguage));
        public string Name { get; private set; }
        public CultureCode Locale { get; private set; }

        /// <summary>
        /// Processes an 'indexes' XML node from a list termbase indexes request
        /// </summary>
        /// <param name="xmlIndexes">An xml string with the available indexes</param>
        /// <returns>A list of <see cref="ILanguage"/> objects</returns>
        public static List<ILanguage> FromXml( string xmlIndexes)
        {
            // Each name element under indexes/index becomes one language. The name element's
            // locale attribute is turned into a valid locale before it is wrapped.
            var indexReader = new StringReader( xmlIndexes);
            var doc = new XPathDocument( indexReader);
            XPathNavigator nav = doc.CreateNavigator();

            XPathNodeIterator it = nav.Select( "/indexes/index/name");
            var list = new List<ILanguage>();

            // If no index names are found, an empty list is returned rather than null.
            if( it.Count != 0)
            {
                while( it.MoveNext())
                {
                    XPathNavigator childNav = it.Current;
                    var newLang = new MultiTermLanguage { Name = childNav.Value };

                    // A missing locale attribute gives an empty string, which is passed to
                    // GetValidLocale as it stands.
                    var retVal = childNav.GetAttribute("locale", "");
                    newLang.Locale = new CultureCode(CultureUtilities.GetValidLocale(retVal));

                    list.Add( newLang);
                }
            }

            return list;
        }                
    }
}
