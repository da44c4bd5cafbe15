using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Xml;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Resources;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.Terminology.TerminologyProvider.Core;
using DescriptiveField = Garletor.Terminology.TerminologyProvider.Core.DescriptiveField;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    /// <summary>
    /// The fields the hit list can show, as XML: Fields/Termbase/(TermbaseField | Index/(IndexField | Term/TermField)),
    /// each element with its "name" and whether it is "Selected" ("true"/"false").
    /// </summary>
    internal static class FieldHandler
    {
        /// <summary>
        /// The fields of the providers' termbases, at their levels, with the fields shown in the user interface selected.
        /// </summary>
        public static XmlDocument CollectAllFields(IEnumerable<ITerminologyProvider> termbases)
        {
            var doc = new XmlDocument();
            XmlNode root = doc.AppendChild(doc.CreateElement("Fields"));
            foreach (ITerminologyProvider termbase in termbases)
            {
                List<DescriptiveField> fields = termbase.Definition.Fields.ToList();
                AddTermbase(root, termbase.Name, fields.Where(f => f.Level == FieldLevel.EntryLevel).Select(f => (f.Label, false)),
                    fields.Where(f => f.Level == FieldLevel.LanguageLevel).Select(f => (f.Label, f.ShowInUI)),
                    fields.Where(f => f.Level == FieldLevel.TermLevel).Select(f => (f.Label, f.ShowInUI)));
            }
            return doc;
        }

        /// <summary>
        /// The open termbases of a connector with the fields their definitions give the entries, their indexes (any of
        /// them, as source or target) and their terms; none is selected.
        /// </summary>
        public static XmlDocument CollectAllFields(ITermbaseConnector connector)
        {
            var doc = new XmlDocument();
            XmlNode root = doc.AppendChild(doc.CreateElement("Fields"));
            if (connector == null)
            {
                return doc;
            }

            foreach (Core.Common.Interfaces.ITermbaseInfo termbase in connector.Termbases)
            {
                ITermbaseDefinition definition = termbase.Termbase?.Definition;
                List<TMO.Interop.IIndex> indexes = definition?.Indexes.Cast<TMO.Interop.IIndex>().ToList() ?? new List<TMO.Interop.IIndex>();
                AddTermbase(root, termbase.Name, Labels(definition?.Fields), indexes.SelectMany(index => Labels(index.Fields)).Distinct(),
                    indexes.SelectMany(index => Labels(index.TermFields)).Distinct());
            }
            return doc;
        }

        private static IEnumerable<(string, bool)> Labels(DescriptiveFields fields)
        {
            return fields?.Cast<TMO.Interop.DescriptiveField>().Select(field => (field.Label, false)) ?? Enumerable.Empty<(string, bool)>();
        }

        /// <summary>
        /// A termbase's node with its entry fields, and its source and target indexes with their fields and their terms'.
        /// </summary>
        private static void AddTermbase(XmlNode root, string name, IEnumerable<(string, bool)> entryFields,
            IEnumerable<(string, bool)> indexFields, IEnumerable<(string, bool)> termFields)
        {
            XmlDocument doc = root.OwnerDocument;
            XmlNode termbaseNode = root.AppendChild(MakeNode(doc, "Termbase", name, false));
            foreach ((string label, bool selected) in entryFields)
            {
                termbaseNode.AppendChild(MakeNode(doc, "TermbaseField", label, selected));
            }
            foreach (string index in new[] { ResourceLibrary.GetString("Source"), ResourceLibrary.GetString("Target") })
            {
                XmlNode indexNode = termbaseNode.AppendChild(MakeNode(doc, "Index", index, false));
                foreach ((string label, bool selected) in indexFields)
                {
                    indexNode.AppendChild(MakeNode(doc, "IndexField", label, selected));
                }
                XmlNode termNode = indexNode.AppendChild(MakeNode(doc, "Term", "Term", false));
                foreach ((string label, bool selected) in termFields)
                {
                    termNode.AppendChild(MakeNode(doc, "TermField", label, selected));
                }
            }
        }

        /// <summary>
        /// The fields of an entry (its XML) selected for the termbase, as the hit list shows them ("name: value", or
        /// the value alone when compact): with <paramref name="entryFields"/> the entry's own, then those of its
        /// language of the index (<paramref name="index"/>, "Source" or "Target") and of the term there.
        /// </summary>
        public static List<string> SelectedFields(XmlDocument permissions, string termbaseName, XmlDocument entry, string index,
            string language, string term, bool entryFields, bool compact)
        {
            string indexPath = "/Index[@name=\"" + SecurityElement.Escape(ResourceLibrary.GetString(index)) + "\"]";
            XmlNode languageGroup = entry.SelectNodes("//languageGrp").Cast<XmlNode>().FirstOrDefault(node => node.SelectSingleNode("language/@type")?.Value == language);
            XmlNode termGroup = languageGroup?.SelectNodes("termGrp").Cast<XmlNode>().FirstOrDefault(node => node.SelectSingleNode("term")?.InnerText == term);
            var levels = new List<(string path, XmlNode node)> { (indexPath + "/IndexField", languageGroup), (indexPath + "/Term/TermField", termGroup) };
            if (entryFields)
            {
                levels.Insert(0, ("/TermbaseField", entry.DocumentElement));
            }
            return levels.Where(level => level.node != null)
                .SelectMany(level => level.node.SelectNodes("descripGrp/descrip").Cast<XmlElement>()
                    .Where(field => Selected(permissions, termbaseName, level.path, field.GetAttribute("type")))
                    .Select(field => compact ? field.InnerText : field.GetAttribute("type") + ": " + field.InnerText))
                .ToList();
        }

        /// <summary>
        /// Marks the fields under the target node selected as the stored permissions of the termbase have them.
        /// </summary>
        public static void RestoreStatus(XmlDocument permissions, string termbaseName, XmlNode target)
        {
            foreach (XmlNode node in target.ChildNodes)
            {
                if (node.Name == "TermbaseField")
                {
                    SetSelected(node, Selected(permissions, termbaseName, "/TermbaseField", Name(node)));
                    continue;
                }

                string indexName = Name(node);
                foreach (XmlNode indexChild in node.ChildNodes)
                {
                    if (indexChild.Name == "IndexField")
                    {
                        SetSelected(indexChild, Selected(permissions, termbaseName, "/Index[@name=\"" + SecurityElement.Escape(indexName) + "\"]/IndexField", Name(indexChild)));
                        continue;
                    }
                    foreach (XmlNode termField in indexChild.ChildNodes)
                    {
                        SetSelected(termField, Selected(permissions, termbaseName, "/Index[@name=\"" + SecurityElement.Escape(indexName) + "\"]/Term/TermField", Name(termField)));
                    }
                }
            }
        }

        private static bool Selected(XmlDocument permissions, string termbaseName, string path, string fieldName)
        {
            string xpath = "/Fields/Termbase[@name=\"" + SecurityElement.Escape(termbaseName) + "\"]" + path
                + "[@name=\"" + SecurityElement.Escape(fieldName) + "\" and @Selected=\"true\"]";
            return permissions?.SelectSingleNode(xpath) != null;
        }

        private static string Name(XmlNode node)
        {
            return node.Attributes["name"].Value;
        }

        private static void SetSelected(XmlNode node, bool selected)
        {
            node.Attributes["Selected"].Value = selected ? "true" : "false";
        }

        private static XmlNode MakeNode(XmlDocument doc, string name, string label, bool selected)
        {
            XmlElement node = doc.CreateElement(name);
            node.SetAttribute("name", label);
            node.SetAttribute("Selected", selected ? "true" : "false");
            return node;
        }
    }
}
