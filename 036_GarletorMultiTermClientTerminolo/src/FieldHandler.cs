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
                XmlNode termbaseNode = root.AppendChild(MakeNode(doc, "Termbase", termbase.Name, false));
                List<DescriptiveField> fields = termbase.Definition.Fields.ToList();
                foreach (DescriptiveField field in fields.Where(f => f.Level == FieldLevel.EntryLevel))
                {
                    termbaseNode.AppendChild(MakeNode(doc, "TermbaseField", field.Label, false));
                }
                foreach (string index in new[] { ResourceLibrary.GetString("Source"), ResourceLibrary.GetString("Target") })
                {
                    XmlNode indexNode = termbaseNode.AppendChild(MakeNode(doc, "Index", index, false));
                    foreach (DescriptiveField field in fields.Where(f => f.Level == FieldLevel.LanguageLevel))
                    {
                        indexNode.AppendChild(MakeNode(doc, "IndexField", field.Label, field.ShowInUI));
                    }
                    XmlNode termNode = indexNode.AppendChild(MakeNode(doc, "Term", "Term", false));
                    foreach (DescriptiveField field in fields.Where(f => f.Level == FieldLevel.TermLevel))
                    {
                        termNode.AppendChild(MakeNode(doc, "TermField", field.Label, field.ShowInUI));
                    }
                }
            }
            return doc;
        }

        /// <summary>
        /// The open termbases of a connector with their indexes; their fields are read by the engine when it shows a
        /// hit, so none is listed.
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
                XmlNode termbaseNode = root.AppendChild(MakeNode(doc, "Termbase", termbase.Name, false));
                if (termbase.Termbase == null)
                {
                    continue;
                }
                foreach (TMO.Interop.IIndex index in termbase.Termbase.Definition.Indexes)
                {
                    XmlNode indexNode = termbaseNode.AppendChild(MakeNode(doc, "Index", index.Label, false));
                    indexNode.AppendChild(MakeNode(doc, "Term", "Term", false));
                }
            }
            return doc;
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
