using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Core.XmlProcessor
{
    /// <summary>
    /// Reads and writes descripGrp records: a descrip with its type and value, the field's own
    /// transacGrp history and nested descripGrp sub-fields.
    /// </summary>
    internal static class EntryFieldXmlProcessor
    {
        /// <summary>
        /// Expects to be called on a descripGrp start tag and stops at its end tag, leaving the
        /// reader there for the caller's loop. Nested descripGrp elements become sub-fields.
        /// </summary>
        public static EntryFieldEntity GetFieldEntity(XmlReader reader)
        {
            EntryFieldEntity fieldEntity = new EntryFieldEntity();
            fieldEntity.IsDeleted = reader.GetAttribute("delete") == "true";

            if (reader.IsEmptyElement)
            {
                return fieldEntity;
            }

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (reader.Name)
                        {
                            case "descrip":
                                ReadDescrip(reader, fieldEntity);
                                break;
                            case "transacGrp":
                                fieldEntity.Transactions.Add(EntryTransactionXmlProcessor.GetTransactionEntity(reader));
                                break;
                            case "descripGrp":
                                fieldEntity.Fields.Add(GetFieldEntity(reader));
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.Name == "descripGrp")
                        {
                            return fieldEntity;
                        }
                        break;
                }
            }
            return fieldEntity;
        }

        /// <summary>
        /// The value keeps the descrip's inner markup as it stands (text escaped, xref elements
        /// kept), e.g. "a &amp;amp; b &lt;xref Tlink="English:term"&gt;term&lt;/xref&gt;"; each xref
        /// also becomes a reference. The sub-reader leaves the main reader on the descrip's end tag.
        /// </summary>
        private static void ReadDescrip(XmlReader reader, EntryFieldEntity fieldEntity)
        {
            fieldEntity.Name = reader.GetAttribute("type");
            int multimediaId;
            if (int.TryParse(reader.GetAttribute("multimedia"), out multimediaId))
            {
                fieldEntity.MultimediaId = multimediaId;
            }

            XElement descrip;
            using (XmlReader subtree = reader.ReadSubtree())
            {
                descrip = XElement.Load(subtree, LoadOptions.PreserveWhitespace);
            }

            fieldEntity.Value = string.Concat(descrip.Nodes().Select(node => node.ToString(SaveOptions.DisableFormatting)));
            foreach (XElement xref in descrip.Elements("xref"))
            {
                EntryFieldsReference reference = GetReference(xref);
                if (reference != null)
                {
                    fieldEntity.References.Add(reference);
                }
            }
        }

        /// <summary>
        /// A Tlink holds "index:term", split at the first colon into language and value; Clink and
        /// Ulink hold the target as it is. An xref with none of the three gives null.
        /// </summary>
        private static EntryFieldsReference GetReference(XElement xref)
        {
            XAttribute tlink = xref.Attribute("Tlink");
            if (tlink != null)
            {
                int colon = tlink.Value.IndexOf(':');
                return new EntryFieldsReference
                {
                    Type = ReferenceType.Tlink,
                    Language = colon < 0 ? string.Empty : tlink.Value.Substring(0, colon),
                    Value = colon < 0 ? tlink.Value : tlink.Value.Substring(colon + 1)
                };
            }
            XAttribute clink = xref.Attribute("Clink");
            if (clink != null)
            {
                return new EntryFieldsReference { Type = ReferenceType.Clink, Value = clink.Value };
            }
            XAttribute ulink = xref.Attribute("Ulink");
            if (ulink != null)
            {
                return new EntryFieldsReference { Type = ReferenceType.Ulink, Value = ulink.Value };
            }
            return null;
        }

        internal static void WriteFields(this XmlWriter writer, IEnumerable<EntryFieldEntity> fields)
        {
            foreach (EntryFieldEntity field in fields)
            {
                writer.WriteField(field);
            }
        }

        /// <summary>
        /// The value is written as markup, the way it is read, so it must be a well-formed
        /// fragment; references are already part of it.
        /// </summary>
        internal static void WriteField(this XmlWriter writer, EntryFieldEntity field)
        {
            writer.WriteStartElement("descripGrp");
            if (field.IsDeleted)
            {
                writer.WriteAttributeString("delete", "true");
            }
            writer.WriteStartElement("descrip");
            writer.WriteAttributeString("type", field.Name);
            if (field.MultimediaId != 0)
            {
                writer.WriteAttributeString("multimedia", field.MultimediaId.ToString());
            }
            writer.WriteRaw(field.Value ?? string.Empty);
            writer.WriteEndElement();
            writer.WriteTransactions(field.Transactions);
            if (field.Fields != null)
            {
                writer.WriteFields(field.Fields);
            }
            writer.WriteEndElement();
        }
    }
}
