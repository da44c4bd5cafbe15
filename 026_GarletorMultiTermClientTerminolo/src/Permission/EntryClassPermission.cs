/*
 * Builds entry-class permission objects from an XML document, one for each entryClass element
 * found anywhere in it. The id and the default flag come from attributes, while name, read and
 * write come from child elements.
 */
using System.Collections.Generic;
using System.Xml;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Permission
{
    internal class EntryClassPermission : IEntryClassPermission
    {
        public int Id { get; set; }
        public bool IsDefault { get; set; }
        public string Name { get; set; }
        public bool Read { get; set; }
        public bool Write { get; set; }

        /// <summary>
        /// Returns an empty list when the document has no entryClass elements. A missing id
        /// attribute, a missing child element or a non-integer id makes the parse throw rather than
        /// skip that entry.
        /// </summary>
        internal static List<IEntryClassPermission> FromXmlDocument(XmlDocument doc)
        {
            List<IEntryClassPermission> retVal = new List<IEntryClassPermission>();

            XmlNodeList entryClassesNodes = doc.GetElementsByTagName(XML_EntryClass_TagName);
            foreach (XmlNode entryClassNode in entryClassesNodes)
            {
                EntryClassPermission entryClassPermission = new EntryClassPermission();
                entryClassPermission.Id = int.Parse(entryClassNode.Attributes[XML_AttributeName_Id].Value);
                // Only the presence of the default attribute matters; its value is never read.
                entryClassPermission.IsDefault = entryClassNode.Attributes[XML_AttributeName_Default] != null;
                entryClassPermission.Name = entryClassNode.SelectSingleNode(XML_AttributeName_Name).InnerText;
                // Read and Write are true only for the exact text 1, so any other text, such as
                // true, gives false.
                entryClassPermission.Read = entryClassNode.SelectSingleNode(XML_AttributeName_Read).InnerText == "1";
                entryClassPermission.Write = entryClassNode.SelectSingleNode(XML_AttributeName_Write).InnerText == "1";

                retVal.Add(entryClassPermission);
            }

            return retVal;
        }

        private static readonly string XML_EntryClass_TagName = "entryClass";
        private static readonly string XML_AttributeName_Id = "id";
        private static readonly string XML_AttributeName_Default = "default";
        private static readonly string XML_AttributeName_Name = "name";
        private static readonly string XML_AttributeName_Read = "read";
        private static readonly string XML_AttributeName_Write = "write";
    }
}
