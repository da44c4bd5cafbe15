using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Permission
{
    /// <summary>
    /// The user's rights on one index (language) of a termbase.
    /// </summary>
    internal class IndexPermission : IIndexPermission
    {
        public string Label { get; set; }
        public bool Read { get; set; }
        public bool Write { get; set; }

        /// <summary>
        /// One permission for every index named in the languages the user may read or write
        /// (indexes/index/name elements), in the order they are first named: readable ones first.
        /// </summary>
        internal static List<IIndexPermission> FromXml(string readXml, string writeXml)
        {
            List<string> readable = GetIndexLabels(readXml);
            List<string> writable = GetIndexLabels(writeXml);

            return readable.Concat(writable).Distinct()
                .Select(label => new IndexPermission { Label = label, Read = readable.Contains(label), Write = writable.Contains(label) })
                .ToList<IIndexPermission>();
        }

        private static List<string> GetIndexLabels(string indexesXml)
        {
            if (string.IsNullOrEmpty(indexesXml))
            {
                return new List<string>();
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(indexesXml);
            return doc.SelectNodes(XML_IndexName_Path).Cast<XmlNode>().Select(node => node.InnerText).ToList();
        }

        private static readonly string XML_IndexName_Path = "/indexes/index/name";
    }
}
