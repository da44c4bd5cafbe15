using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Core.XmlProcessor
{
    /// <summary>
    /// Reads the termbase list a server returns: one termbase element per termbase, holding its
    /// name, description, physicalName, started and local values, e.g.
    /// &lt;termbases&gt;&lt;termbase&gt;&lt;name&gt;Law&lt;/name&gt;&lt;physicalName&gt;law01&lt;/physicalName&gt;&lt;started&gt;true&lt;/started&gt;&lt;/termbase&gt;&lt;/termbases&gt;.
    /// </summary>
    public static class TermbaseXmlProcessor
    {
        /// <summary>
        /// Null or empty XML gives an empty list. A missing physicalName falls back to the name;
        /// flags are true for "true" or "1" only.
        /// </summary>
        public static List<TermbaseEntity> GetTermbaseEntities(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return new List<TermbaseEntity>();
            }

            return XDocument.Parse(xml).Descendants("termbase").Select(termbase =>
            {
                string name = (string)termbase.Element("name") ?? string.Empty;
                return new TermbaseEntity(name,
                                          (string)termbase.Element("description") ?? string.Empty,
                                          (string)termbase.Element("physicalName") ?? name,
                                          IsTrue(termbase.Element("started")),
                                          IsTrue(termbase.Element("local")));
            }).ToList();
        }

        private static bool IsTrue(XElement element)
        {
            return element != null && (element.Value.Trim() == "1" || element.Value.Trim().ToLowerInvariant() == "true");
        }
    }
}
