/*
 * Produces a termbase definition document: an Output element whose Object holds a Tree of Entry,
 * Index and Term levels, a Languages list and TerminologyFields. CreateFromEntryBuilder can fill
 * the per-level field collections by flattening the fields found in an entry builder. When a
 * per-level collection stays null, CreateTree uses the general DescriptiveFields collection for
 * that level. Reading Content builds a new document by calling CreateTree, CreateLanguages and
 * CreateFields in turn, and each of them skips labels already present. The static helpers number
 * duplicate labels, strip those numbers and quote XPath literals, and the entry builder uses them
 * too.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition
{
    public class Builder
    {
        private Indexes indexes;
        private DescriptiveFields fields;
        private HistoryFields historyFields;
        private DescriptiveFields entryFields;
        private DescriptiveFields indexFields;
        private DescriptiveFields termFields;
               
        /// <summary>
        /// Type names indexed by the integer value of FieldTypes in CreateStructure, so their order
        /// must follow the enum's order.
        /// </summary>
        private string[] fieldTypesText;

        public static string RemoveDuplicateMarks(string fieldLabel)
        {
            /* We even remove the following pattern:
              myfield #1 => myfield
              myfield #2 => myfield
              we do this because we don't want to lose the value in complete */
            if ("" == fieldLabel) return fieldLabel;
            // Takes the text after the last " #"; when there is none, LastIndexOf yields -1 and
            // the text from index 1 is tried, which the Contains check below then rejects because
            // the label holds no " #".
            string markLastNumber = fieldLabel.Substring(fieldLabel.LastIndexOf(" #") + 2);
            int numberLastNumber = 0;
            bool isMark = int.TryParse(markLastNumber, out numberLastNumber);
            // Example: "Note #2" gives "2", which parses, so every occurrence of " #2" is removed
            // and "Note" is returned; "Note #x" is returned unchanged.
            if (isMark && fieldLabel.Contains(" #" + markLastNumber))
            {
                return fieldLabel.Replace(" #" + markLastNumber, "");
            }
            return fieldLabel;
        }

        /// <summary>
        /// Numbers repeated labels in place: ["A", "B", "A", "A"] becomes ["A #1", "B", "A #2", "A
        /// #3"], and a label seen once keeps its text. A label already marked no longer equals its
        /// original, so later passes of the outer loop do not renumber it.
        /// </summary>
        public static void MakeDuplicateMarks(string[] fields)
        {
            /* We don't necessarily need to check for fields[i] == " " etc.
              because such fields should not be accepted anyway */
            for (int i = 0; i < fields.Length; i++)
            {
                string currentField = fields[i];
                int foundDuplicate = 1;
                for (int j = i + 1; j < fields.Length; j++)
                {
                    if (fields[j] == currentField)
                    {
                        ++foundDuplicate;
                        fields[j] += " #" + foundDuplicate;
                    }
                }
                if (foundDuplicate > 1)
                {
                    fields[i] += " #1";
                }
            }
        }

        /// <summary>
        /// Turns a value into an XPath string literal that is safe to use in a query
        /// </summary>
        internal static string ToXPathLiteral(string value)
        {
            // Picks quoting the value cannot break: with no double quote abc gives "abc", with a
            // double quote but no apostrophe a"b gives 'a"b', and with both a"b'c gives
            // concat("a", '"', "b'c"). Null becomes an empty literal.
            if (value == null)
            {
                return "\"\"";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            return "concat(\"" + value.Replace("\"", "\", '\"', \"") + "\")";
        }
        
        public Builder()
        {
            fieldTypesText = new string[]{"Text", "Number", "Boolean", "Date", "Picklist", "Multimedia File"};
        }
        
        /// <summary>
        /// Replaces the three per-level collections with new ones and fills them with field objects
        /// taken, not copied, from the entry builder, so those objects are shared with it.
        /// </summary>
        public void CreateFromEntryBuilder(Garletor.MultiTerm.Convert.Builders.Entry.Builder entryBuilder)
        {
            entryFields = new DescriptiveFields();
            indexFields = new DescriptiveFields();
            termFields = new DescriptiveFields();
            
            AddFieldsToCollection(entryBuilder.Fields, entryFields);
            foreach(Index index in entryBuilder.Indexes)
            {
                AddFieldsToCollection(index.Fields, indexFields);
                // Only the first term is read, so every index is expected to hold at least one
                // term, and fields used only on later terms are not collected.
                AddFieldsToCollection(index.Terms[0].Fields, termFields);
            }
        }

        public Indexes Indexes { get => this.indexes; set => this.indexes = value; }

        public DescriptiveFields DescriptiveFields { get => this.fields; set => this.fields = value; }

        public DescriptiveFields EntryFields { get => this.entryFields; set => this.entryFields = value; }

        public DescriptiveFields IndexFields { get => this.indexFields; set => this.indexFields = value; }

        public DescriptiveFields TermFields { get => this.termFields; set => this.termFields = value; }

        public HistoryFields HistoryFields { get => this.historyFields; set => this.historyFields = value; }

        public XmlDocument Content => MakeDefinition();

        private XmlDocument MakeDefinition()
        {
            XmlDocument xmlDocument = new XmlDocument();
            // Skeleton into which the three parts are filled; Schema stays empty.
            xmlDocument.LoadXml("<Output><Object><Tree/><Languages/><TerminologyFields/></Object><Schema/></Output>");
            CreateTree(xmlDocument.DocumentElement["Object"]["Tree"]);
            CreateLanguages(xmlDocument.DocumentElement["Object"]["Languages"]);
            CreateFields(xmlDocument.DocumentElement["Object"]["TerminologyFields"]);
            return xmlDocument;
        }

        private void CreateTree(XmlElement xmlParent)
        {            
            // Levels get node type codes 0, 2 and 3, field nodes get 1, and each level nests
            // inside the previous one.
            XmlElement xmlEntry = CreateTreeNode(xmlParent, "Entry level", 0, 1, 1);
            // A null per-level collection falls back to the general field list for that level.
            AppendDescriptiveFields(xmlEntry, (entryFields != null ? entryFields : fields));
			 
            XmlElement xmlIndex = CreateTreeNode(xmlEntry, "Index level", 2, 1, 1);
            AppendDescriptiveFields(xmlIndex, (indexFields != null ? indexFields : fields));

            XmlElement xmlTerm = CreateTreeNode(xmlIndex, "Term level", 3, 1, 1);
            AppendDescriptiveFields(xmlTerm, (termFields != null ? termFields : fields));
        }

        private XmlElement CreateTreeNode(XmlElement xmlParent, string text, int nodeType, int mandatory, int multiple)
        {
            XmlElement xmlTreeNode = xmlParent.OwnerDocument.CreateElement("Node");
            // Every node gets ID "0".
            xmlTreeNode.SetAttribute("ID", "0");
            
            XmlElement xmlTextChild = xmlParent.OwnerDocument.CreateElement("TextChild");
            xmlTextChild.InnerText = text;
            xmlTreeNode.AppendChild(xmlTextChild);

            XmlElement xmlNodeType = xmlParent.OwnerDocument.CreateElement("NodeType");
            // The xmlns:dt declaration and the dt attribute in the same namespace tag the
            // element's value with a datatype, here i4.
            xmlNodeType.SetAttribute("xmlns:dt", "urn:schemas-microsoft-com:datatypes");
            xmlNodeType.SetAttribute("dt", "urn:schemas-microsoft-com:datatypes", "i4");
            xmlNodeType.InnerText = nodeType.ToString();
            xmlTreeNode.AppendChild(xmlNodeType);

            XmlElement xmlMandatory = xmlParent.OwnerDocument.CreateElement("Mandatory");
            xmlMandatory.SetAttribute("xmlns:dt", "urn:schemas-microsoft-com:datatypes");
            xmlMandatory.SetAttribute("dt", "urn:schemas-microsoft-com:datatypes", "boolean");
            // The integer flags 1 and 0 are written as the text of these boolean-tagged elements.
            xmlMandatory.InnerText = mandatory.ToString();
            xmlTreeNode.AppendChild(xmlMandatory);

            XmlElement xmlMultiple = xmlParent.OwnerDocument.CreateElement("Multiply");
            xmlMultiple.SetAttribute("xmlns:dt", "urn:schemas-microsoft-com:datatypes");
            xmlMultiple.SetAttribute("dt", "urn:schemas-microsoft-com:datatypes", "boolean");
            xmlMultiple.InnerText = multiple.ToString();
            xmlTreeNode.AppendChild(xmlMultiple);

            XmlElement xmlLabels = xmlParent.OwnerDocument.CreateElement("labels");
            xmlTreeNode.AppendChild(xmlLabels);

            XmlElement xmlDescription = xmlParent.OwnerDocument.CreateElement("description");
            xmlTreeNode.AppendChild(xmlDescription);

            xmlParent.AppendChild(xmlTreeNode);

            return xmlTreeNode;
        }               

        private void AppendDescriptiveFields(XmlElement xmlParent, DescriptiveFields fields)
        {
            for (int i = 0; i < fields.Count; i++)
            {
                DescriptiveField field = fields[i];                
                string fieldText = field.RenamedLabel;

                string safeFieldText = RemoveDuplicateMarks(fieldText);       
                // Fields whose labels strip to the same text are added once per parent; subfields
                // of a later duplicate are not merged in, since recursion runs only for a newly
                // created node.
                XmlNode xmlField = xmlParent.SelectSingleNode(@"Node/TextChild[text() = " + ToXPathLiteral(safeFieldText) + @"]");
                if (xmlField == null)
                {
                    // Field nodes are optional and repeatable: type 1, mandatory 0, multiple 1.
                    XmlElement xmlFieldNode = CreateTreeNode(xmlParent, safeFieldText, 1, 0, 1);
                    if (field.Fields != null)
                    {
                        AppendDescriptiveFields(xmlFieldNode, field.Fields);
                    }
                }
            }
        }

        private void CreateLanguages(XmlElement xmlParent)
        {
            // Each index contributes one ItemLocale and ItemText pair unless its label is already
            // listed.
            for(int i = 0; i < indexes.Count; i++)
            {
                CreateLanguage(xmlParent, indexes[i]);
            }
        }

        private void CreateLanguage(XmlElement xmlParent, Index index)
        {
            string label = RemoveDuplicateMarks(index.RenamedLabel);
            XmlUtility.MakeStringXmlSafe(ref label);
            // The check is on the stripped, XML-safe label, so "English #1" and "English #2" yield
            // one pair, carrying the first index's locale.
            XmlNode xmlLabelNode = xmlParent.SelectSingleNode(@"ItemText[text() = " + ToXPathLiteral(label) + @"]");
            if (xmlLabelNode != null)
            {
                return;
            }
            XmlElement xmlLocale = xmlParent.OwnerDocument.CreateElement("ItemLocale");            
            xmlLocale.InnerText = index.Locale.ToUpper();

            XmlElement xmlItemText = xmlParent.OwnerDocument.CreateElement("ItemText");
            xmlItemText.InnerText = label;

            // Locale and text are siblings, not nested, so pairs are told apart only by their
            // order.
            xmlParent.AppendChild(xmlLocale);
            xmlParent.AppendChild(xmlItemText);
        }

        private void CreateFields(XmlElement xmlParent)
        {
            // Only the general collection feeds TerminologyFields; per-level collections are
            // ignored and subfields are not visited here.
            if (fields == null)
            {
                return;
            }
            for(int i = 0; i < fields.Count; i++)
            {
                CreateField(xmlParent, fields[i]);
            }
        }

        private void CreateField(XmlElement xmlParent, DescriptiveField field)
        {
            string fieldText = field.RenamedLabel;
            string safeFieldText = RemoveDuplicateMarks(fieldText);
            XmlNode xmlField = xmlParent.SelectSingleNode(@"Node/TextChild[text() = " + ToXPathLiteral(safeFieldText) + @"]");
            if (xmlField != null)
            {
                return;
            }

            XmlElement xmlFieldNode = xmlParent.OwnerDocument.CreateElement("Node");
            xmlFieldNode.SetAttribute("ID", "0");

            XmlElement xmlTextChild = xmlParent.OwnerDocument.CreateElement("TextChild");
            xmlTextChild.InnerText = safeFieldText;
            xmlFieldNode.AppendChild(xmlTextChild);

            XmlElement xmlStructure = xmlParent.OwnerDocument.CreateElement("Structure");
            CreateStructure(xmlStructure, field);
            xmlFieldNode.AppendChild(xmlStructure);

            XmlElement xmlDescription = xmlParent.OwnerDocument.CreateElement("Description");
            xmlFieldNode.AppendChild(xmlDescription);

            xmlParent.AppendChild(xmlFieldNode);
        }

        private void CreateStructure(XmlElement xmlParent, DescriptiveField field)
        {
            XmlElement xmlType = xmlParent.OwnerDocument.CreateElement("Type");
            // Indexes the name table by the enum's integer value; a value outside 0 to 5 throws
            // IndexOutOfRangeException.
            xmlType.InnerText = fieldTypesText[(int)field.Type];
            xmlParent.AppendChild(xmlType);

            /* We don't include history settings Fxx, Fcx */            
            XmlElement xmlHistory = xmlParent.OwnerDocument.CreateElement("History");
            // History is fixed to "F" for every field.
            xmlHistory.InnerText = "F";
            xmlParent.AppendChild(xmlHistory);

            CreatePicklist(xmlParent, field);
        }

        private void CreatePicklist(XmlElement xmlParent, DescriptiveField field)
        {
            if (field.PicklistValues == null)
            {
                return;
            }
            // Picklist values are written for any field type that holds them, as PicklistValue
            // siblings after Type and History.
            for (int i = 0; i < field.PicklistValues.Count; i++)
            {
                XmlElement xmlPicklistValue = xmlParent.OwnerDocument.CreateElement("PicklistValue");
                xmlPicklistValue.InnerText = (string)field.PicklistValues[i];
                xmlParent.AppendChild(xmlPicklistValue);
            }
        }

        /// <summary>
        /// Utility function for adding fields to a collection
        /// </summary>
        /// <param name="source">Source collection</param>
        /// <param name="target">Target collection - cannot be null</param>
        static public void AddFieldsToCollection(DescriptiveFields source, DescriptiveFields target)
        {
            // Flattens source and all its nested subfields into target, adding each field object
            // itself, not a copy, when its RenamedLabel is not yet present. Labels are compared as
            // they are, so "Note #1" and "Note #2" are both added. Subfields are visited even when
            // their parent was skipped as a duplicate.
            if (source == null || source.Count == 0)
            {
                return;
            }
            Hashtable existingFieldLabels = new Hashtable();
            /* Collect existing labels/fields in a hastable to speed up the comparison since we will
               be checking the target collection against the source collection repeatedly. */
            foreach (DescriptiveField field in target)
            {
                // Hashtable.Add throws ArgumentException on a repeated key, so target must not
                // already hold two fields with the same RenamedLabel.
                existingFieldLabels.Add(field.RenamedLabel, 0);
            }

            foreach (DescriptiveField field in source)
            {
                if (!existingFieldLabels.Contains(field.RenamedLabel))
                {
                    existingFieldLabels.Add(field.RenamedLabel, 0);
                    target.Add(field);                    
                }
                // field.Fields must not be null here; the recursive call rebuilds the label set
                // from target, which now includes the fields just added.
                if (field.Fields.Count > 0)
                {
                    AddFieldsToCollection(field.Fields, target);
                }
            }
        }
    }
}
