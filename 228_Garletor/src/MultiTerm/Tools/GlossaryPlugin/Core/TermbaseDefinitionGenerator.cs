/*
 * Builds a termbase definition XML from a list of field definitions by filling an embedded
 * template. CreateTermbaseDefinition stores the target document in _doc, which every private
 * helper edits in place. The steps run in a fixed order: attributes and languages first, then the
 * sample entries, then each non-ignored field into the object tree, terminology fields, schema and
 * full entry. Schema IDs are renumbered last. Field snippets come from separate embedded XML
 * resources, and each one is imported into _doc before insertion.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    public class TermbaseDefinitionGenerator
    {
        /// <summary>
        /// Set only by the two-argument CreateTermbaseDefinition; every private helper reads it, so
        /// none of them work before that call.
        /// </summary>
        private XmlDocument _doc;

        private string _definitionTemplateName = "TermbaseDefinitionTemplate.xdt";
        private string _snippetObjectName = "fieldSnippetObject.xml";
        private string _snippetSchemaName = "fieldSnippetSchema.xml";
        private string _snippetEntryName = "fieldSnippetEntry.xml";
        private string _snippetTerminologyFieldsName = "fieldSnippetTerminologyFields.xml";

        public Dictionary<string, string> Attributes { get; set; }

        public string CreateTermbaseDefinition(List<FieldDefinition> fields)
        {
            var doc = new XmlDocument();
            // GetTempFileName creates an empty file, which is deleted; its name plus the suffix
            // becomes the path of the saved definition.
            var definitionFile = Path.GetTempFileName();
            File.Delete(definitionFile);
            definitionFile += ".definition.xdt";

            CreateTermbaseDefinition(fields, doc);
            doc.Save(definitionFile);

            return definitionFile;
        }

        /// <summary>
        /// Order matters: InjectEntry must build the FullEntry language and term groups before
        /// InjectFieldsIntoEntries looks them up. ReNumberSchema must run after
        /// InjectFieldsIntoSchema so the inserted ElementType nodes receive IDs.
        /// </summary>
        public void CreateTermbaseDefinition(List<FieldDefinition> fields, XmlDocument doc)
        {
            _doc = doc;

            LoadDocFromTemplate(_definitionTemplateName, doc);

            InjectAttributes();
            InjectLanguagesNode(fields);
            InjectSchemaLanguages(fields);
            InjectEntry(fields, "EmptyEntry", false);
            InjectEntry(fields, "DummyEntry", true);
            InjectEntry(fields, "FullEntry", true);

            InjectFieldsIntoObject(fields);
            InjectFieldsIntoTerminologyFields(fields);
            InjectFieldsIntoSchema(fields);
            InjectFieldsIntoEntries(fields);
            ReNumberSchema();
        }

        private void InjectAttributes()
        {
            if (Attributes != null && Attributes.ContainsKey("copyright"))
            {
                var copyright = Attributes["copyright"];
                _doc.SelectSingleNode("//CopyrightText").InnerText = copyright;
            }
            if (Attributes != null && Attributes.ContainsKey("description"))
            {
                var description = Attributes["description"];
                _doc.SelectSingleNode("//TermbaseDescription").InnerText = description;
            }
        }

        private void InjectLanguagesNode(List<FieldDefinition> fields)
        {
            XmlNode languagesNode = _doc.SelectSingleNode("//Languages");
            // RemoveAll clears both the template's children and its attributes before the locale
            // and text pairs are rebuilt.
            languagesNode.RemoveAll();

            // Adds one ItemLocale/ItemText pair per non-ignored language field, in list order. For
            // example, fields English (en) and German (de) give en, English, de, German.
            foreach (FieldDefinition field in fields)
            {
                if (field.FieldType == FieldDefinition.tFieldType.Language && !field.Ignore)
                {
                    XmlNode locale = _doc.CreateElement("ItemLocale");
                    locale.InnerText = field.LanguageCode;
                    languagesNode.AppendChild(locale);

                    locale = _doc.CreateElement("ItemText");
                    locale.InnerText = MakeNameSafe(field.Name);
                    languagesNode.AppendChild(locale);
                }
            }
        }

        /// <summary>
        /// Builds two pipe-separated lists whose positions line up. The same two fields give
        /// "English|German" and "en|de". Only the names pass through MakeNameSafe.
        /// </summary>
        private void InjectSchemaLanguages(List<FieldDefinition> fields)
        {
            string languages = "";
            string locales = "";
            foreach (FieldDefinition field in fields)
            {
                if (field.FieldType == FieldDefinition.tFieldType.Language && !field.Ignore)
                {
                    if (languages != "")
                    {
                        languages += "|";
                    }
                    languages += MakeNameSafe(field.Name);

                    if (locales != "")
                    {
                        locales += "|";
                    }
                    locales += field.LanguageCode;
                }
            }
            (_doc.SelectSingleNode("//AttributeType[@type='languages']") as XmlElement).SetAttribute("values", languages);
            (_doc.SelectSingleNode("//AttributeType[@type='locales']") as XmlElement).SetAttribute("values", locales);
        }

        private void InjectEntry(List<FieldDefinition> fields, string groupName, bool synonyms)
        {
            var conceptGroup = _doc.SelectSingleNode("//" + groupName + "/conceptGrp");
            var languageGroups = conceptGroup.SelectNodes("languageGrp");
            // Existing language groups are removed from the last index down to the first.
            for (int i = languageGroups.Count - 1; i >= 0; i--)
            {
                conceptGroup.RemoveChild(languageGroups[i]);
            }

            foreach (FieldDefinition field in fields)
            {
                if (field.FieldType == FieldDefinition.tFieldType.Language && !field.Ignore)
                {
                    var languageGroup = conceptGroup.AppendChild(_doc.CreateElement("languageGrp"));

                    var childNode = languageGroup.AppendChild(_doc.CreateElement("language"));
                    (childNode as XmlElement).SetAttribute("type", MakeNameSafe(field.Name));
                    (childNode as XmlElement).SetAttribute("lang", field.LanguageCode);

                    childNode = languageGroup.AppendChild(_doc.CreateElement("termGrp"));
                    childNode = childNode.AppendChild(_doc.CreateElement("term"));

                    // With synonyms each language gets two termGrp elements holding sample text.
                    // Without them, as for EmptyEntry, a single empty term is left.
                    if (synonyms)
                    {
                        childNode.InnerText = "This is a term";

                        childNode = languageGroup.AppendChild(_doc.CreateElement("termGrp"));
                        childNode = childNode.AppendChild(_doc.CreateElement("term"));
                        childNode.InnerText = "This is a synonym";
                    }
                }
            }
        }

        /// <summary>
        /// Ignored fields are skipped, as they are for the schema, entries and terminology fields.
        /// </summary>
        private void InjectFieldsIntoObject(List<FieldDefinition> fields)
        {
            var snippetDoc = new XmlDocument();
            LoadDocFromTemplate(_snippetObjectName, snippetDoc);

            // Language fields fall through the switch and are not added here.
            foreach (FieldDefinition field in fields)
            {
                if (field.Ignore)
                {
                    continue;
                }

                switch (field.FieldType)
                {
                    case FieldDefinition.tFieldType.EntryField:
                        InjectFieldIntoObject(snippetDoc, field, "Entry level");
                        break;
                    case FieldDefinition.tFieldType.IndexField:
                        InjectFieldIntoObject(snippetDoc, field, "Index level");
                        break;
                    case FieldDefinition.tFieldType.TermField:
                        InjectFieldIntoObject(snippetDoc, field, "Term level");
                        break;
                }
            }
        }

        /// <summary>
        /// Each field is inserted directly after the description sibling, so later fields land
        /// ahead of earlier ones. Fields A then B end up as description, B, A.
        /// </summary>
        private void InjectFieldIntoObject(XmlDocument snippetDoc, FieldDefinition field, string levelName)
        {
            XmlNode fieldNode = GetSnippetNode(snippetDoc, field);
            XmlNode compNode = _doc.SelectSingleNode("//TextChild[text()='" + levelName + "']");
            XmlNode descriptionNode = compNode.ParentNode.SelectSingleNode("description");

            compNode.ParentNode.InsertAfter(fieldNode, descriptionNode);
        }

        private XmlNode GetSnippetNode(XmlDocument snippetDoc, FieldDefinition field)
        {
            var fieldName = field.Name;
            // ImportNode copies the snippet's first node into _doc so it can be inserted there; a
            // fresh copy is made for every field.
            XmlNode retNode = _doc.ImportNode(snippetDoc.FirstChild, true);
            retNode.SelectSingleNode("/TextChild").InnerText = fieldName;
            return retNode;
        }

        private void InjectFieldsIntoTerminologyFields(List<FieldDefinition> fields)
        {
            var snippetDoc = new XmlDocument();
            LoadDocFromTemplate(_snippetTerminologyFieldsName, snippetDoc);

            XmlNode definitionsNode = _doc.SelectSingleNode("//TerminologyFields");

            // Tracks names already written so that each name appears only once, and the first
            // occurrence wins. The name is recorded for any non-ignored field, including language
            // fields. A later entry, index or term field with the same name as a language field is
            // therefore skipped.
            List<string> names = new List<string>();

            foreach (FieldDefinition field in fields)
            {
                if (field.Ignore || names.Contains(field.Name))
                {
                    continue;
                }

                names.Add(field.Name);

                XmlNode fieldNode;

                switch (field.FieldType)
                {
                    case FieldDefinition.tFieldType.EntryField:
                    case FieldDefinition.tFieldType.IndexField:
                    case FieldDefinition.tFieldType.TermField:
                        fieldNode = GetSnippetNode(snippetDoc, field);
                        InjectFieldContentType(snippetDoc, fieldNode, field);
                        // Appended in list order, unlike the object and schema insertions, which
                        // reverse it.
                        definitionsNode.AppendChild(fieldNode);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the content kind to a type label, and text is the fallback. A picklist also gets
        /// one PicklistValue element per value, in list order.
        /// </summary>
        private void InjectFieldContentType(XmlDocument snippetDoc, XmlNode node, FieldDefinition field)
        {
            XmlNode typeNode = node.SelectSingleNode("/Structure/Type");
            switch (field.FieldContent)
            {
                case FieldDefinition.tFieldContent.Bool:
                    typeNode.InnerText = "Boolean";
                    break;
                case FieldDefinition.tFieldContent.Date:
                    typeNode.InnerText = "Date";
                    break;
                case FieldDefinition.tFieldContent.Media:
                    typeNode.InnerText = "Multimedia File";
                    break;
                case FieldDefinition.tFieldContent.Number:
                    typeNode.InnerText = "Number";
                    break;
                case FieldDefinition.tFieldContent.Picklist:
                    typeNode.InnerText = "Picklist";
                    XmlNode structureNode = node.SelectSingleNode("/Structure");
                    foreach (string picklistValue in field.PicklistValues)
                    {
                        XmlNode pv = _doc.CreateElement("PicklistValue");
                        pv.InnerText = picklistValue;
                        structureNode.AppendChild(pv);
                    }
                    break;
                default:
                    typeNode.InnerText = "Text";
                    break;
            }
        }

        private void InjectFieldsIntoSchema(List<FieldDefinition> fields)
        {
            var snippetDoc = new XmlDocument();
            LoadDocFromTemplate(_snippetSchemaName, snippetDoc);

            foreach (FieldDefinition field in fields)
            {
                if (field.Ignore)
                {
                    continue;
                }

                switch (field.FieldType)
                {
                    case FieldDefinition.tFieldType.EntryField:
                        InjectFieldIntoSchema(snippetDoc, field, "conceptGrp");
                        break;
                    case FieldDefinition.tFieldType.IndexField:
                        InjectFieldIntoSchema(snippetDoc, field, "languageGrp");
                        break;
                    case FieldDefinition.tFieldType.TermField:
                        InjectFieldIntoSchema(snippetDoc, field, "termGrp");
                        break;
                }
            }
        }

        private void InjectFieldIntoSchema(XmlDocument snippetDoc, FieldDefinition field, string levelName)
        {
            XmlNode fieldNode = GetSchemaSnippetNode(snippetDoc, field);
            XmlNode parentNode = _doc.SelectSingleNode("//ElementType[@name='" + levelName + "']");
            // Index fields go after the language ElementType; entry and term fields go after
            // transacGrp. Repeated inserts after the same node reverse field order, as in the
            // object tree.
            string compType = (levelName == "languageGrp") ? "language" : "transacGrp";
            XmlNode compNode = parentNode.SelectSingleNode("ElementType[@name='" + compType + "']");

            parentNode.InsertAfter(fieldNode, compNode);
        }

        private XmlNode GetSchemaSnippetNode(XmlDocument snippetDoc, FieldDefinition field)
        {
            XmlNode retNode = _doc.ImportNode(snippetDoc.FirstChild, true);

            XmlNode attr = retNode.SelectSingleNode("ElementType/AttributeType");
            // The snippet's AttributeType values become the field name.
            attr.Attributes["values"].Value = field.Name;

            XmlNode elementTypeNode = retNode.SelectSingleNode("ElementType");
            switch (field.FieldContent)
            {
                case FieldDefinition.tFieldContent.Bool:
                    elementTypeNode.Attributes["type"].Value = "boolean";
                    break;
                case FieldDefinition.tFieldContent.Date:
                    elementTypeNode.Attributes["type"].Value = "date";
                    break;
                case FieldDefinition.tFieldContent.Media:
                    elementTypeNode.Attributes["type"].Value = "file";
                    break;
                case FieldDefinition.tFieldContent.Number:
                    // Numbers are declared as ui4, an unsigned 4-byte integer type.
                    elementTypeNode.Attributes["type"].Value = "ui4";
                    break;
                case FieldDefinition.tFieldContent.Picklist:
                    elementTypeNode.Attributes["type"].Value = "enumeration";
                    // The attribute is created from _doc because the imported node now belongs to
                    // _doc. For values ["High","Low"] the result is "High|Low".
                    XmlAttribute childAttr = _doc.CreateAttribute("values");
                    childAttr.Value = String.Join("|", field.PicklistValues);
                    elementTypeNode.Attributes.Append(childAttr);
                    break;
                default:
                    elementTypeNode.Attributes["type"].Value = "string";
                    break;
            }
            return retNode;
        }

        private void InjectFieldsIntoEntries(List<FieldDefinition> fields)
        {
            var snippetDoc = new XmlDocument();
            LoadDocFromTemplate(_snippetEntryName, snippetDoc);

            // One counter per level, incremented before use, so the first field at each level gets
            // 1. Only that first field keeps its xref child in GetEntriesSnippetNode.
            int countOfConceptGrp = 0;
            int countOfLanguageGrp = 0;
            int countOfTermGrp = 0;

            foreach (FieldDefinition field in fields)
            {
                if (field.Ignore)
                {
                    continue;
                }

                switch (field.FieldType)
                {
                    case FieldDefinition.tFieldType.EntryField:
                        InjectFieldIntoEntries(snippetDoc, field.Name, "conceptGrp", ++countOfConceptGrp);
                        break;
                    case FieldDefinition.tFieldType.IndexField:
                        InjectFieldIntoEntries(snippetDoc, field.Name, "languageGrp", ++countOfLanguageGrp);
                        break;
                    case FieldDefinition.tFieldType.TermField:
                        InjectFieldIntoEntries(snippetDoc, field.Name, "termGrp", ++countOfTermGrp);
                        break;
                }
            }
        }

        private void InjectFieldIntoEntries(XmlDocument snippetDoc, string fieldName, string levelName, int levelCount)
        {
            string compType = null;
            string xpath = null;

            switch (levelName)
            {
                case "conceptGrp":
                    compType = "transacGrp";
                    // Only FullEntry gets field content; EmptyEntry and DummyEntry are left with
                    // languages and terms only.
                    xpath = @"Output/FullEntry/conceptGrp";
                    break;
                case "languageGrp":
                    compType = "language";
                    xpath = @"Output/FullEntry/conceptGrp/languageGrp";
                    break;
                case "termGrp":
                    compType = "term";
                    xpath = @"Output/FullEntry/conceptGrp/languageGrp/termGrp";
                    break;
            }

            // The XPath is relative to the document node, so it requires the template's root
            // element to be Output.
            foreach (XmlNode parentNode in _doc.SelectNodes(xpath))
            {
                var compNodes = parentNode.SelectNodes(compType);
                // The field is placed after the last comparison node in each parent.
                XmlNode compNode = compNodes[compNodes.Count - 1];

                // Skips the termGrp whose term holds the sample synonym text, so field samples
                // appear only under the first term of each language.
                if (!compNode.InnerText.Contains("synonym"))
                {
                    XmlNode fieldNode = GetEntriesSnippetNode(snippetDoc, fieldName, levelCount);
                    parentNode.InsertAfter(fieldNode, compNode);
                }
            }
        }

        private XmlNode GetEntriesSnippetNode(XmlDocument snippetDoc, string fieldName, int levelCount)
        {
            XmlNode retNode = _doc.ImportNode(snippetDoc.FirstChild, true);

            XmlNode descNode = retNode.SelectSingleNode("descrip");
            descNode.Attributes["type"].Value = fieldName;
            descNode.FirstChild.InnerText = fieldName;

            // For levelCount 2 and above the xref child is removed; a second term field, for
            // example, gets no xref.
            if (levelCount > 1)
            {
                XmlNode descripNode = retNode.SelectSingleNode("descrip");
                descripNode.RemoveChild(descripNode.SelectSingleNode("xref"));
            }

            return retNode;
        }

        public void LoadDocFromTemplate(string filename, XmlDocument doc)
        {
            // Resources are looked up by namespace-qualified name. An unknown name makes
            // GetManifestResourceStream return null, and the StreamReader constructor then throws.
            var sr = new StreamReader(GetType().Assembly.GetManifestResourceStream("Garletor.MultiTerm.Tools.GlossaryPlugin.Resources.datatemplates." + filename));
            doc.Load(sr);
            sr.Close();
        }

        private void ReNumberSchema()
        {
            // Every ElementType must already carry an ID attribute, since only existing attributes
            // are rewritten. IDs become 1, 2, 3 and so on in document order.
            var nodeList = _doc.SelectNodes("//ElementType");
            int i = 0;
            foreach (XmlNode childNode in nodeList)
            {
                XmlAttribute attr = childNode.Attributes["ID"];
                attr.Value = (++i).ToString();
            }
        }

        /// <summary>
        /// Replaces each of &lt; &gt; ' " &amp; ; with an underscore and keeps all other
        /// characters. For example, "R&amp;D &lt;x&gt;" becomes "R_D _x_".
        /// </summary>
        public static string MakeNameSafe(string name)
        {
            string disallowedChars = @"<>'" + "\"" + "&;";
            var sbSafeName = new StringBuilder();
            foreach (char c in name)
            {
                if (disallowedChars.Contains(c.ToString()))
                {
                    sbSafeName.Append("_");
                }
                else
                {
                    sbSafeName.Append(c);
                }
            }
            return sbSafeName.ToString();
        }
    }
}
