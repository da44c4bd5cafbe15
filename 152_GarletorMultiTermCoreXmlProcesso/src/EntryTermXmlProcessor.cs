/*
 * Reads one term group from an XML stream into an entity and writes entities back as termGrp
 * elements. Reading moves the shared reader forward. It takes the term text itself and hands each
 * transacGrp and descripGrp element to the transaction and field readers, which consume their own
 * subtrees. On the closing termGrp it pads the transaction list to at least two entries. Writing
 * emits optional delete and update attributes, then the term, transactions and fields in that
 * order.
 */
using System.Xml;

using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Core.XmlProcessor
{
    /// <summary>
    /// Handles the xml (de)seriaization for terms
    /// </summary>
    internal static class EntryTermXmlProcessor
    {
        public static EntryTermEntity GetTermEntity(XmlReader reader)
        {
            // Starts with an empty value, so a group with no term element still yields an entity.
            EntryTermEntity termEntity = new EntryTermEntity("");

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element: // The node is an Element.
                        switch (reader.Name)
                        {
                            case "term":
                                // Steps onto the child node so Value picks up the term text
                                // instead of the element's own empty value.
                                reader.Read();
                                termEntity.Value = reader.Value;
                                break;
                            case "transacGrp":
                                // The transaction reader advances the shared reader to its closing
                                // transacGrp, so this loop resumes after that group.
                                termEntity.Transactions.Add(EntryTransactionXmlProcessor.GetTransactionEntity(reader));
                                break;
                            case "descripGrp":
                                termEntity.Fields.Add(EntryFieldXmlProcessor.GetFieldEntity(reader));
                                break;
                        }                    
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.Name == "termGrp")
                        {
                            // Pads the list to two entries. With none, the first call adds an
                            // origination and the second adds a modification; with only an
                            // origination, one modification is added, stamped with the current
                            // user and time.
                            while (termEntity.Transactions.Count < 2)
                            {
                                termEntity.Transactions.Add(EntryTransactionXmlProcessor.AddTransactionEntity(termEntity.Transactions));
                            }
                            return termEntity;
                        }
                        break;
                }
            }
            // Reached only if input ends before a closing termGrp, in which case the entity is
            // returned without padding.
            return termEntity;
        }

        internal static void WriteTerms(this XmlWriter writer,System.Collections.Generic.IEnumerable<EntryTermEntity> terms)
        {
            foreach (EntryTermEntity term in terms)
            {
                writer.WriteTerm(term);
            }
        }

        internal static void WriteTerm(this XmlWriter writer, EntryTermEntity term)
        {
            writer.WriteStartElement("termGrp");
            if (term.IsDeleted)
            {
                writer.WriteAttributeString("delete", "true");
            }
            if (!string.IsNullOrEmpty(term.UpdatedTerm))
            {
                writer.WriteAttributeString("update", term.UpdatedTerm);
            }
            writer.WriteElementString("term", term.Value);
            writer.WriteTransactions(term.Transactions);
            writer.WriteFields(term.Fields);
            writer.WriteEndElement();
        }

    }
}
