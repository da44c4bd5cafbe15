using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Core.XmlProcessor
{
    /// <summary>
    /// Reads and writes whole entries: a conceptGrp with its concept id, entry class, history,
    /// entry-level fields and one languageGrp per index. Termbases store and filter entries in a
    /// compressed form, in which each element name is shortened (conceptGrp becomes cG, termGrp
    /// tG, language l, ...); CompressEntryXml and DecompressEntryXml turn one form into the other.
    /// </summary>
    public static class EntryXmlProcessor
    {
        private static readonly Dictionary<string, string> CompressedNames = new Dictionary<string, string>
        {
            { "conceptGrp", "cG" },
            { "concept", "c" },
            { "system", "s" },
            { "languageGrp", "lG" },
            { "language", "l" },
            { "termGrp", "tG" },
            { "term", "t" },
            { "descripGrp", "dG" },
            { "descrip", "d" },
            { "transacGrp", "trG" },
            { "transac", "tr" },
            { "date", "dt" },
            { "xref", "x" }
        };

        private static readonly Dictionary<string, string> DecompressedNames =
            CompressedNames.ToDictionary(pair => pair.Value, pair => pair.Key);

        /// <summary>
        /// Null or empty XML, or XML whose root is not a conceptGrp, gives null; malformed XML
        /// throws.
        /// </summary>
        public static EntryEntity GetEntryEntity(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            using (XmlReader reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                if (reader.MoveToContent() != XmlNodeType.Element || reader.Name != "conceptGrp")
                {
                    return null;
                }

                EntryEntity entryEntity = new EntryEntity();
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    switch (reader.Name)
                    {
                        case "concept":
                            reader.Read();
                            int id;
                            if (int.TryParse(reader.Value, out id))
                            {
                                entryEntity.Id = id;
                            }
                            break;
                        case "system":
                            if (reader.GetAttribute("type") == "entryClass")
                            {
                                reader.Read();
                                int entryClass;
                                if (int.TryParse(reader.Value, out entryClass))
                                {
                                    entryEntity.EntryClass = entryClass;
                                }
                            }
                            break;
                        case "transacGrp":
                            entryEntity.Transactions.Add(EntryTransactionXmlProcessor.GetTransactionEntity(reader));
                            break;
                        case "descripGrp":
                            entryEntity.Fields.Add(EntryFieldXmlProcessor.GetFieldEntity(reader));
                            break;
                        case "languageGrp":
                            entryEntity.Indexes.Add(GetIndexEntity(reader));
                            break;
                    }
                }
                return entryEntity;
            }
        }

        /// <summary>
        /// Expects the reader on a languageGrp start tag and leaves it on the matching end tag. The
        /// language element gives the index label (type) and locale (lang).
        /// </summary>
        private static EntryIndexEntity GetIndexEntity(XmlReader reader)
        {
            EntryIndexEntity indexEntity = new EntryIndexEntity();
            indexEntity.IsDeleted = reader.GetAttribute("delete") == "true";

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (reader.Name)
                        {
                            case "language":
                                indexEntity.Label = reader.GetAttribute("type");
                                indexEntity.Locale = reader.GetAttribute("lang");
                                break;
                            case "descripGrp":
                                indexEntity.Fields.Add(EntryFieldXmlProcessor.GetFieldEntity(reader));
                                break;
                            case "termGrp":
                                indexEntity.Terms.Add(EntryTermXmlProcessor.GetTermEntity(reader));
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.Name == "languageGrp")
                        {
                            return indexEntity;
                        }
                        break;
                }
            }
            return indexEntity;
        }

        /// <summary>
        /// Writes the entry in the order it is read: concept id (only when positive, so a new entry
        /// gets its id from the termbase), entry class, history, fields, then the indexes. No XML
        /// declaration is written.
        /// </summary>
        public static string ToXml(EntryEntity entry)
        {
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("conceptGrp");
                if (entry.Id > 0)
                {
                    writer.WriteElementString("concept", entry.Id.ToString());
                }
                if (entry.EntryClass != 0)
                {
                    writer.WriteStartElement("system");
                    writer.WriteAttributeString("type", "entryClass");
                    writer.WriteString(entry.EntryClass.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteTransactions(entry.Transactions);
                writer.WriteFields(entry.Fields);
                foreach (EntryIndexEntity index in entry.Indexes)
                {
                    writer.WriteStartElement("languageGrp");
                    if (index.IsDeleted)
                    {
                        writer.WriteAttributeString("delete", "true");
                    }
                    writer.WriteStartElement("language");
                    writer.WriteAttributeString("type", index.Label);
                    writer.WriteAttributeString("lang", index.Locale);
                    writer.WriteEndElement();
                    writer.WriteFields(index.Fields);
                    writer.WriteTerms(index.Terms);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        /// <summary>
        /// Gives each known element its short name; attributes, text and unknown elements stay as
        /// they are, so compressing compressed XML changes nothing. Null or empty XML is returned
        /// unchanged.
        /// </summary>
        public static string CompressEntryXml(string xml)
        {
            return Rename(xml, CompressedNames);
        }

        /// <summary>
        /// The reverse of CompressEntryXml; XML that is not compressed comes back unchanged.
        /// </summary>
        public static string DecompressEntryXml(string xml)
        {
            return Rename(xml, DecompressedNames);
        }

        private static string Rename(string xml, Dictionary<string, string> names)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return xml;
            }

            XElement root = XElement.Parse(xml, LoadOptions.PreserveWhitespace);
            foreach (XElement element in root.DescendantsAndSelf())
            {
                string name;
                if (element.Name.Namespace == XNamespace.None && names.TryGetValue(element.Name.LocalName, out name))
                {
                    element.Name = name;
                }
            }
            return root.ToString(SaveOptions.DisableFormatting);
        }
    }
}
