/*
 * Keeps a termbase entry as an XML string and edits it by loading it into an XmlDocument, changing
 * it and writing OuterXml back to Content. EntryClass is read from the entry's entryClass system
 * element. AddEntryIndex adds a language group and a term only where no matching one exists, and
 * asks MtCommon for the locale of a new language.
 */
using System.Xml;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Termbase
{
    public class ServerBasedEntryContent : IEntryContent
    {
        private int _entryClass;
        #region IEntryContent Members
        public string Content { get; set; }
        public MtCommon MtCommon { get; set; }
        /// <summary>
        /// Empty Content gives 0. A non-numeric entryClass node gives 0 and overwrites the field. A
        /// missing node returns the last value that was set.
        /// </summary>
        public int EntryClass
        {
            get
            {
                if (string.IsNullOrEmpty(Content))
                {
                    return 0;
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(Content);
                var xmlNode = xmlDoc.SelectSingleNode("/conceptGrp/system[@type='entryClass']");
                if (xmlNode != null)
                {
                    int result;
                    if (int.TryParse(xmlNode.InnerText, out result))
                    {
                        _entryClass = result;
                    }
                    else
                    {
                        _entryClass = 0;
                    }
                }
                return _entryClass;
            }
            set
            {
                _entryClass = value;
            }
        }
        #endregion
        # region Custom Functions

        public void AddEntryIndex(string indexName, string term)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(Content);
            XmlElement root = xmlDoc.DocumentElement;

            //add language grp
            string xPath = "//languageGrp[language[@type=" + ToXPathLiteral(indexName) + "]]";
            // The search covers the whole document, but a new group is appended directly under the
            // root.
            XmlNode langGrp = xmlDoc.SelectSingleNode(xPath);
            if (langGrp == null)
            {
                langGrp = xmlDoc.CreateElement("languageGrp");
                XmlElement language = xmlDoc.CreateElement("language");
                string localeName = MtCommon.GetIndexLocale(indexName);
                language.SetAttribute("type", indexName);
                language.SetAttribute("lang", localeName);
                langGrp.AppendChild(language);
                root.AppendChild(langGrp);
            }

            //add term grp
            xPath = "termGrp[term=" + ToXPathLiteral(term) + "]";
            // The relative path checks only the direct termGrp children of this language group, so
            // repeated calls with the same term still leave a single termGrp.
            var termGrp = langGrp.SelectSingleNode(xPath);
            if (termGrp == null)
            {
                termGrp = xmlDoc.CreateElement("termGrp");
                XmlElement termElement = xmlDoc.CreateElement("term");
                termElement.InnerText = term;
                termGrp.AppendChild(termElement);
                langGrp.AppendChild(termGrp);
            }
            // Content is rewritten even when nothing was added.
            Content = xmlDoc.OuterXml;
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// For "ab" this gives 'ab' and for "it's" it gives "it's". For a'b"c it gives
        /// concat('a',"'",'b"c'), because no single quote style can hold both characters.
        /// </summary>
        private static string ToXPathLiteral(string value)
        {
            if (value == null)
            {
                return "''";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
        #endregion
    }
}
