/*
 * Turns a termbase definition XML document into a TermbaseDefinitionEntity.
 * GetTermbaseDefinitionEntity first maps each field label in TerminologyFields to its Structure
 * element, because GetField looks up type, history and picklist values there. ReadLevel then walks
 * the Tree recursively and sorts field nodes into entry-, index- and term-level lists. Afterwards
 * the method builds the picklist map from the collected fields, pairs the Languages items into
 * indexes, keeps the Schema and Languages markup as raw strings, and reads the CaseSensitive and
 * IgnoreNonAlpha flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Garletor.MultiTerm.Core.Entities;

namespace Garletor.MultiTerm.Core.XmlProcessor
{
    /// <summary>
    /// Reads a termbase definition: the Tree of Node elements (NodeType 0 entry level, 1 field,
    /// 2 index level, 3 term level, each with TextChild, Mandatory and Multiply), the Languages
    /// list of ItemLocale/ItemText pairs and the TerminologyFields list that gives each field its
    /// Structure (Type, History, PicklistValue).
    /// </summary>
    public static class TermbaseDefinitionXmlProcessor
    {
        /// <summary>
        /// Compared with the trimmed NodeType text. ReadLevel skips a node with any other value,
        /// including the entry level's "0" or no NodeType at all, together with everything below
        /// it.
        /// </summary>
        private const string FieldNodeType = "1";
        private const string IndexLevelNodeType = "2";
        private const string TermLevelNodeType = "3";

        /// <summary>
        /// Fields holds the entry-level fields, then the index-level ones, then the term-level
        /// ones, each with its level and its sub-fields. Without a CaseSensitive element the
        /// termbase sorts case-insensitively; without an IgnoreNonAlpha element non-alphabetic
        /// characters are ignored.
        /// </summary>
        public static TermbaseDefinitionEntity GetTermbaseDefinitionEntity(string definitionXml)
        {
            // Malformed XML throws here, and nothing in this class catches it.
            XDocument definition = XDocument.Parse(definitionXml);

            // Keyed by label, and the first Node with a given TextChild wins; later duplicates are
            // ignored. The value is null when that Node has no Structure element, and GetField
            // treats that like an unknown label.
            Dictionary<string, XElement> structures = new Dictionary<string, XElement>();
            XElement terminologyFields = definition.Descendants("TerminologyFields").FirstOrDefault();
            if (terminologyFields != null)
            {
                foreach (XElement node in terminologyFields.Elements("Node"))
                {
                    string label = (string)node.Element("TextChild");
                    if (label != null && !structures.ContainsKey(label))
                    {
                        structures.Add(label, node.Element("Structure"));
                    }
                }
            }

            DefinitionFieldsEntity fields = new DefinitionFieldsEntity();
            XElement tree = definition.Descendants("Tree").FirstOrDefault();
            if (tree != null)
            {
                // Each direct Node of the Tree is read as entry level, whatever its NodeType. Its
                // index- and term-level fields are appended after its own entry fields, so with
                // several top nodes the entry, index, term order repeats for each node.
                foreach (XElement entryLevel in tree.Elements("Node"))
                {
                    DefinitionFieldsEntity indexFields = new DefinitionFieldsEntity { Level = FieldLevel.IndexLevel };
                    DefinitionFieldsEntity termFields = new DefinitionFieldsEntity { Level = FieldLevel.TermLevel };
                    ReadLevel(entryLevel, FieldLevel.EntryLevel, fields, indexFields, termFields, structures);
                    fields.AddRange(indexFields);
                    fields.AddRange(termFields);
                }
            }
            // The first field with a given picklist label sets the map entry, and its values are
            // copied into a new list.
            foreach (DefinitionFieldEntity field in fields.Flatten())
            {
                if (field.Type == FieldType.PickList && !fields.PickListMap.ContainsKey(field.Label))
                {
                    fields.PickListMap.Add(field.Label, field.PickListValues.ToList());
                }
            }

            List<DefinitionIndexEntity> indexes = new List<DefinitionIndexEntity>();
            XElement languages = definition.Descendants("Languages").FirstOrDefault();
            if (languages != null)
            {
                string locale = null;
                // An ItemText takes the latest ItemLocale before it. For example, ItemLocale en-US
                // followed by ItemText English gives the index English with locale en-US. An
                // ItemText before any ItemLocale gets a null locale, and other elements are
                // ignored.
                foreach (XElement item in languages.Elements())
                {
                    if (item.Name == "ItemLocale")
                    {
                        locale = item.Value;
                    }
                    else if (item.Name == "ItemText")
                    {
                        indexes.Add(new DefinitionIndexEntity(item.Value, locale));
                    }
                }
            }

            Dictionary<string, string> indexLocales = new Dictionary<string, string>();
            foreach (DefinitionIndexEntity index in indexes)
            {
                // Unlike the structure map, a repeated label keeps the last locale.
                indexLocales[index.Label] = index.Locale;
            }
            XElement schema = definition.Descendants("Schema").FirstOrDefault();
            // Schema and Languages are kept as unformatted markup, or as an empty string when the
            // element is absent.
            SchemaEntity schemaEntity = new SchemaEntity(schema == null ? string.Empty : schema.ToString(SaveOptions.DisableFormatting),
                                                         languages == null ? string.Empty : languages.ToString(SaveOptions.DisableFormatting),
                                                         indexLocales);

            // Only the first such element anywhere in the document counts. A present element with
            // empty or unrecognised text reads as false for both flags; only absence differs,
            // giving false for CaseSensitive and true for IgnoreNonAlpha.
            XElement caseSensitive = definition.Descendants("CaseSensitive").FirstOrDefault();
            XElement ignoreNonAlpha = definition.Descendants("IgnoreNonAlpha").FirstOrDefault();
            return new TermbaseDefinitionEntity(definitionXml, schemaEntity, fields, indexes)
            {
                CaseSensitive = caseSensitive != null && IsTrue(caseSensitive.Value),
                IgnoreNonAlpha = ignoreNonAlpha == null || IsTrue(ignoreNonAlpha.Value)
            };
        }

        /// <summary>
        /// Field nodes go into the list of the level they stand in; an index-level node below the
        /// entry level, and a term-level node below that, send their fields to the other lists.
        /// </summary>
        private static void ReadLevel(XElement levelNode, FieldLevel level, DefinitionFieldsEntity target,
                                      DefinitionFieldsEntity indexFields, DefinitionFieldsEntity termFields,
                                      Dictionary<string, XElement> structures)
        {
            // Reads only direct child Nodes; the children of a field node are left to GetField.
            foreach (XElement node in levelNode.Elements("Node"))
            {
                switch (((string)node.Element("NodeType") ?? string.Empty).Trim())
                {
                    case FieldNodeType:
                        target.Add(GetField(node, level, structures));
                        break;
                    case IndexLevelNodeType:
                        // The index-level list becomes the target while both lists are still
                        // passed on, so a term-level node nested here still sends its fields to
                        // termFields.
                        ReadLevel(node, FieldLevel.IndexLevel, indexFields, indexFields, termFields, structures);
                        break;
                    case TermLevelNodeType:
                        ReadLevel(node, FieldLevel.TermLevel, termFields, indexFields, termFields, structures);
                        break;
                }
            }
        }

        private static DefinitionFieldEntity GetField(XElement node, FieldLevel level, Dictionary<string, XElement> structures)
        {
            // A missing TextChild gives an empty label, which finds a structure only if one was
            // stored under an empty label.
            string label = (string)node.Element("TextChild") ?? string.Empty;
            XElement structure;
            structures.TryGetValue(label, out structure);
            // History counts as absent when the Structure or its History element is missing or
            // empty; the "F" test trims first, so " F " also gives false.
            string history = structure == null ? null : (string)structure.Element("History");

            DefinitionFieldEntity field = new DefinitionFieldEntity
            {
                Label = label,
                Level = level,
                Mandatory = IsTrue((string)node.Element("Mandatory")),
                Multiple = IsTrue((string)node.Element("Multiply")),
                Type = structure == null ? FieldType.Unknown : GetFieldType((string)structure.Element("Type")),
                // "F" is a field without history settings; longer values carry them.
                History = !string.IsNullOrEmpty(history) && history.Trim() != "F",
                PickListValues = structure == null
                    ? new List<string>()
                    : structure.Elements("PicklistValue").Select(value => value.Value).ToList()
            };

            // Sub-fields are the direct NodeType 1 children, each given the parent's level. The
            // list is left null rather than empty when there are none.
            DefinitionFieldsEntity subFields = new DefinitionFieldsEntity { Level = level };
            foreach (XElement child in node.Elements("Node"))
            {
                if (((string)child.Element("NodeType") ?? string.Empty).Trim() == FieldNodeType)
                {
                    subFields.Add(GetField(child, level, structures));
                }
            }
            field.DefinitionFieldsEntity = subFields.Count > 0 ? subFields : null;
            return field;
        }

        private static FieldType GetFieldType(string type)
        {
            // Matching ignores case and surrounding spaces, so " Multimedia File " gives
            // MultiMediaFile. Null or an unlisted name gives Unknown.
            switch ((type ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "text":
                    return FieldType.String;
                case "number":
                    return FieldType.Number;
                case "boolean":
                    return FieldType.Boolean;
                case "date":
                    return FieldType.DateTime;
                case "picklist":
                    return FieldType.PickList;
                case "multimedia file":
                    return FieldType.MultiMediaFile;
                default:
                    return FieldType.Unknown;
            }
        }

        private static bool IsTrue(string value)
        {
            // Accepts "1" or "true" in any case after trimming, such as " TRUE ". Null, empty, "0"
            // and "yes" give false.
            return value != null && (value.Trim() == "1" || string.Equals(value.Trim(), "true", StringComparison.OrdinalIgnoreCase));
        }
    }
}
