using System;
using System.Xml;

namespace Garletor.MultiTerm.Convert.Utility
{
    public class MtfConcept
    {
        /// <summary>
        /// Gets the concept id.
        /// </summary>
        /// <param name="concept">The concept.</param>
        public static int GetConceptId(XmlElement concept)
        {
            // Reads the first child element named "concept"; if none exists this is null and the
            // next line throws.
            XmlElement conceptElement = concept["concept"];
            // Int32.Parse throws on empty, non-numeric or out-of-range text.
            return Int32.Parse(conceptElement.InnerText);
        }

        /// <summary>
        /// Gets the language list.
        /// </summary>
        /// <param name="data">The data.</param>
        public static XmlNodeList GetLanguageList(XmlElement data)
        {
            // Path is relative to data, so only language elements under its direct languageGrp
            // children match; no match gives an empty list.
            return data.SelectNodes("languageGrp/language");
        }
    }
}
