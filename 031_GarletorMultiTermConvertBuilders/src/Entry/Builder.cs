/*
 * Builds one termbase entry as an XML document rooted at conceptGrp from the concept id, the
 * entry-level descriptive fields and the indexes with their terms. Reading Content runs MakeEntry,
 * which appends the optional concept element, then descripGrp elements, then one languageGrp per
 * distinct index label holding that index's fields and termGrp elements. It finally drops language
 * groups that ended up without terms. Field and index labels pass through
 * TermbaseDefinition.Builder.RemoveDuplicateMarks, so numbered duplicates such as "Note #1" and
 * "Note #2" are written under one name. Reset empties the field and index collections in place and
 * leaves ConceptId as it is.
 */
using System;
using System.Xml;

using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.Entry
{
    public class Builder
    {
        private Indexes indexes;
        private DescriptiveFields fields = new DescriptiveFields();

        public Builder()
        {
            // -1 marks "no concept id"; while it holds, CreateId writes no concept element.
            ConceptId = -1;
        }

        public Indexes Indexes { get => this.indexes; set => this.indexes = value; }

        public DescriptiveFields Fields { get => this.fields; set => this.fields = value; }

        /// <summary>
        /// Builds a fresh document on every read, so changes to Fields or Indexes after a read show
        /// up only in the next read.
        /// </summary>
        public XmlDocument Content
        {
            get { return MakeEntry(); }
        }

        public int ConceptId
        {
            get; set;
        }

        /// <summary>
        /// Clears the collections in place rather than replacing them, so any other holder of the
        /// same Fields or Indexes instances sees them emptied; ConceptId is not touched.
        /// </summary>
        public void Reset()
        {
            if (fields != null)
            {
                fields.Clear();
            }
            if (indexes != null)
            {
                indexes.Clear();
            }
        }

        private XmlDocument MakeEntry()
        {
            XmlDocument entryDoc = new XmlDocument();
            entryDoc.LoadXml("<conceptGrp/>");
            
            XmlElement concept = entryDoc.DocumentElement;

            CreateId(concept);
            CreateDescriptiveFields(concept, this.fields);
            CreateIndexes(concept);

            // remove empty language groups
            XmlNodeList langGrps = concept.SelectNodes("languageGrp");
            // A language group is created whenever an index is seen, even if all its terms had
            // empty values and were skipped, so groups with no termGrp child are removed here.
            foreach (XmlElement lang in langGrps)
            {
                if (lang.SelectNodes("termGrp").Count == 0)
                {
                    concept.RemoveChild(lang);
                }
            }

            return entryDoc;
        }

        private void CreateId(XmlElement xmlParent)
        {
            if (-1 == ConceptId)
            {
                return;
            }
            XmlElement xmlConcept = xmlParent.OwnerDocument.CreateElement("concept");
            xmlConcept.InnerXml = ConceptId.ToString();
            xmlParent.AppendChild(xmlConcept);
        }

        private void CreateDescriptiveFields(XmlElement xmlParent, DescriptiveFields fields)
        {
            if (fields == null)
            {
                return;
            }
            // Fields with an empty Value are skipped together with all their subfields.
            foreach (DescriptiveField field in fields)
            {
                if (field.Value != "")
                {
                    /* Append descripGrp */
                    XmlElement xmlDescriptiveGroup = xmlParent.OwnerDocument.CreateElement("descripGrp");
                    XmlElement xmlDescriptive = xmlParent.OwnerDocument.CreateElement("descrip");

                    /* Create 'descrip' element */
                    string labelText = Builders.TermbaseDefinition.Builder.RemoveDuplicateMarks(field.RenamedLabel);
                    xmlDescriptive.SetAttribute("type", labelText);

                    // The value is parsed as an XML fragment inside a scratch element; it must be
                    // well-formed, because assigning InnerXml throws XmlException otherwise.
                    XmlElement xmlTemp = xmlParent.OwnerDocument.CreateElement("tmp");
                    xmlTemp.InnerXml = field.Value;
                    string textValue = "";
                    // Only top-level text nodes and xref elements are kept and any other element
                    // is dropped with its content, e.g. "see <xref>A</xref> and <b>B</b>" becomes
                    // "see <xref>A</xref> and ".
                    foreach (XmlNode child in xmlTemp.ChildNodes)
                    {
                        if (child.NodeType == XmlNodeType.Text || child.Name == "xref")
                        {
                            textValue += child.OuterXml;
                        }
                    }
                    xmlDescriptive.InnerXml = textValue;
                    xmlDescriptiveGroup.AppendChild(xmlDescriptive);

                    // Subfields nest as further descripGrp elements inside this group, which is
                    // attached to its parent only after they are built.
                    CreateDescriptiveFields(xmlDescriptiveGroup, field.Fields);
                    xmlParent.AppendChild(xmlDescriptiveGroup);
                }
            }
        }

        /// <summary>
        /// When the collection has any items, writes two transacGrp elements: origination from the
        /// creation date and user, and modification from the modification date and user, each found
        /// by type. A group is appended even when AppendHistoryElement adds nothing to it.
        /// </summary>
        private void CreateHistory(XmlElement xmlParent, HistoryFields fields)
        {
            if (fields == null || fields.Count == 0)
            {
                return;
            }
            HistoryField cDate = fields[HistoryFieldTypes.CreationDate];
            HistoryField cUser = fields[HistoryFieldTypes.CreationUser];
            HistoryField mDate = fields[HistoryFieldTypes.ModificationDate];
            HistoryField mUser = fields[HistoryFieldTypes.ModificationUser];

            XmlElement xmlHistoryGroup = xmlParent.OwnerDocument.CreateElement("transacGrp");
            this.AppendHistoryElement(xmlHistoryGroup, "origination", cDate, cUser);
            xmlParent.AppendChild(xmlHistoryGroup);

            xmlHistoryGroup = xmlParent.OwnerDocument.CreateElement("transacGrp");
            this.AppendHistoryElement(xmlHistoryGroup, "modification", mDate, mUser);
            xmlParent.AppendChild(xmlHistoryGroup);
        }

        private void AppendHistoryElement(XmlElement tGroup, string transacType, HistoryField date,
            HistoryField user)
        {
            // With neither value there is nothing to record; with only one, the other is filled,
            // as an empty transac text or as the current time.
            if (date == null && user == null)
            {
                return;
            }
            XmlElement xmlTransac = tGroup.OwnerDocument.CreateElement("transac");
            xmlTransac.SetAttribute("type", transacType);
            if (user != null)
            {
                xmlTransac.InnerText = user.Content;
            }
            tGroup.AppendChild(xmlTransac);

            xmlTransac = tGroup.OwnerDocument.CreateElement("date");
            if (date == null)            
            {                                
                // A missing date falls back to the local current time in the sortable "s" pattern,
                // yyyy-MM-ddTHH:mm:ss.
                xmlTransac.InnerText = DateTime.Now.ToString("s");
            }
            else
            {
                xmlTransac.InnerText = date.Content;
            }
            tGroup.AppendChild(xmlTransac);
        }

        /// <summary>
        /// Indexes whose labels reduce to the same text share one languageGrp, e.g. "English #1"
        /// and "English #2" both land under "English", and the language attributes come from the
        /// first of them.
        /// </summary>
        private void CreateIndexes(XmlElement xmlParent)
        {
            foreach (Index index in this.indexes)
            {
              string labelText = Builders.TermbaseDefinition.Builder.RemoveDuplicateMarks(index.RenamedLabel);
              XmlUtility.MakeStringXmlSafe(ref labelText);
              // The label goes through ToXPathLiteral so quotes in it cannot break the query.
              XmlElement xmlLanguageGroup = (XmlElement)xmlParent.SelectSingleNode(@"languageGrp[language/@type = " + Builders.TermbaseDefinition.Builder.ToXPathLiteral(labelText) + @"]");
              if (xmlLanguageGroup == null)
              {
                  xmlLanguageGroup = xmlParent.OwnerDocument.CreateElement("languageGrp");
                  XmlElement xmlLanguage = xmlParent.OwnerDocument.CreateElement("language");
                  xmlLanguage.SetAttribute("type", labelText);
                  // lang is the index locale in upper case.
                  xmlLanguage.SetAttribute("lang", index.Locale.ToUpper());
                  xmlLanguageGroup.AppendChild(xmlLanguage);

                  xmlParent.AppendChild(xmlLanguageGroup);
              }              
              CreateDescriptiveFields(xmlLanguageGroup, index.Fields);
              CreateTerms(xmlLanguageGroup, index.Terms);
            }
        }
                
        private void CreateTerms(XmlElement xmlParent, Terms terms)
        {
            // Terms with an empty Value produce no termGrp, which can leave a language group empty
            // until MakeEntry removes it.
            foreach (Term term in terms)
            {
                if (term.Value != "")
                {
                    XmlElement xmlTermGroup = xmlParent.OwnerDocument.CreateElement("termGrp");

                    XmlElement xmlTerm = xmlParent.OwnerDocument.CreateElement("term");
                    // InnerText escapes markup, so term values are stored as plain text, unlike
                    // field values, which are parsed as XML.
                    xmlTerm.InnerText = term.Value;
                    xmlTermGroup.AppendChild(xmlTerm);
                    CreateDescriptiveFields(xmlTermGroup, term.Fields);
                    // Inside termGrp the order is term, then descripGrp elements, then transacGrp
                    // elements.
                    CreateHistory(xmlTermGroup, term.History);
                    xmlParent.AppendChild(xmlTermGroup);
                }
            }
        }
    }
}
