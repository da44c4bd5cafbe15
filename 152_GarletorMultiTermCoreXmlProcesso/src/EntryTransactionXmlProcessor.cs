/*
 * Converts transaction groups between XML and entities. The reader consumes one transacGrp from
 * the shared XmlReader and maps the transac type attribute, its text as the name, and the date.
 * The writer emits the same element shape. Edited modification transactions are written with the
 * current user name and local time in place of their stored values. AddTransactionEntity creates a
 * transaction stamped the same way, choosing its type by whether an origination already exists.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Core.XmlProcessor
{
    internal static class EntryTransactionXmlProcessor
    {
        public static EntryTransactionEntity GetTransactionEntity(XmlReader reader)
        {
            EntryTransactionEntity transactionEntity = new EntryTransactionEntity();

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element: // The node is an Element.
                        switch (reader.Name)
                        {
                            case "transac":
                                // Takes the first attribute as the type. Only "origination" and
                                // "modification" set Type; any other value leaves the entity's
                                // default.
                                reader.MoveToAttribute(0);
                                switch (reader.Value)
                                {
                                    case "origination":
                                        transactionEntity.Type = TransactionType.Origination;
                                        break;
                                    case "modification":
                                        transactionEntity.Type = TransactionType.Modification;
                                        break;
                                }
                                // Moves past the attribute to the following node, the transac
                                // text, which becomes the Name.
                                reader.Read();
                                transactionEntity.Name = reader.Value;
                                break;
                            case "date":
                                reader.Read();
                                // A date that fails to parse under the current culture becomes
                                // DateTime.MinValue instead of throwing.
                                transactionEntity.Date = DateTime.TryParse(reader.Value, out DateTime importedDate) ? importedDate : DateTime.MinValue;
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.Name == "transacGrp")
                        {
                            // Returns with the reader on the closing transacGrp, so the caller's
                            // loop continues with the next node.
                            return transactionEntity;
                        }
                        break;
                }
            }
            // Reached only when input ends without a closing transacGrp; the partly filled entity
            // is returned.
            return transactionEntity;
        }

        internal static void WriteTransactions(this XmlWriter writer, List<EntryTransactionEntity> transactions)
        {
            foreach (EntryTransactionEntity transaction in transactions)
            {
                writer.WriteTransaction(transaction);
            }
        }

        internal static void WriteTransaction(this XmlWriter writer, EntryTransactionEntity transaction)
        {
            writer.WriteStartElement("transacGrp");
            writer.WriteStartElement("transac");
            // Lowercases the enum name, so Origination is written as "origination", the same text
            // the reader matches.
            writer.WriteAttributeString("type", transaction.Type.ToString().ToLower());
            writer.WriteTransactionName(transaction);
            writer.WriteEndElement();
            writer.WriteStartElement("date");
            writer.WriteTransactionDate(transaction);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        internal static void WriteTransactionName(this XmlWriter writer, EntryTransactionEntity transaction)
        {
            // Only edited modifications are restamped; originations and unedited modifications
            // keep the name they were read with.
            if (transaction.Type == TransactionType.Modification && transaction.IsEdited)
            {
                writer.WriteString(System.Environment.UserName);
            }
            else
            {
                writer.WriteString(transaction.Name);
            }
        }

        internal static void WriteTransactionDate(this XmlWriter writer, EntryTransactionEntity transaction)
        {
            DateTime transactionDate = transaction.Type == TransactionType.Modification && transaction.IsEdited ?
                DateTime.UtcNow.ToLocalTime() : transaction.Date;

            // Uses an invariant, fixed pattern to whole seconds with no offset, so output does not
            // depend on the machine's culture.
            writer.WriteString(transactionDate.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
        }

        internal static EntryTransactionEntity AddTransactionEntity(List<EntryTransactionEntity> transactions)
        {
            EntryTransactionEntity entry = new EntryTransactionEntity
            {
                Name = System.Environment.UserName,
                Date = DateTime.UtcNow.ToLocalTime()
            };
            // If any origination already exists, the new entry becomes a modification; otherwise
            // it becomes the origination.
            if (transactions.Exists(trabsaction => trabsaction.Type == TransactionType.Origination))
            {
                entry.Type = TransactionType.Modification;
            }
            else
            {
                entry.Type = TransactionType.Origination;
            }

            return entry;
        }
    }
}
